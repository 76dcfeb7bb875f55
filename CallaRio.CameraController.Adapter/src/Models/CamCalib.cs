/*
 * Immutable holder for a lens calibration array and three correction values, all fixed at
 * construction.
 */
namespace CallaRio.CameraController.Adapter.Models
{
    public class CamCalib
    {
        public CamCalib(double[] lensCalibration, double alfaCorr, double betaCorr, double gammaCorr)
        {
            LensCalibration = lensCalibration;
            AlfaCorr = alfaCorr;
            BetaCorr = betaCorr;
            GammaCorr = gammaCorr;
        }
        /// <summary>
        /// Stores the caller's array reference, so later changes to that array show through here.
        /// </summary>
        public double[] LensCalibration { get; }
        public double AlfaCorr { get; }
        public double BetaCorr { get; }
        public double GammaCorr { get; }

    }
}
