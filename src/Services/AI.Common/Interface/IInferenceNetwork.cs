/*
 * Contract for networks that load a model, label BGR images and clone.
 */
namespace AI.Common.Interface
{
    public interface IInferenceNetwork
    {
        void LoadNetwork(string modelFolder, int numCPU);

        string Process(byte[] bgrImage, int width, int height);

        IInferenceNetwork Clone();
    }
}
