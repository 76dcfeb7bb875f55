using System.Collections.Generic;
using System.Linq;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.ds;
using CALVENIA.HomeBase.Interfaces;
using Xunit;

namespace CALVENIA.Tests.LaserAMPlugin
{
    public class LaserAMImportedOrderTests : LaserAMOrder
    {
        [Fact]
        public void RearAxleAdjust_OnAnOrderSavedAsDatabaseImportSavesIt_WritesTheAdjustedAxlesWheels()
        {
            // DatabaseImport's layout: the measured frame and the adjusted one, then every measured
            // axle with its wheels, then every adjusted one, so measured axle 1's id + 1 is measured axle 2.
            new AxlesCriteria().Add(new AxleCriteria { FrameCriteriaId = FrameCriteriaId, AxleNumber = 2, AxleType = 2, DoMeasure = true });
            // Filled in insertion order: measured axles 1 and 2, then adjusted axles 1 and 2. So
            // [1] is measured axle 2 and [2] is adjusted axle 1.
            var axles = new List<int>();
            foreach (int adjustment in new[] { 0, 1 })
            {
                int frame = new Frames().Add(new Frame { OrderDetailId = Plugin.Host.CurrentOrderDetailId, Adjustment = adjustment, FrameNumber = 1, ScaleDist = 10 });
                foreach (int number in new[] { 1, 2 })
                {
                    int axle = new Axles().Add(new Axle { FrameId = frame, AxleNumber = number, AxleType = 2, TotalToe = -100000, OutOfSquare = -100000 });
                    new Wheels().Add(new Wheel { AxleId = axle, Toe = adjustment == 0 ? 0.3 : -100000 });
                    new Wheels().Add(new Wheel { AxleId = axle, RightWheel = true, Toe = adjustment == 0 ? 0.3 : -100000 });
                    axles.Add(axle);
                }
            }
            // Pausing and running again makes the plug-in read back the rows added above.
            Plugin.State = PluginState.Paused;
            Plugin.State = PluginState.Running;

            AdjustRearAxle(195);

            // Measured axle 2 keeps its seeded toe. The adjustment writes only to the adjusted
            // axle of the current axle number.
            Assert.Equal(new[] { 0.3, 0.3 }, new Wheels().FindWheels(axles[1]).Select(w => w.Toe).ToArray());
            // Adjusted axle 1's right wheel gets the same toe as on a fresh order.
            Assert.Equal(-0.5, new Wheels().FindWheelByAxleAndSide(axles[2], true).Toe);
        }
    }
}
