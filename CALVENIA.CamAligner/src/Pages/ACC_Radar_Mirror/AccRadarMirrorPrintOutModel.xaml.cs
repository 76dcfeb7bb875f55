/*
 * Builds a printable report page that shows the AZOF and ELOF values before and after adjustment
 * and their misalignment strings, exactly as the caller passes them, together with workshop,
 * vehicle, order and employee details. The constructor first loads the XAML and fills the
 * translated labels, then creates a nested info object that reads the home-base configuration, the
 * current database order and the logged-in employee once. Those values are copied into text
 * blocks, the configured brand picks which of three logos is shown, and the current date is
 * stamped.
 */
namespace CALVENIA.CamAligner.Pages.ACC_Radar_Mirror
{
    /// <summary>
    /// Interaction logic for AccRadarMirrorPrintOutModel.xaml
    /// </summary>
    public partial class AccRadarMirrorPrintOutModel : System.Windows.Controls.UserControl
    {
        #region Constructor

        /// <summary>
        /// Initalizes a new instance of the <see cref="AccRadarMirrorPrintOutModel"/> class
        /// </summary>
        public AccRadarMirrorPrintOutModel(
            string beforeAzof,
            string afterAzof,
            string azofMissalignment,
            string beforeElof,
            string afterElof,
            string elofMissalignment)
        {
            // This must run before SetTranslations and before every assignment below, because the
            // named text blocks and images only exist once the XAML has been loaded.
            this.InitializeComponent();
            this.SetTranslations();

            // Configuration, order and employee data are read once here, so any change after
            // construction does not reach this printout.
            AccRadarMirrorPrintoutCompanyInfo companyInfo =
                new AccRadarMirrorPrintoutCompanyInfo();

            // Null means the configured path was empty or no file existed there; LogoImage then
            // keeps whatever source the XAML gives it.
            if (companyInfo.LogoImagePath != null)
            {
                // A relative path is resolved against the working directory, as the existence check does.
                this.LogoImage.Source = new System.Windows.Media.Imaging.BitmapImage(
                    new System.Uri(System.IO.Path.GetFullPath(companyInfo.LogoImagePath)));
            }

            this.CompanyNameTextBlock.Text = companyInfo.CompanyName;
            this.CompanyAddressTextBlock.Text = companyInfo.CompanyAddress;

            // Brand is already trimmed and lower-cased, so a configured " GalbeTro " lands in the
            // "galbetro" case, and each known brand makes exactly one of the three logos visible.
            switch (companyInfo.Brand)
            { 
                case "calvenia":
                    this.CalveniaLogoImage.Visibility = System.Windows.Visibility.Visible;
                    this.GalbeTroLogoImage.Visibility = System.Windows.Visibility.Collapsed;
                    this.AlroVanLogoImage.Visibility = System.Windows.Visibility.Collapsed;
                    break;
                case "galbetro":
                    this.CalveniaLogoImage.Visibility = System.Windows.Visibility.Collapsed;
                    this.GalbeTroLogoImage.Visibility = System.Windows.Visibility.Visible;
                    this.AlroVanLogoImage.Visibility = System.Windows.Visibility.Collapsed;
                    break;
                case "alrovan":
                    this.CalveniaLogoImage.Visibility = System.Windows.Visibility.Collapsed;
                    this.GalbeTroLogoImage.Visibility = System.Windows.Visibility.Collapsed;
                    this.AlroVanLogoImage.Visibility = System.Windows.Visibility.Visible;
                    break;
                // Any other brand, including an empty one, collapses all three logos, so no brand
                // logo is printed.
                default:
                    this.CalveniaLogoImage.Visibility = System.Windows.Visibility.Collapsed;
                    this.GalbeTroLogoImage.Visibility = System.Windows.Visibility.Collapsed;
                    this.AlroVanLogoImage.Visibility = System.Windows.Visibility.Collapsed;
                    break;
            }

            this.RegistrationNumberTextBlock.Text = companyInfo.RegistrationNumber;
            this.MakeTypeTextBlock.Text = companyInfo.MakeType;
            this.CustomDataTextBlock.Text = companyInfo.CustomerData;
            this.EmployeeTextBlock.Text = companyInfo.Employee;
            this.MilageTextBlock.Text = companyInfo.Milage;

            // The date comes from the local clock at construction, in year-month-day order with
            // zero-padded month and day.
            this.DateTextBlock.Text =
                System.DateTime.Now.ToString("yyyy-MM-dd");

            // These six strings are displayed without parsing or formatting, so units and
            // precision are up to the caller.
            this.AzofBeforeTextBlock.Text = beforeAzof;
            this.AzofAfterTextBlock.Text = afterAzof;
            this.AzofMisalignmentTextBlock.Text = azofMissalignment;

            this.ElofBeforeTextBlock.Text = beforeElof;
            this.ElofAfterTextBlock.Text = afterElof;
            this.ElofMisalignmentTextBlock.Text = elofMissalignment;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets only the static labels, from the active language's strings; data values are filled
        /// by the constructor. It runs once per instance, so a language switch afterwards does not
        /// relabel an existing printout.
        /// </summary>
        private void SetTranslations()
        {
            // Set correction factors

            this.AzofTitleTextBlock.Text =
                Global.LanguageService.Translate.CA_RadarMirrorSub_AZOF;

            this.ElofTitleTextBlock.Text =
                Global.LanguageService.Translate.CA_RadarMirrorSub_ELOF;

            this.CorrectionFactorsTitleTextBlock.Text =
                Global.LanguageService.Translate.CA_RadarMirrorSub_CorrectionFactors;

            // Set table headlines
            this.BeforeTextBlock.Text =
                Global.LanguageService.Translate.CA_General_Before;

            this.AfterTextBlock.Text =
                Global.LanguageService.Translate.CA_General_After;

            this.EmployeeTitleTextBlock.Text =
                Global.LanguageService.Translate.CA_ReportFrame_Employee;

            this.CustomDataTitleTextBlock.Text =
                Global.LanguageService.Translate.CA_ReportFrame_Comments;

            this.MakeTypeTitleTextBlock.Text =
                Global.LanguageService.Translate.CA_ReportFrame_Make;

            this.MilageTitleTextBlock.Text =
                Global.LanguageService.Translate.CA_ReportFrame_Milage;

            this.RegistrationNumberTitleTextBlock.Text =
                Global.LanguageService.Translate.CA_ReportFrame_RegNumber;
        }

        #endregion

        #region Classes

        #region AccRadarMirrorPrintoutCompanyInfo

        /// <summary>
        /// Collects the report header values in its constructor. Every property is get-only and set
        /// there, blank text sources become empty strings, and LogoImagePath becomes null instead.
        /// </summary>
        private class AccRadarMirrorPrintoutCompanyInfo
        {
            #region Properties

            internal string CompanyName
            {
                get;
            }

            internal string CompanyAddress
            {
                get;
            }

            internal string LogoImagePath
            {
                get;
            }

            internal string RegistrationNumber
            {
                get;
            }

            internal string MakeType
            {
                get;
            }

            internal string Milage
            {
                get;
            }

            internal string CustomerData
            {
                get;
            }

            internal string Employee
            {
                get;
            }

            internal string Brand
            {
                get;
            }

            #endregion

            internal AccRadarMirrorPrintoutCompanyInfo()
            {
                // Company name from config
                string companyName = Global.HomeBaseConfiguration.CustomizationWorkShop;

                // Company address from config
                string companyAddress =
                    Global.HomeBaseConfiguration.CustomizationAddress1 + "\n" +
                    Global.HomeBaseConfiguration.CustomizationAddress2;

                // Get path of logo image from config
                string logoImagePath = Global.HomeBaseConfiguration.CustomizationLoggo;

                // Registration number from current order
                string registrationNumber =
                    Global.DbHandler.CurrentOrder?.Vehicle?.RegNumber;

                string manufacturer =
                    Global.DbHandler.CurrentOrder?.Vehicle?.Manufacturer;

                string model =
                    Global.DbHandler.CurrentOrder?.Vehicle?.Model;

                // With no current order or vehicle both parts are null and the result is ", ",
                // which is not whitespace, so MakeType then shows only the separator.
                string makeType =
                    manufacturer + ", " + model;

                string comments =
                    Global.DbHandler.CurrentOrder?.Comments;

                // The employee is read without null-conditionals, so a logged-in employee must
                // exist when a printout is built; if both names are null, the result " " is
                // whitespace and becomes empty.
                string employee =
                    Global.PluginHost.CurrentLoggedInEmployee.FirstName + " " +
                    Global.PluginHost.CurrentLoggedInEmployee.LastName;

                // Null values from a missing order or vehicle, and whitespace-only text, both
                // become empty strings, so the text blocks never receive null from these fields.
                this.RegistrationNumber = string.IsNullOrWhiteSpace(registrationNumber) ? string.Empty : registrationNumber;
                this.MakeType = string.IsNullOrWhiteSpace(makeType) ? string.Empty : makeType;
                this.CustomerData = string.IsNullOrWhiteSpace(comments) ? string.Empty : comments;
                this.Employee = string.IsNullOrWhiteSpace(employee) ? string.Empty : employee;

                // A missing order or a null mileage prints "0" rather than leaving the field
                // blank.
                this.Milage = $"{Global.DbHandler.CurrentOrder?.Milage ?? 0}";

                this.CompanyName = string.IsNullOrWhiteSpace(companyName) ? string.Empty : companyName;
                // If both address lines are null the result is "\n", which is whitespace and
                // becomes empty; if only one line is set, the newline is kept.
                this.CompanyAddress = string.IsNullOrWhiteSpace(companyAddress) ? string.Empty : companyAddress;
                // File.Exists resolves a relative path against the working directory, which is the
                // same base GetFullPath uses when the image is loaded. A null here tells the page
                // constructor to skip loading the logo.
                this.LogoImagePath = !string.IsNullOrEmpty(logoImagePath) && System.IO.File.Exists(logoImagePath) ? logoImagePath : null;
                // Trimmed and lower-cased so that a configured value such as " AlroVan " still
                // matches the lower-case case labels in the constructor's switch.
                this.Brand = Global.HomeBaseConfiguration.Brand.Trim().ToLower();
            }
        }

        #endregion

        #endregion
    }
}
