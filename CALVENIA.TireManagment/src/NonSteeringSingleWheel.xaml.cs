using System;
using System.Windows.Controls;

// This code-behind class backs the NonSteeringSingleWheel user control and wires up
// tire (wheel) validation events to the bound axle view model.
namespace CALVENIA.TireManagment
{
    /// <summary>
    /// Interaction logic for NonSteeringSingleWheel.xaml
    /// </summary>
    public partial class NonSteeringSingleWheel : UserControl
    {
        // Local counter used to map Validation.Added/Removed events onto the view model flag.
        private int errorCount = 0;

        public NonSteeringSingleWheel()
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
            // Every tire box binding error bubbles up to this control. When DataContext is null or
            // some other type, the event is ignored and the counter is left as it was.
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

                // Example: one box fails twice in a row, adding 2. One Removed leaves 1, and
                // HasError stays true until the count reaches 0.
                VM.HasError = errorCount > 0;
            }
        }
    }
}
