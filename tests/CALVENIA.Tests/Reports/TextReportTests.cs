using System.Data;
using System.Linq;
using Xunit;

namespace CALVENIA.Tests.Reports
{
    public class TextReportTests : WheelAlignmentOrder
    {
        // With the unit set to mm/m the values print as mm/m (not inch fractions), parallelism unsigned.
        [Fact]
        public void TextReport_GivesTheValuesWithTheirLimits()
        {
            DataRow front = Rows(Update("CALVENIA.WindowsWheelAligmentReportText"))[0];
            Assert.Equal(new object[] { 1, "(+2.0)", "+0.5", "-1.0", "+1.0", "Lime" },
                new[] { "AxleNumber", "PrevTotalToe", "TotalToe", "MinTotalToe", "MaxTotalToe", "TotalToeColor" }.Select(c => front[c]));
            Assert.Equal(new object[] { "(+0.8)", "+0.2", "-0.5", "+0.5", "Red" },
                new[] { "PrevCamberLeft", "CamberLeft", "LeftMinCamber", "LeftMaxCamber", "PrevCamberLeftColor" }.Select(c => front[c]));
            Assert.Equal(new object[] { "(0.0)", "0.0" }, new[] { "PrevParallellism", "Parallellism" }.Select(c => front[c]));
        }
    }

    public class TextReportImportedOrderTests : WheelAlignmentOrder
    {
        // Adjusted axles saved after all measured ones, so axle 1's adjusted id is not its measured id + 1.
        public TextReportImportedOrderTests() : base(adjustedAfterMeasured: true) { }

        [Fact]
        public void TextReport_TakesTheAdjustedWheelsOfThePairedAdjustedAxle()
        {
            DataRow front = Rows(Update("CALVENIA.WindowsWheelAligmentReportText"))[0];
            Assert.Equal(new object[] { "(+0.8)", "+0.2", "+0.5" }, new[] { "PrevCamberLeft", "CamberLeft", "TotalToe" }.Select(c => front[c]));
        }
    }
}
