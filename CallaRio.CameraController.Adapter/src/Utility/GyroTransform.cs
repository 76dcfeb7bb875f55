using System;
using System.Collections.Generic;
using System.Linq;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Math.Analysis;
using CallaRio.CameraController.Math.Core.Structs;

namespace CallaRio.CameraController.Adapter.Utility
{
    /// <summary>
    /// Turns the integrated gyro value into a yaw angle while no target is seen. The target alpha is
    /// modelled as Alpha0 + Offset + Scale * (gyro - Gyro0) + Drift * seconds since Time0, fitted over
    /// the readings taken while a target was seen. With a start reference set, the yaw is relative:
    /// the start yaw plus the alpha change since the start, compensated for the camera's swing on a
    /// lever at the target distance (yaw = alpha change * z / (z + lever)).
    /// </summary>
    public class GyroTransform
    {
        public DateTime Time0 { get; private set; }
        public double Drift { get; private set; }
        public double Offset { get; private set; }
        public double Scale { get; private set; } = 1;
        public double ScaleError { get; private set; }
        public double Alpha0 { get; private set; }
        public double Gyro0 { get; private set; }
        public bool Valid { get; private set; }
        public bool UpToDate { get; private set; }

        private double _lever, _z = 1, _axis = 1, _startAlpha, _startYaw;
        private double G(CameraDataMessage m) => m.Gyro.GyroValue / _axis;
        private bool _hasStart;

        public void Expire() => UpToDate = false;

        public void Init()
        {
            Time0 = default; Drift = 0; Offset = 0; Scale = 1; ScaleError = 0; Alpha0 = 0; Gyro0 = 0;
            Valid = false; UpToDate = false; _hasStart = false; _lever = 0; _z = 1; _axis = 1;
        }

        public void SetYawCompParams(double lever, double z)
        {
            _lever = lever;
            _z = z;
        }

        public void SetStartReference(double alpha, double beta, double relativeYaw, double z)
        {
            _startAlpha = alpha;
            _startYaw = relativeYaw;
            _z = z;
            _hasStart = true;
        }

        /// <summary>Takes the message (with a target) as the new anchor of the fitted line.</summary>
        public void RefreshReference(CameraDataMessage message)
        {
            Alpha0 = message.T.Alfa;
            Gyro0 = G(message);
            Time0 = message.Misc.ReceivedTime;
            Offset = 0;
        }

        /// <summary>Fits Offset and Drift with the present Scale.</summary>
        public void Update(List<CameraDataMessage> messages, double alphaAngle)
        {
            var seen = messages.Where(m => m.GotTarget).ToList();
            if (seen.Count == 0) return;
            Time0 = seen[0].Misc.ReceivedTime;
            Alpha0 = 0;
            Gyro0 = 0;
            var points = seen.Select(m => new Vector2D((m.Misc.ReceivedTime - Time0).TotalSeconds, m.T.Alfa - Scale * G(m))).ToList();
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
            Valid = true;
        }

        public void Update(List<CameraDataMessage> messages) => Update(messages, 0);

        /// <summary>
        /// Fits Offset, Scale and Drift over the target readings received between startTime0 and
        /// startTime1 (ticks). The gyro turns about the camera's vertical; the wheel turns about an
        /// axis tilted by rotAxisPitch and rotAxisRoll, so the gyro value is divided by their cosines.
        /// centerWeighted weights readings by their nearness to the middle of the time span;
        /// onlyTurningRight keeps only readings where the gyro value rises.
        /// </summary>
        public void Update(List<CameraDataMessage> messages, double rotAxisPitch, double rotAxisRoll, long startTime0, long startTime1, bool centerWeighted, bool onlyTurningRight)
        {
            var seen = new List<CameraDataMessage>();
            CameraDataMessage last = null;
            foreach (var m in messages)
            {
                long t = m.Misc.ReceivedTime.Ticks;
                if (m.GotTarget && !double.IsNaN(m.Gyro.GyroValue) && t >= startTime0 && t <= startTime1
                    && (!onlyTurningRight || last == null || m.Gyro.GyroValue > last.Gyro.GyroValue))
                    seen.Add(m);
                if (m.GotTarget) last = m;
            }
            if (seen.Count < 2) return;
            _axis = System.Math.Cos(rotAxisPitch) * System.Math.Cos(rotAxisRoll);
            Time0 = seen[0].Misc.ReceivedTime;
            Alpha0 = seen[0].T.Alfa;
            Gyro0 = G(seen[0]);
            double span = (seen[seen.Count - 1].Misc.ReceivedTime - Time0).TotalSeconds;
            // Normal equations of alpha - Alpha0 = Offset + Scale * g + Drift * s
            var a = new double[3, 3];
            var b = new double[3];
            foreach (var m in seen)
            {
                double s = (m.Misc.ReceivedTime - Time0).TotalSeconds;
                double w = centerWeighted && span > 0 ? 1.01 - System.Math.Abs(2 * s / span - 1) : 1;
                var x = new[] { 1, G(m) - Gyro0, s };
                double y = m.T.Alfa - Alpha0;
                for (int i = 0; i < 3; i++)
                {
                    b[i] += w * x[i] * y;
                    for (int j = 0; j < 3; j++) a[i, j] += w * x[i] * x[j];
                }
            }
            var p = Solve(a, b);
            if (p == null)
            {
                // The gyro did not move apart from the time: no scale can be seen.
                a[1, 1] = 1; a[0, 1] = a[1, 0] = a[1, 2] = a[2, 1] = 0; b[1] = 1;
                p = Solve(a, b) ?? new[] { b[0] / a[0, 0], 1, 0 };
            }
            Offset = p[0];
            Scale = p[1];
            Drift = p[2];
            ScaleError = Scale - 1;
            Valid = true;
            UpToDate = true;
        }

        private static double[] Solve(double[,] a, double[] b)
        {
            double det = Det(a);
            if (System.Math.Abs(det) < 1e-12) return null;
            var r = new double[3];
            for (int k = 0; k < 3; k++)
            {
                var c = (double[,])a.Clone();
                for (int i = 0; i < 3; i++) c[i, k] = b[i];
                r[k] = Det(c) / det;
            }
            return r;
        }

        private static double Det(double[,] m) =>
            m[0, 0] * (m[1, 1] * m[2, 2] - m[1, 2] * m[2, 1])
            - m[0, 1] * (m[1, 0] * m[2, 2] - m[1, 2] * m[2, 0])
            + m[0, 2] * (m[1, 0] * m[2, 1] - m[1, 1] * m[2, 0]);

        /// <summary>
        /// Yaw for the message; with useTarget set, a message that sees a target gives its alpha.
        /// </summary>
        public double CalcYaw(CameraDataMessage message, bool useTarget)
        {
            double alpha = useTarget && message.GotTarget ? message.T.Alfa
                : Alpha0 + Offset + Scale * (G(message) - Gyro0) + Drift * (message.Misc.ReceivedTime - Time0).TotalSeconds;
            if (!_hasStart) return alpha;
            return _startYaw + (alpha - _startAlpha) * _z / (_z + _lever);
        }
    }
}
