/*
 * Counts validation errors raised inside this control and sets HasError on its axle view model
 * DataContext whenever at least one error remains.
 */
namespace CALVENIA.TireManagment {
    
    public partial class IndependentSteering : System.Windows.Controls.UserControl {

        /// <summary>
        /// Net count of added minus removed validation errors, changed only while DataContext is an
        /// AxleViewModelBase.
        /// </summary>
        private int errorCount;

        public IndependentSteering() {
            InitializeComponent();
        }

        private void UserControl_Error(object sender, System.Windows.Controls.ValidationErrorEventArgs e) {

            if (DataContext != null && DataContext is AxleViewModelBase)  {
                AxleViewModelBase i = DataContext as AxleViewModelBase;
                switch (e.Action) {
                    case System.Windows.Controls.ValidationErrorEventAction.Added:
                        errorCount++;
                        break;
                    case System.Windows.Controls.ValidationErrorEventAction.Removed:
                        errorCount--;
                        break;
                }

                // For example, two Added events then one Removed leave 1, so HasError stays true.
                i.HasError = errorCount > 0;
            }
            
        }
    }
}
