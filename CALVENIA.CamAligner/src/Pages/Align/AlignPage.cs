/*
 * Maps a step name to its index through the static ConversionValues dictionary on
 * AlignPage_ViewModel. The page creates its view model and forwards each Active assignment to that
 * view model's ActivateAsync or DeActivateAsync.
 */
using System.Windows.Controls;
using CALVENIA.CamAligner.Interfaces;
using System;
using System.Globalization;
using System.Windows.Data;

namespace CALVENIA.CamAligner.Pages.Align
{
    using System;
    

    /// <summary>
    /// Returns 0 when the value is not a string, when ConversionValues is null, or when the step
    /// name is not a key.
    /// </summary>
    class StepNameToStepIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string step)
            {
                if (AlignPage_ViewModel.ConversionValues != null)
                {
                    if (AlignPage_ViewModel.ConversionValues.ContainsKey(step))
                    {
                        return AlignPage_ViewModel.ConversionValues[step];
                    }
                }
            }

            // If we aren't handling it, we handle it by returning 0.
            return 0;
        }

        /// <summary>
        /// One-way only: binding back from the index throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Interaction logic for AlignPage.xaml
    /// </summary>
    public partial class AlignPage : UserControl, IPage
    {
        private bool _active;
        public AlignPage()
        {
            InitializeComponent();
            DataContext = new AlignPage_ViewModel();
            // Subscribing after DataContext is set means the handler's cast always finds the
            // AlignPage_ViewModel.
            ActiveChanged += OnActiveChanged;
        }

        /// <summary>
        /// Occurs when a page gets activated or deactivated.
        /// </summary>
        public event EventHandler<bool> ActiveChanged;

        /// <summary>
        /// Whether the Page is current active or not.
        /// </summary>
        public bool Active
        {
            get => _active;
            // The event fires on every assignment, even an unchanged value, so setting true twice
            // calls ActivateAsync twice.
            set
            {
                _active = value;
                ActiveChanged?.Invoke(this, value);
            }
        }
        

        /// <summary>
        /// An event handler has to return void, so the awaited view-model calls are not awaited by
        /// whoever set Active.
        /// </summary>
        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            if (wasActivated)
            {
                await ((AlignPage_ViewModel) DataContext).ActivateAsync();
            }
            else
            {
                await ((AlignPage_ViewModel) DataContext).DeActivateAsync();
            }
        }

        /// <inheritdoc />
        public UserControl Instance
        {
            get => this;
            // Assignments are ignored; Instance always returns this page.
            set { }
        }
    }
}
