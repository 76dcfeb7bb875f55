/*
 * Turns the host's current alignment order into data for a Microsoft ReportViewer report: one
 * dataset row per measured axle, plus a list of report parameters. The constructor loads the
 * order, its detail, the vehicle, the criteria, the customer and the employee, then reads display
 * flags from configuration. CreateDataSet walks each measured frame and axle, pairs it with the
 * adjusted frame and axle of the same number, and fills each row with formatted text, color names
 * and images. CreateDataSet also sets the twinsteer and parallelism flags that GetReportParameters
 * passes on, so it must run first. Throughout, the value -100000 marks a missing figure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Microsoft.Reporting.WinForms;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.cs;
using System.IO;
using System.Drawing;
using CALVENIA.Math;
using Resources = CALVENIA.ReportWheelAlignement.Resources;


namespace CALVENIA.WindowsWheelAligmentReport
{
    /// <summary>
    /// Holds the entities for one order detail and the flags gathered while building rows. Counters
    /// and header flags are instance fields that CreateDataSet only raises or clears, so a second
    /// read of CreateDataSet starts from the values the first one left.
    /// </summary>
    class CreateReportParameters
    {

        #region private members
        /// <summary>
        /// Loaded once in the constructor. Later methods read their members directly, so each
        /// lookup must find its record.
        /// </summary>
        Order order;
        IPluginHost iPluginHost;
        Vehicle vehicle;
		/// <summary>
		/// Second vehicle of a combined vehicle, or null. GetReportParameters uses its registration
		/// number as LicensNo2 and passes an empty string when it is null.
		/// </summary>
		Vehicle vehicle2 = null;
        OrderDetail orderDetail;
        VehicleCriteria vehicleCriteria;
        Customer customer;
        Employee employee;

        /// <summary>
        /// Per-axle scratch fields filled inside the CreateDataSet loop. The measured pair is
        /// overwritten by each axle's lookup. The adjusted pair is first reset to -100000
        /// placeholders, so an axle without an adjusted match never shows the previous axle's
        /// adjusted values.
        /// </summary>
        Wheel measuredLeftWheel;
        Wheel measuredRightWheel;
        Wheel adjustedLeftWheel;
        Wheel adjustedRightWheel;
        /// <summary>
        /// Source of the units, logo path, workshop texts and show flags used throughout the class.
        /// </summary>
        private IConfigurationService configurationService;
        /// <summary>
        /// Turned on in CreateDataSet once a second axle of the matching kind is counted. They are
        /// passed to the report as ShowTwinsteer, ShowParallelismFrameOne and
        /// ShowParallelismFrameTwo.
        /// </summary>
        bool showTwinsteer;
        bool showParallelismFrameOne;
        bool showParallelismFrameTwo;
        /// <summary>
        /// Counters behind the three flags above. countSteering counts over all frames; the other
        /// two count per frame number.
        /// </summary>
        int countSteering;
        int countParallelismFrameOne;
        int countParallelismFrameTwo;
        /// <summary>
        /// Copied from configuration by SetShowOptions and passed on unchanged as the Show*
        /// parameters.
        /// </summary>
        bool showCamber;
        bool showCaster;
        bool showKPI;
        bool showMaxTurn;
        bool showToot;
        bool showToe;
        /// <summary>
        /// Both start true. The header pass in CreateDataSet gives true to the first row of its
        /// frame and then clears the flag, so later rows of that frame get false.
        /// </summary>
        bool showHeaderInfoForAxleFrameOne = true;
        bool showHeaderInfoForAxleFrameTwo = true;
        /// <summary>
        /// Text taken from the detail title in the constructor. When it equals the name tested in
        /// the value methods, those methods leave the measured (Prev) columns empty.
        /// </summary>
        private string pluginMeasName = "";

        /// <summary>
        /// Highest AxleNumber seen per frame number during CreateDataSet. For frame two it is taken
        /// after the axle numbers have been shifted.
        /// </summary>
        int lastAxleNumberFirstFrame;
        int lastAxleNumberSecondFrame;
        /// <summary>
        /// Axle count of the measured frame numbered 1. For vehicle types 2 and 4, frame-two axles
        /// are renumbered by adding this count. With 3 axles in frame one, frame two's axle 1 is
        /// shown as 4.
        /// </summary>
        int numberOfAxlesFirstFrame;
        #endregion
        /// <summary>
        /// Loads in dependency order: the order and detail come first, because the vehicle,
        /// customer and employee ids come from the order and the criteria id comes from the detail.
        /// Find results are dereferenced directly, so the host's current order and detail ids must
        /// point at existing records.
        /// </summary>
        public CreateReportParameters(IPluginHost iPluginHost)
        {
            this.iPluginHost = iPluginHost;
            order = iPluginHost.DataLayer.Orders.Find(iPluginHost.CurrentOrderId);
            orderDetail = iPluginHost.DataLayer.OrderDetails.Find(iPluginHost.CurrentOrderDetailId);
            vehicle = iPluginHost.DataLayer.Vehicles.Find(order.VehicleId);
            vehicleCriteria = iPluginHost.DataLayer.VehiclesCriteria.Find(orderDetail.VehicleCriteriaId);
            configurationService = iPluginHost.ServiceManager.Service<IConfigurationService>();
            customer = iPluginHost.DataLayer.Customers.Find(order.CustomerId);
            employee = iPluginHost.DataLayer.Employees.Find(order.EmployeeId);

            pluginMeasName = orderDetail.Title;

            // Finds the last '(' in the detail title. Everything after it, minus the final
            // character, becomes the measurement name. Example: "Check (Garrorex)" gives "Garrorex".
            int compare = 0;
            // place stays -1 when the title has no '('. Substring(0) then keeps the whole title
            // and only its last character is dropped, so "Check" becomes "Chec". The loop runs
            // before the empty check, so Title must not be null. A title that ends in '(' leaves
            // an empty string, and Remove(-1) then throws.
            int place = -1;
            foreach (char c in pluginMeasName)
            {
                // Each match overwrites place, so the last '(' wins: "A (B) (C)" gives "C".
                if (c.CompareTo('(') == 0)
                {
                    place = compare;
                }
                compare++;
            }
            if (!string.IsNullOrEmpty(pluginMeasName))
            {
                pluginMeasName = pluginMeasName.Substring(place + 1);
                pluginMeasName = pluginMeasName.Remove(pluginMeasName.Length - 1);
            }
            // A second vehicle is loaded from VehicleId2 only when the criteria's VehicleType is
            // CombinedVehicle.
            if (vehicleCriteria.VehicleType == (int)VehicleTypes.CombinedVehicle)
            {
                vehicle2 = iPluginHost.DataLayer.Vehicles.Find(order.VehicleId2);
            }
            else
                vehicle2 = null;
			// Runs last because it reads configurationService, which is assigned above.
			SetShowOptions();
        }

        /// <summary>
        /// Copies six report flags from configuration. None of them affect the dataset; they only
        /// reach the parameters returned by GetReportParameters.
        /// </summary>
        private void SetShowOptions()
        {
            showCamber = configurationService.HomeBaseConfiguration.ReportShowCamber;
            showCaster = configurationService.HomeBaseConfiguration.ReportShowCaster;
            showKPI = configurationService.HomeBaseConfiguration.ReportShowKPI;
            showMaxTurn = configurationService.HomeBaseConfiguration.ReportShowToeMaxTurn;
            showToe = configurationService.HomeBaseConfiguration.ReportShowToe;
            showToot = configurationService.HomeBaseConfiguration.ReportShowToot20;
        }

        #region Create Report Data

        /// <summary>
        /// Get the Dataset for the report
        /// </summary>
        public DataSet CreateDataSet
        {
            // Builds a new typed dataset on every read. Rows are collected in a list, sorted with
            // RowCompare, added to AxleData and then given their header flags. The fields it
            // updates along the way are later read by GetReportParameters.
            get
            {
                ReportDataset dataSet = new ReportDataset();
                // This first row is used only when no axle exists: the no-data branch at the end
                // fills it and adds it. Inside the loop, each axle gets a fresh row.
                ReportDataset.AxleDataRow row = dataSet.AxleData.NewAxleDataRow();
                // Built with the drive side, so the axle pictures it draws follow right- or
                // left-hand drive.
                Utilities utilities = new Utilities(vehicleCriteria.RightHandDrive);

                Image Tiny_image = null;
                Image Axle_tinyImage = null;
                // FindFrames with 0 gives the frames treated here as measured, and with 1 the
                // frames treated as adjusted. Despite their names, frame1 and frame2 are these two
                // sets, and each can hold frame numbers 1 and 2.
                Frame[] frame1 = iPluginHost.DataLayer.Frames.FindFrames(iPluginHost.CurrentOrderDetailId, 0);
                Frame[] frame2 = iPluginHost.DataLayer.Frames.FindFrames(iPluginHost.CurrentOrderDetailId, 1);
                FrameCriteria[] frameCriterias = iPluginHost.DataLayer.FramesCriteria.FindByVehicle(vehicleCriteria.VehicleCriteriaId);

                bool hasData = false;
                List<ReportDataset.AxleDataRow> axleDataRows = new List<ReportDataset.AxleDataRow>();

                // Counts the axles of the measured frame numbered 1 before the main loop, because
                // frame-two rows need this total when they are renumbered. With no such frame, the
                // field keeps its prior value, which is 0 on a first run.
                if (frame1.Length > 0)
                {
                    foreach (Frame frame in frame1)
                    {
                        if (frame.FrameNumber == 1)
                        {
                            numberOfAxlesFirstFrame = iPluginHost.DataLayer.Axles.FindAxles(frame.FrameId).Length;
                        }
                    }

                }

                foreach (Frame frame in frame1)
                {
                    // Pairs the measured frame with the adjusted frame of the same FrameNumber.
                    // The last match wins, and a default Frame is used when none matches.
                    Frame adjustedFrame = new Frame();
                    foreach (Frame item in frame2)
                    {
                        if (frame.FrameNumber == item.FrameNumber)
                            adjustedFrame = item;
                    }

                    Axle[] measuredAxles = iPluginHost.DataLayer.Axles.FindAxles(frame.FrameId);
                    Axle[] adjustedAxles = iPluginHost.DataLayer.Axles.FindAxles(adjustedFrame.FrameId);
                    // Falls back to a placeholder with -100000 limits when no criteria exist for
                    // this frame number, so coloring then yields Black.
                    FrameCriteria frameCriteria = FindFrameCriteria(frameCriterias, frame.FrameNumber);
                    AxleCriteria[] axleCriterias = iPluginHost.DataLayer.AxlesCriteria.FindByFrame(frameCriteria.FrameCriteriaId);

                    //Get number of drivable or steering axles
                    int colomns = 0;
                    // Axle types 2, 3, 8 and 10 are counted here. The same four types feed
                    // SetAdjustedParallellValue, and a count above 1 is needed for a parallelism
                    // image.
                    foreach (Axle axle in measuredAxles)
                    {
                        if (axle.AxleType == 2 || axle.AxleType == 8 || axle.AxleType == 3 || axle.AxleType == 10)
                            colomns++;
                    }
                    // When the adjusted frame holds no stored parallelism, the value is computed
                    // from the axles' out-of-square values. This changes the in-memory adjusted
                    // frame, so GetFrameCriteriaValues and GetRowColors below see the computed
                    // value.
                    if ((adjustedFrame.Parallelism == -100000d) && adjustedAxles.Length > 1)
                        adjustedFrame.Parallelism = SetAdjustedParallellValue(measuredAxles, adjustedAxles);

                    foreach (Axle item in measuredAxles)
                    {
                        // Matched by AxleNumber. A missing entry yields a placeholder with id 0
                        // and -100000 limits.
                        AxleCriteria axleCriteria = FindAxleCriteria(axleCriterias, item.AxleNumber);
                        // Set by the first measured axle of any frame. While it stays false, the
                        // no-data branch at the end supplies a header-only row.
                        hasData = true;
                        // The boolean picks the side: false is the left wheel, true the right.
                        measuredLeftWheel = iPluginHost.DataLayer.Wheels.FindWheelByAxleAndSide(item.AxleId, false);
                        measuredRightWheel = iPluginHost.DataLayer.Wheels.FindWheelByAxleAndSide(item.AxleId, true);

                        // Stays a default Axle when no adjusted axle has this number. In that case
                        // adjustedLeftWheel and adjustedRightWheel hold no values (-100000).
                        Axle adjustedAxle = new Axle();
                        adjustedLeftWheel = new Wheel(0, 0, false, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000, -100000, -100000, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d);
                        adjustedRightWheel = new Wheel(0, 0, true, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000, -100000, -100000, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d);
                        // The last adjusted axle with the same AxleNumber wins. Without one,
                        // adjustedAxle stays a default Axle.
                        foreach (Axle adjustedItem in adjustedAxles)
                        {
                            if (item.AxleNumber == adjustedItem.AxleNumber)
                            {
                                // adjustedAxle is what the value, image and color steps read for
                                // the adjusted axle figures.
                                adjustedAxle = adjustedItem;
                                // These are fields rather than locals; they are reset for each
                                // axle before this lookup.
                                adjustedLeftWheel = iPluginHost.DataLayer.Wheels.FindWheelByAxleAndSide(adjustedItem.AxleId, false);
                                adjustedRightWheel = iPluginHost.DataLayer.Wheels.FindWheelByAxleAndSide(adjustedItem.AxleId, true);
                            }
                        }
                        // Uses the criteria id from FindAxleCriteria, which is 0 when a
                        // placeholder was returned.
                        WheelCriteria[] wheelCriterias = iPluginHost.DataLayer.WheelsCriteria.FindByAxleCriteria(axleCriteria.AxleCriteriaId);
                        WheelCriteria leftWheelCriteria = null;
                        WheelCriteria rightWheelCriteria = null;
                        // Either side may fall back to a placeholder whose values are all -100000.
                        leftWheelCriteria = FindWheelCriteria(wheelCriterias, false);
                        rightWheelCriteria = FindWheelCriteria(wheelCriterias, true);
                        //New row with measured and adjusted data
                        row = dataSet.AxleData.NewAxleDataRow();

                        // The fill order matters. GetOrderInfoValues sets AxleType and AxleNumber,
                        // and GetFrameCriteriaValues sets FrameNumber; the image, divider and
                        // counting steps below all read these. The measured left wheel's rim
                        // diameter is passed for both the axle values and the frame values.
                        row = GetOrderInfoValues(row, item);
                        row = GetAxleCriteriaValues(row, item, adjustedAxle, measuredLeftWheel.RimDiameter);
                        row = GetFrameCriteriaValues(row, frame, adjustedFrame, measuredLeftWheel.RimDiameter);
                        row = GetWheelCriteriaValues(row, measuredLeftWheel, measuredRightWheel, adjustedLeftWheel, adjustedRightWheel);
                        // GetAxleImages fills the small icons. The axle picture itself is drawn
                        // below from toe and out-of-square.
                        row = GetAxleImages(row);

                        //Generate images
                        //Get the AxleImage

                        if (row.AxleType == (int)AxleTypes.TwinSteering || row.AxleType == (int)AxleTypes.CarryingNonSteering ||
                            row.AxleType == (int)AxleTypes.Steering || row.AxleType == (int) AxleTypes.Tag ||
                            row.AxleType == (int)AxleTypes.TwoStageCarrying || row.AxleType == (int) AxleTypes.FullLift2 )
                        {
                            // Toe for the picture prefers the adjusted wheel, falls back to the
                            // measured wheel, and stays 0 when both are -100000. Convert.ToInt32
                            // rounds half to even, so 2.5 gives 2 and 3.5 gives 4.
                            int leftToe = 0;
                            int rightToe = 0;
                            if (adjustedLeftWheel.Toe > -100000d)
                                leftToe = System.Convert.ToInt32(adjustedLeftWheel.Toe);
                            else if (measuredLeftWheel.Toe != -100000d)
                                leftToe = System.Convert.ToInt32(measuredLeftWheel.Toe);

                            if (adjustedRightWheel.Toe > -100000d)
                                rightToe = System.Convert.ToInt32(adjustedRightWheel.Toe);
                            else if (measuredRightWheel.Toe != -100000d)
                                rightToe = System.Convert.ToInt32(measuredRightWheel.Toe);

                            // The right toe is negated before drawing, so equal toe on both wheels
                            // is passed with opposite signs: 3 and 3 become 3 and -3.
                            Tiny_image = utilities.RotatedImage((AxleTypes)row.AxleType, leftToe, rightToe * -1, item.Driven);
                        }
                        else
                        {
                            // All other axle types are also rotated as a whole by their
                            // out-of-square value. The adjusted axle is preferred, and the value
                            // defaults to 0.
                            int axleOutOfSquare = 0;

                            if (adjustedAxle.OutOfSquare > -100000d)
                                axleOutOfSquare = System.Convert.ToInt32(adjustedAxle.OutOfSquare);
                            else if (item.OutOfSquare != -100000d)
                                axleOutOfSquare = System.Convert.ToInt32(item.OutOfSquare);

                            int leftToe = 0;
                            int rightToe = 0;
                            if (adjustedLeftWheel.Toe > -100000d)
                                leftToe = System.Convert.ToInt32(adjustedLeftWheel.Toe);
                            else if (measuredLeftWheel.Toe != -100000d)
                                leftToe = System.Convert.ToInt32(measuredLeftWheel.Toe);

                            if (adjustedRightWheel.Toe > -100000d)
                                rightToe = System.Convert.ToInt32(adjustedRightWheel.Toe);
                            else if (measuredRightWheel.Toe != -100000d)
                                rightToe = System.Convert.ToInt32(measuredRightWheel.Toe);

                            Tiny_image = utilities.RotatedImage((AxleTypes)row.AxleType, leftToe, rightToe * -1, item.Driven);

                            // This second call rotates the already toed picture by the negated
                            // out-of-square; an out-of-square of 2 turns the picture by -2.
                            Tiny_image = utilities.RotatedImage(Tiny_image, (int)(axleOutOfSquare * -1));
                        }

                        // The report takes images as byte arrays, so each picture is converted
                        // here.
                        row.AxleImage = utilities.ImageAsByteArray(Tiny_image);
                        // The small symbol is chosen by axle type and, for the non-steering types,
                        // by whether the axle is driven.
                        Axle_tinyImage = FindTinyAxleImg(row.AxleType, item.Driven);
                        row.AxleTinyImg = utilities.ImageAsByteArray(Axle_tinyImage);

                        //Set text colors 
                        row = GetRowColors(row, item, axleCriteria, adjustedAxle, measuredLeftWheel,
                                            measuredRightWheel, adjustedLeftWheel, adjustedRightWheel,
                                            leftWheelCriteria, rightWheelCriteria, frame, adjustedFrame, frameCriteria);

                        // A frame with at most one axle of types 2, 3, 8 or 10 gets an empty
                        // array, which the report receives as no image.
                        if (colomns > 1)
                            row.ParallelismImg = utilities.GetParallelismImage(item, measuredAxles, adjustedAxles);
                        else
                            row.ParallelismImg = new byte[0];

                        // Front and rear divider flags and the continued numbering apply only to
                        // vehicle types 2 and 4. The type is read from the criteria when
                        // UseCriteria is set and from the vehicle otherwise. The rear check
                        // compares against the number of measured axles in this frame. It runs
                        // before frame-two renumbering, which would shift the numbers. Example:
                        // frame one has 3 axles and frame two has 2; frame two's axle 2 gets the
                        // rear divider and is then shown as 5.
                        if (vehicleCriteria.UseCriteria)
                        {
                            if (vehicleCriteria.VehicleType == 2 || vehicleCriteria.VehicleType == 4)
                            {
                                if (row.AxleNumber == 1)
                                {
                                    if (row.FrameNumber == 1 || row.FrameNumber == 2)
                                    {
                                        row.FrameDividerFront = true;
                                    }
                                }
                                if (row.AxleNumber == measuredAxles.Length)
                                {
                                    if (row.FrameNumber == 1 || row.FrameNumber == 2)
                                    {
                                        row.FrameDividerRear = true;
                                    }
                                }
                                if (row.FrameNumber == 2)
                                {
                                    // Runs after both divider checks, which need the frame-local
                                    // number.
                                    row.AxleNumber = numberOfAxlesFirstFrame + row.AxleNumber;
                                }

                            }
                        }
                        else if (vehicle.VehicleType == 2 || vehicle.VehicleType == 4) // 2 semitrailertrekker //4 lastbilskombination
                        {
                            if (row.AxleNumber == 1)
                            {
                                if (row.FrameNumber ==1 || row.FrameNumber ==2)
                                {
                                    row.FrameDividerFront = true;
                                }
                            }
                            if (row.AxleNumber == measuredAxles.Length)
                            {
                                if (row.FrameNumber == 1 || row.FrameNumber == 2)
                                {
                                    row.FrameDividerRear = true;
                                }
                            }
                            if (row.FrameNumber == 2)
                            {
                                row.AxleNumber = numberOfAxlesFirstFrame + row.AxleNumber;
                            }
                        }

                        // Only a reference is stored, so the ShowAxleOffset value set below and
                        // the header flags set after sorting still reach this row.
                        axleDataRows.Add(row);
                        //If more than one vehicle has twinsteering the Measured/Adjusted twinsteer row is visible
                        if (row.AxleType == 0 || row.AxleType == 1)
                        {
                            // Axle types 0 and 1 are counted together across every frame. Every
                            // other type is counted for its own frame number, and frame numbers
                            // other than 1 and 2 are not counted.
                            countSteering++;
                            if (countSteering > 1)
                                showTwinsteer = true;
                        }
                        else
                        {
                            if (frame.FrameNumber == 1)
                            {
                                countParallelismFrameOne++;
                                if (countParallelismFrameOne > 1)
                                    showParallelismFrameOne = true;
                            }
                            if (frame.FrameNumber == 2)
                            {
                                countParallelismFrameTwo++;
                                if (countParallelismFrameTwo > 1)
                                    showParallelismFrameTwo = true;
                            }
                        }
                        // Taken from the measured axle only: a row shows the axle offset whenever
                        // a measured AxlePlay exists, even if the adjusted value is missing.
                        if (item.AxlePlay != -100000d)
                            row.ShowAxleOffset = true;
                        else
                            row.ShowAxleOffset = false;
                        // Uses row.AxleNumber, which for frame-two rows of vehicle types 2 and 4
                        // already includes the frame-one count.
                        if (frame.FrameNumber == 1)
                        {
                            if (row.AxleNumber > lastAxleNumberFirstFrame)
                            {
                                lastAxleNumberFirstFrame = row.AxleNumber;
                            }
                        }
                        if (frame.FrameNumber == 2)
                        {
                            if (row.AxleNumber > lastAxleNumberSecondFrame)
                            {
                                lastAxleNumberSecondFrame = row.AxleNumber;
                            }
                        }

                    }  //End foreach (Axle owithin frame1

                }//End foreach (Frame frame1

                // RowCompare decides the final row order, and the header pass below depends on
                // that order.
                RowCompare myRowCompare = new RowCompare();
                axleDataRows.Sort(myRowCompare);
                // Rows enter the table in sorted order. The header pass below still edits them
                // through the list, because the table holds the same row objects.
                foreach (var item in axleDataRows)
                {
                    dataSet.AxleData.AddAxleDataRow(item);
                }


                // Trace: the frame-one flag stays true until the first frame-one row, which gets
                // true and clears the flag. Any row of another frame that comes before it also
                // gets true, and every later row gets false. For frames numbered 2 on vehicle
                // types other than 2 and 4, the second flag then overrides this, giving true to
                // the first such row only.
                foreach (var item in axleDataRows)
                {
                    if (item.FrameNumber == 1 && showHeaderInfoForAxleFrameOne)
                    {
                        item.ShowHeaderInfoForAxle = showHeaderInfoForAxleFrameOne;
                        showHeaderInfoForAxleFrameOne = false;
                    }
                    else
                    {
                        item.ShowHeaderInfoForAxle = showHeaderInfoForAxleFrameOne;
                    }
                    // The vehicle type comes from the criteria or from the vehicle, as in the
                    // divider step.
                    if (vehicleCriteria.UseCriteria)
                    {
                        if (item.FrameNumber == 2 && vehicleCriteria.VehicleType != 2 && vehicleCriteria.VehicleType != 4)
                        {
                            if (showHeaderInfoForAxleFrameTwo)
                            {
                                item.ShowHeaderInfoForAxle = showHeaderInfoForAxleFrameTwo;
                                showHeaderInfoForAxleFrameTwo = false;
                            }
                            else
                            {
                                item.ShowHeaderInfoForAxle = showHeaderInfoForAxleFrameTwo;
                            }
                        }
                    }
                    else
                    {
                        if (item.FrameNumber == 2 && vehicle.VehicleType != 2 && vehicle.VehicleType != 4)
                        {
                            if (showHeaderInfoForAxleFrameTwo)
                            {
                                item.ShowHeaderInfoForAxle = showHeaderInfoForAxleFrameTwo;
                                showHeaderInfoForAxleFrameTwo = false;
                            }
                            else
                            {
                                item.ShowHeaderInfoForAxle = showHeaderInfoForAxleFrameTwo;
                            }
                        }
                    }
                }
                
                //Report shall only be able print and show reports were we got values
                if (!hasData)
                {
                    // With no measured axle the table is empty. The leftover row from the start
                    // gets the logo, a visible header and Adjustment 0, so the table holds exactly
                    // one row. Its other columns stay unset.
                    dataSet.AxleData.Rows.Clear();
                    Utilities temputilities = new Utilities();
                    // Uses the configured logo file when it exists and the empty image resource
                    // otherwise, as GetOrderInfoValues does for each axle row.
                    if (System.IO.File.Exists(configurationService.HomeBaseConfiguration.CustomizationLoggo))
                    {
                        row.WorkshopLogo = temputilities.FilePathToArray(configurationService.HomeBaseConfiguration.CustomizationLoggo);
                    }
                    else
                    {
                        row.WorkshopLogo = temputilities.ImageAsByteArray(Properties.Resource1.Empty);
                    }
                    row.ShowHeaderInfoForAxle = true;
                    row.Adjustment = 0;
                    dataSet.AxleData.AddAxleDataRow(row);
                }

                return dataSet;
            }
        }

        /// <summary>
        /// Set adjusted parallellism value according to mesrued axles
        /// </summary>
        /// <param name="measuredAxles">Axle measured axles</param>
        /// <param name="adjustedAxles">Axle adjusted axles</param>
        /// <returns></returns>
        private double SetAdjustedParallellValue(Axle[] measuredAxles, Axle[] adjustedAxles)
        {
            // Collects one out-of-square value per measured axle of types 2, 3, 8 or 10,
            // preferring the adjusted axle with the same number. toe is not reset between axles,
            // so an axle with neither value repeats the previous axle's value, or 0 for the first
            // axle. With fewer than two values the result is 0.
            List<double> adjustedTOEValues = new List<double>();
            double toe = 0d;
            double parallellism = 0d;
            foreach (Axle axle in measuredAxles)
            {
                if (axle.AxleType == 2 || axle.AxleType == 8 || axle.AxleType == 3 || axle.AxleType == 10)
                {
                    if (axle.OutOfSquare != -100000d)
                        toe = axle.OutOfSquare;
                    foreach (Axle adjustedAxle in adjustedAxles)
                    {
                        if (axle.AxleNumber == adjustedAxle.AxleNumber)
                        {
                            if (adjustedAxle.OutOfSquare != -100000d)
                                toe = adjustedAxle.OutOfSquare;
                        }
                    }
                    adjustedTOEValues.Add(toe);
                }
            }

            // Only the smallest and largest values matter. With values 0.4, -0.1 and 1.0,
            // GetDifference(-0.1, 1.0) returns 1.1.
            if (adjustedTOEValues.Count > 1)
                parallellism =  GetDifference(adjustedTOEValues.Min(), adjustedTOEValues.Max());
            return parallellism;
        }

        /// <summary>
        /// Gets a new value depending on the different between lowest and highest value:
        /// Different signs - sum of the values
        /// Both negative - min - max
        /// Both possitive - abs(max - min)
        /// </summary>
        /// <param name="min">Minimum value</param>
        /// <param name="max">Max value</param>
        /// <returns></returns>
        private double GetDifference(double min, double max)
        {
            // Both inputs are first rounded to one decimal, with halves going to the even digit,
            // so 0.25 becomes 0.2 and 0.75 becomes 0.8.
            double difference = 0d;
            min = System.Math.Round(min, 1, MidpointRounding.ToEven);
            max = System.Math.Round(max, 1, MidpointRounding.ToEven);

            // When min is at most max, every branch equals max minus min, and the final Abs covers
            // the both-negative case: min -1.5 and max -0.5 give -1.0, returned as 1. When both
            // are 0, several branches match and all yield 0.
            if (min <= 0 && max >= 0)
            {
                difference = System.Math.Abs(min) + max;
            }
            if (min <= 0 && max <= 0)
            {
                difference = min - max;
            }
            if (min >= 0 && max >= 0)
            {
                difference = max - min;
            }
            return System.Math.Abs(difference);
        }

        /// <summary>
        /// Both steering types share one symbol. The non-steering types switch on driven, the tag
        /// axle has its own symbol, and every carrying, lifted or unlisted type gets the empty
        /// image.
        /// </summary>
        private Image FindTinyAxleImg(int axleType, bool driven)
        {
            switch ((AxleTypes)axleType)
            {
                case AxleTypes.TwinSteering:
                    return Properties.Resource1.OtherSteeringNd;
                case AxleTypes.Steering:
                    return Properties.Resource1.OtherSteeringNd;
                case AxleTypes.NonSteering:
                case AxleTypes.TwoStageNonSteering:
                    if (driven)
                        return Properties.Resource1.NonSteeringDrDM;
                    else
                        return Properties.Resource1.NonSteeringNdDM;
                case AxleTypes.Tag:
                    return Properties.Resource1.TagNd;
                case AxleTypes.CarryingNonSteering:
                    return Properties.Resource1.Empty;
                case AxleTypes.TwoStageCarrying:
                    return Properties.Resource1.Empty;
                case AxleTypes.LiftedCarryingAxle:
                    return Properties.Resource1.Empty;
                case AxleTypes.FullLift2:
                    return Properties.Resource1.Empty;
                default:
                    return Properties.Resource1.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Get parameters for the report
        /// </summary>
        public List<ReportParameter> GetReportParameters
        {
            // Reads the flags that CreateDataSet set, so it should be read after the dataset. If
            // it is read first, ShowTwinsteer and both parallelism flags are False, their default
            // value.
            get
            {
                int mileage = 0;
                string regNo = "";
                // LicensNo2 is empty unless a second vehicle was loaded, but Milage2 is taken from
                // the order either way.
                if (vehicle2 != null)
                    regNo = vehicle2.RegNumber;
                mileage = order.Milage2;
                // Comment visibility is computed twice from the same test and passed as both
                // ShowHeaderOrderComment and ShowComment.
                bool isOrderCommentVisible = true;
                if (string.IsNullOrEmpty(order.Comments))
                    isOrderCommentVisible = false;
                // The footer is shown only when a workshop name is configured.
                bool isFooterVisible = true;
                if(string.IsNullOrEmpty(configurationService.HomeBaseConfiguration.CustomizationWorkShop))
                    isFooterVisible = false;
				// A model year of 1901 is passed as an empty string; any other year is passed as
				// its number.
				string modelyear = "";
				if (vehicle.ModelYear.Year.ToString() != "1901")
				{
					modelyear = vehicle.ModelYear.Year.ToString();
				}
                bool showComment = false;
                if (!string.IsNullOrEmpty(order.Comments))
                    showComment = true;
                List<ReportParameter> parameters = new List<ReportParameter>();

               
                // ToShortDateString formats the order date with the current culture's short date
                // pattern.
                ReportParameter Date = new ReportParameter("Date", order.OrderDate.ToShortDateString());
                ReportParameter OrderStr = new ReportParameter("OrderStr", order.OrderStr);
                ReportParameter VehicleType = new ReportParameter("VehicleType", vehicleCriteria.VehicleType.ToString());
                ReportParameter ShowTwinsteer = new ReportParameter("ShowTwinsteer", showTwinsteer.ToString());
                ReportParameter ShowParallelismFrameOne = new ReportParameter("ShowParallelismFrameOne", showParallelismFrameOne.ToString());
                // The ToString calls dereference these members, so a null manufacturer, model,
                // criteria name, registration, company name or first name throws here.
                ReportParameter Manufacturer = new ReportParameter("Manufacturer", vehicle.Manufacturer.ToString());
                ReportParameter Model = new ReportParameter("Model", vehicle.Model.ToString());
				ReportParameter Modelyear = new ReportParameter("Modelyear", modelyear);
                ReportParameter CriteriaName = new ReportParameter("CriteriaName", vehicleCriteria.Name.ToString());
                ReportParameter LicensNo = new ReportParameter("LicensNo", vehicle.RegNumber.ToString());
                ReportParameter Odometer = new ReportParameter("Odometer", order.Milage.ToString());
                ReportParameter Owner = new ReportParameter("Owner", customer.CompanyName.ToString());
                ReportParameter Mechanic = new ReportParameter("Mechanic", employee.FirstName.ToString());

                // Header captions are fixed texts from the Strings resource, not data from the
                // order.
                ReportParameter HeaderManufacturer = new ReportParameter("HeaderManufacturer", Resources.Strings.HeaderManufacturer);
                ReportParameter HeaderModel = new ReportParameter("HeaderModel", Resources.Strings.HeaderModell);
                ReportParameter HeaderModelyear = new ReportParameter("HeaderModelyear", Resources.Strings.HeaderModelYear);
                ReportParameter HeaderCriteriaName = new ReportParameter("HeaderCriteriaName", Resources.Strings.HeaderCriteriaName);
                ReportParameter HeaderLicensNo = new ReportParameter("HeaderLicensNo", Resources.Strings.HeaderLicenseNo);
                ReportParameter HeaderOdometer = new ReportParameter("HeaderOdometer", Resources.Strings.HeaderOdometer);
                ReportParameter HeaderOwner = new ReportParameter("HeaderOwner", Resources.Strings.HeaderOwner);
                ReportParameter HeaderMechanic = new ReportParameter("HeaderMechanic", Resources.Strings.HeaderMechanic);
                ReportParameter HeaderDate = new ReportParameter("HeaderDate", Resources.Strings.HeaderDate);
                ReportParameter HeaderOrderStr = new ReportParameter("HeaderOrderStr", Resources.Strings.HeaderOrderID);

                // Trimmed so that a padded registration prints without surrounding blanks.
                ReportParameter LicensNo2 = new ReportParameter("LicensNo2", regNo.Trim());
                ReportParameter Milage2 = new ReportParameter("Milage2", mileage.ToString());
                
                ReportParameter HeaderReportInfo = new ReportParameter("HeaderReportInfo", Resources.Strings.HeaderValueUnitInfo);
                ReportParameter ShowParallelismFrameTwo = new ReportParameter("ShowParallelismFrameTwo", showParallelismFrameTwo.ToString());
                ReportParameter HeaderReportTitle = new ReportParameter("HeaderReportTitle", Resources.Strings.Title);
                ReportParameter WorkshopName = new ReportParameter("WorkshopName", configurationService.HomeBaseConfiguration.CustomizationWorkShop);
                ReportParameter WorkshopAdress1 = new ReportParameter("WorkshopAdress1", configurationService.HomeBaseConfiguration.CustomizationAddress1);
                ReportParameter WorkshopAdress2 = new ReportParameter("WorkshopAdress2", configurationService.HomeBaseConfiguration.CustomizationAddress2);
                ReportParameter FooterText = new ReportParameter("FooterText", configurationService.HomeBaseConfiguration.ReportFooter);
                ReportParameter OrderComment = new ReportParameter("OrderComment", order.Comments);
                ReportParameter HeaderOrderComment = new ReportParameter("HeaderOrderComment", Resources.Strings.HeaderComment);

                ReportParameter ShowFooterText = new ReportParameter("ShowFooterText", isFooterVisible.ToString());
                ReportParameter ShowHeaderOrderComment = new ReportParameter("ShowHeaderOrderComment", isOrderCommentVisible.ToString());

                ReportParameter showCamberpar = new ReportParameter("ShowCamber", showCamber.ToString());
                ReportParameter showCasterpar = new ReportParameter("ShowCaster", showCaster.ToString());
                ReportParameter showKPIpar = new ReportParameter("ShowKPI", showKPI.ToString());
                ReportParameter showMaxTurnpar = new ReportParameter("ShowMaxTurn", showMaxTurn.ToString());
                ReportParameter showToepar = new ReportParameter("ShowToe", showToe.ToString());
                ReportParameter showTootpar = new ReportParameter("ShowToot", showToot.ToString());

                // Each name must match a parameter defined in the report, so renaming one here
                // needs the same change in the report definition.
                parameters.Add(new ReportParameter("HeaderAxleNo", Resources.Strings.HeaderAxelNo));
                parameters.Add(new ReportParameter("ShowComment", showComment.ToString()));
                parameters.Add(Date);
                parameters.Add(OrderStr);
                parameters.Add(VehicleType);
                parameters.Add(ShowTwinsteer);
                parameters.Add(ShowParallelismFrameOne);
                parameters.Add(Manufacturer);
                parameters.Add(Model);
                parameters.Add(Modelyear);
                parameters.Add(CriteriaName);
                parameters.Add(LicensNo);
                parameters.Add(Odometer);
                parameters.Add(Owner);
                parameters.Add(Mechanic);
                parameters.Add(HeaderManufacturer);
                parameters.Add(HeaderMechanic);
                parameters.Add(HeaderModel);
                parameters.Add(HeaderModelyear);
                parameters.Add(HeaderOdometer);
                parameters.Add(HeaderOrderStr);
                parameters.Add(HeaderOwner);
                parameters.Add(HeaderLicensNo);
                parameters.Add(HeaderDate);
                parameters.Add(HeaderCriteriaName);
                parameters.Add(LicensNo2);
                parameters.Add(Milage2);
                parameters.Add(HeaderReportInfo);
                parameters.Add(ShowParallelismFrameTwo);
                parameters.Add(HeaderReportTitle);
                parameters.Add(WorkshopName);
                parameters.Add(WorkshopAdress1);
                parameters.Add(WorkshopAdress2);
                parameters.Add(FooterText);
                parameters.Add(OrderComment);
                parameters.Add(HeaderOrderComment);
                parameters.Add(ShowFooterText);
                parameters.Add(ShowHeaderOrderComment);
                parameters.Add(showCamberpar);
                parameters.Add(showCasterpar);
                parameters.Add(showKPIpar);
                parameters.Add(showMaxTurnpar);
                parameters.Add(showToepar);
                parameters.Add(showTootpar);
                return parameters;
            }
        }

        /// <summary>
        /// Format a parallellism report value for 
        /// </summary>
        /// <param name="value"></param>
        /// <param name="showParantheses"></param>
        /// <param name="unit"></param>
        /// <param name="diameter"></param>
        /// <param name="DegreeDecimals"></param>
        /// <returns></returns>
        private string FormatParallellism(double value, bool showParantheses, AngleUnit unit, double diameter, int DegreeDecimals = 1)
        {
            // In millimetres per metre the value is printed with one decimal and no forced plus
            // sign, unlike FormatData, so 2.36 gives "2.4" and -0.5 gives "-0.5". Outside ±1570,
            // including the -100000 marker, it prints "---". Other units are handed to FormatData
            // with the given decimals.
            string result = string.Empty;
            if (unit == AngleUnit.MillimetersPerMeter)
            {
                if (value < -1570 || value > 1570)
                    result = "---";
                else
                    result = string.Format("{0:##0.0}", value);
                if (showParantheses) result = "(" + result + ")";
            }
            else
                result = FormatData(value, showParantheses, unit, diameter, DegreeDecimals);
            return result;
        }

        /// <summary>
        /// Format a report value
        /// </summary>
        /// <param name="value">Degrees and decimals stored in the database</param>
        /// <param name="showParantheses">True if values should be placed between parantheses</param>
        /// <param name="unit">The unit to be used in the report</param>
        /// <param name="diameter">Rim wheel diameter</param>
        /// <param name="DegreeDecimals">The number of decimals to be used in Degrees unit</param>
        /// <returns></returns>
        private string FormatData(double value, bool showParantheses, AngleUnit unit, double diameter, int DegreeDecimals = 1)
        {
            // Every unit except MillimetersPerMeter converts the value through
            // Angle.FromMillimetersPerMeter, so the stored value is read as millimetres per metre.
            // Values outside ±1570, among them the -100000 marker, print "---". The parentheses
            // used for measured values wrap that too, giving "(---)".
            string result;
            double toedegrees = 0;
            if (value < -1570 || value > 1570)
                result = "---";
            else
            {
                switch (unit)
                {
                    case AngleUnit.InchFractions:
                        result = Angle.FromMillimetersPerMeter(value).ToStringInchFractions(Lenght.FromMeter(1.016));
                        break;
                    case AngleUnit.MillimetersPerMeter:
                        // The two sections force a sign: 1.26 prints "+1.3", -0.84 prints "-0.8",
                        // and 0 uses the first section and prints "+0.0".
                        result = string.Format("{0:+##0.0;-##0.0}", value);
                        break;
                    case AngleUnit.MillimetersPerRim:
                        result = Angle.FromMillimetersPerMeter(value).ToStringDm();
                        break;
                    case AngleUnit.Degrees:
                        // The value is rounded to DegreeDecimals first. It is then printed with
                        // two decimals when DegreeDecimals is above 1 and with one decimal
                        // otherwise, followed by a degree sign; 0.456 with 2 decimals gives
                        // "+0.46°".
                        toedegrees = System.Math.Round(Angle.FromMillimetersPerMeter(value).Degrees, DegreeDecimals);
                        if (DegreeDecimals > 1)
                            result = string.Format("{0:+###0.00;-###0.00}", toedegrees) + "°";
                        else
                            result = string.Format("{0:+##0.0;-##0.0}", toedegrees) + "°";
                        break;
                    case AngleUnit.TenthDegreesFraction:
                        result = Angle.FromMillimetersPerMeter(value).ToStringDegreesFraction();
                        break;
                    // Units not listed fall back to the same text as MillimetersPerRim.
                    default:
                        result = Angle.FromMillimetersPerMeter(value).ToStringDm();
                        break;

                }
            }
            if (showParantheses) result = "(" + result + ")";
            return result;
        }

        #region Report Values
        private ReportDataset.AxleDataRow GetOrderInfoValues(ReportDataset.AxleDataRow row, Axle axle)
        {
            // Copies the axle identity and attaches the workshop logo. The logo file is checked
            // and read once per axle row, and a missing file gives the empty image.
            Utilities utilities = new Utilities();
            row.AxleId = axle.AxleId;
            row.AxleType = axle.AxleType;
            row.AxleNumber = axle.AxleNumber;
            if (System.IO.File.Exists(configurationService.HomeBaseConfiguration.CustomizationLoggo))
            {
                row.WorkshopLogo = utilities.FilePathToArray(configurationService.HomeBaseConfiguration.CustomizationLoggo);
            }
            else
            {
                row.WorkshopLogo = utilities.ImageAsByteArray(Properties.Resource1.Empty);
            }

            return row;
        }

        private ReportDataset.AxleDataRow GetWheelCriteriaValues(ReportDataset.AxleDataRow row, Wheel measuredLeftWheel, Wheel measuredRightWheel, Wheel adjustedLeftWheel, Wheel adjustedRightWheel)
        {
			// Measured values go to the Prev* columns in parentheses, and adjusted values go to
			// the plain columns. Toe, toe centre point and camber use two degree decimals; max
			// turn, caster and KPI use the default one.
			ReportDataset.AxleDataRow dataRow = row;
            // For this measurement name, every Prev* column is set to an empty string, so only
            // adjusted values appear in the report.
            if (pluginMeasName == "Garrorex")
            {
                // Toe centre point is taken from the right wheel for right-hand-drive criteria and
                // from the left wheel otherwise.
                if (vehicleCriteria.RightHandDrive)
                {
                    dataRow.PrevToeCenterPoint = "";
                    dataRow.ToeCenterPoint = FormatData(adjustedRightWheel.ToeCentrePoint, false, configurationService.HomeBaseConfiguration.UnitTOE, measuredLeftWheel.RimDiameter);
                }
                else
                {
                    dataRow.PrevToeCenterPoint = "";
                    FormatData(measuredLeftWheel.ToeCentrePoint, true, configurationService.HomeBaseConfiguration.UnitTOE, measuredLeftWheel.RimDiameter, 2);
                    dataRow.ToeCenterPoint = FormatData(adjustedLeftWheel.ToeCentrePoint, false, configurationService.HomeBaseConfiguration.UnitTOE, measuredLeftWheel.RimDiameter, 2);
                }
                dataRow.PrevToeMaxTurnLeft = "";
                FormatData(measuredLeftWheel.ToeMaxTurn, true, configurationService.HomeBaseConfiguration.UnitMaxWheelTurn, measuredLeftWheel.RimDiameter);
                dataRow.ToeMaxTurnLeft = FormatData(adjustedLeftWheel.ToeMaxTurn, false, configurationService.HomeBaseConfiguration.UnitMaxWheelTurn, adjustedRightWheel.RimDiameter);
                dataRow.PrevToeMaxTurnRight = "";
                FormatData(measuredRightWheel.ToeMaxTurn, true, configurationService.HomeBaseConfiguration.UnitMaxWheelTurn, measuredRightWheel.RimDiameter);
                dataRow.ToeMaxTurnRight = FormatData(adjustedRightWheel.ToeMaxTurn, false, configurationService.HomeBaseConfiguration.UnitMaxWheelTurn, adjustedRightWheel.RimDiameter);
                dataRow.PrevToeLeft = "";
                FormatData(measuredLeftWheel.Toe, true, configurationService.HomeBaseConfiguration.UnitTOE, measuredLeftWheel.RimDiameter, 2);
                dataRow.ToeLeft = FormatData(adjustedLeftWheel.Toe, false, configurationService.HomeBaseConfiguration.UnitTOE, adjustedLeftWheel.RimDiameter, 2);
                dataRow.PrevToeRight = "";
                FormatData(measuredRightWheel.Toe, true, configurationService.HomeBaseConfiguration.UnitTOE, measuredRightWheel.RimDiameter, 2);
                dataRow.ToeRight = FormatData(adjustedRightWheel.Toe, false, configurationService.HomeBaseConfiguration.UnitTOE, adjustedRightWheel.RimDiameter, 2);
                dataRow.PrevCamberLeft = "";
                FormatData(measuredLeftWheel.Camber, true, configurationService.HomeBaseConfiguration.UnitCamber, measuredLeftWheel.RimDiameter, 2);
                dataRow.CamberLeft = FormatData(adjustedLeftWheel.Camber, false, configurationService.HomeBaseConfiguration.UnitCamber, adjustedLeftWheel.RimDiameter, 2);
                dataRow.PrevCamberRight = "";
                FormatData(measuredRightWheel.Camber, true, configurationService.HomeBaseConfiguration.UnitCamber, measuredRightWheel.RimDiameter, 2);
                dataRow.CamberRight = FormatData(adjustedRightWheel.Camber, false, configurationService.HomeBaseConfiguration.UnitCamber, adjustedRightWheel.RimDiameter, 2);
                dataRow.PrevCasterLeft = "";
                FormatData(measuredLeftWheel.Caster, true, configurationService.HomeBaseConfiguration.UnitCaster, measuredLeftWheel.RimDiameter);
                dataRow.CasterLeft = FormatData(adjustedLeftWheel.Caster, false,configurationService.HomeBaseConfiguration.UnitCaster, adjustedLeftWheel.RimDiameter);
                dataRow.PrevCasterRight = "";
                FormatData(measuredRightWheel.Caster, true, configurationService.HomeBaseConfiguration.UnitCaster, measuredLeftWheel.RimDiameter);
                dataRow.CasterRight = FormatData(adjustedRightWheel.Caster, false, configurationService.HomeBaseConfiguration.UnitCaster, adjustedRightWheel.RimDiameter);
                dataRow.PrevKPILeft = "";
                FormatData(measuredLeftWheel.KPI, true, configurationService.HomeBaseConfiguration.UnitKPI, measuredLeftWheel.RimDiameter);
                dataRow.KPILeft = FormatData(adjustedLeftWheel.KPI, false, configurationService.HomeBaseConfiguration.UnitKPI, adjustedLeftWheel.RimDiameter);
                dataRow.PrevKPIRight = "";
                FormatData(measuredRightWheel.KPI, true, configurationService.HomeBaseConfiguration.UnitKPI, measuredLeftWheel.RimDiameter);
                dataRow.KPIRight = FormatData(adjustedRightWheel.KPI, false, configurationService.HomeBaseConfiguration.UnitKPI, adjustedRightWheel.RimDiameter);
            }
            else
            {
                // Same side rule as above, with the measured value kept in parentheses.
                if (vehicleCriteria.RightHandDrive)
                {
                    dataRow.PrevToeCenterPoint = FormatData(measuredRightWheel.ToeCentrePoint, true, configurationService.HomeBaseConfiguration.UnitTOE, measuredLeftWheel.RimDiameter, 2);
                    dataRow.ToeCenterPoint = FormatData(adjustedRightWheel.ToeCentrePoint, false, configurationService.HomeBaseConfiguration.UnitTOE, measuredLeftWheel.RimDiameter, 2);
                }
                else
                {
                    dataRow.PrevToeCenterPoint = FormatData(measuredLeftWheel.ToeCentrePoint, true, configurationService.HomeBaseConfiguration.UnitTOE, measuredLeftWheel.RimDiameter, 2);
                    dataRow.ToeCenterPoint = FormatData(adjustedLeftWheel.ToeCentrePoint, false, configurationService.HomeBaseConfiguration.UnitTOE, measuredLeftWheel.RimDiameter, 2);
                }
                dataRow.PrevToeMaxTurnLeft = FormatData(measuredLeftWheel.ToeMaxTurn, true, configurationService.HomeBaseConfiguration.UnitMaxWheelTurn, measuredLeftWheel.RimDiameter);
                dataRow.ToeMaxTurnLeft = FormatData(adjustedLeftWheel.ToeMaxTurn, false, configurationService.HomeBaseConfiguration.UnitMaxWheelTurn, adjustedRightWheel.RimDiameter);
                dataRow.PrevToeMaxTurnRight = FormatData(measuredRightWheel.ToeMaxTurn, true, configurationService.HomeBaseConfiguration.UnitMaxWheelTurn, measuredRightWheel.RimDiameter);
                dataRow.ToeMaxTurnRight = FormatData(adjustedRightWheel.ToeMaxTurn, false, configurationService.HomeBaseConfiguration.UnitMaxWheelTurn, adjustedRightWheel.RimDiameter);
                dataRow.PrevToeLeft = FormatData(measuredLeftWheel.Toe, true, configurationService.HomeBaseConfiguration.UnitTOE, measuredLeftWheel.RimDiameter, 2);
                dataRow.ToeLeft = FormatData(adjustedLeftWheel.Toe, false, configurationService.HomeBaseConfiguration.UnitTOE, adjustedLeftWheel.RimDiameter, 2);
                dataRow.PrevToeRight = FormatData(measuredRightWheel.Toe, true, configurationService.HomeBaseConfiguration.UnitTOE, measuredRightWheel.RimDiameter, 2);
                dataRow.ToeRight = FormatData(adjustedRightWheel.Toe, false, configurationService.HomeBaseConfiguration.UnitTOE, adjustedRightWheel.RimDiameter, 2);
                dataRow.PrevCamberLeft = FormatData(measuredLeftWheel.Camber, true, configurationService.HomeBaseConfiguration.UnitCamber, measuredLeftWheel.RimDiameter, 2);
                dataRow.CamberLeft = FormatData(adjustedLeftWheel.Camber, false, configurationService.HomeBaseConfiguration.UnitCamber, adjustedLeftWheel.RimDiameter, 2);
                dataRow.PrevCamberRight = FormatData(measuredRightWheel.Camber, true, configurationService.HomeBaseConfiguration.UnitCamber, measuredRightWheel.RimDiameter, 2);
                dataRow.CamberRight = FormatData(adjustedRightWheel.Camber, false, configurationService.HomeBaseConfiguration.UnitCamber, adjustedRightWheel.RimDiameter, 2);
                dataRow.PrevCasterLeft = FormatData(measuredLeftWheel.Caster, true, configurationService.HomeBaseConfiguration.UnitCaster, measuredLeftWheel.RimDiameter);
                dataRow.CasterLeft = FormatData(adjustedLeftWheel.Caster, false,configurationService.HomeBaseConfiguration.UnitCaster, adjustedLeftWheel.RimDiameter);
                dataRow.PrevCasterRight = FormatData(measuredRightWheel.Caster, true, configurationService.HomeBaseConfiguration.UnitCaster, measuredLeftWheel.RimDiameter);
                dataRow.CasterRight = FormatData(adjustedRightWheel.Caster, false, configurationService.HomeBaseConfiguration.UnitCaster, adjustedRightWheel.RimDiameter);
                dataRow.PrevKPILeft = FormatData(measuredLeftWheel.KPI, true, configurationService.HomeBaseConfiguration.UnitKPI, measuredLeftWheel.RimDiameter);
                dataRow.KPILeft = FormatData(adjustedLeftWheel.KPI, false, configurationService.HomeBaseConfiguration.UnitKPI, adjustedLeftWheel.RimDiameter);
                dataRow.PrevKPIRight = FormatData(measuredRightWheel.KPI, true, configurationService.HomeBaseConfiguration.UnitKPI, measuredLeftWheel.RimDiameter);
                dataRow.KPIRight = FormatData(adjustedRightWheel.KPI, false, configurationService.HomeBaseConfiguration.UnitKPI, adjustedRightWheel.RimDiameter);
            }
            return dataRow;
        }

        private ReportDataset.AxleDataRow GetAxleCriteriaValues(ReportDataset.AxleDataRow row, Axle measuredAxle, Axle adjustedAxle, double wheelDiameter)
        {
			// Measured axle values fill the Prev* columns in parentheses, and adjusted values fill
			// the plain ones, in configured units. Total toe, out-of-square and twinsteer use two
			// degree decimals, Toot20 and axle offset use one, and axle offset is printed in the
			// toe unit.
			ReportDataset.AxleDataRow dataRow = row;
            // In this branch the measured columns and also the adjusted out-of-square are empty.
            // Twinsteer and its play are printed in millimetres per metre rather than the
            // configured toe unit.
            if (pluginMeasName == "Garrorex")
            {
                dataRow.PrevTotalToe = "";
                dataRow.TotalToe = FormatData(adjustedAxle.TotalToe, false, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter);
                dataRow.PrevOutOfSquare = "";
                dataRow.OutOfSquare = "";
                dataRow.PrevTwinsteer = "";
                dataRow.Twinsteer = FormatData(adjustedAxle.TwinSteer, false, AngleUnit.MillimetersPerMeter, wheelDiameter);
                dataRow.PrevTwinsteerPlay = "";
                dataRow.TwinsteerPlay = FormatData(adjustedAxle.TwinsteerPlay, false, AngleUnit.MillimetersPerMeter, wheelDiameter);
                dataRow.PrevToot20Left = "";
                dataRow.Toot20Left = FormatData(adjustedAxle.Toot20Left, false, configurationService.HomeBaseConfiguration.UnitTOEOutOnTurn, wheelDiameter);
                dataRow.PrevToot20Right = "";
                dataRow.Toot20Right = FormatData(adjustedAxle.Toot20Right, false, configurationService.HomeBaseConfiguration.UnitTOEOutOnTurn, wheelDiameter);
                dataRow.PrevAxleOffset = "";
                dataRow.AxleOffSet = FormatData(adjustedAxle.AxlePlay, false, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter);
            }
            else
            {
                dataRow.PrevTotalToe = FormatData(measuredAxle.TotalToe, true, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter, 2);
                dataRow.TotalToe = FormatData(adjustedAxle.TotalToe, false, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter, 2);
                dataRow.PrevOutOfSquare = FormatData(measuredAxle.OutOfSquare, true, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter, 2);
                dataRow.OutOfSquare = FormatData(adjustedAxle.OutOfSquare, false, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter, 2);
                dataRow.PrevTwinsteer = FormatData(measuredAxle.TwinSteer, true, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter, 2);
                dataRow.Twinsteer = FormatData(adjustedAxle.TwinSteer, false, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter, 2);
                dataRow.PrevTwinsteerPlay = FormatData(measuredAxle.TwinsteerPlay, true, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter, 2);
                dataRow.TwinsteerPlay = FormatData(adjustedAxle.TwinsteerPlay, false, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter, 2);
                dataRow.PrevToot20Left = FormatData(measuredAxle.Toot20Left, true, configurationService.HomeBaseConfiguration.UnitTOEOutOnTurn, wheelDiameter);
                dataRow.Toot20Left = FormatData(adjustedAxle.Toot20Left, false, configurationService.HomeBaseConfiguration.UnitTOEOutOnTurn, wheelDiameter);
                dataRow.PrevToot20Right = FormatData(measuredAxle.Toot20Right, true, configurationService.HomeBaseConfiguration.UnitTOEOutOnTurn, wheelDiameter);
                dataRow.Toot20Right = FormatData(adjustedAxle.Toot20Right, false, configurationService.HomeBaseConfiguration.UnitTOEOutOnTurn, wheelDiameter);
                dataRow.PrevAxleOffset = FormatData(measuredAxle.AxlePlay, true, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter);
                dataRow.AxleOffSet = FormatData(adjustedAxle.AxlePlay, false, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter);
            }
            return dataRow;
        }

        private ReportDataset.AxleDataRow GetFrameCriteriaValues(ReportDataset.AxleDataRow row, Frame frame, Frame adjustedFrame, double wheelDiameter)
        {
            // Frame fields are repeated on every axle row of the frame. adjustedFrame.Parallelism
            // may be the value computed by SetAdjustedParallellValue in CreateDataSet.
            row.FrameId = frame.FrameId;
            row.FrameNumber = frame.FrameNumber;
            row.Adjustment = frame.Adjustment;
            row.PrevParallellism = FormatParallellism(frame.Parallelism, true, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter, 2);
            row.Parallellism = FormatParallellism(adjustedFrame.Parallelism, false, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter, 2);
            return row;
        }

        private ReportDataset.AxleDataRow GetAxleImages(ReportDataset.AxleDataRow row)
        {
            // Only the camber icons depend on axle type: NonSteering and TwoStageNonSteering get
            // their own pair. All other icons are the same on every row and are converted again
            // for each row.
            Utilities utilities = new Utilities();
			ReportDataset.AxleDataRow dataRow = row;
            Image camberLeft;
            Image camberRight;
            if(row.AxleType == (int)AxleTypes.NonSteering || row.AxleType == (int)AxleTypes.TwoStageNonSteering)
            {
                camberLeft = Properties.Resource1.jNSA_Camber_Left;
                camberRight = Properties.Resource1.jNSA_Camber_Right;
            }
            else
            {
                camberLeft = Properties.Resource1.Tiny_Left_Camber_transp;
                camberRight = Properties.Resource1.Tiny_Right_Camber_transp;
            }
            Image casterLeft = Properties.Resource1.Tiny_Left_Caster_transp;
            Image kpiLeft = Properties.Resource1.Tiny_Left_KPI_transp;
            Image maxTurnLeft = Properties.Resource1.Tiny_Left_Maxturn_transp;
            Image tootLeft = Properties.Resource1.Tiny_Left_TOOT_transp;
            Image totaltoeTwinsteer = Properties.Resource1.OtherSteeringNd;
            Image casterRight = Properties.Resource1.Tiny_Right_Caster_transp;
            Image kpiRight = Properties.Resource1.Tiny_Right_KPI_transp;
            Image maxTurnRight = Properties.Resource1.Tiny_Right_Maxturn_transp;
            Image tootRight = Properties.Resource1.Tiny_Right_TOOT_transp;

            dataRow.CamberLeftTinyImg = utilities.ImageAsByteArray(camberLeft);
            dataRow.CasterLeftTinyImg = utilities.ImageAsByteArray(casterLeft);
            dataRow.KPILeftTinyImg = utilities.ImageAsByteArray(kpiLeft);
            dataRow.MaxTurnLeftTinyImg = utilities.ImageAsByteArray(maxTurnLeft);
            dataRow.TOOT20LeftTinyImg = utilities.ImageAsByteArray(tootLeft);
            dataRow.TotalToeImg = utilities.ImageAsByteArray(totaltoeTwinsteer);

            dataRow.CamberRightTinyImg = utilities.ImageAsByteArray(camberRight);
            dataRow.CasterRightTinyImg = utilities.ImageAsByteArray(casterRight);
            dataRow.KPIRightTinyImg = utilities.ImageAsByteArray(kpiRight);
            dataRow.MaxTurnRightTinyImg = utilities.ImageAsByteArray(maxTurnRight);
            dataRow.TOOT20RightTinyImg = utilities.ImageAsByteArray(tootRight);

            return dataRow;
        }

        private ReportDataset.AxleDataRow GetRowColors(ReportDataset.AxleDataRow row, Axle axle, AxleCriteria axleCriteria, Axle adjustedAxle, Wheel measuredLeftWheel, Wheel measuredRightWheel, Wheel adjustedLeftWheel, Wheel adjustedRightWheel, WheelCriteria criteriaLeftWheel, WheelCriteria criteriaRightWheel, Frame frame, Frame adjustedFrame, FrameCriteria frameCriteria)
        {
            // Pairs every measured (Prev) and adjusted figure with one min/max range from the
            // axle, wheel or frame criteria, and each wheel side uses its own wheel criteria.
            // Placeholder criteria carry -100000 limits, so they color everything Black.
            ReportDataset.AxleDataRow resultRow = row;
            // Toe centre point is checked on the right wheel when the vehicle is right-hand drive,
            // and on the left wheel otherwise.
            if (vehicle.RightHandDrive)
            {
                resultRow.PrevToeCenterPointColor = GetDataColor(measuredRightWheel.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
                resultRow.ToeCenterPointColor = GetDataColor(adjustedRightWheel.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
            }
            else
            {
                resultRow.PrevToeCenterPointColor = GetDataColor(measuredLeftWheel.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
                resultRow.ToeCenterPointColor = GetDataColor(adjustedLeftWheel.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
            }
            resultRow.PrevTotalToeColor = GetDataColor(axle.TotalToe, axleCriteria.MinTotalToe, axleCriteria.MaxTotalToe);
            resultRow.TotalToeColor = GetDataColor(adjustedAxle.TotalToe, axleCriteria.MinTotalToe, axleCriteria.MaxTotalToe);
            resultRow.PrevCamberLeftColor = GetDataColor(measuredLeftWheel.Camber, criteriaLeftWheel.MinCamber, criteriaLeftWheel.MaxCamber);
            resultRow.CamberLeftColor = GetDataColor(adjustedLeftWheel.Camber, criteriaLeftWheel.MinCamber, criteriaLeftWheel.MaxCamber);
            resultRow.PrevCamberRightColor = GetDataColor(measuredRightWheel.Camber, criteriaRightWheel.MinCamber, criteriaRightWheel.MaxCamber);
            resultRow.CamberRightColor = GetDataColor(adjustedRightWheel.Camber, criteriaRightWheel.MinCamber, criteriaRightWheel.MaxCamber);
            resultRow.PrevCasterLeftColor = GetDataColor(measuredLeftWheel.Caster, criteriaLeftWheel.MinCaster, criteriaLeftWheel.MaxCaster);
            resultRow.CasterLeftColor = GetDataColor(adjustedLeftWheel.Caster, criteriaLeftWheel.MinCaster, criteriaLeftWheel.MaxCaster);
            resultRow.PrevCasterRightColor = GetDataColor(measuredRightWheel.Caster, criteriaRightWheel.MinCaster, criteriaRightWheel.MaxCaster);
            resultRow.CasterRightColor = GetDataColor(adjustedRightWheel.Caster, criteriaRightWheel.MinCaster, criteriaRightWheel.MaxCaster);
            resultRow.PrevKPILeftColor = GetDataColor(measuredLeftWheel.KPI, criteriaLeftWheel.MinKPI, criteriaLeftWheel.MaxKPI);
            resultRow.KPILeftColor = GetDataColor(adjustedLeftWheel.KPI, criteriaLeftWheel.MinKPI, criteriaLeftWheel.MaxKPI);
            resultRow.PrevKPIRightColor = GetDataColor(measuredRightWheel.KPI, criteriaRightWheel.MinKPI, criteriaRightWheel.MaxKPI);
            resultRow.KPIRightColor = GetDataColor(adjustedRightWheel.KPI, criteriaRightWheel.MinKPI, criteriaRightWheel.MaxKPI);
            resultRow.PrevToeMaxTurnLeftColor = GetDataColor(measuredLeftWheel.ToeMaxTurn, criteriaLeftWheel.MinMaxTurnLeft, criteriaLeftWheel.MaxMaxTurnLeft);
            resultRow.ToeMaxTurnLeftColor = GetDataColor(adjustedLeftWheel.ToeMaxTurn, criteriaLeftWheel.MinMaxTurnLeft, criteriaLeftWheel.MaxMaxTurnLeft);
            resultRow.PrevToeMaxTurnRightColor = GetDataColor(measuredRightWheel.ToeMaxTurn, criteriaRightWheel.MinMaxTurnRight, criteriaRightWheel.MaxMaxTurnRight);
            resultRow.ToeMaxTurnRightColor = GetDataColor(adjustedRightWheel.ToeMaxTurn, criteriaRightWheel.MinMaxTurnRight, criteriaRightWheel.MaxMaxTurnRight);
            resultRow.PrevTOOT20LeftColor = GetDataColor(axle.Toot20Left, axleCriteria.MinToot20Left, axleCriteria.MaxToot20Left);
            resultRow.TOOT20LeftColor = GetDataColor(adjustedAxle.Toot20Left, axleCriteria.MinToot20Left, axleCriteria.MaxToot20Left);
            resultRow.PrevTOOT20RightColor = GetDataColor(axle.Toot20Right, axleCriteria.MinToot20Right, axleCriteria.MaxToot20Right);
            resultRow.TOOT20RightColor = GetDataColor(adjustedAxle.Toot20Right, axleCriteria.MinToot20Right, axleCriteria.MaxToot20Right);
            resultRow.PrevToeLeftColor = GetDataColor(measuredLeftWheel.Toe, criteriaLeftWheel.MinToe, criteriaLeftWheel.MaxToe);
            resultRow.ToeLeftColor = GetDataColor(adjustedLeftWheel.Toe, criteriaLeftWheel.MinToe, criteriaLeftWheel.MaxToe);
            resultRow.PrevToeRightColor = GetDataColor(measuredRightWheel.Toe, criteriaRightWheel.MinToe, criteriaRightWheel.MaxToe);
            resultRow.ToeRightColor = GetDataColor(adjustedRightWheel.Toe, criteriaRightWheel.MinToe, criteriaRightWheel.MaxToe);
            resultRow.PrevOutOfSquareColor = GetDataColor(axle.OutOfSquare, axleCriteria.MinOutOfSquare, axleCriteria.MaxOutOfSquare);
            resultRow.OutOfSquareColor = GetDataColor(adjustedAxle.OutOfSquare, axleCriteria.MinOutOfSquare, axleCriteria.MaxOutOfSquare);
            // Frame parallelism colors repeat on every axle row of the frame.
            resultRow.PrevParallellismColor = GetDataColor(frame.Parallelism, frameCriteria.MinParallelism, frameCriteria.MaxParallelism);
            resultRow.ParallellismColor = GetDataColor(adjustedFrame.Parallelism, frameCriteria.MinParallelism, frameCriteria.MaxParallelism);
            return resultRow;
        }

        /// <summary>
        /// Returns a color name for the report: Black when the value or either limit is the -100000
        /// marker, Red outside the range, Lime inside it. Both limits are inclusive: with min -0.5
        /// and max 0.5, 0.5 is Lime and 0.6 is Red.
        /// </summary>
        private string GetDataColor(double data, double min, double max)
        {
            if (min == -100000d || max == -100000d || data == -100000d || Convert.IsDBNull(data))
                return "Black";
            if (data < min || data > max)
                return "Red";
            else
                return "Lime";
        }
        #endregion
       
        #region Find values
		/// <summary>
        /// Get the framecriteria from the frame number to be used in the current report
        /// </summary>
        /// <param name="frameCriterias"></param>
        /// <param name="frameNumber"></param>
        /// <returns></returns>
        private FrameCriteria FindFrameCriteria(FrameCriteria[] frameCriterias, int frameNumber)
        {
            // Returns the first criteria with the frame number. A null array or no match gives a
            // new placeholder that carries the requested number and -100000 limits, so callers
            // never receive null.
            if (frameCriterias != null)
            {
                foreach (FrameCriteria item in frameCriterias)
                {
                    if (item.FrameNumber == frameNumber)
                        return item;
                }
            }
            return new FrameCriteria(0, 0, frameNumber, -100000d, -100000d, "", "");
        }

        /// <summary>
        /// Get the axlecriteria from the axle number to be used in the current report
        /// </summary>
        /// <param name="axleCriterias"></param>
        /// <param name="axleNumber"></param>
        /// <returns></returns>
        private AxleCriteria FindAxleCriteria(AxleCriteria[] axleCriterias, int axleNumber)
        {
            // The first match by axle number wins. The fallback has id 0, the requested number and
            // -100000 values, so wheel criteria are then looked up for id 0.
            if (axleCriterias != null)
            {
                foreach (AxleCriteria item in axleCriterias)
                {
                    if (item.AxleNumber == axleNumber)
                        return item;
                }
            }
            return new AxleCriteria(0, 0, "", "", "", "", 0, axleNumber, false, 0, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, false, -100000d, -100000d);

        }

        /// <summary>
        /// Get the wheelcriteria from the right wheel boolean to be used in the current report
        /// </summary>
        /// <param name="wheelCriterias"></param>
        /// <param name="rightWheel"></param>
        /// <returns></returns>
        private WheelCriteria FindWheelCriteria(WheelCriteria[] wheelCriterias, bool rightWheel)
        {
            // The first criteria for the requested side wins. The fallback keeps the side and
            // fills its values with -100000.
            if (wheelCriterias != null)
            {
                foreach (WheelCriteria item in wheelCriterias)
                {
                    if (item.RightWheel == rightWheel)
                        return item;
                }
            }
            return new WheelCriteria(0, "", "", 0, rightWheel, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d, -100000d);
        }
        #endregion
    }
}
