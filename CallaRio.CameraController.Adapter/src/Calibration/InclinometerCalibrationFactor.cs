/*
 * Immutable inclinometer correction: one delta plus separate up and down change values, all set
 * once by the constructor.
 */
namespace CallaRio.CameraController.Adapter.Calibration
{
    public class InclinometerCalibrationFactor
    {
        public InclinometerCalibrationFactor(double delta, double changeUp, double changeDown)
        {
            Delta = delta;
            ChangeDown = changeDown;
            ChangeUp = changeUp;
        }

        public double ChangeUp { get; }

        public double ChangeDown { get; }

        public double Delta { get; }
    }
}
