/*
 * Holds two calibration offsets, DeltaAlfa and DeltaRotation, fixed by the constructor and
 * read-only afterwards.
 */
namespace CallaRio.CameraController.Controller.Api
{
    public class CameraCalibration
    {
        public CameraCalibration(double deltaAlfa, double deltaRotation)
        {
            DeltaAlfa = deltaAlfa;
            DeltaRotation = deltaRotation;
        }

        public double DeltaAlfa { get; }

        public double DeltaRotation { get; }
    }
}
