using CALVENIA.Homebase.Reports.Models;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.cs;
using System;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;

namespace CALVENIA.CommonReport
{
    /// <summary>
    /// Common Header
    /// </summary>
    public class CommonHeaderModel : HeaderModel
    {
        /// <summary>
        /// Initialize a new instance of the <see cref="CommonHeaderModel"/>
        /// </summary>
        /// <param name="serviceManager">Service Manager</param>
        /// <param name="t">Calling Assembly</param>
        /// <param name="combined">Merge both sides? Default False</param>
        public CommonHeaderModel(IServiceManager serviceManager, Type t, bool combined = false) : base(t)
        {
            // Translate is dynamic, so names such as HeaderOrderID are resolved only at run time.
            Translation = serviceManager.Service<ILanguageService>().Translate;

            var orderSubject = serviceManager.Service<ICommandService>().OrderSubject;
            var configSubject = serviceManager.Service<IConfigurationService>().HomeBaseConfiguration;

            // Order Stuff
            Order order = orderSubject.Orders.Find(orderSubject.CurrentOrderId);

            // Vehicle Stuff
            Vehicle vehicle = orderSubject.Vehicles.Find(order.VehicleId);
            // These lookups are chained. The vehicle comes from the order, and the criteria and
            // customer come from the vehicle, so they must run in this order.
            VehicleCriteria vehicleCriteria = orderSubject.VehiclesCriteria.Find(vehicle.VehicleCriteriaId);

            // Customer Stuff
            Customer customer = orderSubject.Customers.Find(vehicle.OwnerId);

            // Employee Stuff
            Employee employee = orderSubject.Employees.Find(order.EmployeeId);

            // The logo is used only when the configured path is non-empty and the file exists.
            // Otherwise WorkshopLogo stays unset and the header shows no workshop logo.
            string logofilepath = configSubject.CustomizationLoggo;
            // Logo
            string logo = !string.IsNullOrEmpty(logofilepath) && File.Exists(logofilepath) ?
                    logofilepath : null;


            if (logo != null)
            {
                // The Uri constructor needs an absolute path here, because a relative string is
                // not accepted.
                WorkshopLogo = new BitmapImage(new Uri(Path.GetFullPath(logo)));
            }

            // Order Number
            OrderNo = Translation.HeaderOrderID + " " + order.OrderStr;
            Date = order.OrderDate.ToString();


            // workshop details are not stored in the database -> need to get it from the configuration service
            WorkshopTitle = configSubject.CustomizationWorkShop;
            WorkshopAddress1 = configSubject.CustomizationAddress1;
            WorkshopAddress2 = configSubject.CustomizationAddress2;
            WorkshopEmail = "";
            WorkshopPhone = "";

            // Vehicle Details
            VehiclePlate = vehicle.RegNumber;
            // A manufacturer "Make" and model "M1" give "Make M1".
            VehicleModel = vehicle.Manufacturer + " " + vehicle.Model;
            VehicleSpec = vehicleCriteria.Name;// VehicleCriteria == spec line
            CustomerName = customer.CompanyName;
            // Only the technician's first name appears on the report.
            TechnicianName = employee.FirstName;
            RegNo = vehicle.VIN;
            // A mileage of zero or less shows as blank rather than as "0".
            Mileage = order.Milage > 0 ? order.Milage.ToString() : "";

            // Report Stuff
            
            Combined = combined;
            // These labels are translated once, when the header is built, and do not follow a
            // later change of language.
            Before = Translation.CA_General_Before;
            After = Translation.CA_General_After;
        }

        /// <summary>
        /// Function to retrieve translation
        /// </summary>
        public dynamic Translation { get; set; }

        /// <summary>
        /// ORDER No.
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// Date of Order
        /// </summary>
        public string Date { get; set; }

        /// <summary>
        /// Workshop Title
        /// </summary>
        public string WorkshopTitle { get; set; }
        /// <summary>
        /// Workshop Address 1
        /// </summary>
        public string WorkshopAddress1 { get; set; }
        /// <summary>
        /// Workshop Address 2
        /// </summary>
        public string WorkshopAddress2 { get; set; }
        /// <summary>
        /// Workshop Email
        /// </summary>
        public string WorkshopEmail { get; set; }
        /// <summary>
        /// Workshop Phone
        /// </summary>
        public string WorkshopPhone { get; set; }

        /// <summary>
        /// Vehicle Plate
        /// </summary>
        public string VehiclePlate { get; set; }
        /// <summary>
        /// Vehicle Model
        /// </summary>
        public string VehicleModel { get; set; }
        /// <summary>
        /// Vehicle Spec Sheet
        /// </summary>
        public string VehicleSpec { get; set; }

        /// <summary>
        /// Customer Name
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// Technician Name
        /// </summary>
        public string TechnicianName { get; set; }
        /// <summary>
        /// Vehicle's Registration Number
        /// </summary>
        public string RegNo { get; set; }
        /// <summary>
        /// Vehicle's Jobs Mileage
        /// </summary>
        public string Mileage { get; set; }

        /// <summary>
        /// Workshop Logo
        /// </summary>
        public System.Windows.Media.ImageSource WorkshopLogo { get; set; }

        /// <summary>
        /// Type of Report to Generate
        /// </summary>
        public string ReportType { get; set; }

        /// <summary>
        /// Merge both sides
        /// </summary>
        public bool Combined { get; set; }

        /// <summary>
        /// Before
        /// </summary>
        public string Before { get; set; }
        /// <summary>
        /// After
        /// </summary>
        public string After { get; set; }
    }
}
