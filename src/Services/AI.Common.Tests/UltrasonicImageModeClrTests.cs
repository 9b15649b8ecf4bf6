/*
 * Checks that a clone of a fresh classifier loads its model from the current folder and labels a
 * 640x480 BGR image, and that a clone of the loaded one labels it too.
 */
using AI.Common.InferNets.UltrasonicImageMode;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace AI.Common.Tests
{
    [TestClass]
    public class UltrasonicImageModeClrTests
    {
        [TestMethod]
        public void LoadsClassifiesAndClones()
        {
            // The stand-in scores mean blue, green, red as labels 0, 1, 2 and 0.5 as label 8.
            var network = new UltrasonicImageModeClr().Clone();
            network.LoadNetwork(".", 1);
            var image = new byte[640 * 480 * 3];
            for (int i = 1; i < image.Length; i += 3) image[i] = 100;
            Assert.AreEqual("ThreeDimensionalMode", network.Process(image, 640, 480));
            // Green stays 100, so red now holds the top value.
            for (int i = 2; i < image.Length; i += 3) image[i] = 200;
            Assert.AreEqual("PseudoColorMode", network.Clone().Process(image, 640, 480));
        }
    }
}
