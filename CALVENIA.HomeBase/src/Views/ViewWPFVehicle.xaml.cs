using System.Windows.Controls;

namespace CALVENIA.HomeBase.Views
{
    /// <summary>
    /// Vehicle of the navigator (ViewVehicleFlat); the flat view sets its view model as DataContext.
    /// </summary>
    public partial class ViewWPFVehicle : UserControl
    {
        public ViewWPFVehicle()
        {
            InitializeComponent();
        }
    }
}
