/*
 * Sets up an ONNX image classifier that sorts ultrasound images into nine imaging modes, building
 * on a shared base class. Both constructors fill in the same tensor names, preprocessing settings,
 * shapes and labels, then call ConstructIntermediateVariables. The second constructor also passes
 * a trained model byte array and a CPU count to ConstructClonedModelRelatedVariables. Clone uses
 * that constructor to reuse the loaded model.
 */
using System.Collections.Generic;
using AI.Common.Implements;
using AI.Common.Interface;


namespace AI.Common.InferNets.UltrasonicImageMode
{
    public class UltrasonicImageModeClr : InferNetOnnxClassifierBasic
    {
        protected override string NetworkHashCode => "97acc86197066291d98585beddf15fcd";

        public override string NetworkName => "AI.Common.InferNets.UltrasonicImageModeClr.emd";

        public override IInferenceNetwork Clone()
        {
            // When no model is loaded there are no model bytes to share, so the clone starts as a
            // fresh, unloaded instance.
            if (!_modelLoaded) return new UltrasonicImageModeClr();
            return new UltrasonicImageModeClr(_trainedModel, _numCPU);
        }

        public UltrasonicImageModeClr()
        {
            ModelParamsAssign();

            ConstructIntermediateVariables();
        }

        public UltrasonicImageModeClr(byte[] trainedModel, int numCPU)
        {
            ModelParamsAssign();

            ConstructIntermediateVariables();

            ConstructClonedModelRelatedVariables(trainedModel, numCPU);
        }

        private void ModelParamsAssign()
        {
            _inputTensorNames = new[] { "input.1" };

            _inputAxisOrder = EnumAxisOrder.NCxHxWx;

            _outputTensorNames = new[] { "834" };

            _resizeMode = EnumResizeMode.QuarterView;

            _meanValueType = EnumMeanValueType.None;

            _scaleType = EnumScaleValueType.Divided;

            _scaleR = 255;
            _scaleG = 255;
            _scaleB = 255;

            _normType = EnumNormalizationType.None;

            _channelOrder = EnumChannelOrder.OrderBGR;

            // The single input is one image with three channels at 256 by 256, laid out in the
            // NCxHxWx order set above.
            _inputVariableShapes =
                new List<int[]>
                {
                    new[]
                    {
                        1, 3, 256, 256
                    }
                };

            // The output is one row of nine scores, one for each label registered below.
            _outputVariableShapes =
                new List<int[]>
                {
                    new[]
                    {
                        1, 9
                    }
                };

            _labelGroup = new LabelGroup("AI.Common.UltrasonicImageMode", new List<System.Type>());
            // The label indices 0 to 8 match positions in the nine-score output row.
            _labelGroup.RegistLabel(0, "BrightnessMode", null);
            _labelGroup.RegistLabel(1, "ColorDopplerMode", null);
            _labelGroup.RegistLabel(2, "PseudoColorMode", null);
            _labelGroup.RegistLabel(3, "PseudoColorDopplerMode", null);
            _labelGroup.RegistLabel(4, "MotionMode", null);
            _labelGroup.RegistLabel(5, "CEUS", null);
            _labelGroup.RegistLabel(6, "SE", null);
            _labelGroup.RegistLabel(7, "STE", null);
            _labelGroup.RegistLabel(8, "ThreeDimensionalMode", null);
        }
    }
}
