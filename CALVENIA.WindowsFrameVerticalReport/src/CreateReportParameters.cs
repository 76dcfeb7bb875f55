/*
 * Gathers everything the vertical frame report needs for the host's current order and order
 * detail. The constructor loads the order, vehicle, customer, employee, criteria, and the measured
 * and adjusted frames, keeping only frame number 1 of each. CreateParameters turns configuration
 * and order data into named report parameters. CreateDataset renders one vehicle picture per frame
 * into rows of the typed dataset. All data is read once in the constructor and held in fields.
 * Both public methods only read that state, except that CreateDataset replaces the shared vehicle
 * builder when it draws the adjusted frame.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Utilities;
using CALVENIA.WindowsFrameVerticalReport.Resources;
using Microsoft.Reporting.WinForms;

namespace CALVENIA.WindowsFrameVerticalReport
{
    /// <summary>
    /// Holds a snapshot of the current order taken at construction. Nothing reloads the fields, so
    /// a new instance is needed to pick up changed data.
    /// </summary>
    class CreateReportParameters
    {
        #region Member variables
        IPluginHost pluginHost;
        //Current order
        CALVENIA.HomeBase.cs.Order order;
        //Current order details
        CALVENIA.HomeBase.cs.OrderDetail orderDetail;
        //Current vehicle criteria
        CALVENIA.HomeBase.cs.VehicleCriteria vehicleCriteria;
        //Current vehicle
        CALVENIA.HomeBase.cs.Vehicle vehicle;
        //Current measured frame
        CALVENIA.HomeBase.cs.Frame[] measuredFrames;
        CALVENIA.HomeBase.cs.Frame measuredFrame;
        //Current adjusted frame
        CALVENIA.HomeBase.cs.Frame[] adjustedFrames;
        CALVENIA.HomeBase.cs.Frame adjustedFrame;

        //Current frame members
        CALVENIA.HomeBase.cs.FrameMember[] frameMembers;

        //Current hole point values
        List<FramePoint> measuredFramePoints = new List<FramePoint>();
        /// <summary>
        /// Unlike the measured list, this starts as null and is set only when an adjusted frame
        /// number 1 is found. CreateDataset tests for null before using it.
        /// </summary>
        List<FramePoint> adjustedFramePoints;

        //Current frame criteria
        CALVENIA.HomeBase.cs.FrameCriteria[] frameCriterias;

        //Current axes criteria
        CALVENIA.HomeBase.cs.AxleCriteria[] axleCriterias;

        //BuldVehicle from vehicle picture
        BuildVehicle buildVehicle;

        IConfigurationService configurationService;

        //Current customer
        CALVENIA.HomeBase.cs.Customer customer;
        //Current employee
        CALVENIA.HomeBase.cs.Employee employee;
        #endregion
        //Constructor
        public CreateReportParameters(IPluginHost pluginHost)
        {
            this.pluginHost = pluginHost;
            //Initialize helper classes
            configurationService = this.pluginHost.ServiceManager.Service<IConfigurationService>();

            //Initialize objects
            order = this.pluginHost.DataLayer.Orders.Find(this.pluginHost.CurrentOrderId);
            // The order detail, not the order, selects the vehicle criteria and both frame sets.
            // The order supplies the vehicle, customer and employee.
            orderDetail = this.pluginHost.DataLayer.OrderDetails.Find(this.pluginHost.CurrentOrderDetailId);
            vehicle = this.pluginHost.DataLayer.Vehicles.Find(order.VehicleId);
            vehicleCriteria = this.pluginHost.DataLayer.VehiclesCriteria.Find(orderDetail.VehicleCriteriaId);
            measuredFrames = this.pluginHost.DataLayer.Frames.FindFrames(orderDetail.OrderDetailId, 0);    //Measured - 0
            adjustedFrames = this.pluginHost.DataLayer.Frames.FindFrames(orderDetail.OrderDetailId, 1);    //Adjusted - 1

            // Frame members and frame criteria are keyed by the vehicle criteria id rather than by
            // the order or its detail.
            frameMembers = this.pluginHost.DataLayer.FrameMembers.FindByVehicleCriteria(vehicleCriteria.VehicleCriteriaId);

            frameCriterias = this.pluginHost.DataLayer.FramesCriteria.FindByVehicle(vehicleCriteria.VehicleCriteriaId);
            // Axle criteria come from the first frame criteria only. A null result falls back to
            // an empty array, so BuildVehicle is never given a null axle array.
            if (frameCriterias != null)
                axleCriterias = this.pluginHost.DataLayer.AxlesCriteria.FindByFrame(frameCriterias[0].FrameCriteriaId);
            else
                axleCriterias = new AxleCriteria[0];
            customer = this.pluginHost.DataLayer.Customers.Find(order.CustomerId);
            employee = this.pluginHost.DataLayer.Employees.Find(order.EmployeeId);
            //Retrieve the frame number 1.
            foreach (Frame frame in measuredFrames)
            {
                // Only frame number 1 is reported. If several frames share that number, the last
                // one seen wins; if none has it, the frame stays null and its point list stays empty.
                if (frame.FrameNumber == 1)
                {
                    measuredFrame = frame;
                    measuredFramePoints = SortFramePoints(this.pluginHost.DataLayer.FramePoints.FindByFrame(measuredFrame.FrameId));
                }
            }
            // Same selection for adjusted frames. When none has number 1, both adjustedFrame and
            // adjustedFramePoints stay null.
            foreach (Frame frame in adjustedFrames)
            {
                if (frame.FrameNumber == 1)
                {
                    adjustedFrame = frame;
                    adjustedFramePoints = SortFramePoints(this.pluginHost.DataLayer.FramePoints.FindByFrame(adjustedFrame.FrameId));
                }
            }
            // SortFramePoints here is a comparer type, distinct from the filtering method of the
            // same name. Only the measured list is ordered with it before being handed to
            // BuildVehicle; the adjusted list keeps the order produced by the filter.
            SortFramePoints sortResult = new SortFramePoints();
            measuredFramePoints.Sort(sortResult);
            // Draws the measured picture at 1054 by 377. CreateDataset uses the same size when it
            // draws the adjusted picture.
            buildVehicle = new BuildVehicle(vehicleCriteria, axleCriterias, frameMembers, measuredFramePoints, new Size(1054, 377));
        }

        /// <summary>
        /// Despite its name, this filters rather than sorts. It copies, in input order, the points
        /// whose group is 1 or 2 and drops every other group. Example: points in groups 1, 3, 2, 5
        /// give a two-item list holding the group 1 and group 2 points. An input with no such
        /// points yields an empty list, never null.
        /// </summary>
        private List<FramePoint> SortFramePoints(IEnumerable<FramePoint> allFramePoints) {
            List<FramePoint> compareResult = new List<FramePoint>();
            foreach (FramePoint point in allFramePoints) {
                switch (point.PointGroup) {
                    case 1:             //Right side
                        compareResult.Add(point);
                        break;
                    case 2:             //Left side
                        compareResult.Add(point);
                        break;
                }
            }
            return compareResult;
        }

        #region Include functions

        //CreateParameters

        public IEnumerable<ReportParameter> CreateParameters()
        {
            //Check if Logo exist
            bool fileExist = false;
            // File.Exists also returns false for a null or empty path, so an unconfigured logo
            // counts as absent, the same as a missing file.
            if (System.IO.File.Exists(configurationService.HomeBaseConfiguration.CustomizationLoggo))
            {
                // The flag is sent to the report as the text True or False in the
                // workshopLogoExist parameter.
                fileExist = true;
            }
            //Set to string.Empty. Missing logo parse will be an empty string.
            string workshopLogo = string.Empty;
            //If configuration is set to use logo then retrive logo
            if (fileExist)
            {
                workshopLogo = configurationService.HomeBaseConfiguration.CustomizationLoggo;
            }
            //Check if Shown other info
            bool workshopInfoShow = false;
            // Footer info is shown when at least one of the workshop name or the two address lines
            // is set; all three empty keeps it hidden. The footerText parameter is passed either
            // way. The parameter names below are matched against the report definition, so
            // renaming one here needs the same change there.
            if (!string.IsNullOrEmpty(configurationService.HomeBaseConfiguration.CustomizationWorkShop) ||
                !string.IsNullOrEmpty(configurationService.HomeBaseConfiguration.CustomizationAddress1) ||
                !string.IsNullOrEmpty(configurationService.HomeBaseConfiguration.CustomizationAddress2) )
            {
                workshopInfoShow = true;
            }

            //Create the headers to the report.
            List<ReportParameter> parameters = new List<ReportParameter>() {
                new ReportParameter("workshopName", configurationService.HomeBaseConfiguration.CustomizationWorkShop),
                new ReportParameter("workshopAdress", configurationService.HomeBaseConfiguration.CustomizationAddress1),
                new ReportParameter("workshopAdress2",configurationService.HomeBaseConfiguration.CustomizationAddress2),
                new ReportParameter("workshopLogoExist", fileExist.ToString()),
                new ReportParameter("reportTitle", Strings.ReportTitle),
                new ReportParameter("headerDate", Strings.HeaderDate),
                new ReportParameter("date", order.OrderDate.ToShortDateString()),
                new ReportParameter("headerOrderStr", Strings.HeaderOrder),
                new ReportParameter("orderStr", order.OrderStr),
                new ReportParameter("beforeAdjustment", Strings.BeforeAdjustment),
                new ReportParameter("afterAdjustment", Strings.AfterAdjustment),
                new ReportParameter("headerOwner", Strings.HeaderOwner),
                new ReportParameter("owner", customer.CompanyName),
                new ReportParameter("headerMechanic", Strings.HeaderMechanic),
                new ReportParameter("mechanic", employee.LongName),
                new ReportParameter("headerLicensNo", Strings.HeaderLicensNo),
                new ReportParameter("licensNo", vehicle.RegNumber),
                new ReportParameter("headerManufacturer", Strings.HeaderManufacturer),    //Fabrikat
                new ReportParameter("manufacturer", vehicle.Manufacturer),
                new ReportParameter("headerModel", Strings.HeaderModel),       //Modell
                new ReportParameter("model", vehicle.Model),
                new ReportParameter("showFooterInfo", workshopInfoShow.ToString()),
                new ReportParameter("footerText", configurationService.HomeBaseConfiguration.ReportFooter)
            };

            //All of the RepotParameter are complete. return the parameters.
            return parameters;
        }

        //CreateDataset
        public ReportDataSet CreateDataset()
        {
            // Adds one row for the measured frame (FrameGroup 1) and, when adjusted points exist,
            // a second row (FrameGroup 2). Each row carries its own rendered vehicle picture and
            // its own copy of the logo bytes.
            ReportDataSet retVal = new ReportDataSet();

            //Measured Frame
            ReportDataSet.VerticalFrameTableRow row = retVal.VerticalFrameTable.NewVerticalFrameTableRow();

            ReportHelper helper = new ReportHelper();
            // Uses the builder prepared in the constructor from the measured points.
            row.VerticalFrameOverview = buildVehicle.VehicleStream();
            row.FrameType = vehicleCriteria.FrameType.ToString();
            // With no measured frame number 1, the row is still added, just without a FrameId, so
            // the table always holds at least one row.
            if (measuredFrame != null)
                row.FrameId = measuredFrame.FrameId;
            row.FrameGroup = 1;
            // Only a non-empty path is required here, unlike the File.Exists test in
            // CreateParameters. The bytes are read through ReportHelper.FilePathToArray.
            if (!string.IsNullOrEmpty(configurationService.HomeBaseConfiguration.CustomizationLoggo))
            {
                row.WorkshopLogo = helper.FilePathToArray(configurationService.HomeBaseConfiguration.CustomizationLoggo);
            }
            else
            {
                row.WorkshopLogo = null;
            }
            retVal.VerticalFrameTable.AddVerticalFrameTableRow(row);

            //Adjusted Frame
            if (adjustedFramePoints != null && adjustedFramePoints.Count > 0)
            {
                // Both checks matter: the list is null when there is no adjusted frame number 1,
                // and empty when that frame has no group 1 or 2 points; in either case no second
                // row is added. A non-null list means adjustedFrame was set with it, so its
                // FrameId is available. The shared builder field is replaced here with one drawn
                // from the adjusted points.
                buildVehicle = new BuildVehicle(vehicleCriteria, axleCriterias, frameMembers, adjustedFramePoints, new Size(1054, 377));
                row = retVal.VerticalFrameTable.NewVerticalFrameTableRow();
                row.VerticalFrameOverview = buildVehicle.VehicleStream();
                row.FrameType = vehicleCriteria.FrameType.ToString();
                row.FrameId = adjustedFrame.FrameId;
                row.FrameGroup = 2;
                if (!string.IsNullOrEmpty(configurationService.HomeBaseConfiguration.CustomizationLoggo))
                {
                    row.WorkshopLogo = helper.FilePathToArray(configurationService.HomeBaseConfiguration.CustomizationLoggo);
                }
                else
                {
                    row.WorkshopLogo = null;
                }
                retVal.VerticalFrameTable.AddVerticalFrameTableRow(row);
            }

            return retVal;
        }
        #endregion
    }
}
