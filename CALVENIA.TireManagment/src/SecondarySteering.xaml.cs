/*
 * Counts validation errors raised inside the steering control and mirrors the count onto the axle
 * view model's HasError flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.TireManagment
{
    /// <summary>
    /// Interaction logic for SecondarySteering.xaml
    /// </summary>
    public partial class SecondarySteering : UserControl
    {
        /// <summary>
        /// Events arriving while DataContext is not an AxleViewModelBase are skipped, so they never
        /// change this count.
        /// </summary>
        private int errorCount = 0;
        public SecondarySteering()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Track data errors for when we reload data.
        /// </summary>
        private void UserControl_Error(object sender, ValidationErrorEventArgs e)
        {
            if (DataContext != null && DataContext is AxleViewModelBase)
            {
                var dc = DataContext as AxleViewModelBase;
                switch(e.Action)
                {
                    case ValidationErrorEventAction.Added:
                        errorCount++;
                        break;
                    case ValidationErrorEventAction.Removed:
                        errorCount--;
                        break;
                }
                // Two added errors then one removed leave a count of 1, so HasError stays true.
                dc.HasError = errorCount > 0;
            }
        }
    }
}
