/*
 * Code-behind for a WPF user control whose only work is loading its XAML-defined content in the
 * constructor.
 */
using CALVENIA.Utilities;
using CALVENIA.WPFUtilities;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// CalbrationResult.xaml 的交互逻辑
    /// </summary>
    public partial class CalbrationResult : UserControl
    {
        public CalbrationResult()
        {
            InitializeComponent();
        }
    }
}
