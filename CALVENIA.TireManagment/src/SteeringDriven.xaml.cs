using System;
using System.Windows.Controls;

// This code-behind class backs the SteeringDriven user control and wires up
// tire (wheel) validation events to the bound axle view model.
namespace CALVENIA.TireManagment
{
    /// <summary>
    /// Interaction logic for SteeringDriven.xaml
    /// </summary>
    public partial class SteeringDriven : UserControl
    {
        // Local counter used to map Validation.Added/Removed events onto the view model flag.
        private int errorCount = 0;

        public SteeringDriven()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Flags the view model with a tire error-state change. Error state is
        /// tracked by a small counter because (in theory) more than one issue can
        /// be reported at a time.
        /// </summary>
        private void UserControl_Error( object sender, ValidationErrorEventArgs e )
        {
            // Validation.Error bubbles up from any tire box binding inside this control. Events
            // that arrive while DataContext is not an AxleViewModelBase are not counted at all.
            if( DataContext != null && DataContext is AxleViewModelBase )
            {
                AxleViewModelBase VM = DataContext as AxleViewModelBase;
                switch( e.Action )
                {
                    case ValidationErrorEventAction.Added:
                        errorCount++;
                        break;
                    case ValidationErrorEventAction.Removed:
                        errorCount--;
                        break;
                }

                // Example: two invalid boxes give a count of 2. Fixing one leaves 1, so HasError
                // stays true until both clear.
                VM.HasError = errorCount > 0;
            }
        }
    }
}
