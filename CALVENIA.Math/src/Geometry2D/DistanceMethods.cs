/*
 * Groups static distance calculations behind a private constructor, so the class is never
 * instantiated; both overloads return Lenght.FromMeter(0) whatever arguments they get.
 */
namespace CALVENIA.Math.Geometry2D
{
    public sealed class DistanceMethods
    {
        private DistanceMethods() { }

        public static Lenght Distance(Lenght scaleSize, Angle firstAngle, Angle secondAngle) {
            return Lenght.FromMeter(0);
        }

        public static Lenght Distance(double scrueElevation, double turns,double scaleSize, double firstScaleValue, double secondScaleValue) {
            return Lenght.FromMeter(0);
        }
    }
}
