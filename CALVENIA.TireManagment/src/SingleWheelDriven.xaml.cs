/*
 * Counts validation errors raised inside this axle control and sets HasError on the bound axle
 * view model while any remain.
 */
using System;
using System.Windows;
using System.Windows.Automation.Provider;
using System.Windows.Controls;

namespace CALVENIA.TireManagment
{
    /// <summary>
    /// Interaction logic for SingleWheelDriven.xaml
    /// </summary>
    public partial class SingleWheelDriven : UserControl
    {
        /// <summary>
        /// Errors still outstanding: each Added event raises it by one and each Removed event
        /// lowers it.
        /// </summary>
        private int errorCount = 0;

        public SingleWheelDriven()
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

                // Recomputed on every event, so HasError becomes false once every Added error has
                // a matching Removed.
                viewModel.HasError = (errorCount > 0);
            }
        }
    }
}
