/*
 * Decodes one target record from a byte array into immutable angle, zeta, flash, fit-quality and
 * type values. The constructor is private, so ConvertByteArrayToTarget is the only way to build a
 * Target.
 */
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Extensions;

namespace CallaRio.CameraController.Adapter.CameraPackages.Models
{
    public class Target
    {
        public double Alpha { get; }
        public double Beta { get; }
        public double Gamma { get; }
        public double Zeta { get; }
        public byte Flash { get; }
        public byte FitQuality { get; }
        public TargetType TargetType { get; }

        private Target(double alpha, double beta, double gamma, double zeta, byte flash, byte fitQuality, TargetType targetType)
        {
            Alpha = alpha;
            Beta = beta;
            Gamma = gamma;
            Zeta = zeta;
            Flash = flash;
            FitQuality = fitQuality;
            TargetType = targetType;
        }

        public static Target ConvertByteArrayToTarget(byte[] targetData)
        {
            var alpha = targetData.ToDoubleQ(00, 1, 31);
            var beta = targetData.ToDoubleQ(04, 1, 31);
            var gamma = targetData.ToDoubleQ(08, 1, 31);
            var zeta = targetData.ToDoubleQ(12, 24, 8) / 1000;
            // The enum cast accepts any byte value, including one that matches no named TargetType
            // member.
            var targetType = (TargetType)targetData[16];
            var flash = targetData[17];
            var fitQuality = targetData[18];
            return new Target(alpha, beta, gamma, zeta, flash, fitQuality, targetType);
        }
    }
}
