using System;
using System.Windows.Controls;

// This code-behind class backs the Steering user control and wires up
// tire (wheel) validation events to the bound axle view model.
namespace CALVENIA.TireManagment
{
    /// <summary>
    /// Interaction logic for Steering.xaml
    /// </summary>
    public partial class Steering : UserControl
    {
        // Local counter used to map Validation.Added/Removed events onto the view model flag.
        private int errorCount = 0;

        public Steering()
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
            // Validation.Error bubbles up here from each tire box binding. While DataContext is
            // not an AxleViewModelBase, events are dropped and the counter stays unchanged.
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

                // Example: Added, Added, Removed leaves the count at 1, so HasError is still true.
                // Only the last Removed clears it.
                VM.HasError = errorCount > 0;
            }
        }
    }
}
