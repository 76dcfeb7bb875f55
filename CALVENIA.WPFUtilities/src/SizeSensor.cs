using System.Windows.Controls;

namespace CALVENIA.WPFUtilities
{
    /// <summary>
    /// The container that holds the report view's controls.
    /// </summary>
    public class SizeSensor : ContentControl
    {
    }
}
