/*
 * A WPF user control that counts its bindings' validation errors and mirrors whether any are
 * outstanding onto its axle view model's HasError flag.
 */
using System.Windows.Controls;

namespace CALVENIA.TireManagment
{
    /// <summary>
    /// Interaction logic for IndependentSecondarySteering.xaml
    /// </summary>
    public partial class IndependentSecondarySteering : UserControl
    {
        /// <summary>
        /// Count of outstanding errors, changed only while the DataContext is an AxleViewModelBase.
        /// </summary>
        int errorCount = 0;
        /// <summary>
        /// Default Constructor
        /// </summary>
        public IndependentSecondarySteering()
        {
            InitializeComponent();
        }

        private void UserControl_Error(object sender, ValidationErrorEventArgs e)
        {
            if (DataContext != null && DataContext is AxleViewModelBase)
            {
                AxleViewModelBase avm = DataContext as AxleViewModelBase;

                switch (e.Action)
                {
                    default:
                        break;
                    case ValidationErrorEventAction.Added:
                        errorCount++;
                        break;
                    case ValidationErrorEventAction.Removed:
                        errorCount--;
                        break;
                }

                // Set on every event, so two Added then two Removed leaves zero and clears
                // HasError.
                avm.HasError = errorCount > 0;
            }
        }
    }
}
