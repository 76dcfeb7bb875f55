/*
 * Code-behind for a user control that holds no logic beyond loading its XAML-defined layout in the
 * constructor.
 */
using System.Windows.Controls;
using CALVENIA.HomeBase.Controls.ControlViewModels;
using CALVENIA.HomeBase.Data;

namespace CALVENIA.HomeBase.Controls.ControlViews
{
    /// <summary>
    /// Interaction logic for NewOrderSelectAxleConfigurationView.xaml
    /// </summary>
    public partial class NewOrderSelectAxleConfigurationView : UserControl
    {
        public NewOrderSelectAxleConfigurationView()
        {
            InitializeComponent();
        }
    }

}
