using System;
using System.Windows.Controls;

// This code-behind class backs the Tag user control and wires up
// tire (wheel) validation events to the bound axle view model.
namespace CALVENIA.TireManagment
{
    /// <summary>
    /// Interaction logic for Tag.xaml
    /// </summary>
    public partial class Tag : UserControl
    {
        // Local counter used to map Validation.Added/Removed events onto the view model flag.
        private int errorCount = 0;

        public Tag()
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
            // Tire box errors bubble up to this handler. Any that arrive before DataContext holds
            // an AxleViewModelBase are skipped, so the counter never sees them.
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

                // Example: with three failing boxes the count is 3. HasError turns false only
                // after all three Removed events arrive.
                VM.HasError = errorCount > 0;
            }
        }
    }
}
