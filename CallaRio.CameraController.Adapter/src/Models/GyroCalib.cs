/*
 * Immutable set of seven gyro calibration values. They come from an ordered array or from
 * individual arguments, or stay at zero with the parameterless constructor.
 */
namespace CallaRio.CameraController.Adapter.Models
{
    public class GyroCalib
    {
        /// <summary>
        /// Reads indices 0 to 6 in the same order as the seven-argument constructor. A shorter
        /// array throws IndexOutOfRangeException, and extra elements are ignored.
        /// </summary>
        public GyroCalib(double[] data)
        {
            this.Sup = data[0];
            this.Sdn = data[1];
            this.DriftSqrt = data[2];
            this.DriftLinear = data[3];
            this.DriftConstant = data[4];
            this.DriftPot = data[5];
            this.DriftOffset = data[6];
        }
        /// <summary>
        /// All seven values stay 0.0, because the properties are get-only and nothing assigns them
        /// here.
        /// </summary>
        public GyroCalib()
        {}
        public GyroCalib(double sup, double sdn, double driftSqrt, double driftLinear, double driftConstant, double driftPot, double driftOffset)
        {
            this.Sup            = sup;
            this.Sdn            = sdn;
            this.DriftSqrt      = driftSqrt;
            this.DriftLinear    = driftLinear;
            this.DriftConstant  = driftConstant;
            this.DriftPot       = driftPot;
            this.DriftOffset    = driftOffset;
        }
        public double Sup { get; }
        public double Sdn { get; }
        public double DriftSqrt { get; }
        public double DriftLinear { get; }
        public double DriftConstant { get; }
        public double DriftPot { get; }
        public double DriftOffset { get; }
    }
}
