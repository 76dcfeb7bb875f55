/*
 * Gathers the data for the frame distortion report from the plugin host's data layer and turns it
 * into report parameters and a typed dataset. The constructor loads the current order and its
 * detail, vehicle, criteria, customer and employee. From each of the two frame lists returned by
 * FindFrames it picks frame number 1, keeps only points of groups 4 and 5, and builds a drawing of
 * the measured points. CreateParameters maps configuration and order data to named parameters.
 * CreateDataset adds one row with the measured drawing and, when the adjusted points carry values,
 * a second row built from them.
 */
using System;
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.cs;
using CALVENIA.Utilities;
using System.Drawing;
using System.Windows.Media;
using System.Windows;
using System.IO;
using CALVENIA.WindowsFrameDistortionReport.Resources;

namespace CALVENIA.WindowsFrameDistortionReport
{
    internal class CreateReportParameters
    {
        private IPluginHost pluginHost;
        private Order order;
        private OrderDetail orderDetail;
        private VehicleCriteria vehicleCriteria;
        private Vehicle vehicle;
        private Frame[] measuredFrames;
        private Frame measuredFrame;
        private Frame[] adjustedFrames;
        private Frame adjustedFrame;
        private FrameMember[] frameMembers;
        /// <summary>
        /// Starts as an empty list, so the Sort and BuildVehicle calls in the constructor still
        /// work when no measured frame has number 1. adjustedFramePoints has no initializer and
        /// stays null in that case, which CheckForAdjustedFramePoints tests for.
        /// </summary>
        private List<FramePoint> measuredFramePoints = new List<FramePoint>();
        private List<FramePoint> adjustedFramePoints;
        private FrameCriteria[] frameCriterias;
        private AxleCriteria[] axleCriterias;
        /// <summary>
        /// Holds the measured drawing after construction; CreateDataset replaces it with the
        /// adjusted drawing.
        /// </summary>
        private BuildVehicle buildVehicle;

        private IConfigurationService configurationService;
        private Customer customer;
        private Employee employee;

        #region constructor
        public CreateReportParameters(IPluginHost pluginHost)
        {
            this.pluginHost = pluginHost;
            // The configuration service is read again on each CreateParameters and CreateDataset
            // call for workshop name, addresses, logo path and footer text.
            this.configurationService = this.pluginHost.ServiceManager.Service<IConfigurationService>();

            //Retrieve order information
            this.order = this.pluginHost.DataLayer.Orders.Find(this.pluginHost.CurrentOrderId);
            this.orderDetail = this.pluginHost.DataLayer.OrderDetails.Find(this.pluginHost.CurrentOrderDetailId);
            // Each lookup depends on an earlier result: the vehicle, customer and employee come
            // from the order, while the criteria and frames come from the detail.
            this.vehicle = this.pluginHost.DataLayer.Vehicles.Find(this.order.VehicleId);
            this.vehicleCriteria = this.pluginHost.DataLayer.VehiclesCriteria.Find(this.orderDetail.VehicleCriteriaId);
            // The two frame lists differ only in FindFrames' second argument, 0 here and 1 for the
            // adjusted frames.
            this.measuredFrames = this.pluginHost.DataLayer.Frames.FindFrames(this.orderDetail.OrderDetailId, 0);
            this.adjustedFrames = this.pluginHost.DataLayer.Frames.FindFrames(this.orderDetail.OrderDetailId, 1);
            this.frameMembers = pluginHost.DataLayer.FrameMembers.FindByVehicleCriteria(this.vehicleCriteria.VehicleCriteriaId);
            this.frameCriterias = pluginHost.DataLayer.FramesCriteria.FindByVehicle(this.vehicleCriteria.VehicleCriteriaId);
            // Only the first frame criteria is used for the axle lookup. A null result gives an
            // empty axle array instead.
            if (this.frameCriterias != null)
            {
                axleCriterias = pluginHost.DataLayer.AxlesCriteria.FindByFrame(this.frameCriterias[0].FrameCriteriaId);
            }
            else
            {
                axleCriterias = new AxleCriteria[0];
            }
            this.customer = this.pluginHost.DataLayer.Customers.Find(this.order.CustomerId);
            this.employee = this.pluginHost.DataLayer.Employees.Find(this.order.EmployeeId);

            foreach (Frame fr in this.measuredFrames)
            {
                // Only frame number 1 is used. If there are several, the last match wins. If none
                // matches, the point list stays empty.
                if (fr.FrameNumber == 1)
                {
                    this.measuredFrame = fr;
                    measuredFramePoints = SortFramePoints(pluginHost.DataLayer.FramePoints.FindByFrame(this.measuredFrame.FrameId));
                }
            }
            foreach (Frame fr in this.adjustedFrames)
            {
                if (fr.FrameNumber == 1)
                {
                    this.adjustedFrame = fr;
                    this.adjustedFramePoints = SortFramePoints(pluginHost.DataLayer.FramePoints.FindByFrame(this.adjustedFrame.FrameId));
                }
            }

            // The measured points are sorted here, and BuildVehicle splits them by side and sorts
            // each side again with the same comparer. The 750 by 770 size becomes the pixel size
            // of the PNG stored in the dataset.
            SortFramePoints sfp = new SortFramePoints();
            measuredFramePoints.Sort(sfp);
            buildVehicle = new BuildVehicle(measuredFramePoints, new System.Drawing.Size(750, 770), vehicleCriteria.Length);
        }
        #endregion
        #region private methods
        /// <summary>
        /// Returns the framePoints that belong to point group 4 or 5
        /// </summary>
        private List<FramePoint> SortFramePoints(IEnumerable<FramePoint> allFramePoints)
        {
            // Builds a new list in the input order and leaves the argument unchanged; an empty
            // input gives an empty list.
            List<FramePoint> framePoints = new List<FramePoint>();
            foreach (FramePoint fp in allFramePoints)
            {
                switch (fp.PointGroup)
                {
                    case 4:
                        framePoints.Add(fp);
                        break;
                    case 5:
                        framePoints.Add(fp);
                        break;
                }
            }

            return framePoints;
        }
        #endregion

        #region public methods
        public IEnumerable<ReportParameter> CreateParameters()
        {
            //Get Workshop logo
            bool isLogoPresent = false;
            string logo = string.Empty;
            // The logo flag is true only when the configured path names an existing file. A
            // missing, empty or null path gives False.
            if (System.IO.File.Exists(configurationService.HomeBaseConfiguration.CustomizationLoggo))
            {
                isLogoPresent = true;
            }

            if (isLogoPresent)
            {
                logo = configurationService.HomeBaseConfiguration.CustomizationLoggo;
            }

            bool isInfoPresen = false;
            // Footer info is shown when at least one of workshop name, first address line or
            // second address line is non-empty. All three empty or null gives False.
            if (!string.IsNullOrEmpty(configurationService.HomeBaseConfiguration.CustomizationWorkShop) ||
                !string.IsNullOrEmpty(configurationService.HomeBaseConfiguration.CustomizationAddress1) ||
                !string.IsNullOrEmpty(configurationService.HomeBaseConfiguration.CustomizationAddress2))
            {
                isInfoPresen = true;
            }

            #region Translate the parameters
            // Boolean flags are passed as the strings True or False from bool.ToString. The order
            // date uses the current culture's short date format, and the labels come from the
            // Strings resources.
            return new List<ReportParameter>()
            {
                new ReportParameter("workshopName", configurationService.HomeBaseConfiguration.CustomizationWorkShop),
                new ReportParameter("workshopAdress", configurationService.HomeBaseConfiguration.CustomizationAddress1),
                new ReportParameter("workshopAdress2",  configurationService.HomeBaseConfiguration.CustomizationAddress2),
                new ReportParameter("workshopLogoExist",  isLogoPresent.ToString()),
                new ReportParameter("reportTitle", Strings.ReportTitle),
                new ReportParameter("headerDate", Strings.HeaderDate),
                new ReportParameter("date", order.OrderDate.ToShortDateString()),
                new ReportParameter("headerOrderStr", Strings.HeaderOrder),
                new ReportParameter("orderStr", order.OrderStr),
                new ReportParameter("beforeAdjustment",Strings.BeforeAdjustment),
                new ReportParameter("afterAdjustment", Strings.AfterAdjustment),
                new ReportParameter("headerOwner", Strings.HeaderOwner),
                new ReportParameter("owner", customer.CompanyName),
                new ReportParameter("headerMechanic", Strings.HeaderMechanic),
                new ReportParameter("mechanic", employee.LongName),
                new ReportParameter("headerLicensNo", Strings.HeaderLicensNo),
                new ReportParameter("licensNo", vehicle.RegNumber),
                new ReportParameter("headerManufacturer", Strings.HeaderManufacturer),
                new ReportParameter("manufacturer", vehicle.Manufacturer),
                new ReportParameter("headerModel", Strings.HeaderModel),
                new ReportParameter("model", vehicle.Model),
                new ReportParameter("showFooterInfo", isInfoPresen.ToString()),
                new ReportParameter("footerText", configurationService.HomeBaseConfiguration.ReportFooter)
            };
            #endregion
        }
        public ReportDataSet CreateDataset()
        {
            ReportDataSet reportDataSet = new ReportDataSet();
            // Row one always describes the measured frame, with FrameGroup 1. Its FrameId is set
            // only when a measured frame with number 1 was found.
            ReportDataSet.DistortionTableRow reportDataSetRow = reportDataSet.DistortionTable.NewDistortionTableRow();
            ReportHelper helper = new ReportHelper();

            // VehicleStream renders and encodes on each call, so this is where the PNG bytes for
            // the measured view are produced.
            reportDataSetRow.DistortionOverview = buildVehicle.VehicleStream();
            reportDataSetRow.FrameType = vehicleCriteria.FrameType.ToString();
            if (this.measuredFrame != null)
                reportDataSetRow.FrameId = this.measuredFrame.FrameId;
            reportDataSetRow.FrameGroup = 1;

            // The logo bytes are read from the configured path whenever it is non-empty; otherwise
            // the column is set to null.
            if (!string.IsNullOrEmpty(configurationService.HomeBaseConfiguration.CustomizationLoggo))
            {
                reportDataSetRow.WorkshopLogo = helper.FilePathToArray(configurationService.HomeBaseConfiguration.CustomizationLoggo);
            }
            else
            {
                reportDataSetRow.WorkshopLogo = null;
            }

            reportDataSet.DistortionTable.AddDistortionTableRow(reportDataSetRow);

            //Do this only if the adjustedPointss contains atleast one point with information stored in it 
            if (CheckForAdjustedFramePoints())
            {
                this.SortFramePoints(this.adjustedFramePoints);
                // Replaces the buildVehicle field, so afterwards it holds the adjusted drawing.
                // The new row gets FrameGroup 2 and the adjusted frame's id. That frame is set
                // whenever the check passed, because adjustedFramePoints is only assigned together
                // with adjustedFrame.
                buildVehicle = new BuildVehicle(this.adjustedFramePoints, new System.Drawing.Size(750, 770), vehicleCriteria.Length);
                reportDataSetRow = reportDataSet.DistortionTable.NewDistortionTableRow();

                reportDataSetRow.DistortionOverview = buildVehicle.VehicleStream();
                reportDataSetRow.FrameType = vehicleCriteria.FrameType.ToString();
                reportDataSetRow.FrameId = this.adjustedFrame.FrameId;
                reportDataSetRow.FrameGroup = 2;

                if (!string.IsNullOrEmpty(configurationService.HomeBaseConfiguration.CustomizationLoggo))
                {
                    reportDataSetRow.WorkshopLogo = helper.FilePathToArray(configurationService.HomeBaseConfiguration.CustomizationLoggo);
                }
                else
                {
                    reportDataSetRow.WorkshopLogo = null;
                }

                reportDataSet.DistortionTable.AddDistortionTableRow(reportDataSetRow);
            }

            return reportDataSet;
        }
        /// <summary>
        /// Returns true once any adjusted point has a ScaleValue above -1000. For example, values
        /// -100000 and -100000 give false, while -100000 and 3 give true. A null list, which means
        /// no adjusted frame numbered 1, gives false, and so does an empty list.
        /// </summary>
        private bool CheckForAdjustedFramePoints()
        {
            bool returnValue = false;
            if (this.adjustedFramePoints == null)
            {
                return returnValue;
            }
            foreach (FramePoint fp in this.adjustedFramePoints)
            {
                if (fp.ScaleValue > -1000)
                {
                    returnValue = true;
                }
            }

            return returnValue;
        }
        #endregion
    }
}
