using System.Collections.Generic;
using System.Linq;
using TreadManager;

namespace TreadReader
{
    public enum TyreDefect
    {
        None,
        Misaligned,
        Misinflated,
        UnevenWear
    }

    /// <summary>
    /// Results of one scanned tyre: a depth per groove (mm, outer to inner) and the groove
    /// positions (mm from the left) at the top and bottom of the scan.
    /// </summary>
    public class Tyre
    {
        public List<double> Depths { get; } = new List<double>();
        public List<int> TopGroovePositions { get; } = new List<int>();
        public List<int> BottomGroovePositions { get; } = new List<int>();
        public TyreDefect Defect { get; private set; }

        /// <summary>
        /// One shoulder worn more than the other: misaligned; centre against both shoulders:
        /// misinflated; otherwise any spread over the limit: uneven wear.
        /// </summary>
        public void FindDefect()
        {
            var w = ApiSettings.Workshop;
            Defect = TyreDefect.None;
            if (Depths.Count < 2)
                return;

            double outer = Depths[0], inner = Depths[Depths.Count - 1];
            if (System.Math.Abs(outer - inner) > w.MisalignedThreshold)
                Defect = TyreDefect.Misaligned;
            else if (Depths.Count > 2 && System.Math.Abs(Depths.Skip(1).Take(Depths.Count - 2).Average() - (outer + inner) / 2) > w.MisinflatedThreshold)
                Defect = TyreDefect.Misinflated;
            else if (Depths.Max() - Depths.Min() > w.UnevenWearThreshold)
                Defect = TyreDefect.UnevenWear;
        }
    }
}
