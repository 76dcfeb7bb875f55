/*
 * Legal minimum tread depths with defaults, and warning depths derived from them.
 */
using System.Windows;

namespace CALVENIA.HomeBase.Interfaces
{
    public class LegalTreadDepth
    {
        public double WarningTreadDepthSummer
        {
            get
            {
                // Twice the summer minimum; the default 2 gives 4.
                return LegalMinimumTreadDepthSummer * 2;
            }
        }

        public double WarningTreadDepthWinter
        {
            get
            {
                // 1.5 times the winter minimum; the default 5 gives 7.5.
                return LegalMinimumTreadDepthWinter * 1.5;
            }
        }

        public double LegalMinimumTreadDepthSummer { get; set; } = 2;

        public double LegalMinimumTreadDepthWinter { get; set; } = 5;

    }
}
