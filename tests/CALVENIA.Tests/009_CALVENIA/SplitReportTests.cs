using System.Data;
using System.Linq;
using Xunit;

namespace CALVENIA.Tests.Reports
{
    public class SplitReportTests : WheelAlignmentOrder
    {
        [Fact]
        public void SplitReport_GivesBeforeAndAfterOnOwnRowsSortedByAdjustmentFrameAndAxle()
        {
            DataRow[] rows = Rows(Update("CALVENIA.WindowsWheelAligmentReportSplit"));
            Assert.Equal(new[] { "0 1", "0 2", "1 1", "1 2" }, rows.Select(r => r["Adjustment"] + " " + r["AxleNumber"]));
            Assert.Equal(new object[] { "+2.0", "Red" }, new[] { "PrevTotalToe", "PrevTotalToeColor" }.Select(c => rows[0][c]));
            Assert.Equal(new object[] { "+0.5", "Lime" }, new[] { "TotalToe", "TotalToeColor" }.Select(c => rows[2][c]));
            Assert.Equal(new object[] { "+0.2", "Lime" }, new[] { "CamberLeft", "CamberLeftColor" }.Select(c => rows[3][c]));
            Assert.Equal(new System.Drawing.Size(548, 290), Picture(rows[1]["AxleImage"]));
        }
    }
}
