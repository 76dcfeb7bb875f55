/*
 * Code-behind for a WPF user control; the constructor only calls InitializeComponent, so its
 * layout and behavior come from XAML.
 */
using CALVENIA.WPFUtilities;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.Utilities;
using HelixToolkit.Wpf;
using System.Windows.Media.Media3D;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// CompareResult.xaml 的交互逻辑
    /// </summary>
    public partial class CompareResult : UserControl
    {
        public CompareResult()
        {
            InitializeComponent();
        }
    }
}
