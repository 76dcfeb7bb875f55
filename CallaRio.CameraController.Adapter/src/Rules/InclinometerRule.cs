using System.Linq;
using CallaRio.CameraController.Math.Core.Structs;

namespace CallaRio.CameraController.Adapter.Rules
{
    /// <summary>
    /// A condition on one axis (0 = X, 1 = Y, 2 = Z) of the inclinometer vector: the value may be
    /// positive when Up is set, negative when Down is set, and must lie between Min and Max.
    /// A reading passes when every rule passes.
    /// </summary>
    public class InclinometerRule
    {
        private InclinometerRule(int axis, bool up, bool down, double max = double.MaxValue, double min = double.MinValue)
        {
            Axis = axis;
            Up = up;
            Down = down;
            Max = max;
            Min = min;
        }

        public int Axis { get; }
        public bool Up { get; }
        public bool Down { get; }
        public double Max { get; }
        public double Min { get; }

        public bool Evaluate(Vector3D inclination)
        {
            double v = Axis == 0 ? inclination.X : Axis == 1 ? inclination.Y : inclination.Z;
            return (v >= 0 ? Up : Down) && v <= Max && v >= Min;
        }

        public static InclinometerRule[] CreateRule(bool xUp, bool xDown, bool yUp, bool yDown, bool zUp, bool zDown)
        {
            return new[] { new InclinometerRule(0, xUp, xDown), new InclinometerRule(1, yUp, yDown), new InclinometerRule(2, zUp, zDown) };
        }

        public static InclinometerRule[] SetXRule(InclinometerRule[] rules, double max, double min) => SetRule(rules, 0, max, min);

        public static InclinometerRule[] SetYRule(InclinometerRule[] rules, double max, double min) => SetRule(rules, 1, max, min);

        public static InclinometerRule[] SetZRule(InclinometerRule[] rules, double max, double min) => SetRule(rules, 2, max, min);

        /// <summary>
        /// The limits go on the axis' rule, which keeps its directions; an axis with no rule gets
        /// one that allows both directions.
        /// </summary>
        private static InclinometerRule[] SetRule(InclinometerRule[] rules, int axis, double max, double min)
        {
            var old = (rules ?? new InclinometerRule[0]).FirstOrDefault(r => r.Axis == axis) ?? new InclinometerRule(axis, true, true);
            return (rules ?? new InclinometerRule[0]).Where(r => r.Axis != axis)
                .Concat(new[] { new InclinometerRule(axis, old.Up, old.Down, max, min) }).ToArray();
        }
    }
}
