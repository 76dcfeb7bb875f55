/*
 * Hosts the alignment page, whose Active flag drives activation and deactivation of its view
 * model. A one-way converter for the page's bindings turns a step name into a step index through a
 * static lookup table on that view model.
 */
using CALVENIA.CamAligner.Interfaces;
using CALVENIA.HomeBase.cs;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace CALVENIA.CamAligner.Pages.Align
{
    class StepNameToStepIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var val = value as string;
            // A non-string value, a missing table or an unknown name all fall through to 0.
            if(val != null && AlignPage_ViewModel.ConversionValues != null && AlignPage_ViewModel.ConversionValues.ContainsKey(val))
            {
                return AlignPage_ViewModel.ConversionValues[val];
            }
            else
            {
                // A fallback of 0 looks the same as a name that maps to index 0.
                return 0;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings are supported; converting an index back to a name throws.
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Interaction logic for AlignPage.xaml
    /// </summary>
    public partial class AlignPage : UserControl, IPage
    {
        private bool _active;

        #region CTORs

        public AlignPage()
        {
            InitializeComponent();
            DataContext = new AlignPage_ViewModel();
            // The handler must be attached here because the Active setter only raises the event
            // and does no work itself.
            ActiveChanged += OnActiveChanged;
        }
        #endregion

        #region On Active Changed

        public event EventHandler<bool> ActiveChanged;

        public bool Active
        {
            get { return _active; }
            set
            {
                _active = value;
                ActiveChanged?.Invoke(this, value);
            }
        }

        /// <summary>
        /// Being async void, this handler lets the Active setter return before the view model
        /// finishes activating or deactivating.
        /// </summary>
        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            if (wasActivated)
            {
                await ((AlignPage_ViewModel)DataContext).ActivateAsync();
            }
            else
            {
                await ((AlignPage_ViewModel)DataContext).DeActivateAsync();
            }
        }

        /// <summary>
        /// Always returns this page; assignments are ignored.
        /// </summary>
        public UserControl Instance { get => this; set { } }

        #endregion
    }
}
