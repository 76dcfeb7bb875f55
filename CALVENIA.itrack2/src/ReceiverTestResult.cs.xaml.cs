/*
 * Holds the text values shown for one receiver test result and tells WPF bindings in its XAML when
 * they change. The control uses itself as its own binding source. Each string property stores its
 * value and then raises a change notification under its own name. Side does not notify for itself;
 * it turns the side value into a translated label through the language service and stores that
 * label in SideText.
 */
using CALVENIA.HomeBase.Interfaces;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.itrack2
{


    /// <summary>
    /// Interaction logic for ReceiverTestResult.xaml
    /// </summary>
    public partial class ReceiverTestResult : UserControl, INotifyPropertyChanged
    {
        #region overhead
        private string _SideText;
        private string _SerialNumber;
        private string _ToeValue;
        private string _FrontReflexes;
        private string _RearReflexes;
        private string _SwVersion;
        private string _FrontDistance;
        private string _RearDistance;

        /// <summary>
        /// Returned as object, so readers such as the Side setter reach its members through dynamic
        /// lookup at runtime.
        /// </summary>
        public object Translate
        {
            get { return Global.LanguageService.Translate; }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        public ReceiverTestResult()
        {
            // Set before InitializeComponent so bindings created while the XAML loads already
            // resolve against this instance.
            this.DataContext = this;
            InitializeComponent();
        }

        /// <summary>
        /// When called with no argument, CallerMemberName supplies the calling member's name; an
        /// empty or whitespace name raises no event.
        /// </summary>
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        public string SideText
        {
            get { return _SideText; }
            set { _SideText = value; OnPropertyChanged(nameof(SideText)); }
        }
        public string SerialNumber
        {
            get { return _SerialNumber; }
            set { _SerialNumber = value; OnPropertyChanged(nameof(SerialNumber)); }
        }

        public string ToeValue
        {
            get { return _ToeValue; }
            set { _ToeValue = value; OnPropertyChanged(nameof(ToeValue)); }
        }

        public string FrontReflexes
        {
            get { return _FrontReflexes; }
            set { _FrontReflexes = value; OnPropertyChanged(nameof(FrontReflexes)); }
        }

        public string RearReflexes
        {
            get { return _RearReflexes; }
            set { _RearReflexes = value; OnPropertyChanged(nameof(RearReflexes)); }
        }

        public string SwVersion
        {
            get { return _SwVersion; }
            set { _SwVersion = value; OnPropertyChanged(nameof(SwVersion)); }
        }

        /// <summary>
        /// The initializer bypasses the Side setter, so SideText stays null until Side is first
        /// assigned.
        /// </summary>
        private MeasureControl.EcSide side = MeasureControl.EcSide.Unknown;

        public MeasureControl.EcSide Side
        {
            get { return side; }
            set
            {
                // Left and Right pick their own labels; every other value falls back to the
                // Unknown label. If the translation object lacks that member, the dynamic access
                // throws at runtime.
                side = value;
                if (side == MeasureControl.EcSide.Left)
                    SideText = ((dynamic)Translate).Left;
                else if (side == MeasureControl.EcSide.Right)
                    SideText = ((dynamic)Translate).Right;
                else
                    SideText = ((dynamic)Translate).Unknown;
            }
        }

        public string FrontDistance
        {
            get { return _FrontDistance; }
            set { _FrontDistance = value; OnPropertyChanged(nameof(FrontDistance)); }
        }

        public string RearDistance
        {
            get { return _RearDistance; }
            set { _RearDistance = value; OnPropertyChanged(nameof(RearDistance)); }
        }
    }
}
