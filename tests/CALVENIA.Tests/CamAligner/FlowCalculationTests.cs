using CALVENIA.CamAligner.Pages.ACC_Radar_Mirror;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Extensions;
using Xunit;

namespace CALVENIA.Tests.CamAligner
{
    public class FlowCalculationTests
    {
        /// <summary>
        /// The radar mirror flow's correction factor as typed: a point or a comma is the decimal
        /// sign, stray signs and separators are dropped, a lone minus keeps the text and gives 0.
        /// </summary>
        [Fact]
        public void RadarMirror_CorrectionFactorInput()
        {
            var factor = new DoubleValue(1);
            factor.StringValue = "1.2.5";
            Assert.Equal(1.25, factor.Value, 6);
            factor.StringValue = "-";
            Assert.Equal("-", factor.StringValue);
            Assert.Equal(0, factor.Value);
            factor.StringValue = "-0-3";
            Assert.Equal(-3, factor.Value);
        }

        /// <summary>
        /// The calibration flows' target turned upside down (the head sees the other target), and the
        /// side and direction a target gives the adjust and ADAS pages.
        /// </summary>
        [Fact]
        public void TargetTypes_FlipSideAndDirection()
        {
            Assert.Equal(TargetType.FRONT_RIGHT_UNDER, TargetType.FRONT_LEFT_OVER.GetFlipped());
            Assert.Equal(TargetType.LeftRear, TargetType.RightRear.GetFlipped());
            Assert.Equal(Side.Right, TargetType.RightUpFront.Side());
            Assert.Equal(Direction.Rear, TargetType.LeftDownRear.Direction());
            Assert.Equal(Direction.Unknown, TargetType.All.Direction());
        }
    }
}
