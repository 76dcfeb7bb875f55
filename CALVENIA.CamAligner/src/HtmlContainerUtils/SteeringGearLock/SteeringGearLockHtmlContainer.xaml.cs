/*
 * Hosts the steering gear HTML page in a WPF control and shows either the steering gear or the
 * steering gear holder by calling one of two page functions.
 */
using System.Reflection;
using System.Windows.Controls;
using CALVENIA.WPFUtilities.HtmlContainer;

namespace CALVENIA.CamAligner.HtmlContainerUtils.SteeringGearLock
{
    /// <summary>
    /// Interaction logic for SteeringGearLockHtmlContainer.xaml
    /// </summary>
    public partial class SteeringGearLockHtmlContainer : UserControl
    {
        private string URL = "Html/SteeringGearLock/SteeringGear+Lock.html";

        private bool _showHolder = false;

        public SteeringGearLockHtmlContainer()
        {
            InitializeComponent();
            HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(SteeringGearLockHtmlContainer));
            HtmlContainer.Url = URL;
            // _showHolder is still false at this point, so the first render always calls
            // showSteeringGear(); later choices go through the ShowHolder setter.
            HtmlContainer.PostRenderScript = ShowHolder ? "showSteeringGearHolder();" : "showSteeringGear();";
            HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.DocumentCompleted;
            HtmlContainer.LoadHtml();
        }

        public bool ShowHolder
        {
            get { return _showHolder; }
            set
            {
                _showHolder = value;
                // Each assignment runs the script at once on the dispatcher thread, even when the
                // value is unchanged.
                Dispatcher.Invoke(() =>
                {
                    HtmlContainer.ExecuteJavaScript(value ? "showSteeringGearHolder();" : "showSteeringGear();");
                });
            }
        }
    }
}
