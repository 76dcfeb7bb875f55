/*
 * Builds the data set and parameter list for a wheel-alignment report. The constructor loads the
 * current order, order detail, vehicle or vehicles, vehicle criteria, customer and employee
 * through the plugin host's data layer, then copies the configured show flags. CreateDataSet goes
 * through each measured frame and its axles and pairs them with the adjusted frame and axles. It
 * formats measured values in parentheses and adjusted values without them, colours them against
 * the criteria limits, sorts the rows, and sets header and comment flags. GetReportParameters
 * reads showTwinsteer and showParallelism, which only CreateDataSet sets, so the data set has to
 * be built first for those two to be true. The marker -100000 stands for a missing value and is
 * printed as "---" and coloured "Black".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Utilities;
using Microsoft.Reporting.WinForms;

namespace CALVENIA.WindowsWheelAligmentReportText
{
    /// <summary>
    /// Holds one order's report state: the entities loaded once in the constructor, the per-axle
    /// wheel fields that CreateDataSet overwrites, and the flags and counters it builds up for
    /// GetReportParameters.
    /// </summary>
    class CreateReportParameters
    {
        #region Fields

        /// <summary>
        /// Loaded once by the constructor from the host's current order and order detail ids. Later
        /// methods dereference these without null checks, so they must all exist when the object is
        /// created.
        /// </summary>
        private CALVENIA.HomeBase.cs.Order order;
        private IPluginHost iPluginHost;
        /// <summary>
        /// The primary vehicle, read for report header values and, when the criteria are not used,
        /// for the vehicle type and right-hand drive decisions.
        /// </summary>
        private Vehicle vehicle;
        /// <summary>
        /// Stays null unless the vehicle criteria type is a combined vehicle. GetReportParameters
        /// then sends an empty second licence number.
        /// </summary>
        private Vehicle vehicle2;
        private OrderDetail orderDetail;
        private VehicleCriteria vehicleCriteria;
        private Customer customer;
        private Employee employee;
        /// <summary>
        /// These four are overwritten for every axle in CreateDataSet, so afterwards they hold the
        /// last axle's wheels. GetAxleCriteriaValues reads the measured and adjusted wheel fields
        /// directly for its Toot20 rim diameters, so it relies on them being set before it is
        /// called.
        /// </summary>
        private Wheel measuredLeftWheel;
        private Wheel measuredRightWheel;
        private Wheel adjustedLeftWheel;
        private Wheel adjustedRightWheel;
        private IConfigurationService configurationService;

        /// <summary>
        /// showTwinsteer becomes true once a second axle of type 0 or 1 has been counted, and
        /// showParallelism once a second axle of any other type has been counted. Both go to the
        /// report as parameters.
        /// </summary>
        private bool showTwinsteer = false;
        private bool showParallelism = false;
        /// <summary>
        /// Running counts of steering and other axles. They are instance fields, so they are not
        /// started over inside a single read of CreateDataSet.
        /// </summary>
        private int countSteering = 0;
        private int countParallelism = 0;
        /// <summary>
        /// Copied from the home base configuration by SetShowOptions and passed unchanged to the
        /// report as the Show* parameters.
        /// </summary>
        private bool showCamber = false;
        private bool showCaster = false;
        private bool showKPI = false;
        private bool showMaxTurn = false;
        private bool showToot = false;
        private bool showToe = false;

        /// <summary>
        /// Each starts true and is cleared after the first row of its frame has been marked. In the
        /// sorted order, only the first frame-1 row gets header info, and the first frame-2 row too
        /// when the vehicle type is neither 2 nor 4.
        /// </summary>
        private bool showHeaderInfoForAxleFrameOne = true;
        private bool showHeaderInfoForAxleFrameTwo = true;

        /// <summary>
        /// Highest axle number seen per frame, measured after the frame-2 renumbering. It picks the
        /// single row that may carry the order comment.
        /// </summary>
        private int lastAxleNumberFirstFrame = 0;
        private int lastAxleNumberSecondFrame = 0;

        /// <summary>
        /// Number of measured axles in frame 1. For vehicle types 2 and 4 it is added to every
        /// frame-2 axle number so numbering continues across frames: with 3 axles in frame 1,
        /// frame-2 axle 1 becomes axle 4.
        /// </summary>
        private int numberOfAxlesFirstFrame = 0;

        #endregion

        #region Constructors

        /// <summary>
        /// CreateReportParameters
        /// </summary>
        /// <param name="iPluginHost"></param>
        public CreateReportParameters(IPluginHost iPluginHost)
        {
            // Every lookup below goes through the host's data layer using the host's current order
            // and order detail ids, so the object reflects whatever order is current at
            // construction time.
            this.iPluginHost = iPluginHost;

            // The order supplies the ids of the vehicle, customer and employee, so it must be
            // found before those lookups run.
            this.order = iPluginHost.DataLayer.Orders.Find(iPluginHost.CurrentOrderId);

            // The order detail supplies the vehicle criteria id. Its own id is also used later in
            // CreateDataSet to fetch frames.
            this.orderDetail = iPluginHost.DataLayer.OrderDetails.Find(iPluginHost.CurrentOrderDetailId);

            this.vehicle = iPluginHost.DataLayer.Vehicles.Find(order.VehicleId);
       
            // The vehicle criteria's VehicleType decides below whether a second vehicle is loaded.
            // Its UseCriteria flag later decides whether the criteria or the vehicle supplies the
            // type used for numbering and comments.
            this.vehicleCriteria = iPluginHost.DataLayer.VehiclesCriteria.Find(orderDetail.VehicleCriteriaId);

            // The configuration service must be resolved before SetShowOptions at the end, which
            // reads it.
            this.configurationService = iPluginHost.ServiceManager.Service<IConfigurationService>();

            this.customer = iPluginHost.DataLayer.Customers.Find(order.CustomerId);

            this.employee = iPluginHost.DataLayer.Employees.Find(order.EmployeeId);

            // Only the combined vehicle type reads VehicleId2. For every other type vehicle2 is
            // set to null.
            if (vehicleCriteria.VehicleType == (int)VehicleTypes.CombinedVehicle)
            {
                this.vehicle2 = iPluginHost.DataLayer.Vehicles.Find(order.VehicleId2);
            }
            else
            {
                this.vehicle2 = null;
            }

            // Runs last because it needs configurationService, which is assigned above.
            this.SetShowOptions();
        }

        /// <summary>
        /// SetShowOptions
        /// </summary>
        private void SetShowOptions()
        {
            // Each flag is a plain copy of a configuration setting. showMaxTurn comes from
            // ReportShowToeMaxTurn and showToot from ReportShowToot20. Values are read once here,
            // so later configuration changes do not reach an existing instance.
            this.showCamber = configurationService.HomeBaseConfiguration.ReportShowCamber;
            this.showCaster = configurationService.HomeBaseConfiguration.ReportShowCaster;
            this.showKPI = configurationService.HomeBaseConfiguration.ReportShowKPI;
            this.showMaxTurn = configurationService.HomeBaseConfiguration.ReportShowToeMaxTurn;
            this.showToe = configurationService.HomeBaseConfiguration.ReportShowToe;
            this.showToot = configurationService.HomeBaseConfiguration.ReportShowToot20;

        }

        #endregion

        #region Properties

        #region Method: CreateDataSet
        /// <summary>
        /// CreateDataSet
        /// </summary>
        public System.Data.DataSet CreateDataSet
        {
            // Each read builds a new ReportDataset. It also updates the instance's flags, counters
            // and last-axle numbers, which GetReportParameters and the later loops depend on.
            get
            {
                // A fresh typed data set whose AxleData table gets one row per measured axle, or a
                // single fallback row when no axles exist.
                ReportDataset reportDataset = new ReportDataset();
                
                // This first row is replaced inside the axle loop. When no axle is found, this
                // same untouched row is the one reused for the fallback row at the end.
                ReportDataset.AxleDataRow row = reportDataset.AxleData.NewAxleDataRow();

                // Measured and adjusted frames are fetched separately by the second argument and
                // are later matched to each other by FrameNumber.
                Frame[] measuredFrames = iPluginHost.DataLayer.Frames.FindFrames(iPluginHost.CurrentOrderDetailId, 0);
                Frame[] adjustedFrames = iPluginHost.DataLayer.Frames.FindFrames(iPluginHost.CurrentOrderDetailId, 1);
                // Criteria frames for the vehicle criteria. FindFrameCriteria supplies a default
                // when a frame number has no match here.
                FrameCriteria[] frameCriterias = iPluginHost.DataLayer.FramesCriteria.FindByVehicle(vehicleCriteria.VehicleCriteriaId);

                // Rows are collected here first so they can be sorted before being added to the
                // table.
                List<ReportDataset.AxleDataRow> rows = new List<ReportDataset.AxleDataRow>();

                // Stays false only when no measured frame has any measured axle, which selects the
                // fallback row below.
                bool hasAxleData = false;

                // Counts frame 1's axles before the main loop so the count is known for frame-2
                // rows even if frame 2 comes first in the array. If several frames are numbered 1,
                // the last one's count is kept.
                if (measuredFrames.Length != 0)
                {
                    foreach(Frame frame in measuredFrames)
                    {
                        if(frame.FrameNumber == 1)
                        {
                            numberOfAxlesFirstFrame = iPluginHost.DataLayer.Axles.FindAxles(frame.FrameId).Length;
                        }
                    }
                }

                                   

                // One pass per measured frame. Each frame is paired with the adjusted frame of the
                // same number, and each of its axles is paired by position with an adjusted axle.
                foreach (Frame measuredFrame in measuredFrames)
                {
                    Frame adjustedFrame = new Frame();
                    foreach (Frame frame in adjustedFrames)
                    {
                        if (measuredFrame.FrameNumber == frame.FrameNumber)
                        {
                            adjustedFrame = frame;
                        }
                    }

                    // Measured and adjusted axles are read for their own frame ids. The two arrays
                    // are walked in step through count below.
                    Axle[] measuredAxles = iPluginHost.DataLayer.Axles.FindAxles(measuredFrame.FrameId);
                    Axle[] adjustedAxles = iPluginHost.DataLayer.Axles.FindAxles(adjustedFrame.FrameId);

                    // Never null: with no matching frame criteria, a default object is returned so
                    // the limits and colours below can still be read.
                    FrameCriteria frameCriteria = FindFrameCriteria(frameCriterias, measuredFrame.FrameNumber);


                    // The axle criteria belonging to this frame criteria. FindAxleCriteria later
                    // picks one of them by axle number.
                    AxleCriteria[] axleCriterias = iPluginHost.DataLayer.AxlesCriteria.FindByFrame(frameCriteria.FrameCriteriaId);


                    ///Ifall det finns mätvärden men inte justerad data ska parallellvärdet beräknas på justerad data.
                    if (adjustedFrame.Parallelism == -100000 && adjustedAxles.Length > 1)
                    {
                        // The result is written into the adjusted frame object in memory.
                        // GetFrameCriteriaValues and GetRowColors then format and colour this
                        // computed value.
                        adjustedFrame.Parallelism = SetAdjustedParallellValue(measuredAxles, adjustedAxles);
                    }

                    // Index into adjustedAxles that advances with each measured axle. Pairing is
                    // by position, not by AxleNumber, so adjustedAxles needs at least as many
                    // entries as measuredAxles or the indexing throws.
                    int count = 0;

                    // Every measured axle produces exactly one report row.
                    foreach (Axle measuredAxle in measuredAxles)
                    {
                        // Set on the first axle of any frame, which rules out the fallback row.
                        hasAxleData = true;

                        // Get the applicable wheel criteria for the axle currently being asked for.
                        AxleCriteria axleCriteria = FindAxleCriteria(axleCriterias, measuredAxle.AxleNumber);

                        // Find the Measured Wheels
                        this.measuredLeftWheel = iPluginHost.DataLayer.Wheels.FindWheelByAxleAndSide(
                                                    measuredAxle.AxleId, false);
                        // The false and true arguments select the left and right wheel of the
                        // axle. The same pair of lookups is repeated for the adjusted axle at the
                        // same position.
                        this.measuredRightWheel = iPluginHost.DataLayer.Wheels.FindWheelByAxleAndSide(
                                                    measuredAxle.AxleId, true);

                        // Find the Adjusted Wheels
                        this.adjustedLeftWheel = iPluginHost.DataLayer.Wheels.FindWheelByAxleAndSide(
                                                    adjustedAxles[count].AxleId, false);
                        // Adjusted wheels come from the adjusted axle at position count, which is
                        // still the current position here because count is increased only
                        // afterwards.
                        this.adjustedRightWheel = iPluginHost.DataLayer.Wheels.FindWheelByAxleAndSide(
                                                    adjustedAxles[count].AxleId, true);


                        // Taken before count is increased, so the measured axle and the adjusted
                        // axle share the same position.
                        Axle adjustedAxle = adjustedAxles[count];
                        count++;

                        // With a default axle criteria the id passed here is 0. FindWheelCriteria
                        // then falls back to default wheel criteria if nothing comes back.
                        WheelCriteria[] wheelCriterias = iPluginHost.DataLayer.WheelsCriteria.FindByAxleCriteria(axleCriteria.AxleCriteriaId);

                        // Get the applicable wheel criteria for the wheel currently being asked for.
                        WheelCriteria leftWheelCriteria = null;
                        // Both are replaced immediately below by FindWheelCriteria, which never
                        // returns null.
                        WheelCriteria rightWheelCriteria = null;

            
                        // Picks the first wheel criteria for each side, or a default filled with
                        // -100000 so that side's limits print "---" and its colours come out
                        // "Black".
                        leftWheelCriteria = FindWheelCriteria(wheelCriterias, false);
                        rightWheelCriteria = FindWheelCriteria(wheelCriterias, true);


                                                
                        // A new row for every axle. Each Get* helper below fills this same row
                        // object and returns it.
                        row = reportDataset.AxleData.NewAxleDataRow();

                        // Order matters here. This call sets AxleType and AxleNumber, which the
                        // type tests, renumbering and steering counts below read.
                        // GetFrameCriteriaValues sets FrameNumber and Adjustment, which the later
                        // comment and header logic uses.
                        row = GetOrderInfoValues(row, measuredAxle);

                        // The measured left wheel's rim diameter is passed as the wheel diameter
                        // for all the axle-level and frame-level values of this row.
                        row = GetAxleCriteriaValues(row, measuredAxle, adjustedAxle, measuredLeftWheel.RimDiameter);

                        // Adds frame identity, the Adjustment value and the measured and adjusted
                        // parallelism strings.
                        row = GetFrameCriteriaValues(row, measuredFrame, adjustedFrame, measuredLeftWheel.RimDiameter);

                        // Adds the per-wheel measured and adjusted values, toe centre point, max
                        // turn, toe, camber, caster and KPI, formatted with the configured units.
                        row = GetWheelCriteriaValues(row, measuredLeftWheel, measuredRightWheel,adjustedLeftWheel, adjustedRightWheel);

                        row = GetAxleImages(row);


                        // Adds the formatted min and max limits for the row from the wheel, axle
                        // and frame criteria.
                        row = GetWheelLimits(row, leftWheelCriteria, 
                                                  rightWheelCriteria, 
                                                  measuredLeftWheel.RimDiameter, axleCriteria, frameCriteria);

                        if (row.AxleType == 3
                        || row.AxleType == 0
                        || row.AxleType == 1)
                        {
                            if (adjustedLeftWheel.Toe > -100000)
                            {
                                Convert.ToInt32(adjustedLeftWheel.Toe);
                            }
                            else
                            {
                                Convert.ToInt32(measuredLeftWheel.Toe);

                            }

                            if (adjustedRightWheel.Toe > -100000)
                            {
                                Convert.ToInt32(adjustedRightWheel.Toe);
                            }
                            else
                            {
                                Convert.ToInt32(measuredRightWheel.Toe);
                            }
                        }
                        else
                        {
                            if (adjustedAxle.OutOfSquare > -100000)
                            {
                                Convert.ToInt32(adjustedAxle.OutOfSquare);
                            }
                            else
                            {
                                Convert.ToInt32(measuredAxle.OutOfSquare);
                            }
                        }

                        // Colours every measured and adjusted value against its criteria range,
                        // giving "Black" when either the value or a limit is missing.
                        row = GetRowColors(row, measuredAxle, axleCriteria, adjustedAxle,
                            measuredLeftWheel, measuredRightWheel,
                            adjustedLeftWheel, adjustedRightWheel,
                            leftWheelCriteria, rightWheelCriteria, measuredFrame, adjustedFrame, frameCriteria);

                        // When the criteria are in use, the criteria's vehicle type decides
                        // renumbering; otherwise the vehicle's own type does. Only types 2 and 4
                        // continue frame-2 numbering after frame 1.
                        if (vehicleCriteria.UseCriteria)
                        {
                            if (vehicleCriteria.VehicleType == 2 || vehicleCriteria.VehicleType == 4)
                            {
                                if (row.FrameNumber == 2)
                                {
                                    // Example: frame 1 has 2 axles, so frame-2 axle 1 becomes 3
                                    // and frame-2 axle 2 becomes 4.
                                    row.AxleNumber = row.AxleNumber + numberOfAxlesFirstFrame;
                                }
                            }
                        }
                        else
                        {
                            if (vehicle.VehicleType == 2
                            || vehicle.VehicleType == 4)
                            {
                                if (row.FrameNumber == 2)
                                {
                                    // Same renumbering as above, with the type taken from the
                                    // vehicle instead of the criteria.
                                    row.AxleNumber = row.AxleNumber + numberOfAxlesFirstFrame;
                                }
                            }
                        }

                        // Added only to the list here. The rows reach the table after sorting.
                        rows.Add(row);

                        // Axle types 0 and 1 count as steering. All other types count toward
                        // parallelism. A second axle in either group turns the matching report
                        // section on.
                        if (row.AxleType == 0 || row.AxleType == 1)
                        {
                            this.countSteering++;
                            if (this.countSteering > 1)
                            {
                                this.showTwinsteer = true;
                            }
                        }
                        else
                        {
                            this.countParallelism++;
                            if (this.countParallelism > 1)
                            {
                                this.showParallelism = true;
                            }
                        }

                        // Whether the axle offset is shown depends only on the measured axle play.
                        // An adjusted value alone does not enable it.
                        if (measuredAxle.AxlePlay != -100000)
                        {
                            row.ShowAxleOffset = true;
                        }
                        else
                        {
                            row.ShowAxleOffset = false;
                        }


                        // Uses the row's axle number after renumbering. For vehicle types 2 and 4,
                        // frame 2's last axle therefore has the highest number overall.
                        if (measuredFrame.FrameNumber == 1 && row.AxleNumber > lastAxleNumberFirstFrame)
                        {
                            lastAxleNumberFirstFrame = row.AxleNumber;
                        }

                        if (measuredFrame.FrameNumber == 2 && row.AxleNumber > lastAxleNumberSecondFrame)
                        {
                            lastAxleNumberSecondFrame = row.AxleNumber;
                        }
                    }
                }


                // RowCompare decides the final row order. The header and comment flags below are
                // assigned in that sorted order.
                RowCompare rowCompare = new RowCompare();

                rows.Sort(rowCompare);


                ///Räknar ut om header info ska visas.

                foreach (ReportDataset.AxleDataRow newRow in rows)
                {
                    // The rows go into the table before their flags are set. The list holds the
                    // same row objects, so the later changes still reach the table.
                    reportDataset.AxleData.AddAxleDataRow(newRow);
                }


                foreach (ReportDataset.AxleDataRow newRow in rows)
                {
                    // The first frame-1 row in sorted order takes the current true value and
                    // clears it, so every later frame-1 row gets false.
                    if (newRow.FrameNumber == 1)
                    {
                        if (showHeaderInfoForAxleFrameOne)
                        {
                            newRow.ShowHeaderInfoForAxle = showHeaderInfoForAxleFrameOne;
                            showHeaderInfoForAxleFrameOne = false;
                        }
                        else
                        {
                            newRow.ShowHeaderInfoForAxle = showHeaderInfoForAxleFrameOne;
                        }
                    }

                    // For vehicle types 2 and 4 this loop leaves frame-2 rows' header flag
                    // unchanged, since their axles continue frame 1's numbering. Other types give
                    // frame 2 its own header on its first row.
                    if (vehicleCriteria.UseCriteria)
                    {
                        if (newRow.FrameNumber == 2 && (vehicleCriteria.VehicleType != 2 && vehicleCriteria.VehicleType != 4))
                        {
                            if (showHeaderInfoForAxleFrameTwo)
                            {
                                newRow.ShowHeaderInfoForAxle = showHeaderInfoForAxleFrameTwo;
                                showHeaderInfoForAxleFrameTwo = false;
                            }
                            else
                            {
                                newRow.ShowHeaderInfoForAxle = showHeaderInfoForAxleFrameTwo;
                            }
                        }
                    }
                    else if (newRow.FrameNumber == 2 && (vehicle.VehicleType != 2 && vehicle.VehicleType != 4))
                    {
                        if (showHeaderInfoForAxleFrameTwo)
                        {
                            newRow.ShowHeaderInfoForAxle = showHeaderInfoForAxleFrameTwo;
                            showHeaderInfoForAxleFrameTwo = false;
                        }
                        else
                        {
                            newRow.ShowHeaderInfoForAxle = showHeaderInfoForAxleFrameTwo;
                        }
                    }


                    // At most one row gets ShowComment true, and only when the order has comment
                    // text. For types 2 and 4 it is frame 2's last axle; for other types it is
                    // frame 1's last axle. In both cases the row's Adjustment must be 0.
                    if (vehicleCriteria.UseCriteria)
                    {
                        if (vehicleCriteria.VehicleType == 2 || vehicleCriteria.VehicleType == 4)
                        {
                            if (newRow.FrameNumber == 2 && newRow.AxleNumber == lastAxleNumberSecondFrame && newRow.Adjustment == 0)
                            {
                                if (!string.IsNullOrEmpty(order.Comments))
                                {
                                    newRow.ShowComment = true;
                                }
                                else
                                {
                                    newRow.ShowComment = false;
                                }

                            }
                            else
                            {
                                newRow.ShowComment = false;
                            }
                        }
                        else if (newRow.FrameNumber == 1 && newRow.AxleNumber == lastAxleNumberFirstFrame && newRow.Adjustment == 0)
                        {
                            if (!string.IsNullOrEmpty(order.Comments))
                            {
                                newRow.ShowComment = true;
                            }
                            else
                            {
                                newRow.ShowComment = false;
                            }

                        }
                        else
                        {
                            newRow.ShowComment = false;
                        }
                    }
                    else if (vehicle.VehicleType == 2 || vehicle.VehicleType == 4)
                    {
                        if (newRow.FrameNumber == 2 && newRow.AxleNumber == lastAxleNumberSecondFrame && newRow.Adjustment == 0)
                        {
                            if (!string.IsNullOrEmpty(order.Comments))
                            {
                                newRow.ShowComment = true;
                            }
                            else
                            {
                                newRow.ShowComment = false;
                            }

                        }
                        else
                        {
                            newRow.ShowComment = false;
                        }
                    }
                    else if (newRow.FrameNumber == 1 && newRow.AxleNumber == lastAxleNumberFirstFrame && newRow.Adjustment == 0)
                    {
                        if (!string.IsNullOrEmpty(order.Comments))
                        {
                            newRow.ShowComment = true;
                        }
                        else
                        {
                            newRow.ShowComment = false;
                        }

                    }
                    else
                    {
                        newRow.ShowComment = false;
                    }
                }



                // With no axle rows, a single placeholder row is added instead. It carries the
                // workshop logo when the configured file exists, header info shown and Adjustment
                // 0, so the report still shows its header.
                if(!hasAxleData)
                {
                    reportDataset.AxleData.Rows.Clear();
                    ReportHelper reportHelper = new ReportHelper();

                    // The fallback logo is read through ReportHelper. When the file is absent, the
                    // row keeps whatever logo value it already had.
                    if (System.IO.File.Exists(configurationService.HomeBaseConfiguration.CustomizationLoggo))
                    {
                        row.WorkshopLogo = reportHelper.FilePathToArray(configurationService.HomeBaseConfiguration.CustomizationLoggo);
                    }

                    // Set explicitly because this row never went through the header loop above.
                    row.ShowHeaderInfoForAxle = true;
                    row.Adjustment = 0;

                    reportDataset.AxleData.AddAxleDataRow(row);
                }


                // Returned as a plain DataSet, so callers reach the AxleData table by name.
                return reportDataset;
            }
        }

        /// <summary>
        /// Beräknar AdjustedParallellValue
        /// </summary>
        /// <param name="measuredAxles"></param>
        /// <param name="adjustedAxles"></param>
        /// <returns></returns>
        private double SetAdjustedParallellValue(Axle[] measuredAxles, Axle[] adjustedAxles)
        {
            // Collects one out-of-square value for each measured axle of type 2, 8 or 3. An
            // adjusted axle with the same AxleNumber and a real value overrides the measured one.
            // Values of -100000 are skipped in favour of the other source.
            List<double> listOutOfSquareVal = new List<double>();

            double outOfSquare = 0;
            double value = 0;

            // Adjusted axles are matched here by AxleNumber, unlike the position-based pairing in
            // CreateDataSet.
            foreach (Axle measuredAxle in measuredAxles)
            {
                if (measuredAxle.AxleType == 2 || measuredAxle.AxleType == 8
                    || measuredAxle.AxleType == 3)
                {

                    if (measuredAxle.OutOfSquare != -100000)
                    {
                        outOfSquare = measuredAxle.OutOfSquare;
                    }

                    foreach(Axle adjustedAxle in adjustedAxles)
                    {
                        if(measuredAxle.AxleNumber == adjustedAxle.AxleNumber)
                        {
                            if (adjustedAxle.OutOfSquare != -100000)
                            {
                                outOfSquare = adjustedAxle.OutOfSquare;
                            }
                        }
                    }
                    
                    listOutOfSquareVal.Add(outOfSquare);
                }
            }

            // Fewer than two qualifying axles give 0. Otherwise the spread between the smallest
            // and largest value is returned. Example: values -1.2 and 0.8 give GetDifference(-1.2,
            // 0.8) = 2.0.
            if(listOutOfSquareVal.Count > 1)
            {
                value = GetDifference(listOutOfSquareVal.Min(), listOutOfSquareVal.Max());
            }
           
            return value;

        }

        /// <summary>
        /// Returnerar Differens
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        private double GetDifference(double min, double max)
        {
            // Rounds both ends to one decimal with banker's rounding, then returns the distance
            // between them, which is never negative.
            double value = 0;

            min = System.Math.Round(min, 1, MidpointRounding.ToEven);
            max = System.Math.Round(max, 1, MidpointRounding.ToEven);

            // Min at or below zero and max at or above zero: the distance is |min| + max. Example:
            // -1.2 and 0.8 give 2.0.
            if (min <= 0 && max >= 0)
            {
                value = System.Math.Abs(min) + max;
            }

            // Both at or below zero: min - max is negative, and the final Abs turns it positive.
            // Example: -2.0 and -0.5 give -1.5, returned as 1.5.
            if (min <= 0 && max <= 0)
            {
                value = min - max;
            }

            // Both at or above zero: plain max - min. Zero ends can match several branches, but
            // they all give the same result, so the order of the branches does not matter.
            if (min >= 0 && max >= 0)
            {
                value = max - min;
            }
            
            return System.Math.Abs(value);

        }

        /// <summary>
        /// GetOrderInfoValues
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private ReportDataset.AxleDataRow GetOrderInfoValues(ReportDataset.AxleDataRow row, Axle axle)
        {
            // Copies the axle's identity into the row. The later type tests and the frame-2
            // renumbering read AxleType and AxleNumber from here.
            row.AxleId = axle.AxleId;
            row.AxleType = axle.AxleType;
            row.AxleNumber = axle.AxleNumber;
        

            // Uses the configured logo file when it exists. Otherwise it stores the Empty resource
            // image as PNG bytes, so every axle row carries some logo bytes.
            if (System.IO.File.Exists(configurationService.HomeBaseConfiguration.CustomizationLoggo))
            {
                row.WorkshopLogo = this.FilePathToArray(configurationService.HomeBaseConfiguration.CustomizationLoggo);
            }
            else
            {
                row.WorkshopLogo = ImageAsByteArray(WindowsWheelAligmentReportText.Properties.Resource.Empty);
            }

            return row;
        }

        /// <summary>
        /// GetWheelLimits
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private ReportDataset.AxleDataRow GetWheelLimits(ReportDataset.AxleDataRow row, 
            WheelCriteria leftWheelCriteria, WheelCriteria rightWheelCriteria, 
            double wheelDiameter, AxleCriteria axleCriteria, FrameCriteria frameCriteria)
        {
            // All limits are formatted without parentheses. A default criteria value of -100000 is
            // outside ±1570 and prints as "---". Toe-family limits use the TOE unit.
            row.MaxOutOfSquare = FormatData(axleCriteria.MaxOutOfSquare, false,
                configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,2);

            row.MinOutOfSquare = FormatData(axleCriteria.MinOutOfSquare, false, 
                configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,2);

            // Parallelism limits go through FormatData, not FormatParallellism, so in
            // millimetre-per-metre units they keep a '+' sign, unlike the parallelism values
            // themselves.
            row.MaxParallelism = FormatData(frameCriteria.MaxParallelism, false, 
                configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,2);

            row.MinParallelism = FormatData(frameCriteria.MinParallelism, false, 
                configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,2);

            row.MaxToeCenterPoint = FormatData(axleCriteria.MaxToeCentrePoint, false, 
                configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,2);

            row.MinToeCenterPoint = FormatData(axleCriteria.MinToeCentrePoint, false, 
                configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,2);

            row.MaxTotalToe = FormatData(axleCriteria.MaxTotalToe, false, 
                configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,2);

            row.MinTotalToe = FormatData(axleCriteria.MinTotalToe, false, 
                configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,2);

            row.MaxTwinsteer = FormatData(axleCriteria.MaxTwinSteerParallelism, false, 
                configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,2);

            row.MinTwinsteer = FormatData(axleCriteria.MinTwinSteerParallelism, false, 
                configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,2);


            // Wheel limits come from the side's wheel criteria. The DegreeDecimals argument only
            // matters when the configured unit is Degrees.
            row.LeftMaxCamber = FormatData(leftWheelCriteria.MaxCamber, false, 
                configurationService.HomeBaseConfiguration.UnitCamber, wheelDiameter,2);

            row.LeftMinCamber = FormatData(leftWheelCriteria.MinCamber, false,
                configurationService.HomeBaseConfiguration.UnitCamber, wheelDiameter,2);
                        
            row.LeftMinCaster = FormatData(leftWheelCriteria.MinCaster, false, 
                configurationService.HomeBaseConfiguration.UnitCaster, wheelDiameter,1);

            row.LeftMaxCaster = FormatData(leftWheelCriteria.MaxCaster, false, 
                configurationService.HomeBaseConfiguration.UnitCaster, wheelDiameter,1);

            row.LeftMinKPI = FormatData(leftWheelCriteria.MinKPI, false, 
                configurationService.HomeBaseConfiguration.UnitKPI, wheelDiameter,1);

            row.LeftMaxKPI = FormatData(leftWheelCriteria.MaxKPI, false, 
                configurationService.HomeBaseConfiguration.UnitKPI, wheelDiameter,1);

            // Max-turn limits use the side-specific fields, MinMaxTurnLeft for the left wheel and
            // MinMaxTurnRight for the right wheel.
            row.LeftMinMaxToeTurn = FormatData(leftWheelCriteria.MinMaxTurnLeft, false, 
                configurationService.HomeBaseConfiguration.UnitMaxWheelTurn, wheelDiameter,1);

            row.LeftMaxMaxToeTurn = FormatData(leftWheelCriteria.MaxMaxTurnLeft, false, 
                configurationService.HomeBaseConfiguration.UnitMaxWheelTurn, wheelDiameter,1);

            row.LeftMinToe = FormatData(leftWheelCriteria.MinToe, false, 
                configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,1);

            row.LeftMaxToe = FormatData(leftWheelCriteria.MaxToe, false, 
                configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,1);
                     
            // Toot20 limits are per side but are stored on the axle criteria, not on the wheel
            // criteria, and use the toe-out-on-turn unit.
            row.LeftMinToot20 = FormatData(axleCriteria.MinToot20Left, false, 
                configurationService.HomeBaseConfiguration.UnitTOEOutOnTurn, wheelDiameter,1);

            row.LeftMaxToot20 = FormatData(axleCriteria.MaxToot20Left, false, 
                configurationService.HomeBaseConfiguration.UnitTOEOutOnTurn, wheelDiameter,1);


            // Right-wheel limits mirror the left ones, using the right wheel criteria.
            row.RightMaxCamber = FormatData(rightWheelCriteria.MaxCamber, false, 
                configurationService.HomeBaseConfiguration.UnitCamber, wheelDiameter,1);

            row.RightMinCamber = FormatData(rightWheelCriteria.MinCamber, false, 
                configurationService.HomeBaseConfiguration.UnitCamber, wheelDiameter,1);
                     
            row.RightMinCaster = FormatData(rightWheelCriteria.MinCaster, false, 
                configurationService.HomeBaseConfiguration.UnitCaster, wheelDiameter,1);

            row.RightMaxCaster = FormatData(rightWheelCriteria.MaxCaster, false, 
                configurationService.HomeBaseConfiguration.UnitCaster, wheelDiameter,1);

            row.RightMinKPI = FormatData(rightWheelCriteria.MinKPI, false, 
                configurationService.HomeBaseConfiguration.UnitKPI, wheelDiameter,1);

            row.RightMaxKPI = FormatData(rightWheelCriteria.MaxKPI, false, 
                configurationService.HomeBaseConfiguration.UnitKPI, wheelDiameter,1);

            row.RightMinMaxToeTurn = FormatData(rightWheelCriteria.MinMaxTurnRight, false, 
                configurationService.HomeBaseConfiguration.UnitMaxWheelTurn, wheelDiameter,1);

            row.RightMaxMaxToeTurn = FormatData(rightWheelCriteria.MaxMaxTurnRight, false, 
                configurationService.HomeBaseConfiguration.UnitMaxWheelTurn, wheelDiameter,1);

            row.RightMinToe = FormatData(rightWheelCriteria.MinToe, false, 
                configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,1);

            row.RightMaxToe = FormatData(rightWheelCriteria.MaxToe, false, 
                configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,1);
              
            // Right-side Toot20 limits, also taken from the axle criteria.
            row.RightMinToot20 = FormatData(axleCriteria.MinToot20Right, false, 
                configurationService.HomeBaseConfiguration.UnitTOEOutOnTurn, wheelDiameter,1);
                    
            row.RightMaxToot20 = FormatData(axleCriteria.MaxToot20Right, false, 
                configurationService.HomeBaseConfiguration.UnitTOEOutOnTurn, wheelDiameter,1);
                   
            return row;
        }

        /// <summary>
        /// Lägger parametrar i en lista.
        /// </summary>
        public List<ReportParameter> GetReportParameters
        {
            // Builds the parameter list from the loaded entities, the configuration and the flags
            // that CreateDataSet has set. It creates a new list on every read.
            get
            {
                // Milage2 always comes from the order. The second licence number is filled only
                // when a second vehicle was loaded and stays empty otherwise.
                int milage2 = 0;
                string licensNo2 = "";

                if (vehicle2 != null)
                {
                    licensNo2 = vehicle2.RegNumber;
                }

                milage2 = order.Milage2;

                // Shows the order comment section only when the comment text is neither null nor
                // empty.
                bool showComment = true;

                if(string.IsNullOrEmpty(order.Comments))
                {
                    showComment = false;
                }


                // The footer is hidden when no workshop name is configured.
                bool showFooter = true;

                if (string.IsNullOrEmpty(configurationService.HomeBaseConfiguration.CustomizationWorkShop))
                {
                    showFooter = false;
                }


                // A model year of 1901 is sent as an empty string. Any other year is sent as its
                // digits.
                string modelYear = "";

                if (vehicle.ModelYear.Year.ToString() != "1901")
                {
                    modelYear = vehicle.ModelYear.Year.ToString();
                }

                

                // The parameter names are the keys the report definition looks up, so renaming one
                // here needs the same change in the report.
                List<ReportParameter> m_crParameter = new List<ReportParameter>();
                ReportParameter dateParameter = new ReportParameter("Date", order.OrderDate.ToShortDateString());
                ReportParameter orderStrParameter = new ReportParameter("OrderStr", order.OrderStr);
                // VehicleType is always taken from the vehicle criteria, even when CreateDataSet
                // used the vehicle's own type for numbering.
                ReportParameter vehicleTypeParameter = new ReportParameter("VehicleType", vehicleCriteria.VehicleType.ToString());
                // These two values are false unless CreateDataSet has already been read on this
                // instance.
                ReportParameter showTwinsteerParameter = new ReportParameter("ShowTwinsteer", showTwinsteer.ToString());
                ReportParameter showParallelismParameter = new ReportParameter("ShowParallelism", showParallelism.ToString());
                ReportParameter manufacturerParameter = new ReportParameter("Manufacturer", vehicle.Manufacturer.ToString());
                ReportParameter modelParameter = new ReportParameter("Model", vehicle.Model.ToString());
                ReportParameter modelyearParameter = new ReportParameter("Modelyear", modelYear);
                ReportParameter criteriaNameParameter = new ReportParameter("CriteriaName", vehicleCriteria.Name.ToString());
                // Vehicle, customer and employee values are sent as they are stored. The owner is
                // the customer's company name and the mechanic is the employee's first name.
                ReportParameter licensNoParameter = new ReportParameter("LicensNo", vehicle.RegNumber.ToString());
                ReportParameter odometerParameter = new ReportParameter("Odometer", order.Milage.ToString());
                ReportParameter ownerParameter = new ReportParameter("Owner", customer.CompanyName.ToString());
                ReportParameter mechanicParameter = new ReportParameter("Mechanic", employee.FirstName.ToString());


                // Header labels come from the localized string resources, so the report text
                // follows the resource culture.
                ReportParameter headerManufacturerParameter = new ReportParameter("HeaderManufacturer", CALVENIA.ReportLimits.Resources.Strings.HeaderManufacturer);
                ReportParameter headerModelParameter = new ReportParameter("HeaderModel", CALVENIA.ReportLimits.Resources.Strings.HeaderModell);
                ReportParameter headerModelyearParameter = new ReportParameter("HeaderModelyear", CALVENIA.ReportLimits.Resources.Strings.HeaderModelYear);
                ReportParameter headerCriteriaNameParameter = new ReportParameter("HeaderCriteriaName", CALVENIA.ReportLimits.Resources.Strings.HeaderCriteriaName);
                ReportParameter headerlicensNoParameter = new ReportParameter("HeaderLicensNo", CALVENIA.ReportLimits.Resources.Strings.HeaderLicenseNo);
                ReportParameter headerodometerParameter = new ReportParameter("HeaderOdometer", CALVENIA.ReportLimits.Resources.Strings.HeaderOdometer);
                ReportParameter headerownerParameter = new ReportParameter("HeaderOwner", CALVENIA.ReportLimits.Resources.Strings.HeaderOwner);
                ReportParameter headermechanicParameter = new ReportParameter("HeaderMechanic", CALVENIA.ReportLimits.Resources.Strings.HeaderMechanic);
                ReportParameter headerdateParameter = new ReportParameter("HeaderDate", CALVENIA.ReportLimits.Resources.Strings.HeaderDate);
                ReportParameter headerorderStrParameter = new ReportParameter("HeaderOrderStr", CALVENIA.ReportLimits.Resources.Strings.HeaderOrderID);
                ReportParameter headerTotalToeParameter = new ReportParameter("HeaderTotalToe", CALVENIA.ReportLimits.Resources.Strings.HeaderTotalToe);
                ReportParameter headerCamberParameter = new ReportParameter("HeaderCamber", CALVENIA.ReportLimits.Resources.Strings.HeaderCamber);
                ReportParameter headerCasterParameter = new ReportParameter("HeaderCaster", CALVENIA.ReportLimits.Resources.Strings.HeaderCaster);
                ReportParameter headerKpiParameter = new ReportParameter("HeaderKPI", CALVENIA.ReportLimits.Resources.Strings.HeaderKPI);
                ReportParameter headerToeMaxTurnParameter = new ReportParameter("HeaderToeMaxTurn", CALVENIA.ReportLimits.Resources.Strings.HeaderMaxTurn);
                ReportParameter headerToot20Parameter = new ReportParameter("HeaderToot20", CALVENIA.ReportLimits.Resources.Strings.HeaderToot20);
                ReportParameter headerparallelismParameter = new ReportParameter("HeaderParallelism", CALVENIA.ReportLimits.Resources.Strings.HeaderParallellism);
                ReportParameter headerOutOfSquareParameter = new ReportParameter("HeaderOutOfSquare", CALVENIA.ReportLimits.Resources.Strings.HeaderOutOfSquare);
                ReportParameter headerToeCenterPointParameter = new ReportParameter("HeaderToeCenterPoint", CALVENIA.ReportLimits.Resources.Strings.HeaderCenterPoint);
                ReportParameter headerTwinsteerParameter = new ReportParameter("HeaderTwinsteer", CALVENIA.ReportLimits.Resources.Strings.HeaderTwinsteer);
                ReportParameter headerTwinsteerPlayParameter = new ReportParameter("HeaderTwinsteerPlay", CALVENIA.ReportLimits.Resources.Strings.HeaderTwinsteerPlay);
                ReportParameter headerLeftParameter = new ReportParameter("HeaderLeft", CALVENIA.ReportLimits.Resources.Strings.HeaderLeft);
                ReportParameter headerRightParameter = new ReportParameter("HeaderRight", CALVENIA.ReportLimits.Resources.Strings.HeaderRight);
                ReportParameter headerMinParameter = new ReportParameter("HeaderMin", CALVENIA.ReportLimits.Resources.Strings.HeaderMin);
                ReportParameter headerMaxParameter = new ReportParameter("HeaderMax", CALVENIA.ReportLimits.Resources.Strings.HeaderMax);
                ReportParameter headerToeParameter = new ReportParameter("HeaderToe", CALVENIA.ReportLimits.Resources.Strings.HeaderToe);
                ReportParameter headerReportInfoParameter = new ReportParameter("HeaderReportInfo", CALVENIA.ReportLimits.Resources.Strings.HeaderValueUnitInfo);
                // The second vehicle's values, sent even when they are empty or zero.
                ReportParameter milage2Parameter = new ReportParameter("Milage2", milage2.ToString());
                ReportParameter licensNo2Parameter = new ReportParameter("LicensNo2", licensNo2);
                ReportParameter headerTitleParameter = new ReportParameter("HeaderReportTitle", CALVENIA.ReportLimits.Resources.Strings.Title);

                // Workshop name, address and footer text are passed straight from the
                // configuration.
                ReportParameter customizationWorkShopParameter = new ReportParameter("WorkshopName", configurationService.HomeBaseConfiguration.CustomizationWorkShop);
                ReportParameter customizationAddress1Parameter = new ReportParameter("WorkshopAdress1", configurationService.HomeBaseConfiguration.CustomizationAddress1);
                ReportParameter customizationAddress2Parameter = new ReportParameter("WorkshopAdress2", configurationService.HomeBaseConfiguration.CustomizationAddress2);
                ReportParameter reportFooterParameter = new ReportParameter("FooterText", configurationService.HomeBaseConfiguration.ReportFooter);

                ReportParameter headerOrderCommentParameter = new ReportParameter("HeaderOrderComment", CALVENIA.ReportLimits.Resources.Strings.HeaderComment);
                // The comment text is sent even when empty. ShowHeaderOrderComment decides whether
                // it appears.
                ReportParameter orderCommentParameter = new ReportParameter("OrderComment", order.Comments);
                // Booleans are sent as "True" or "False" through bool.ToString.
                ReportParameter footerTextParameter = new ReportParameter("ShowFooterText", showFooter.ToString());
                ReportParameter showHeaderOrderComment = new ReportParameter("ShowHeaderOrderComment", showComment.ToString());

                // The six section flags copied from the configuration by SetShowOptions.
                ReportParameter showCamberParameter = new ReportParameter("ShowCamber", showCamber.ToString());
                ReportParameter showCasterParameter = new ReportParameter("ShowCaster", showCaster.ToString());
                ReportParameter showKPIParameter = new ReportParameter("ShowKPI", showKPI.ToString());
                ReportParameter showMaxTurnParameter = new ReportParameter("ShowMaxTurn", showMaxTurn.ToString());
                ReportParameter showToeParameter = new ReportParameter("ShowToe", showToe.ToString());
                ReportParameter showTootParameter = new ReportParameter("ShowToot", showToot.ToString());

                ReportParameter headerAxleNoParameter = new ReportParameter("HeaderAxleNo", CALVENIA.ReportLimits.Resources.Strings.HeaderAxelNo);
                ReportParameter headerAxleOffset = new ReportParameter("HeaderAxleOffset", CALVENIA.ReportLimits.Resources.Strings.HeaderAxleOffset);



                // Every parameter built above is added. The report receives all of them in one
                // list.
                m_crParameter.Add(headerAxleNoParameter);
                m_crParameter.Add(headerAxleOffset);
                m_crParameter.Add(dateParameter);
                m_crParameter.Add(orderStrParameter);
                m_crParameter.Add(vehicleTypeParameter);
                m_crParameter.Add(showTwinsteerParameter);
                m_crParameter.Add(showParallelismParameter);
                m_crParameter.Add(manufacturerParameter);
                m_crParameter.Add(modelParameter);
                m_crParameter.Add(modelyearParameter);
                m_crParameter.Add(criteriaNameParameter);
                m_crParameter.Add(licensNoParameter);
                m_crParameter.Add(odometerParameter);
                m_crParameter.Add(ownerParameter);
                m_crParameter.Add(mechanicParameter);
                m_crParameter.Add(headerManufacturerParameter);
                m_crParameter.Add(headermechanicParameter);
                m_crParameter.Add(headerModelParameter);
                m_crParameter.Add(headerModelyearParameter);
                m_crParameter.Add(headerodometerParameter);
                m_crParameter.Add(headerorderStrParameter);
                m_crParameter.Add(headerownerParameter);
                m_crParameter.Add(headerlicensNoParameter);
                m_crParameter.Add(headerdateParameter);
                m_crParameter.Add(headerCriteriaNameParameter);
                m_crParameter.Add(headerCamberParameter);
                m_crParameter.Add(headerCasterParameter);
                m_crParameter.Add(headerKpiParameter);
                m_crParameter.Add(headerToeMaxTurnParameter);
                m_crParameter.Add(headerToot20Parameter);
                m_crParameter.Add(headerToeCenterPointParameter);
                m_crParameter.Add(headerOutOfSquareParameter);
                m_crParameter.Add(headerparallelismParameter);
                m_crParameter.Add(headerTwinsteerParameter);
                m_crParameter.Add(headerTwinsteerPlayParameter);
                m_crParameter.Add(headerTotalToeParameter);
                m_crParameter.Add(headerRightParameter);
                m_crParameter.Add(headerLeftParameter); 
                m_crParameter.Add(headerMaxParameter);
                m_crParameter.Add(headerMinParameter);
                m_crParameter.Add(headerToeParameter);
                m_crParameter.Add(headerReportInfoParameter);
                m_crParameter.Add(licensNo2Parameter);
                m_crParameter.Add(milage2Parameter);
                m_crParameter.Add(headerTitleParameter);
                m_crParameter.Add(customizationWorkShopParameter);
                m_crParameter.Add(customizationAddress1Parameter);
                m_crParameter.Add(customizationAddress2Parameter);
                m_crParameter.Add(reportFooterParameter);
                m_crParameter.Add(orderCommentParameter);
                m_crParameter.Add(headerOrderCommentParameter);
                m_crParameter.Add(footerTextParameter);
                m_crParameter.Add(showHeaderOrderComment);
                m_crParameter.Add(showCamberParameter);
                m_crParameter.Add(showCasterParameter);
                m_crParameter.Add(showKPIParameter);
                m_crParameter.Add(showMaxTurnParameter);
                m_crParameter.Add(showToeParameter);
                m_crParameter.Add(showTootParameter);
      
                return m_crParameter;
            }
        }

        /// <summary>
        /// This works like FormatData, but in the MillimeterPerMeter unit it prints no sign
        /// for positive values: 1.25 gives "1.3".
        /// </summary>
        private string FormatParallellism(double value, bool showParantheses, CALVENIA.Math.AngleUnit unit, 
          double diameter, int DegreeDecimals = 1)
        {
            // Only the millimetre-per-metre branch applies its own ±1570 range check and the
            // "##0.0" format. Every other unit goes to FormatData, which has its own range check
            // and signed formats.
            string str = string.Empty;
            if (unit == CALVENIA.Math.AngleUnit.MillimeterPerMeter)
            {
                if (value < -1570 || value > 1570)
                {
                    str = "---";
                }
                else
                {
                    // A single section format with no '+', so negative values keep their minus:
                    // -0.34 gives "-0.3".
                    str = string.Format("{0:##0.0}", value);
                }
                // The parentheses also wrap "---", giving "(---)" for a missing measured value.
                if (showParantheses)
                {
                    str = "(" + str + ")";
                }
            }
            else
            {
                // For other units the result matches FormatData exactly, parentheses included.
                str = FormatData(value, showParantheses, unit, diameter, DegreeDecimals);
            }
            return str;
        }

        /// <summary>
        /// Formatera DATA för att visas i rapporten.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="showParantheses"></param>
        /// <param name="unit"></param>
        /// <param name="diameter"></param>
        /// <param name="DegreeDecimals"></param>
        /// <returns></returns>
        private string FormatData(double value, bool showParantheses, CALVENIA.Math.AngleUnit unit,
           double diameter, int DegreeDecimals = 1)
        {
            // Turns a stored value in millimetres per metre into report text in the configured
            // unit. Values outside ±1570, including the -100000 marker, print as "---". The
            // diameter argument is accepted but not read here.
            string str;
            double numVal = 0.0;
            if ((value < -1570) || (value > 1570))
            {
                str = "---";
            }
            else
            {
                // Every unit except the plain millimetre-per-metre one converts through
                // Angle.FromMillimetersPerMeter, so stored values are in millimetres per metre.
                switch (unit)
                {
                    case CALVENIA.Math.AngleUnit.MillimeterPerMeterTHEIS:
                        // Formats in inch fractions over a fixed length of 1.016 metres, passed to
                        // ToStringInchFractions.
                        str = CALVENIA.Math.Angle.FromMillimetersPerMeter(value).ToStringInchFractions(CALVENIA.Math.Lenght.FromMeter(1.016));
                        break;

                    case CALVENIA.Math.AngleUnit.MillimeterPerMeter:
                        // Two-section format: positives and zero get a '+', so 1.25 gives "+1.3"
                        // and 0 gives "+0.0".
                        str = string.Format("{0:+##0.0;-##0.0}", value);
                        break;

                    case CALVENIA.Math.AngleUnit.Graders:
                        // This unit uses ToStringDm, the same text the default branch produces.
                        str = CALVENIA.Math.Angle.FromMillimetersPerMeter(value).ToStringDm();
                        break;

                    case CALVENIA.Math.AngleUnit.Degrees:
                        {
                            // Rounds to DegreeDecimals first. Two or more decimals use the
                            // two-decimal format, and anything else uses one decimal. Example: 0.5
                            // degrees with 2 decimals gives "+0.50°".
                            numVal = System.Math.Round(CALVENIA.Math.Angle.FromMillimetersPerMeter(value).Degrees, DegreeDecimals);
                            if (DegreeDecimals > 1)
                            {
                                str = string.Format("{0:+###0.00;-###0.00}", numVal) + "°";
                            }
                            else
                            {
                                str = string.Format("{0:+##0.0;-##0.0}", numVal) + "°";
                            }

                            break;
                        }
                    case CALVENIA.Math.AngleUnit.FractionsOfAnInchMeteric:
                        // This unit uses the angle's degree-fraction text.
                        str = CALVENIA.Math.Angle.FromMillimetersPerMeter(value).ToStringDegreesFraction();
                        break;

                    default:
                        // Any unit not listed falls back to ToStringDm.
                        str = CALVENIA.Math.Angle.FromMillimetersPerMeter(value).ToStringDm();
                        break;
                }
            }

            // Measured values are passed with showParantheses true, which is how the report tells
            // them apart from adjusted values.
            if (showParantheses)
            {
                str = "(" + str + ")";
            }
            return str;
        }

        #endregion

        /// <summary>
        /// GetWheelCriteriaValues
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private ReportDataset.AxleDataRow GetWheelCriteriaValues(ReportDataset.AxleDataRow row,
            Wheel measuredLeftWheel, Wheel measuredRightWheel, Wheel adjustedLeftWheel, Wheel adjustedRightWheel)
        {

            // measureRow is the same object as row, so the values are written into the caller's
            // row.
            ReportDataset.AxleDataRow measureRow = row;

            // The toe centre point is read from the right wheel for right-hand-drive criteria and
            // from the left wheel otherwise. Both the measured and the adjusted values use that
            // side.
            if (vehicleCriteria.RightHandDrive)
            {
                measureRow.PrevToeCenterPoint = FormatData(measuredRightWheel.ToeCentrePoint, true, 
                    configurationService.HomeBaseConfiguration.UnitTOE, measuredLeftWheel.RimDiameter,2);
                measureRow.ToeCenterPoint = FormatData(adjustedRightWheel.ToeCentrePoint, false, 
                    configurationService.HomeBaseConfiguration.UnitTOE, measuredLeftWheel.RimDiameter,2);
            }
            else
            {
                measureRow.PrevToeCenterPoint = FormatData(measuredLeftWheel.ToeCentrePoint, true, 
                    configurationService.HomeBaseConfiguration.UnitTOE, measuredLeftWheel.RimDiameter,2);
                measureRow.ToeCenterPoint = FormatData(adjustedLeftWheel.ToeCentrePoint, false, 
                    configurationService.HomeBaseConfiguration.UnitTOE, measuredLeftWheel.RimDiameter,2);
            }

            // Each pair below writes a measured value into the Prev field in parentheses and an
            // adjusted value without them. Max turn uses the max-wheel-turn unit with one decimal.
            measureRow.PrevToeMaxTurnLeft = FormatData(measuredLeftWheel.ToeMaxTurn, true, 
                configurationService.HomeBaseConfiguration.UnitMaxWheelTurn, measuredLeftWheel.RimDiameter,1);
            measureRow.ToeMaxTurnLeft = FormatData(adjustedLeftWheel.ToeMaxTurn, false, 
                configurationService.HomeBaseConfiguration.UnitMaxWheelTurn, adjustedRightWheel.RimDiameter,1);

            measureRow.PrevToeMaxTurnRight = FormatData(measuredRightWheel.ToeMaxTurn, true, 
                configurationService.HomeBaseConfiguration.UnitMaxWheelTurn, measuredRightWheel.RimDiameter,1);
            measureRow.ToeMaxTurnRight = FormatData(adjustedRightWheel.ToeMaxTurn, false, 
                configurationService.HomeBaseConfiguration.UnitMaxWheelTurn, adjustedRightWheel.RimDiameter,1);


            // Toe values use the TOE unit with two decimals when the unit is Degrees.
            measureRow.PrevToeLeft = FormatData(measuredLeftWheel.Toe, true, 
                configurationService.HomeBaseConfiguration.UnitTOE, measuredLeftWheel.RimDiameter,2);
            measureRow.ToeLeft = FormatData(adjustedLeftWheel.Toe, false, 
                configurationService.HomeBaseConfiguration.UnitTOE, adjustedLeftWheel.RimDiameter,2);
            measureRow.PrevToeRight = FormatData(measuredRightWheel.Toe, true, 
                configurationService.HomeBaseConfiguration.UnitTOE, measuredRightWheel.RimDiameter,2);
            measureRow.ToeRight = FormatData(adjustedRightWheel.Toe, false, 
                configurationService.HomeBaseConfiguration.UnitTOE, adjustedRightWheel.RimDiameter,2);

            // Camber uses the camber unit with two decimals when the unit is Degrees.
            measureRow.PrevCamberLeft = FormatData(measuredLeftWheel.Camber, true, 
                configurationService.HomeBaseConfiguration.UnitCamber, measuredLeftWheel.RimDiameter,2);
            measureRow.CamberLeft = FormatData(adjustedLeftWheel.Camber, false, 
                configurationService.HomeBaseConfiguration.UnitCamber, adjustedLeftWheel.RimDiameter,2);
            measureRow.PrevCamberRight = FormatData(measuredRightWheel.Camber, true, 
                configurationService.HomeBaseConfiguration.UnitCamber, measuredRightWheel.RimDiameter,2);
            measureRow.CamberRight = FormatData(adjustedRightWheel.Camber, false, 
                configurationService.HomeBaseConfiguration.UnitCamber, adjustedRightWheel.RimDiameter,2);

            // Caster uses the caster unit with one decimal.
            measureRow.PrevCasterLeft = FormatData(measuredLeftWheel.Caster, true, 
                configurationService.HomeBaseConfiguration.UnitCaster, measuredLeftWheel.RimDiameter,1);
            measureRow.CasterLeft = FormatData(adjustedLeftWheel.Caster, false, 
                configurationService.HomeBaseConfiguration.UnitCaster, adjustedLeftWheel.RimDiameter,1);
            measureRow.PrevCasterRight = FormatData(measuredRightWheel.Caster, true, 
                configurationService.HomeBaseConfiguration.UnitCaster, measuredLeftWheel.RimDiameter,1);
            measureRow.CasterRight = FormatData(adjustedRightWheel.Caster, false, 
                configurationService.HomeBaseConfiguration.UnitCaster, adjustedRightWheel.RimDiameter,1);

            // KPI uses the KPI unit with one decimal.
            measureRow.PrevKPILeft = FormatData(measuredLeftWheel.KPI, true, 
                configurationService.HomeBaseConfiguration.UnitKPI, measuredLeftWheel.RimDiameter,1);
            measureRow.KPILeft = FormatData(adjustedLeftWheel.KPI, false, 
                configurationService.HomeBaseConfiguration.UnitKPI, adjustedLeftWheel.RimDiameter,1);
            measureRow.PrevKPIRight = FormatData(measuredRightWheel.KPI, true, 
                configurationService.HomeBaseConfiguration.UnitKPI, measuredLeftWheel.RimDiameter,1);
            measureRow.KPIRight = FormatData(adjustedRightWheel.KPI, false, 
                configurationService.HomeBaseConfiguration.UnitKPI, adjustedRightWheel.RimDiameter,1);

            return measureRow;
        }

        /// <summary>
        /// GetAxleCriteria_Values
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private ReportDataset.AxleDataRow GetAxleCriteriaValues(
            ReportDataset.AxleDataRow row, Axle measuredAxle, Axle adjustedAxle, double wheelDiameter)
        {
            // Axle-level toe values, total toe, out-of-square, twin steer and twin steer play, all
            // use the TOE unit and two decimals. Measured values go in parentheses.
            row.PrevTotalToe = FormatData(measuredAxle.TotalToe, 
                true, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,2);
            
            row.TotalToe = FormatData(adjustedAxle.TotalToe, 
                false, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,2);


            row.PrevOutOfSquare = FormatData(measuredAxle.OutOfSquare, true, 
                configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,2);
            
            row.OutOfSquare = FormatData(adjustedAxle.OutOfSquare, false, 
                configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,2);

            row.PrevTwinsteer = FormatData(measuredAxle.TwinSteer, true, 
                configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,2);
            
            row.Twinsteer = FormatData(adjustedAxle.TwinSteer, false, 
                configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,2);


            row.PrevTwinsteerPlay = FormatData(measuredAxle.TwinsteerPlay, true, 
                configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,2);
           
            row.TwinsteerPlay = FormatData(adjustedAxle.TwinsteerPlay, false, 
                configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,2);



            // Toot20 uses the toe-out-on-turn unit with one decimal. Its rim diameters come from
            // the instance wheel fields that CreateDataSet set for this axle.
            row.PrevToot20Left = FormatData(measuredAxle.Toot20Left, 
                true, configurationService.HomeBaseConfiguration.UnitTOEOutOnTurn, measuredLeftWheel.RimDiameter,1);
            
            row.Toot20Left = FormatData(adjustedAxle.Toot20Left, 
                false, configurationService.HomeBaseConfiguration.UnitTOEOutOnTurn, adjustedLeftWheel.RimDiameter,1);
            
            row.PrevToot20Right = FormatData(measuredAxle.Toot20Right, 
                true, configurationService.HomeBaseConfiguration.UnitTOEOutOnTurn, measuredRightWheel.RimDiameter,1);
            
            row.Toot20Right = FormatData(adjustedAxle.Toot20Right, 
                false, configurationService.HomeBaseConfiguration.UnitTOEOutOnTurn, adjustedRightWheel.RimDiameter,1);


            // Axle play is shown as the axle offset, in the TOE unit with one decimal.
            row.PrevAxleoffset = FormatData(measuredAxle.AxlePlay, 
                true, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,1);
            row.AxleOffset = FormatData(adjustedAxle.AxlePlay, 
                false, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,1);


            return row;
        }

        /// <summary>
        /// GetFrameCriteriaValues
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private ReportDataset.AxleDataRow GetFrameCriteriaValues(
            ReportDataset.AxleDataRow row, Frame frame, Frame adjustedFrame, double wheelDiameter)
        {
            // Frame identity and Adjustment come from the measured frame. CreateDataSet uses
            // FrameNumber for numbering and headers, and Adjustment for choosing the comment row.
            row.FrameId = frame.FrameId;
            row.FrameNumber = frame.FrameNumber;
            row.Adjustment = frame.Adjustment;

            // Parallelism goes through FormatParallellism, so in millimetre-per-metre units
            // positive values print without a '+'. The adjusted value may be the one computed by
            // SetAdjustedParallellValue.
            row.PrevParallellism = FormatParallellism(frame.Parallelism, true, 
                    configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,2);
                row.Parallellism = FormatParallellism(adjustedFrame.Parallelism, false, 
                    configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter,2);
            
            
            return row;
        }

        /// <summary>
        /// GetAxleImages
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private ReportDataset.AxleDataRow GetAxleImages(ReportDataset.AxleDataRow row)
        {
           
            return row;
        }

        /// <summary>
        /// GetRowColors
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private ReportDataset.AxleDataRow GetRowColors(
            ReportDataset.AxleDataRow row, Axle axle, AxleCriteria axleCriteria, Axle adjustedAxle,
            Wheel measuredLeftWheel, Wheel measuredRightWheel, Wheel adjustedLeftWheel, Wheel adjustedRightWheel,
            WheelCriteria criteriaLeftWheel, WheelCriteria criteriaRightWheel, Frame frame, Frame adjustedFrame, FrameCriteria frameCriteria)
        {
            // colorRow is the caller's row. Each measured and adjusted value gets a colour name
            // from GetDataColor against its own min and max.
            ReportDataset.AxleDataRow colorRow = row;

            // Here the toe centre point side follows the vehicle's RightHandDrive flag, while
            // GetWheelCriteriaValues follows the vehicle criteria's flag.
            if (vehicle.RightHandDrive)
            {
                colorRow.PrevToeCenterPointColor = GetDataColor(measuredRightWheel.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
                colorRow.ToeCenterPointColor = GetDataColor(adjustedRightWheel.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
            }
            else
            {
                colorRow.PrevToeCenterPointColor = GetDataColor(measuredLeftWheel.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
                colorRow.ToeCenterPointColor = GetDataColor(adjustedLeftWheel.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
            }

            // Total toe, Toot20 and out-of-square are checked against the axle criteria.
            colorRow.PrevTotalToeColor = GetDataColor(axle.TotalToe, axleCriteria.MinTotalToe, axleCriteria.MaxTotalToe);
            colorRow.TotalToeColor = GetDataColor(adjustedAxle.TotalToe, axleCriteria.MinTotalToe, axleCriteria.MaxTotalToe);

            // Camber, caster, KPI, max turn and toe are checked against each side's wheel
            // criteria.
            colorRow.PrevCamberLeftColor = GetDataColor(measuredLeftWheel.Camber, criteriaLeftWheel.MinCamber, criteriaLeftWheel.MaxCamber);
            colorRow.CamberLeftColor = GetDataColor(adjustedLeftWheel.Camber, criteriaLeftWheel.MinCamber, criteriaLeftWheel.MaxCamber);

            colorRow.PrevCamberRightColor = GetDataColor(measuredRightWheel.Camber, criteriaRightWheel.MinCamber, criteriaRightWheel.MaxCamber);
            colorRow.CamberRightColor = GetDataColor(adjustedRightWheel.Camber, criteriaRightWheel.MinCamber, criteriaRightWheel.MaxCamber);

            colorRow.PrevCasterLeftColor = GetDataColor(measuredLeftWheel.Caster, criteriaLeftWheel.MinCaster, criteriaLeftWheel.MaxCaster);
            colorRow.CasterLeftColor = GetDataColor(adjustedLeftWheel.Caster, criteriaLeftWheel.MinCaster, criteriaLeftWheel.MaxCaster);

            colorRow.PrevCasterRightColor = GetDataColor(measuredRightWheel.Caster, criteriaRightWheel.MinCaster, criteriaRightWheel.MaxCaster);
            colorRow.CasterRightColor = GetDataColor(adjustedRightWheel.Caster, criteriaRightWheel.MinCaster, criteriaRightWheel.MaxCaster);

            colorRow.PrevKPILeftColor = GetDataColor(measuredLeftWheel.KPI, criteriaLeftWheel.MinKPI, criteriaLeftWheel.MaxKPI);
            colorRow.KPILeftColor = GetDataColor(adjustedLeftWheel.KPI, criteriaLeftWheel.MinKPI, criteriaLeftWheel.MaxKPI);
            
            colorRow.PrevKPIRightColor = GetDataColor(measuredRightWheel.KPI, criteriaRightWheel.MinKPI, criteriaRightWheel.MaxKPI);
            colorRow.KPIRightColor = GetDataColor(adjustedRightWheel.KPI, criteriaRightWheel.MinKPI, criteriaRightWheel.MaxKPI);
            
            colorRow.PrevToeMaxTurnLeftColor = GetDataColor(measuredLeftWheel.ToeMaxTurn, criteriaLeftWheel.MinMaxTurnLeft, criteriaLeftWheel.MaxMaxTurnLeft);
            colorRow.ToeMaxTurnLeftColor = GetDataColor(adjustedLeftWheel.ToeMaxTurn, criteriaLeftWheel.MinMaxTurnLeft, criteriaLeftWheel.MaxMaxTurnLeft);
            colorRow.PrevToeMaxTurnRightColor = GetDataColor(measuredRightWheel.ToeMaxTurn, criteriaRightWheel.MinMaxTurnRight, criteriaRightWheel.MaxMaxTurnRight);
            colorRow.ToeMaxTurnRightColor = GetDataColor(adjustedRightWheel.ToeMaxTurn, criteriaRightWheel.MinMaxTurnRight, criteriaRightWheel.MaxMaxTurnRight);
                        
            colorRow.PrevTOOT20LeftColor = GetDataColor(axle.Toot20Left, axleCriteria.MinToot20Left, axleCriteria.MaxToot20Left);
            colorRow.TOOT20LeftColor = GetDataColor(adjustedAxle.Toot20Left, axleCriteria.MinToot20Left, axleCriteria.MaxToot20Left);
            colorRow.PrevTOOT20RightColor = GetDataColor(axle.Toot20Right, axleCriteria.MinToot20Right, axleCriteria.MaxToot20Right);
            colorRow.TOOT20RightColor = GetDataColor(adjustedAxle.Toot20Right, axleCriteria.MinToot20Right, axleCriteria.MaxToot20Right);
            
            colorRow.PrevToeLeftColor = GetDataColor(measuredLeftWheel.Toe, criteriaLeftWheel.MinToe, criteriaLeftWheel.MaxToe);
            colorRow.ToeLeftColor = GetDataColor(adjustedLeftWheel.Toe, criteriaLeftWheel.MinToe, criteriaLeftWheel.MaxToe);
            colorRow.PrevToeRightColor = GetDataColor(measuredRightWheel.Toe, criteriaRightWheel.MinToe, criteriaRightWheel.MaxToe);
            colorRow.ToeRightColor = GetDataColor(adjustedRightWheel.Toe, criteriaRightWheel.MinToe, criteriaRightWheel.MaxToe);
                     
            colorRow.PrevOutOfSquareColor = GetDataColor(axle.OutOfSquare, axleCriteria.MinOutOfSquare, axleCriteria.MaxOutOfSquare);
            colorRow.OutOfSquareColor = GetDataColor(adjustedAxle.OutOfSquare, axleCriteria.MinOutOfSquare, axleCriteria.MaxOutOfSquare);
           
            // Parallelism is checked against the frame criteria, using the measured frame and the
            // possibly computed adjusted frame value.
            colorRow.PrevParallellismColor = GetDataColor(frame.Parallelism, frameCriteria.MinParallelism, frameCriteria.MaxParallelism);
            colorRow.ParallellismColor = GetDataColor(adjustedFrame.Parallelism, frameCriteria.MinParallelism, frameCriteria.MaxParallelism);
            
            return colorRow;
        }

        /// <summary>
        /// GetDataColor
        /// </summary>
        /// <param name="data"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        private string GetDataColor(double data, double min, double max)
        {
            // Returns a colour name for the report. "Black" means a value or a limit is missing,
            // marked by -100000.
            if (min == -100000 || max == -100000 || data == -100000 
                || Convert.IsDBNull(data))
            {
                return "Black";
            }

            // The range is inclusive. With min -1.0 and max 1.0, a value of 1.0 gives "Lime" and
            // 1.1 gives "Red".
            if (data < min || data > max)
            {
                return "Red";
            }
            
            return "Lime";
        }

        /// <summary>
        /// Hämtar ramkriterierna för ramnumret.
        /// </summary>
        /// <param name="frameCriterias"></param>
        /// <param name="frameNumber"></param>
        /// <returns></returns>
        private CALVENIA.HomeBase.cs.FrameCriteria FindFrameCriteria(CALVENIA.HomeBase.cs.FrameCriteria[] frameCriterias, int frameNumber)
        {
            // Returns the first criteria with a matching frame number. A null array is allowed and
            // goes straight to the fallback.
            if (frameCriterias != null)
            {
                foreach(FrameCriteria frameCriteria in frameCriterias)
                {
                    if(frameCriteria.FrameNumber == frameNumber)
                    {
                        return frameCriteria;
                    }
                }
            }

            // The fallback is a new object for this frame number filled mostly with -100000
            // markers rather than null, so callers can read its limits without null checks.
            return new FrameCriteria(0, 0, frameNumber, -100000, -100000, "", "");
        }

        /// <summary>
        /// Hämtar axelkriterierna för axelnumret.
        /// </summary>
        /// <param name="axleCriterias"></param>
        /// <param name="axleNumber"></param>
        /// <returns></returns>
        private CALVENIA.HomeBase.cs.AxleCriteria FindAxleCriteria(CALVENIA.HomeBase.cs.AxleCriteria[] axleCriterias, int axleNumber)
        {
            // Returns the first axle criteria with the requested axle number. A null array is
            // allowed.
            if (axleCriterias != null)
            {
                foreach(AxleCriteria axleCriteria in axleCriterias)
                {
                    if(axleCriteria.AxleNumber == axleNumber)
                    {
                        return axleCriteria;
                    }
                }
            }

            // The fallback carries the requested axle number, id 0 and mostly -100000 limits, so
            // that axle's limits print "---" and its colours come out "Black".
            return new AxleCriteria(0, 0, "", "", "", "", 0, axleNumber, false, 0, -100000, -100000, -100000, -100000, -100000, -100000, -100000, -100000, -100000, -100000, -100000, -100000, 
                -100000, -100000, -100000, -100000, -100000, -100000, -100000, -100000, false, -100000, -100000);
        }


        /// <summary>
        /// Hämtar hjulkriterierna för vald sida.
        /// </summary>
        /// <param name="wheelCriterias"></param>
        /// <param name="rightWheel"></param>
        /// <returns></returns>
        private CALVENIA.HomeBase.cs.WheelCriteria FindWheelCriteria(CALVENIA.HomeBase.cs.WheelCriteria[] wheelCriterias, bool rightWheel)
        {
            // Returns the first wheel criteria for the requested side, even if several exist. A
            // null array is allowed.
            if (wheelCriterias != null)
            {
               foreach(WheelCriteria wheelCriteria in wheelCriterias)
                {
                    if(wheelCriteria.RightWheel == rightWheel)
                    {
                        return wheelCriteria;
                    }
                }
            }
                       
            // The fallback keeps the requested side and is filled mostly with -100000 limits.
            return new WheelCriteria(0, "", "", 0, rightWheel, -100000, -100000, -100000, -100000, -100000, -100000, -100000, -100000, -100000, -100000, -100000, -100000, -100000, -100000, -100000, -100000);
        }

        #endregion

        #region Help function

        /// <summary>
        ///  Läser in en fil till en byte-array.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public byte[] FilePathToArray(string path)
        {
            // Reads the whole file into a new array. The file is opened read-only with
            // FileShare.Read, so other readers are not blocked. Callers check File.Exists first
            // because opening a missing file throws.
            byte[] contents;

            using (System.IO.FileStream fs = new System.IO.FileStream(path,
                System.IO.FileMode.Open,
                System.IO.FileAccess.Read, System.IO.FileShare.Read))
            {
                contents = new byte[fs.Length];
                fs.Read(contents, 0, (int)fs.Length);
            }
            return contents;
        }

        /// <summary>
        /// Encodes the image as PNG into memory and returns those bytes, so the report always gets
        /// PNG data whatever the source image format.
        /// </summary>
        public byte[] ImageAsByteArray(System.Drawing.Image image)
        {
                byte[] bytes;
                using (var ms = new System.IO.MemoryStream())
                {
                    image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    ms.Flush();
                    // Rewinds the stream after Save, which leaves the position at the end, so the
                    // Read below copies from the start.
                    ms.Position = 0;

                    bytes = new byte[ms.Length];
                    ms.Read(bytes, 0, (int)ms.Length);
                    ms.Close();

                }

                return bytes;
        }
        #endregion

    }
}
