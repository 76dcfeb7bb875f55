/*
 * Reads the current order, its detail, vehicle, vehicle criteria, frames, frame members, frame and
 * axle criteria, customer and employee from the plugin host's data layer, all in the constructor.
 * CreateParameters turns these fields into named header and footer strings for the report.
 * CreateDataset builds one centerline table row for the measured frame and, when adjusted points
 * exist, a second row for the adjusted frame, each with its own drawing. CreateDataset leaves
 * buildVehicle set to the adjusted drawing in that case, so a second call would draw adjusted
 * points in the first row.
 */
using System;
using System.Collections.Generic;
using System.IO;

using System.Linq;
using Microsoft.Reporting.WinForms;

using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Utilities;


namespace CALVENIA.WindowsFrameCenterlineReport
{
    /// <summary>
    /// Collects everything the report needs for the current order and builds the centerline images
    /// for the measured frame and the adjusted frame.
    /// </summary>
    class CreateReportParameters
    {
        #region Fields
        /// <summary>
        /// Source of the data layer, the service manager and the current order and order detail
        /// ids.
        /// </summary>
        IPluginHost pluginHost;
        Order order;
        OrderDetail orderDetail;
        VehicleCriteria vehicleCriteria;
        Vehicle vehicle;

        /// <summary>
        /// Every frame stored with adjustment 0; measuredFrame is the one among them with frame
        /// number 1, or null.
        /// </summary>
        Frame[] measuredFrames;
        Frame measuredFrame;

        /// <summary>
        /// Every frame stored with adjustment 1; adjustedFrame is the one with frame number 1, or
        /// null.
        /// </summary>
        Frame[] adjustedFrames;
        Frame adjustedFrame;

        FrameMember[] frameMembers;
        /// <summary>
        /// Both point lists start empty, so the sort and the Count test in CreateDataset still work
        /// when no frame number 1 exists.
        /// </summary>
        List<FramePoint> measuredFramePoints = new List<FramePoint>();
        List<FramePoint> adjustedFramePoints = new List<FramePoint>();

        FrameCriteria[] frameCriterias;
        /// <summary>
        /// Ends up holding the axles of all frame criteria merged; the constructor also uses it for
        /// each single frame's axles while merging.
        /// </summary>
        AxleCriteria[] axleCriterias;
        /// <summary>
        /// Drawing for the first dataset row; null when the frame type is 0.
        /// </summary>
        BuildVehicle buildVehicle;

        IConfigurationService configurationService;
        Customer customer;
        Employee employee;
        #endregion

        #region Constructor
        public CreateReportParameters(IPluginHost pluginHost)
        {
            this.pluginHost = pluginHost;
            configurationService = this.pluginHost.ServiceManager.Service<IConfigurationService>();

            // Every lookup here assumes the current order, its detail, vehicle and criteria exist;
            // a null result would fail on the next use.
            order = this.pluginHost.DataLayer.Orders.Find(this.pluginHost.CurrentOrderId);
            // The detail comes from the current order detail id, not from the order, and the
            // vehicle criteria are taken from this detail while the vehicle comes from the order.
            orderDetail = this.pluginHost.DataLayer.OrderDetails.Find(this.pluginHost.CurrentOrderDetailId);
            vehicle = this.pluginHost.DataLayer.Vehicles.Find(order.VehicleId);
            vehicleCriteria = this.pluginHost.DataLayer.VehiclesCriteria.Find(orderDetail.VehicleCriteriaId);
            // The second argument selects the adjustment: 0 for measured frames, 1 for adjusted
            // frames.
            measuredFrames = this.pluginHost.DataLayer.Frames.FindFrames(orderDetail.OrderDetailId, 0);
            adjustedFrames = this.pluginHost.DataLayer.Frames.FindFrames(orderDetail.OrderDetailId, 1);

            frameMembers = this.pluginHost.DataLayer.FrameMembers.FindByVehicleCriteria(vehicleCriteria.VehicleCriteriaId);
            frameCriterias = this.pluginHost.DataLayer.FramesCriteria.FindByVehicle(vehicleCriteria.VehicleCriteriaId);

            // Merges the axles of every frame criteria into one array; with no frame criteria the
            // array is empty rather than null.
            if (frameCriterias != null)
            {
                List<AxleCriteria> axleCriterias = new List<AxleCriteria>();
                foreach (FrameCriteria frameCriteria in frameCriterias)
                {
                    // The field briefly holds just this frame's axles; the local list of the same
                    // name collects them all.
                    this.axleCriterias = this.pluginHost.DataLayer.AxlesCriteria.FindByFrame(frameCriteria.FrameCriteriaId);

                    foreach (AxleCriteria axleCriteria in this.axleCriterias)
                    {
                        axleCriterias.Add(axleCriteria);
                    }
                }
                // Replaces the per-frame array with the merged one, in frame-criteria order.
                this.axleCriterias = axleCriterias.ToArray();
            }
            else
                this.axleCriterias = new AxleCriteria[0];

            this.customer = this.pluginHost.DataLayer.Customers.Find(order.CustomerId);
            this.employee = this.pluginHost.DataLayer.Employees.Find(order.EmployeeId);

            // Only frame number 1 is used; if there are several, the last one found wins. If there
            // is none, the point list stays empty.
            foreach (Frame measured in measuredFrames)
            {
                if (measured.FrameNumber == 1)
                {
                    measuredFrame = measured;
                    // The private method keeps only point group 0 from all the frame's points.
                    this.measuredFramePoints = SortFramePoints(pluginHost.DataLayer.FramePoints.FindByFrame(this.measuredFrame.FrameId));
                }
            }
            foreach (Frame adjusted in adjustedFrames)
            {
                if (adjusted.FrameNumber == 1)
                {
                    adjustedFrame = adjusted;
                    this.adjustedFramePoints = SortFramePoints(pluginHost.DataLayer.FramePoints.FindByFrame(this.adjustedFrame.FrameId));
                }
            }

            // This comparer is a separate type from the private method of the same name; List.Sort
            // is not stable, so points that compare equal may change places.
            SortFramePoints sortFramePoint = new SortFramePoints();
            measuredFramePoints.Sort(sortFramePoint);
            adjustedFramePoints.Sort(sortFramePoint);

            // A frame type of 0 gets no drawing, so buildVehicle stays null and the first row has
            // no image.
            if (vehicleCriteria.FrameType != 0)
            {
                // The drawing uses the measured points on a 718 by 604 canvas; CreateDataset uses
                // the same size for the adjusted drawing.
                buildVehicle = new BuildVehicle(vehicleCriteria, axleCriterias, frameMembers, measuredFramePoints, new System.Drawing.Size(718, 604));
            }
        }

        /// <summary>
        /// Keeps only group 0 points, in their original order.
        /// </summary>
        private List<FramePoint> SortFramePoints(IEnumerable<FramePoint> allFramePoints)
        {
            List<FramePoint> framePoints = new List<FramePoint>();
            foreach (FramePoint framePoint in allFramePoints)
            {
                int group = framePoint.PointGroup;
                if (group == 0)
                {
                    framePoints.Add(framePoint);
                }
            }

            return framePoints;
        }
        #endregion

        #region Method
        /// <summary>
        /// Footer info shows when any of workshop name or the two address lines is set; the logo
        /// flag depends on the file existing.
        /// </summary>
        public IEnumerable<ReportParameter> CreateParameters()
        {
            bool workshopLogoExist = false;
            // File.Exists returns false for a null or empty path, so an unset logo setting gives
            // false here.
            if (File.Exists(configurationService.HomeBaseConfiguration.CustomizationLoggo))
            {
                workshopLogoExist = true;
            }

            bool showFooterInfo = false;
            if (!(string.IsNullOrEmpty(configurationService.HomeBaseConfiguration.CustomizationWorkShop)) ||
                !(string.IsNullOrEmpty(configurationService.HomeBaseConfiguration.CustomizationAddress1) ) ||
                !(string.IsNullOrEmpty(configurationService.HomeBaseConfiguration.CustomizationAddress2)))
            {
                showFooterInfo = true;
            }

            // Each name must match a parameter declared in the report definition; the two flags
            // are passed as the strings True or False.
            List<ReportParameter> reportParameters = new List<ReportParameter>
            {
                new ReportParameter("workshopName", configurationService.HomeBaseConfiguration.CustomizationWorkShop),
                new ReportParameter("workshopAdress", configurationService.HomeBaseConfiguration.CustomizationAddress1),
                new ReportParameter("workshopAdress2", configurationService.HomeBaseConfiguration.CustomizationAddress2),
                new ReportParameter("workshopLogoExist", workshopLogoExist.ToString()),
                new ReportParameter("reportTitle", Resources.Strings.ReportTitle),
                new ReportParameter("headerDate", Resources.Strings.HeaderDate),
                new ReportParameter("date", order.OrderDate.ToShortDateString()),
                new ReportParameter("headerOrderStr", Resources.Strings.HeaderOrder),
                new ReportParameter("orderStr", order.OrderStr),
                new ReportParameter("beforeAdjustment", Resources.Strings.BeforeAdjustment),
                new ReportParameter("afterAdjustment", Resources.Strings.AfterAdjustment),
                new ReportParameter("headerOwner", Resources.Strings.HeaderOwner),
                new ReportParameter("owner", customer.CompanyName),
                new ReportParameter("headerMechanic", Resources.Strings.HeaderMechanic),
                new ReportParameter("mechanic", employee.LongName),
                new ReportParameter("headerLicensNo", Resources.Strings.HeaderLicensNo),
                new ReportParameter("licensNo", vehicle.RegNumber),
                new ReportParameter("headerManufacturer", Resources.Strings.HeaderManufacturer),
                new ReportParameter("manufacturer", vehicle.Manufacturer),
                new ReportParameter("headerModel", Resources.Strings.HeaderModel),
                new ReportParameter("model", vehicle.Model),
                new ReportParameter("showFooterInfo", showFooterInfo.ToString()),
                new ReportParameter("footerText", configurationService.HomeBaseConfiguration.ReportFooter)
            };
            return reportParameters;
        }

        /// <summary>
        /// Row group 1 is the measured frame. A group 2 row is added only when there are adjusted
        /// points, and each row gets its own rendered image.
        /// </summary>
        public ReportDataSet CreateDataset()
        {
            ReportDataSet reportDataSet = new ReportDataSet();
            ReportDataSet.CenterlineTableRow centerlineTableRow = reportDataSet.CenterlineTable.NewCenterlineTableRow();

            ReportHelper reportHelper = new ReportHelper();

            if (buildVehicle != null)
            {
                // Without a drawing the overview column is left unset for this row.
                centerlineTableRow.CenterLineOverView = buildVehicle.VehicleStream();
            }

            centerlineTableRow.FrameType = vehicleCriteria.FrameType.ToString();
            if (measuredFrame != null)
            {
                // With no measured frame number 1, FrameId is not set on this row.
                centerlineTableRow.FrameId = measuredFrame.FrameId;
            }
            centerlineTableRow.FrameGroup = 1;         //Group 1 for the measured frame

            // Only a non-empty path is tested before reading the logo; whether the file exists is
            // checked only in CreateParameters.
            if (!String.IsNullOrEmpty(configurationService.HomeBaseConfiguration.CustomizationLoggo))
            {
                centerlineTableRow.WorkshopLogo = reportHelper.FilePathToArray(configurationService.HomeBaseConfiguration.CustomizationLoggo);
            }
            else
            {
                centerlineTableRow.WorkshopLogo = null;
            }
            reportDataSet.CenterlineTable.AddCenterlineTableRow(centerlineTableRow);

            // adjustedFramePoints is filled only when an adjusted frame number 1 was found, so
            // adjustedFrame is set whenever this branch runs.
            if (adjustedFramePoints.Count > 0)
            { 
                // A new BuildVehicle is made for the adjusted points because each instance draws
                // one set of points onto its own canvas.
                buildVehicle = new BuildVehicle(vehicleCriteria, axleCriterias, frameMembers, adjustedFramePoints, new System.Drawing.Size(718, 604));

                centerlineTableRow = reportDataSet.CenterlineTable.NewCenterlineTableRow();

                centerlineTableRow.CenterLineOverView = buildVehicle.VehicleStream();
                centerlineTableRow.FrameType = vehicleCriteria.FrameType.ToString();
                // Here FrameId comes from the adjusted frame, so each row refers to its own frame
                // record.
                centerlineTableRow.FrameId = adjustedFrame.FrameId;
                centerlineTableRow.FrameGroup = 2;         //Group 2 for the adjusted frame
               
                if (!String.IsNullOrEmpty(configurationService.HomeBaseConfiguration.CustomizationLoggo))
                {
                    centerlineTableRow.WorkshopLogo = reportHelper.FilePathToArray(configurationService.HomeBaseConfiguration.CustomizationLoggo);
                }
                else
                {
                    centerlineTableRow.WorkshopLogo = null;
                }
                reportDataSet.CenterlineTable.AddCenterlineTableRow(centerlineTableRow);
            }

            // The dataset holds one row, or two when adjusted points exist.
            return reportDataSet;
        }
        #endregion
    }
}
