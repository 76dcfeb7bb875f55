using CALVENIA.Homebase.Reports.Models;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.cs;
using CALVENIA.WPFUtilities;
using System;
using System.Linq;

namespace CALVENIA.CommonReport
{
    /// <summary>
    /// Footer for Portrait mode.
    /// </summary>
    public class CommonFooterModel : FooterModel
    {
        /// <summary>
        /// Constructor for the Common Report Footer
        /// </summary>
        /// <param name="serviceManager">Service Manager</param>
        /// <param name="t">Calling Assembly</param>
        public CommonFooterModel(IServiceManager serviceManager, Type t)
            : base(t)
        {
            // Translate is stored as dynamic, so the member names read from it are checked at run
            // time, not at compile time.
            Translation = serviceManager.Service<ILanguageService>().Translate;
            var orderSubject = serviceManager.Service<ICommandService>().OrderSubject;
            var configSubject = serviceManager.Service<IConfigurationService>().HomeBaseConfiguration;

            // Trimming and lowering make the match ignore case and surrounding spaces. For
            // example, " GalbeTro " becomes "galbetro".
            string brand = configSubject.Brand.Trim().ToLower();


            switch (brand)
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
                // An unrecognised brand leaves BrandLogo null, so the footer shows no brand logo.
                default:
                    BrandLogo = null;
                    break;
            }

            // Only the first detail returned for the current order feeds the footer, and it is
            // null when the order has no details.
            OrderDetail od = orderSubject.OrderDetails.FindByOrder(orderSubject.CurrentOrderId).FirstOrDefault();

            // A title "Suite" and version "4.2" give "Suite 4.2".
            Software = od != null ? od.Title + " " + od.SoftwareVersion : "";
            Database = "";
        }

        /// <summary>
        /// Translation Function
        /// </summary>
        public dynamic Translation { get; set; }
        /// <summary>
        /// Brand Logo
        /// </summary>
        public System.Windows.Media.ImageSource BrandLogo { get; set; }
        /// <summary>
        /// Software Version
        /// </summary>
        public string Software { get; set; }
        /// <summary>
        /// Database Version
        /// </summary>
        public string Database { get; set; }
    }
}
