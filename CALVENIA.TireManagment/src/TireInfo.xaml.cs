/*
 * Code-behind for a WPF user control whose constructor builds its visual tree from its XAML
 * markup.
 */
using System.Windows;
using System.Windows.Controls;
using CALVENIA.Utilities;

namespace CALVENIA.TireManagment
{
    /// <summary>
    /// Interaction logic for TireInfo.xaml
    /// </summary>
    public partial class TireInfo : UserControl
    {
        public TireInfo()
        {
            // Named XAML elements stay null until this call completes, so it must run before using
            // them.
            InitializeComponent();
        }

    }
}
