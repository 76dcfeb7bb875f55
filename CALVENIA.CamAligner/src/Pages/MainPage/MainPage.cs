/*
 * AxleListItem pairs an axle with its axle and frame indexes and a translated reference label that
 * is refreshed whenever the language changes, raising PropertyChanged so bound views update.
 * MainPage creates its view model, binds it as DataContext and passes page events on to it.
 * Visibility changes go to VisibilityChanged. Each assignment to Active raises ActiveChanged,
 * whose handler calls the view model's activate or deactivate method. Reset is handed straight to
 * the view model.
 */
using CALVENIA.CamAligner.Interfaces;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.Pages.MainPage
{
    public class AxleListItem : WPFUtilities.AxleTypeBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public Persistence.Measure.IMeasureAxle Axle;
        public int AxleIndex;
        public int FrameIndex;

        private string _referenceText;
        public AxleListItem()
        {
            // The label is read once here; later changes arrive only through the LanguageChanged
            // handler below.
            _referenceText = Global.LanguageService.Translate["CA_Setup_Tab_Control_Tab_Reference"];
            Global.LanguageService.LanguageChanged += LanguageService_LanguageChanged;
        }
        private void LanguageService_LanguageChanged(object sender, EventArgs e)
        {
            // Assigning through the property rather than the field raises PropertyChanged for
            // "referenceText", so bound labels show the new language.
            referenceText = Global.LanguageService.Translate.CA_Setup_Tab_Control_Tab_Reference;
        }

        public string referenceText
        {
            get { return _referenceText; }
            set { _referenceText = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// CallerMemberName supplies the calling member's name, so a call from the referenceText
        /// setter reports "referenceText".
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string property = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
    }
    /// <summary>
    /// Interaction logic for MainPage.xaml
    /// </summary>
    public partial class MainPage : UserControl, IPage
    {
        private readonly MainPage_ViewModel _viewModel;

        public MainPage()
        {
            _viewModel = new MainPage_ViewModel();
            DataContext = _viewModel;

            // DataContext is set before the XAML loads, so the bindings it creates resolve against
            // the view model from the start.
            InitializeComponent();

            ActiveChanged += OnActiveChanged;
            IsVisibleChanged += MainPage_IsVisibleChanged;
        }

        private void MainPage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            _viewModel.VisibilityChanged((bool)e.NewValue);
        }

        public event EventHandler<bool> ActiveChanged;

        private bool _active;
        public bool Active
        {
            get => _active;
            set
            {
                _active = value;
                // The event fires on every assignment, even if the value is unchanged, so setting
                // true twice calls ActivateAsync twice.
                ActiveChanged?.Invoke(this, value);
            }
        }
        private async void OnActiveChanged(object sender, bool e)
        {
            if (e) { await _viewModel.ActivateAsync(); }
            else { await _viewModel.DeActivateAsync(); }
        }



        public UserControl Instance
        {
            get { return this; }
            // Assignments are ignored; Instance always returns this page.
            set { }
        }

        public void Reset()
        {
            _viewModel.Reset();
        }
    }
}
