/*
 * Counts validation errors raised inside this axle control and sets HasError on the bound axle
 * view model while any remain.
 */
using CALVENIA.WPFUtilities;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.TireManagment
{
    /// <summary>
    /// Interaction logic for IndependentNonSteering.xaml
    /// </summary>
    public partial class IndependentNonSteering : UserControl
    {
        /// <summary>
        /// Errors still outstanding: each Added event raises it by one and each Removed event
        /// lowers it.
        /// </summary>
        private int errorCount = 0;

        public IndependentNonSteering()
        {
            InitializeComponent();
        }

        private void UserControl_Error(object sender, ValidationErrorEventArgs e)
        {
            // Events only count while the data context is an axle view model.
            if (DataContext != null && DataContext is AxleViewModelBase)
            {
                AxleViewModelBase viewModel = DataContext as AxleViewModelBase;
                switch (e.Action)
                {
                    case ValidationErrorEventAction.Added:
                        errorCount++;
                        break;
                    case ValidationErrorEventAction.Removed:
                        errorCount--;
                        break;
                }

                // Two Added events then one Removed leave a count of 1, so HasError stays true.
                viewModel.HasError = (errorCount > 0);
            }
        }
    }
}
