using CALVENIA.Homebase.Reports.Models;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.Utilities;
using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CALVENIA.HomeBase.Reports
{
    /// <summary>
    /// Header data for printed reports. It is filled once in the constructor from the current order
    /// and the configuration.
    /// </summary>
    public class CustomHeaderModel : HeaderModel
    {

        #region Constructors...
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomHeaderModel" /> class.
        /// </summary>
        public CustomHeaderModel(Type t) : base(t)
        {
            // Initialize any properties and variables here...
            Translation = Services.ServiceManager.Services.Service<ILanguageService>().Translate;
            IOrderSubject os = Services.ServiceManager.Services.Service<ICommandService>().OrderSubject;
            IHomeBaseConfiguration hbconfig = Services.ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration;

            // Each lookup uses the result of the previous one, so the order must already have its
            // vehicle, vehicle criteria, owner and technician stored.
            Order o = os.Orders.Find(os.CurrentOrderId);
            Vehicle ve = os.Vehicles.Find(o.VehicleId);
            VehicleCriteria vc = os.VehiclesCriteria.Find(ve.VehicleCriteriaId);
            Customer cu = os.Customers.Find(ve.OwnerId);
            Employee tech = os.Employees.Find(o.EmployeeId);

            #region Workshop
            string loggoPath = hbconfig.CustomizationLoggo;
            // A logo is loaded only when a path is set and the file exists. Otherwise WorkshopLogo
            // stays null.
            string loggoPath2 =
                string.IsNullOrEmpty(loggoPath) ||
                !File.Exists(loggoPath) ?
                null : loggoPath;
            if (loggoPath2 != null)
            {
                // A relative path is resolved against the working directory, as the existence check does.
                WorkshopLogo = new BitmapImage(new Uri(Path.GetFullPath(loggoPath2)));
            }
            #endregion
            #region Order Info and Date
            // HeaderOrderID is looked up at run time on the translation object, and a missing
            // member throws. The result is the label, a space, then the order string.
            OrderNo = ((dynamic)Translation).HeaderOrderID + " " + o.OrderStr;
            // Formatted with the current culture.
            Date = o.OrderDate.ToString();
            #endregion
            #region Workshop
            WorkshopTitle = hbconfig.CustomizationWorkShop;
            WorkshopAddress1 = hbconfig.CustomizationAddress1;
            WorkshopAddress2 = hbconfig.CustomizationAddress2;
            // Email and phone are always left empty.
            WorkshopEmail = "";
            WorkshopPhone = "";
            #endregion
            #region Client Stuff
            VehiclePlate = ve.RegNumber;
            VehicleModel = $"{ve.Manufacturer} {ve.Model}";
            VehicleSpec = vc.Name;
            CustomerName = cu.CompanyName;
            // Only the technician's first name is printed.
            TechnicianName = tech.FirstName;
            // RegNo holds the VIN, not the plate, which goes into VehiclePlate.
            RegNo = ve.VIN;
            // Zero or negative mileage prints as empty. For example, 0 gives "" and 15200 gives
            // "15200".
            Mileage = o.Milage > 0 ? o.Milage.ToString() : "";
            #endregion
        }
        #endregion

        #region Properties...
        /* Header Properties...
         * -------------------------
         * :: Order Info ::
         *      1. OrderNo
         *      2. Date
         * -------------------------
         * :: Shop Info ::
         *      3. WorkshopTitle
         *      4. WorkshopAddress1
         *      5. WorkshopAddress2
         *      6. WorkshopEmail
         *      7. WorkshopPhone
         *      8. WorkshopLogo
         * -------------------------
         * :: Client Info :: 
         *      9. VehiclePlate
         *      10. VehicleModel
         *      11. VehicleSpec
         *      12. CustomerName
         *      13. TechnicianName
         * -------------------------
         * :: Vehicle Info :: 
         *      14. RegNo
         *      15. Mileage
        */

        /// <summary>
        /// Gets/sets the translation references object which is accessible via
        /// the report.
        /// </summary>
        public object Translation
        {
            get; set;
        }
        /// <summary>
        /// Gets/sets the order number.
        /// </summary>
        public string OrderNo
        {
            get; set;
        }

        /// <summary>
        /// Gets/sets the date of the report.
        /// </summary>
        public string Date
        {
            get; set;
        }

        /// <summary>
        /// Gets/sets the title of the workshop.
        /// </summary>
        public string WorkshopTitle
        {
            get; set;
        }

        /// <summary>
        /// Gets/sets the first address line of the workshop.
        /// </summary>
        public string WorkshopAddress1
        {
            get; set;
        }

        /// <summary>
        /// Gets/sets the second address line of the workshop.
        /// </summary>
        public string WorkshopAddress2
        {
            get; set;
        }

        /// <summary>
        /// Gets/sets the email of the workshop.
        /// </summary>
        public string WorkshopEmail
        {
            get; set;
        }

        /// <summary>
        /// Gets/sets the phone number of the workshop.
        /// </summary>
        public string WorkshopPhone
        {
            get; set;
        }

        /// <summary>
        /// Gets/sets the plate number of the vehicle.
        /// </summary>
        public string VehiclePlate
        {
            get; set;
        }

        /// <summary>
        /// Gets/sets the model of the vehicle.
        /// </summary>
        public string VehicleModel
        {
            get; set;
        }

        /// <summary>
        /// Gets/sets the specification of the vehicle
        /// </summary>
        public string VehicleSpec
        {
            get; set;
        }

        /// <summary>
        /// Gets/sets the name of the customer.
        /// </summary>
        public string CustomerName
        {
            get; set;
        }

        /// <summary>
        /// Gets/sets the name of the technician.
        /// </summary>
        public string TechnicianName
        {
            get; set;
        }

        /// <summary>
        /// Gets/sets the registration number of the vehicle.
        /// </summary>
        public string RegNo
        {
            get; set;
        }

        /// <summary>
        /// Gets/sets the mileage of the vehicle.
        /// </summary>
        public string Mileage
        {
            get; set;
        }

        /// <summary>
        /// Gets/sets the logo of the workshop.
        /// </summary>
        public ImageSource WorkshopLogo
        {
            get; set;
        }

        /// <summary>
        /// Gets/sets the report type
        /// </summary>
        public string ReportType
        {
            get; set;
        }
        #endregion
    }
}
