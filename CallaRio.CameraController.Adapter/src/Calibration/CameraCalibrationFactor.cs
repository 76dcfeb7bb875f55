/*
 * Immutable set of four camera correction terms: the rotation and alfa deltas, plus the alfa and
 * camber errors. Each is fixed by the constructor and has no setter afterwards.
 */
namespace CallaRio.CameraController.Adapter.Calibration
{
    public class CameraCalibrationFactor
    {
        public CameraCalibrationFactor(double deltaRotation, double deltaAlfa,
                                       double alfaError, double camberError)
        {
            DeltaRotation = deltaRotation;
            DeltaAlfa = deltaAlfa;
            AlfaError = alfaError;
            CamberError = camberError;
        }

        public double CamberError { get; }

        public double AlfaError { get; }

        public double DeltaAlfa { get; }

        public double DeltaRotation { get; }
    }
}
