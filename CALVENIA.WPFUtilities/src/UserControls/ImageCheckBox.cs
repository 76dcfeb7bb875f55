using System.Windows.Controls;

namespace CALVENIA.WPFUtilities.UserControls
{
    /// <summary>
    /// The check box of the equipment settings page.
    /// </summary>
    public class ImageCheckBox : CheckBox
    {
    }
}
