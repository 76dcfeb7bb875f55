using System;
using System.Collections.Generic;
using System.Linq;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Math.Analysis;
using CallaRio.CameraController.Math.Core.Structs;

namespace CallaRio.CameraController.Adapter.Utility
{
    /// <summary>
    /// Turns the integrated gyro value into a yaw angle while no target is seen: the gap between
    /// the target alpha and the gyro value is fitted as Offset + Drift * seconds since Time0 over
    /// the readings taken while a target was seen.
    /// </summary>
    public class GyroTransform
    {
        public DateTime Time0 { get; private set; }
        public double Drift { get; private set; }
        public double Offset { get; private set; }
        public bool UpToDate { get; private set; }

        public void Expire() => UpToDate = false;

        public void Update(List<CameraDataMessage> messages, double alphaAngle)
        {
            var seen = messages.Where(m => m.GotTarget).ToList();
            if (seen.Count == 0) return;
            Time0 = seen[0].Misc.ReceivedTime;
            var points = seen.Select(m => new Vector2D((m.Misc.ReceivedTime - Time0).TotalSeconds, m.T.Alfa - m.Gyro.GyroValue)).ToList();
            double slope, intercept;
            if (double.IsNaN(LinearFit.FindLinearLeastSquaresFit(points, out slope, out intercept)))
            {
                // All readings at one instant: no drift can be seen, only the offset.
                slope = 0;
                intercept = points.Average(p => p.Y);
            }
            Drift = slope;
            Offset = intercept;
            UpToDate = true;
        }

        /// <summary>
        /// Yaw for the message; with useTarget set, a message that sees a target gives its alpha.
        /// </summary>
        public double CalcYaw(CameraDataMessage message, bool useTarget)
        {
            if (useTarget && message.GotTarget) return message.T.Alfa;
            return message.Gyro.GyroValue + Offset + Drift * (message.Misc.ReceivedTime - Time0).TotalSeconds;
        }
    }
}
