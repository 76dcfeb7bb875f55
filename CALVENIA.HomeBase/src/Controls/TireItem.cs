using System.Windows;
using System.Windows.Media.Animation;


namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// One combo entry; a divider entry carries no size data.
    /// </summary>
    public class TireItem
    {
        public string Designation { get; set; }
        public bool IsDivider { get; set; }
        public int Diameter { get; set; }
    }

}
