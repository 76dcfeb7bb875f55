/*
 * Wraps a view model in a page whose Active setter raises ActiveChanged, which the page's own
 * handler turns into asynchronous activation or deactivation of that view model.
 */
using System.Windows.Controls;
using CALVENIA.CamAligner.HtmlContainerUtils;
using CALVENIA.CamAligner.Interfaces;

namespace CALVENIA.CamAligner.Pages.FramePages.AlignOffset
{
    /// <summary>
    /// Interaction logic for AlignOffsetPage.xaml
    /// </summary>
    public partial class AlignOffsetPage : UserControl, IPage
    {
        private bool _active;

        public AlignOffsetPage()
        {
            InitializeComponent();
            DataContext = new AlignOffsetPage_ViewModel();

            // Each Active assignment, even one repeating the current value, raises the event and
            // so calls ActivateAsync or DeActivateAsync again.
            ActiveChanged += OnActiveChanged;
        }

        public event System.EventHandler<bool> ActiveChanged;

        public bool Active
        {
            get => _active;
            set
            {
                _active = value;
                ActiveChanged?.Invoke(this, value);
            }
        }

        /// <summary>
        /// Because this handler is async void, the Active setter returns before the view model call
        /// finishes.
        /// </summary>
        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            if (wasActivated)
                await ((AlignOffsetPage_ViewModel)DataContext).ActivateAsync();
            else
                await ((AlignOffsetPage_ViewModel)DataContext).DeActivateAsync();
        }


        public UserControl Instance
        {
            get => this;
            // Assignments are ignored, so Instance always returns this page.
            set { }
        }
    }
}
