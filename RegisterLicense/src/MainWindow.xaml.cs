/*
 * A WPF window that lets the user pick one plugin licence from a fixed list, shows its status and
 * registers it through the static LicenseManager API. Choosing an entry through
 * SelectedLicenseInfo builds a LicenseCriteria, calls CheckLicens and turns the result into the
 * Info text. The register button and command call Register, then CheckLicens again with the same
 * criteria. IDataErrorInfo turns an unvalidated licence, or a message shown with no selection,
 * into a binding error. A message hook closes the window when another process posts a named,
 * registered window message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using CALVENIA.HomeBase.Interfaces;
using System.Text;

namespace RegisterLicenseWPF
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged, IDataErrorInfo, ICloseMessageReceived
    {
        /// <summary>
        /// Null until the user picks an entry; it is also reset to null when Register is pressed
        /// with nothing selected.
        /// </summary>
        private ShortLiceseInfo selectedLicenseInfo;
        private LicenseInformation licenseInformation;
        /// <summary>
        /// Static because the static HandleMessage hook compares incoming messages against it; it
        /// is set once the window handle exists.
        /// </summary>
        private static uint registerWindowsMessageResult;
        /// <summary>
        /// Each entry supplies the product identifier, machine ID prefix, prompt text and
        /// registration URL copied into every LicenseCriteria. CDKeyDigits only appears in the
        /// status messages.
        /// </summary>
        private List<ShortLiceseInfo> calveniaPluginShortInfo = new List<ShortLiceseInfo>
        {
            new ShortLiceseInfo(){CDKeyDigits="8001",Identifier="Truckaligner",IntroRegistration="Please register the TruckAligner plugin.",MachineIdPrefix="j1-1",RegUrl="http://registration.example/vision/kc/register.jsp?producttype=TruckAligner&bitval=8192&" },
            new ShortLiceseInfo(){CDKeyDigits="8002",Identifier="TAsync",IntroRegistration="Please register the TA-sync plugin.",MachineIdPrefix="j2-1",RegUrl="http://registration.example/vision/kc/register.jsp?producttype=TAsync&bitval=8192&" },
            new ShortLiceseInfo(){CDKeyDigits="8004",Identifier="Homebase-Client-Server",IntroRegistration="Please register the Homebase-Client server.",MachineIdPrefix="j4-1",RegUrl="http://registration.example/vision/kc/register.jsp?producttype=Homebase-Client-Server&bitval=8192&" },
            new ShortLiceseInfo(){CDKeyDigits="8008",Identifier="TA180",IntroRegistration="Please register the TA180 plugin.",MachineIdPrefix="j8-1",RegUrl="http://registration.example/vision/kc/register.jsp?producttype=TruckAligner2Roll&bitval=8192&" },
            new ShortLiceseInfo(){CDKeyDigits="8009",Identifier="itrack",IntroRegistration="Please register the i-track plugin.",MachineIdPrefix="j9-1",RegUrl="http://registration.example/vision/kc/register.jsp?producttype=CALVENIA i-track&bitval=8192&"},
            new ShortLiceseInfo(){CDKeyDigits="8011",Identifier="LaserAM",IntroRegistration="Please register the Laser AM plugin.",MachineIdPrefix="ja-",RegUrl="http://registration.example/vision/kc/register.jsp?producttype=LaserAM&bitval=8192&" }
        };
        private LicenseManager licenseManager = new LicenseManager();
        private string info = string.Empty;
        public event PropertyChangedEventHandler PropertyChanged;

        public MainWindow()
        {
            this.InitializeComponent();
            // The XAML bindings resolve against this window, so Info, SelectedLicenseInfo and
            // CalveniaPluginShortInfo are bound directly.
            this.DataContext = this;
            FloatingPointReset.Action();
        }

        /// <summary>
        /// The HwndSource only exists after the source is initialized, so the hook and the message
        /// filter cannot be set up in the constructor.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
            source.AddHook(new HwndSourceHook(HandleMessage));

            Win32Calls calls = new Win32Calls();
            Win32Calls.CHANGEFILTERSTRUCT cs = calls.FilterStruct;



            // RegisterWindowMessage returns the same ID to every process that passes the same
            // string, so a sender elsewhere can target this window with it.
            registerWindowsMessageResult = Win32Calls.RegisterWindowMessage("Calvenia_Close_RegisterLicense");
            // Allows this message through the User Interface Privilege Isolation filter for this
            // window, so lower-integrity processes can still post it.
            Win32Calls.ChangeWindowMessageFilterEx(source.Handle, registerWindowsMessageResult, Win32Calls.ChangeWindowMessageFilterExAction.Allow, ref cs);
        }

        /// <summary>
        /// On the registered close message, this closes the window returned by
        /// SingleInstanceApplication.GetWindow and returns 1; every other message returns zero.
        /// </summary>
        static IntPtr HandleMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == registerWindowsMessageResult)
            {
                SingleInstanceApplication.GetWindow.OnCloseMessageReceived();

                return new IntPtr(1);
            }

            return IntPtr.Zero;
        }
        public string Info
        {
            get
            {
                return info;
            }
            set
            {
                // Change notification fires only on a real change; bindings then re-query the
                // IDataErrorInfo indexer for "Info".
                if (info != value)
                {
                    info = value;
                    OnPropertyChanged("Info");
                }
            }
        }
        private void RegisterCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            RegisterSelectedLicense();
        }

        public ShortLiceseInfo SelectedLicenseInfo
        {
            get
            {
                return selectedLicenseInfo;
            }

            // The setter does not compare old and new values, so selecting the same entry again
            // still re-runs the licence check. A null value skips the check because
            // SetLicenseDescription tests for null.
            set
            {
                selectedLicenseInfo = value;
                OnPropertyChanged("SelectedLicenseInfo");

                SetLicenseDescription();

                FloatingPointReset.Action();
            }
        }

        /// <summary>
        /// Leaves Info unchanged when nothing is selected or CheckLicens returns null.
        /// </summary>
        private void SetLicenseDescription()
        {
            if (SelectedLicenseInfo != null)
            {
                // Assigning through the property raises LicenseInformation change notification.
                // The branches below read the field that this assignment has just filled.
                LicenseInformation = LicenseManager.CheckLicens(new LicenseCriteria
                {
                    IntroNewRegistration = SelectedLicenseInfo.IntroRegistration,
                    MachineIdPrefix = SelectedLicenseInfo.MachineIdPrefix,
                    PrenumerationMaxLength = SelectedLicenseInfo.PrenumerationMaxLength,
                    ProductIdentifier = SelectedLicenseInfo.Identifier,
                    TrialLength = SelectedLicenseInfo.TrialLength,
                    RegURL = SelectedLicenseInfo.RegUrl,
                    ProductName = "HomeBase",
                    RegistrationFile = string.Empty,
                    ProductVersion = "1.30"
                });




                if (licenseInformation != null)
                {
                    // An unvalidated result stops here: the generic problem text plus
                    // LicenseManager.GetException's message, if any, replaces the status text.
                    if (!licenseInformation.isValidated)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.AppendLine(RegisterLicenseWPF.Resources.Strings.RegistrationProblem);
                        var error = LicenseManager.GetException;
                        if (error != null)
                            sb.Append(error.Message);
                        Info = sb.ToString();
                        return;
                    }

                    // Every failure status gives the same expired-licence message formatted with
                    // the CD-key digits. For example, "8002" with WrongMachine shows that message
                    // with "8002" as argument 0.
                    switch (licenseInformation.Status)
                    {
                        case LicenseStatusType.Expired:
                        case LicenseStatusType.Invalid:
                        case LicenseStatusType.NotActivated:
                        case LicenseStatusType.NotUniqueLicenseAndMachine:
                        case LicenseStatusType.NotValidFileLicenseKey:
                        case LicenseStatusType.WrongMachine:
                        case LicenseStatusType.Undefined:
                            {
                                Info = String.Format(RegisterLicenseWPF.Resources.Strings.ExpiredLicense, SelectedLicenseInfo.CDKeyDigits);
                            }
                            break;
                        // A Valid result is reported as a demo licence, with the CD-key digits as
                        // argument 0 and NumberOfDaysLeft as argument 1. For example, "8001" with
                        // 12 days left gives those two values.
                        case LicenseStatusType.Valid:
                            {
                                StringBuilder sb = new StringBuilder();
                                sb.Append(String.Format(RegisterLicenseWPF.Resources.Strings.DemoLicense, this.SelectedLicenseInfo.CDKeyDigits, licenseInformation.NumberOfDaysLeft));
                                Info = sb.ToString();
                            }
                            break;
                        case LicenseStatusType.Permanent:
                            {
                                Info = RegisterLicenseWPF.Resources.Strings.PermanentLicense;
                            }
                            break;
                        // Any other status keeps whatever Info text was already shown.
                        default:
                            break;
                    }
                }
            }

        }
        public List<ShortLiceseInfo> CalveniaPluginShortInfo
        {
            get
            {
                return calveniaPluginShortInfo;
            }
        }
        public LicenseInformation LicenseInformation
        {
            get
            {
                return licenseInformation;
            }

            set
            {
                licenseInformation = value;
                OnPropertyChanged("LicenseInformation");
            }
        }
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            RegisterSelectedLicense();
        }

        /// <summary>
        /// Register's result goes into the field without notification and is overwritten by the
        /// CheckLicens result below. That check runs even when Register threw, so the status is
        /// refreshed either way. Info is replaced only when the new status is Permanent; otherwise
        /// an error message from the catch block stays visible.
        /// </summary>
        private void RegisterSelectedLicense()
        {
            if (selectedLicenseInfo != null)
            {
                FloatingPointReset.Action();
                try
                {
                    licenseInformation = LicenseManager.Register(new LicenseCriteria { IntroNewRegistration = SelectedLicenseInfo.IntroRegistration, MachineIdPrefix = SelectedLicenseInfo.MachineIdPrefix, PrenumerationMaxLength = SelectedLicenseInfo.PrenumerationMaxLength, ProductIdentifier = SelectedLicenseInfo.Identifier, TrialLength = SelectedLicenseInfo.TrialLength, RegURL = SelectedLicenseInfo.RegUrl, ProductName = "HomeBase", RegistrationFile = string.Empty, ProductVersion = "1.30" });
                }
                catch (Exception registerException)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(RegisterLicenseWPF.Resources.Strings.RegistrationProblem);
                    if (registerException != null)
                        sb.Append(registerException.Message);
                    Info = sb.ToString();
                }

                LicenseInformation = LicenseManager.CheckLicens(new LicenseCriteria { IntroNewRegistration = SelectedLicenseInfo.IntroRegistration, MachineIdPrefix = SelectedLicenseInfo.MachineIdPrefix, PrenumerationMaxLength = SelectedLicenseInfo.PrenumerationMaxLength, ProductIdentifier = SelectedLicenseInfo.Identifier, TrialLength = SelectedLicenseInfo.TrialLength, RegURL = SelectedLicenseInfo.RegUrl, ProductName = "HomeBase", RegistrationFile = string.Empty, ProductVersion = "1.30" });
                if (licenseInformation.Status == LicenseStatusType.Permanent)
                {
                    Info = RegisterLicenseWPF.Resources.Strings.PermanentLicense;
                }
            }
            else
            {
                // Setting the warning first and then clearing the selection raises
                // SelectedLicenseInfo change notification. The indexer then reports an error,
                // because Info is non-empty with no selection.
                Info = RegisterLicenseWPF.Resources.Strings.SelectCDKeyWarning;
                SelectedLicenseInfo = null;
            }
        }

        /// <summary>
        /// No object-level error; validation is reported only per property through the indexer.
        /// </summary>
        public string Error
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Bindings query this per property. "Info" is flagged when the last result is unvalidated
        /// or when a message is shown with no selection. "SelectedLicenseInfo" is flagged only for
        /// the second case. Every other name returns an empty string, meaning no error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string result = string.Empty;
                switch (columnName)
                {
                    case "Info":
                        if (licenseInformation != null && !licenseInformation.isValidated)
                            result = "Error occured";
                        if (SelectedLicenseInfo == null && Info != string.Empty)
                            result = "Error occured";
                        break;
                    case "SelectedLicenseInfo":
                        if (SelectedLicenseInfo == null && Info != string.Empty)
                            result = "Error occured";
                        break;
                    default:
                        break;
                }


                return result;
            }
        }

        /// <summary>
        /// Closes the window from the close button.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Called by the message hook on the registered close message.
        /// </summary>
        public void OnCloseMessageReceived()
        {
            this.Close();
        }

    }

    /// <summary>
    /// Data for one list entry, which the initializers fill with fixed values. TrialLength always
    /// returns 30 and PrenumerationMaxLength always returns -1. Both are read-only, so the
    /// initializers cannot change them and every product passes the same values to LicenseManager.
    /// </summary>
    public class ShortLiceseInfo
    {
        public ShortLiceseInfo()
        {
        }
        public string CDKeyDigits { get; set; }
        public string Identifier { get; set; }
        public string MachineIdPrefix { get; set; }
        public string IntroRegistration { get; set; }
        public int TrialLength { get { return 30; } }
        public int PrenumerationMaxLength { get { return -1; } }
        public string RegUrl { get; set; }
    }
    /// <summary>
    /// Lets the message hook close the window through GetWindow.
    /// </summary>
    interface ICloseMessageReceived
    {
        void OnCloseMessageReceived();
    }
}
