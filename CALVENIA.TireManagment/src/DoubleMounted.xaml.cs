/*
 * Counts the binding validation errors raised inside the control and mirrors whether any remain
 * into HasError on an AxleViewModelBase DataContext.
 */
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.TireManagment
{
    /// <summary>
    /// Interaction logic for DoubleMounted.xaml
    /// </summary>
    public partial class DoubleMounted : UserControl
    {
        private int errorCount = 0;

        public DoubleMounted()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Added increments the count and Removed decrements it; for example, two adds and one
        /// remove leave 1, so HasError stays true. The count belongs to the control, not the view
        /// model, and is not updated when the DataContext is another type.
        /// </summary>
        private void UserControl_Error(object sender, ValidationErrorEventArgs e)
        {
            if (DataContext != null)
                if (DataContext is AxleViewModelBase viewModel)
                {
                    switch (e.Action)
                    {
                        case ValidationErrorEventAction.Added:
                            errorCount++;
                            break;
                        case ValidationErrorEventAction.Removed:
                            errorCount--;
                            break;
                    }
                    viewModel.HasError = errorCount > 0;
                }
        }
    }
}
