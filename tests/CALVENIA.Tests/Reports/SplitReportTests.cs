using System.Data;
using System.Linq;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.ds;
using Xunit;

namespace CALVENIA.Tests.Reports
{
    public class SplitReportTests : WheelAlignmentOrder
    {
        [Fact]
        public void SplitReport_GivesBeforeAndAfterOnOwnRowsSortedByAdjustmentFrameAndAxle()
        {
            // The split report gives one row per axle for each adjustment, with before values (0)
            // and after values (1) on separate rows.
            DataRow[] rows = Rows(Update("CALVENIA.WindowsWheelAligmentReportSplit"));
            Assert.Equal(new[] { "0 1", "0 2", "1 1", "1 2" }, rows.Select(r => r["Adjustment"] + " " + r["AxleNumber"]));
            // Here the measured toe shows without parentheses. It is Red because 2 is outside the
            // -1..1 limits.
            Assert.Equal(new object[] { "+2.0", "Red" }, new[] { "PrevTotalToe", "PrevTotalToeColor" }.Select(c => rows[0][c]));
            Assert.Equal(new object[] { "+0.5", "Lime" }, new[] { "TotalToe", "TotalToeColor" }.Select(c => rows[2][c]));
            Assert.Equal(new object[] { "+0.2", "Lime" }, new[] { "CamberLeft", "CamberLeftColor" }.Select(c => rows[3][c]));
            // Row 1 is the non-steering axle 2, which gets the 548 x 290 picture.
            Assert.Equal(new System.Drawing.Size(548, 290), Picture(rows[1]["AxleImage"]));
        }

        [Fact]
        public void MissingAdjustedParallelism_IsWorkedOutFromTheAxlesOfItsOwnFrame()
        {
            // a second frame whose two non-steering axles are out of square by 0.1 and 0.3 before
            // adjustment and not measured after it; neither adjusted frame has a parallelism
            int detail = new OrderDetails().FindByOrder(new Orders().GetAllOrders()[0].OrderId)[0].OrderDetailId;
            Frame adjusted = new Frames().FindFrames(detail, 1)[0];
            // -100000 marks a value as not measured, as with the adjusted out-of-square values
            // below.
            adjusted.Parallelism = -100000;
            new Frames().Update(adjusted);
            int[] frames = { new Frames().Add(new Frame { OrderDetailId = detail, Adjustment = 0, FrameNumber = 2 }),
                             new Frames().Add(new Frame { OrderDetailId = detail, Adjustment = 1, FrameNumber = 2, Parallelism = -100000 }) };
            for (int n = 1; n <= 2; n++)
                for (int after = 0; after <= 1; after++)
                {
                    // Before adjustment, axle 1 is out of square by 0.1 and axle 2 by 0.3. After
                    // adjustment, both are -100000.
                    int axle = new Axles().Add(new Axle { FrameId = frames[after], AxleNumber = n, AxleType = 2, OutOfSquare = after == 1 ? -100000 : n == 1 ? 0.1 : 0.3 });
                    foreach (bool right in new[] { false, true })
                        new Wheels().Add(new Wheel { AxleId = axle, RightWheel = right, RimDiameter = 22.5 });
                }

            DataRow[] rows = Rows(Update("CALVENIA.WindowsWheelAligmentReportSplit"));
            // Each adjusted frame uses only its own frame's measured axles. Frame 1's axles have
            // no out-of-square set, giving "0.0". Frame 2 gives 0.3 - 0.1 = 0.2.
            Assert.Equal(new[] { "0.0", "0.2" }, new[] { 1, 2 }.Select(f => rows.First(r => (int)r["Adjustment"] == 1 && (int)r["FrameNumber"] == f)["Parallellism"]));
        }
    }
}
