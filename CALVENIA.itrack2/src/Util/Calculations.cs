using System.Collections.Generic;
using System.Linq;
using CALVENIA.itrack2.Persistance;

namespace CALVENIA.Math
{
    /// <summary>
    /// Alignment results computed from stored measurements. Angles are in mm/m (milliradians), as
    /// the heads give them; toe is positive inward and camber positive with the top outward. A
    /// head turns with its wheel, so steering a wheel about its kingpin by an angle a changes the
    /// camber it reads by caster * sin(a) (plus when the wheel steers outward, minus inward) and by
    /// KPI * (1 - cos(a)).
    /// </summary>
    public static class Calculations
    {
        // The swing of a wheel in radians from its toe change.
        static double Swing(double toe, double toe0) => System.Math.Abs(toe - toe0) / 1000.0;

        static double CasterFrom(double camberOut, double camberIn, double swingOut, double swingIn) =>
            (camberOut - camberIn) / (System.Math.Sin(swingOut) + System.Math.Sin(swingIn));

        static double KpiFrom(double camber0, double camberA, double camberB, double swingA, double swingB) =>
            (camberA + camberB - 2 * camber0) / (2 - System.Math.Cos(swingA) - System.Math.Cos(swingB));

        /// <summary>
        /// Toe-out on turns with the wheels turned left: how much more the inner wheel turns than
        /// the outer one, from the total toe straight ahead and both toes in the turn.
        /// </summary>
        public static double CalcTOOTLeft(double leftToe, double rightToe, double totalToe0) => totalToe0 - (leftToe + rightToe);

        public static double CalcTOOTRight(double leftToe, double rightToe, double totalToe0) => totalToe0 - (leftToe + rightToe);

        /// <summary>
        /// Turning left steers the left wheel outward, turning right inward.
        /// </summary>
        public static double CalcCasterLeft(double camber0, double camber20Left, double toe0, double toe20Right, double camber20Right, double toe20Left) =>
            CasterFrom(camber20Left, camber20Right, Swing(toe20Left, toe0), Swing(toe20Right, toe0));

        public static double CalcCasterRight(double camber0, double camber20Left, double toe0, double camber20Right, double toe20Left, double toe20Right) =>
            CasterFrom(camber20Right, camber20Left, Swing(toe20Right, toe0), Swing(toe20Left, toe0));

        public static double CalcKPILeft(double camber0, double camber20Left, double toe0, double camber20Right, double toe20Left, double toe20Right) =>
            KpiFrom(camber0, camber20Left, camber20Right, Swing(toe20Left, toe0), Swing(toe20Right, toe0));

        public static double CalcKPIRight(double camber0, double camber20Left, double toe0, double toe20Right, double toe20Left, double camber20Right) =>
            KpiFrom(camber0, camber20Left, camber20Right, Swing(toe20Left, toe0), Swing(toe20Right, toe0));

        /// <summary>
        /// The steering angle (mm/m) of a wheel turned outward to full lock, found from the camber it
        /// reads there: camberMax - camber0 = caster * sin(a) + kpi * (1 - cos(a)). NaN when no angle
        /// gives that camber.
        /// </summary>
        public static double CalcMaxTurnLeftA(double kpi, double caster, double camberMax, double camber0)
        {
            double r = System.Math.Sqrt(caster * caster + kpi * kpi);
            double a = System.Math.Atan2(kpi, caster) + System.Math.Asin((camberMax - camber0 - kpi) / r);
            return a * 1000.0;
        }

        public static double CalcMaxTurnRightA(double kpi, double caster, double camberMax, double camber0) => CalcMaxTurnLeftA(kpi, caster, camberMax, camber0);

        /// <summary>
        /// Parallelism while adjusting: each axle's out-of-square after adjustment where it has
        /// been measured (above -100000), else before; the spread of those values, as
        /// TrailerCalculations takes it. NaN when there are no axles.
        /// </summary>
        public static double CalcAdjustParallellism(List<double> before, List<double> after)
        {
            var oos = new List<double>();
            for (int i = 0; i < System.Math.Max(before.Count, after.Count); i++)
                oos.Add(i < after.Count && after[i] > DbHandler.NoValue ? after[i] : before[i]);
            return oos.Count > 0 ? oos.Max() - oos.Min() : double.NaN;
        }
    }
}
