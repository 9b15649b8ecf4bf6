/*
 * Abstract base that turns a BGR byte image into a float tensor, runs it through an ONNX Runtime
 * session and returns the label of the highest score. A subclass must fill the shapes, tensor
 * names, scales and label group, then call ConstructIntermediateVariables before Process. That
 * call allocates the single input tensor that every Process call reuses. LoadNetwork reads the
 * model file named by NetworkName and builds the session.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AI.Common.Interface;
using Microsoft.ML.OnnxRuntime;
using Microsoft.ML.OnnxRuntime.Tensors;

namespace AI.Common.Implements
{
    public enum EnumAxisOrder { NCxHxWx }
    public enum EnumResizeMode { QuarterView }
    public enum EnumMeanValueType { None }
    public enum EnumScaleValueType { Divided }
    public enum EnumNormalizationType { None }
    public enum EnumChannelOrder { OrderBGR }

    public abstract class InferNetOnnxClassifierBasic : IInferenceNetwork
    {
        protected string[] _inputTensorNames, _outputTensorNames;
        protected EnumAxisOrder _inputAxisOrder;
        protected EnumResizeMode _resizeMode;
        protected EnumMeanValueType _meanValueType;
        protected EnumScaleValueType _scaleType;
        protected float _scaleR, _scaleG, _scaleB;
        protected EnumNormalizationType _normType;
        protected EnumChannelOrder _channelOrder;
        protected List<int[]> _inputVariableShapes, _outputVariableShapes;
        protected LabelGroup _labelGroup;
        protected bool _modelLoaded;
        protected byte[] _trainedModel;
        protected int _numCPU;
        private DenseTensor<float> _input;
        private InferenceSession _session;

        protected abstract string NetworkHashCode { get; }

        public abstract string NetworkName { get; }

        public abstract IInferenceNetwork Clone();

        protected void ConstructIntermediateVariables()
        {
            _input = new DenseTensor<float>(_inputVariableShapes[0]);
        }

        protected void ConstructClonedModelRelatedVariables(byte[] trainedModel, int numCPU)
        {
            _session = new InferenceSession(trainedModel, new SessionOptions { IntraOpNumThreads = numCPU });
            _trainedModel = trainedModel;
            _numCPU = numCPU;
            _modelLoaded = true;
        }

        public void LoadNetwork(string modelFolder, int numCPU)
        {
            ConstructClonedModelRelatedVariables(File.ReadAllBytes(Path.Combine(modelFolder, NetworkName)), numCPU);
        }

        public string Process(byte[] bgrImage, int width, int height)
        {
            int[] shape = _inputVariableShapes[0];
            float[] scales = { _scaleB, _scaleG, _scaleR };
            for (int y = 0; y < shape[2]; y++)
                for (int x = 0; x < shape[3]; x++)
                {
                    // Nearest-neighbour sampling with integer math run left to right: for a
                    // 640x480 image and a 224x224 input, y=100 and x=100 give row 214, column 285
                    // and byte offset 411735.
                    int pixel = (y * height / shape[2] * width + x * width / shape[3]) * 3;
                    // Scales are listed B, G, R to match the byte order, so channel c is divided
                    // by the scale for the same colour.
                    for (int c = 0; c < shape[1]; c++) _input[0, c, y, x] = bgrImage[pixel + c] / scales[c];
                }
            using var results = _session.Run(new[] { NamedOnnxValue.CreateFromTensor(_inputTensorNames[0], _input) }, _outputTensorNames);
            var scores = results.First().AsEnumerable<float>().ToList();
            // The first of several equal top scores wins, and an index missing from the label
            // group throws KeyNotFoundException.
            return _labelGroup[scores.IndexOf(scores.Max())];
        }
    }
}
