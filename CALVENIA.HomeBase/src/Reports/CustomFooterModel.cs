using CALVENIA.Homebase.Reports.Models;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Interfaces;
using System;
using System.Linq;
using System.Windows.Media;
using CALVENIA.HomeBase.cs;
using CALVENIA.Homebase.Reports;
using CALVENIA.WPFUtilities;

namespace CALVENIA.HomeBase.Reports
{
    /// <summary>
    /// Footer data for printed reports. It is filled once in the constructor from the current order
    /// and the configuration.
    /// </summary>
    public class CustomFooterModel : FooterModel
    {
        #region Constructors...
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomFooterModel"/> class.
        /// </summary>
        public CustomFooterModel(Type t) : base(t)
        {
            // Initialize any properties and variables here...
            Translation = Services.ServiceManager.Services.Service<ILanguageService>().Translate;
            IOrderSubject os = Services.ServiceManager.Services.Service<ICommandService>().OrderSubject;
            IHomeBaseConfiguration hbconfig = Services.ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration;
            // The brand is trimmed and lower-cased before matching, so " Calvenia " still matches.
            // An unknown brand gives no logo, and a null Brand throws.
            switch (hbconfig.Brand.Trim().ToLower())
            {
                case "calvenia":
                    BrandLogo = ResourceHelper.LoadBitmapFromResource("Resources/Calvenia_Logotype_Transparent.png");
                    break;
                case "galbetro":
                    BrandLogo = ResourceHelper.LoadBitmapFromResource("Resources/GalbeTro_Logotype_Transparent.png");
                    break;
                case "alrovan":
                    BrandLogo = ResourceHelper.LoadBitmapFromResource("Resources/AlroVan_Logotype_Transparent.png");
                    break;
                default:
                    BrandLogo = null;
                    break;
            }
            // Only the first detail is used; it is null when the order has no details.
            OrderDetail od = os.OrderDetails.FindByOrder(os.CurrentOrderId).FirstOrDefault();
            Software = od != null ? $"{od.Title} {od.SoftwareVersion}" : "";
            // The database name is always empty here.
            Database = "";
        }
        #endregion

        #region Properties...
        /// <summary>
        /// Gets/sets the translation references object which is accessible via
        /// the report.
        /// </summary>
        public object Translation
        {
            get; set;
        }

        /// <summary>
        /// A brand logo.
        /// </summary>
        public ImageSource BrandLogo
        {
            get; set;
        }

        /// <summary>
        /// The software name (inlcuding version number).
        /// </summary>
        public string Software
        {
            get; set;
        }

        /// <summary>
        /// The database name (including version number).
        /// </summary>
        public string Database
        {
            get; set;
        }
        #endregion
    }
}
