/*
 * Builds the data and parameters for a wheel alignment report from the current order held by the
 * plugin host's data layer. The constructor loads the order, order detail, vehicle or vehicles,
 * vehicle criteria, customer and employee, and copies the report show options from configuration.
 * CreateDataSet then walks every frame and axle of the order detail and turns each axle and its
 * left and right wheels into one AxleData row of formatted values, range colours and images, then
 * sorts the rows. While doing so it sets fields such as showTwinsteer and the parallelism flags,
 * which GetReportParameters later passes to the report, so CreateDataSet has to be read first for
 * those flags to carry results. The value -100000 marks a missing measurement or limit: drawing
 * skips it, the parallelism calculation skips it, and the colour logic renders it Black.
 */
using System;
using System.Collections.Generic;

using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using System.Drawing;
using CALVENIA.Interfaces;
using System.Linq;
using Microsoft.Reporting.WinForms;
using CALVENIA.ReportWheelAlignmentSplit.Resources;

namespace CALVENIA.WindowsWheelAligmentReportSplit
{
    /// <summary>
    /// Holds the entities of the current order plus the counters and flags that CreateDataSet fills
    /// while it walks the axles. None of these fields is reset at the start of CreateDataSet, so
    /// each read of that property builds on the values left by any earlier read.
    /// </summary>
    class CreateReportParameters
    {
        /// <summary>
        /// The order, order detail, vehicle, vehicle criteria, customer and employee are looked up
        /// once in the constructor from the host's current ids, and every later call reuses them.
        /// </summary>
        private Order order;
        private IPluginHost iPluginHost;
        private Vehicle vehicle;
        /// <summary>
        /// Second vehicle of a combined vehicle. It stays null for every other vehicle type, and
        /// GetReportParameters then reports an empty second license number.
        /// </summary>
        private Vehicle vehicle2;
        private OrderDetail orderDetail;
        private VehicleCriteria vehicleCriteria;
        private Customer customer;
        private Employee employee;

        /// <summary>
        /// Wheels of the axle being processed in CreateDataSet. They are overwritten for each axle
        /// and passed on to the row helpers.
        /// </summary>
        private Wheel currentLeftWheel;
        private Wheel currentRightWheel;

        private IConfigurationService configurationService;

        /// <summary>
        /// One-shot flags for the header pass in CreateDataSet. Each starts true and is cleared
        /// once the first qualifying row of its frame has taken the header, so later rows of that
        /// frame get false.
        /// </summary>
        private bool showHeaderInfoForAxleFrameOne = true;
        private bool showHeaderInfoForAxleFrameTwo = true;

        /// <summary>
        /// countSteering counts steering rows across all frames, before and after. showTwinsteer
        /// turns true once that count exceeds 1 while a frame with Adjustment 0 is being processed.
        /// </summary>
        private bool showTwinsteer = false;
        private int countSteering= 0;

        /// <summary>
        /// Per-frame counters of non-steering rows in frames with Adjustment 0. A frame's
        /// parallelism flag turns on when its second such row is seen.
        /// </summary>
        private bool showParallelismFrameOne = false;
        private bool showParallelismFrameTwo = false;
        private int countParallelismFrameOne = 0;
        private int countParallelismFrameTwo = 0;

        /// <summary>
        /// Copies of the report show options. SetShowOptions sets them and GetReportParameters
        /// passes them to the report unchanged as Show* parameters.
        /// </summary>
        private bool showCamber = false;
        private bool showCaster = false;
        private bool showKPI = false;
        private bool showToe = false;
        private bool showMaxTurn = false;
        private bool showToot = false;
        /// <summary>
        /// Highest axle number seen so far for frame 1 and for frame 2. For frame 2 the number is
        /// taken after any renumbering.
        /// </summary>
        private int lastAxleNumberFirstFrame = 0;
        private int lastAxleNumberSecondFrame = 0;

        /// <summary>
        /// Axle count of the frame numbered 1, used to continue the axle numbering of frame 2 rows.
        /// When several frames carry number 1, the last one found in allFrames sets it.
        /// </summary>
        private int numberOfAxlesFirstFrame = 0;


        /// <summary>
        /// The host's current order and order detail must exist. Both are dereferenced at once to
        /// find the vehicle, criteria, customer and employee ids, so a failed lookup stops
        /// construction.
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

            // Only a combined vehicle has a second vehicle, and it is read through the order's
            // VehicleId2.
            if (vehicleCriteria.VehicleType == (int)VehicleTypes.CombinedVehicle)
            {
                vehicle2 = iPluginHost.DataLayer.Vehicles.Find(order.VehicleId2);
            }
            else
            {
                vehicle2 = null;
            }

            // Show options are read once here, so configuration changes made after construction do
            // not reach this instance.
            SetShowOptions();
        }

        /// <summary>
        /// Copies six ReportShow settings from the HomeBase configuration. The max-turn flag comes
        /// from ReportShowToeMaxTurn and the toot flag from ReportShowToot20.
        /// </summary>
        private void SetShowOptions()
        {
            showCamber = configurationService.HomeBaseConfiguration.ReportShowCamber;
            showCaster = configurationService.HomeBaseConfiguration.ReportShowCaster;
            showKPI = configurationService.HomeBaseConfiguration.ReportShowKPI;
            showToe = configurationService.HomeBaseConfiguration.ReportShowToe;
            showMaxTurn = configurationService.HomeBaseConfiguration.ReportShowToeMaxTurn;
            showToot = configurationService.HomeBaseConfiguration.ReportShowToot20;
          }

        /// <summary>
        /// Builds the report dataset. It adds one AxleData row per axle of every frame of the
        /// current order detail, sorted and with header flags set, or one placeholder row per frame
        /// when no frame has any axle. Reading it also sets the twinsteer and parallelism flags
        /// that GetReportParameters reports.
        /// </summary>
        public System.Data.DataSet CreateDataSet
        {
            get
            {
                ReportDataset ds = new ReportDataset();
                // This first row is only a starting value. The axle loop replaces it before use,
                // and it is added to the table only by the placeholder path at the end.
                ReportDataset.AxleDataRow row = ds.AxleData.NewAxleDataRow();
                // This Utilities instance is built with the criteria's RightHandDrive and draws
                // the axle and parallelism images below. The parameterless Utilities instances
                // used elsewhere only convert images and files to bytes.
                Utilities utilities = new Utilities(vehicleCriteria.RightHandDrive);
                Image axleImg = null;
                Image TinyAxleImg = null;


                // Frames with any Adjustment value come back here. Each frame's Adjustment decides
                // whether its axles fill the Prev columns (0) or the plain columns (any other
                // value) of their rows.
                Frame[] allFrames = iPluginHost.DataLayer.Frames.FindFrames(iPluginHost.CurrentOrderDetailId);
                FrameCriteria[] allFramesCriteria = iPluginHost.DataLayer.FramesCriteria.FindByVehicle(vehicleCriteria.VehicleCriteriaId);

                // Rows are collected here and added to the table only after sorting, so the table
                // order is the order RowCompare produces.
                List<ReportDataset.AxleDataRow> sortRows = new List<ReportDataset.AxleDataRow>();

                // Stays false when no frame yields any axle, which switches the method to
                // placeholder rows at the end.
                bool axleRowsAreOk = false;

                // First pass: count the axles of frame number 1 so that frame 2 rows can be
                // numbered after them in the second pass.
                if (allFrames.Length > 0)
                {
                    foreach(Frame currentFrame in allFrames){
                        if(currentFrame.FrameNumber == 1){
                            numberOfAxlesFirstFrame = iPluginHost.DataLayer.Axles.FindAxles(currentFrame.FrameId).Length;
                        }
                    }
                }
                
                // Second pass: one row per axle, built from the axle, its frame, its two wheels
                // and the criteria that match them by number or side.
                foreach (Frame currentFrame in allFrames)
                {
                    // Get the axles belonging to this particular frame
                    Axle[] axles = iPluginHost.DataLayer.Axles.FindAxles(currentFrame.FrameId);
                    // Get the frame criteria for this frame
                    FrameCriteria frameCriteria = FindFrameCriteria(allFramesCriteria, currentFrame.FrameNumber);
                    // Get all the axle criterias for this frame
                    AxleCriteria[] axleCriterias = iPluginHost.DataLayer.AxlesCriteria.FindByFrame(frameCriteria.FrameCriteriaId);

                   
                    // Counts axles of type 2, 8 or 3 in this frame. A parallelism image is drawn
                    // for the frame's rows only when this count is above zero.
                    int count = 0;

                    foreach (Axle axle in axles)
                    {
                        if (axle.AxleType == 2 || axle.AxleType == 8 || axle.AxleType == 3)
                        {
                            count++;
                        }
                    }


                    // A frame with Adjustment 1 and no parallelism value gets one computed from
                    // out-of-square values. The result is written into the in-memory frame object,
                    // and GetFrameCriteriaValues and GetRowColors read it from there for every row
                    // of this frame.
                    if (currentFrame.Adjustment == 1)
                    {
                        if (currentFrame.Parallelism == -100000)
                        {
                            currentFrame.Parallelism = SetAdjustedParallellValue(new Frame[] { currentFrame });
                        }
                    }
                    

                    foreach (Axle axle in axles)
                    {
                        // Set as soon as any frame yields an axle, which keeps the placeholder
                        // path at the end from running.
                        axleRowsAreOk = true;
                        // Get the AxleCriteria matching this axle
                        AxleCriteria axleCriteria = FindAxleCriteria(axleCriterias, axle.AxleNumber);
                        // Wheels
                        // Get current left and right wheels
                        currentLeftWheel = iPluginHost.DataLayer.Wheels.FindWheelByAxleAndSide(axle.AxleId, false);
                        // Side flag false gives the left wheel and true the right one.
                        // FindWheelCriteria below uses the same convention.
                        currentRightWheel = iPluginHost.DataLayer.Wheels.FindWheelByAxleAndSide(axle.AxleId, true);

                        // Get Wheel criterias for this axle criteria
                        WheelCriteria[] wheelCriterias = iPluginHost.DataLayer.WheelsCriteria.FindByAxleCriteria(axleCriteria.AxleCriteriaId);
                        // When no wheel criteria match a side, FindWheelCriteria returns a
                        // placeholder built with -100000 arguments. GetDataColor turns any -100000
                        // limit into Black, so that side's cells are not judged Red or Lime.
                        WheelCriteria criteriaLeftWheel = null;
                        WheelCriteria criteriaRightWheel = null;

                        // Extract each wheel criteria
                        criteriaLeftWheel = FindWheelCriteria(wheelCriterias, false);
                        criteriaRightWheel = FindWheelCriteria(wheelCriterias, true);

                        // Create new row
                        row = ds.AxleData.NewAxleDataRow();

                        // Reset all adjusted rows
                        if (currentFrame.Adjustment == 0)
                        {
                            // Adjustment 0: the helpers run with adjusted false, so the
                            // measurements fill the Prev columns. GetFrameCriteriaValues also sets
                            // FrameNumber and Adjustment on the row, which the divider and header
                            // logic below rely on.
                            row = GetOrderInfoValues(row, axle);
                            row = GetAxleCriteriaValues(row, axle, currentLeftWheel.RimDiameter, false);
                            row = GetFrameCriteriaValues(row, currentFrame, currentRightWheel.RimDiameter, false);
                            row = GetWheelCriteriaValues(row, currentLeftWheel, currentRightWheel, false);
                            row = GetAxleImages(row);
                            row = GetRowColors(row, axle, axleCriteria, currentLeftWheel, currentRightWheel, criteriaLeftWheel, criteriaRightWheel, currentFrame, frameCriteria, false);
                        }
                        else
                        {
                            // Any other Adjustment: the same helpers in the same order with
                            // adjusted true, so the measurements fill the plain columns and the
                            // Prev columns come from blank objects.
                            row = GetOrderInfoValues(row, axle);
                            row = GetAxleCriteriaValues(row, axle, currentLeftWheel.RimDiameter, true);
                            row = GetFrameCriteriaValues(row, currentFrame, currentRightWheel.RimDiameter, true);
                            row = GetWheelCriteriaValues(row, currentLeftWheel, currentRightWheel, true);
                            row = GetAxleImages(row);
                            row = GetRowColors(row, axle, axleCriteria, currentLeftWheel, currentRightWheel, criteriaLeftWheel, criteriaRightWheel, currentFrame, frameCriteria, true);
                        }

                        // For vehicle type 2 or 4, axle 1 of frame 1 or 2 gets a front frame
                        // divider, and the axle whose number equals the frame's axle count gets a
                        // rear divider. The type comes from the vehicle criteria when UseCriteria
                        // is set and from the vehicle otherwise.
                        if (vehicleCriteria.UseCriteria == true)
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

                                if (row.AxleNumber == axles.Length)
                                {
                                    if (row.FrameNumber == 1 || row.FrameNumber == 2)
                                    {
                                        row.FrameDividerRear = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (vehicle.VehicleType == 2 || vehicle.VehicleType == 4)
                            {
                                if (row.AxleNumber == 1)
                                {
                                    if (row.FrameNumber == 1 || row.FrameNumber == 2)
                                    {
                                        row.FrameDividerFront = true;
                                    }
                                }

                                if (row.AxleNumber == axles.Length)
                                {
                                    if (row.FrameNumber == 1 || row.FrameNumber == 2)
                                    {
                                        row.FrameDividerRear = true;
                                    }
                                }

                                // Only in the non-criteria branch are frame 2 axles renumbered
                                // after those of frame 1. This happens after the divider checks,
                                // so they still see the original numbers. Example: frame 1 has 3
                                // axles, so frame 2 axle 1 becomes 4 and axle 2 becomes 5.
                                if (row.FrameNumber == 2)
                                {
                                    row.AxleNumber = numberOfAxlesFirstFrame + row.AxleNumber;
                                }
                            }
                        }

                        

                        // DRAW AXLE IMAGE
                        if (row.AxleType == (int)AxleTypes.SteeringSingle || row.AxleType == (int)AxleTypes.SteeringTwinsteer || row.AxleType == (int)AxleTypes.TagNd)
                        {
                            // Steering, twinsteer and TagNd axles are drawn from the two wheel toe
                            // values only, and a toe of -100000 counts as 0. Convert.ToInt32
                            // rounds to the nearest integer with ties to even, so a toe of 2.5
                            // gives 2 and 3.5 gives 4. The right toe is negated before drawing.
                            int baseLeft = 0;
                            int baseRight = 0;

                            // Set values to 0 if NaN
                            if (currentLeftWheel.Toe > -100000)
                            {
                                baseLeft = Convert.ToInt32(currentLeftWheel.Toe);
                            }
                            if (currentRightWheel.Toe > -100000)
                            {
                                baseRight = Convert.ToInt32(currentRightWheel.Toe);
                            }

                            axleImg = utilities.RotatedImage((AxleTypes)row.AxleType, baseLeft, ((baseRight)*-1), axle.Driven);
                        }
                        else
                        {
                            // Other axle types are drawn from the toe values in the same way, and
                            // the whole image is then rotated by the negated out-of-square.
                            // Example: an out-of-square of 1.6 rounds to 2 and the image is turned
                            // by -2.
                            int rotation = 0;
                            int baseLeft = 0;
                            int baseRight = 0;

                            // Set outOfSquare to 0 if NaN
                            if (axle.OutOfSquare > -100000)
                            {
                                rotation = Convert.ToInt32(axle.OutOfSquare);
                            }

                            // Set values to 0 if NaN
                            if (currentLeftWheel.Toe > -100000)
                            {
                                baseLeft = Convert.ToInt32(currentLeftWheel.Toe);
                            }
                            if (currentRightWheel.Toe > -100000)
                            {
                                baseRight = Convert.ToInt32(currentRightWheel.Toe);
                            }

                            // Create axle image
                            axleImg = utilities.RotatedImage((AxleTypes)row.AxleType, baseLeft, ((baseRight) * -1), axle.Driven);

                            // Rotate for outOfSquare
                            axleImg = utilities.RotatedImage(axleImg, rotation * -1);
                        }                        

                        // The report row holds images as byte arrays, so each drawn Image is
                        // converted before it is stored.
                        row.AxleImage = utilities.ImageAsByteArray(axleImg);


                        // DRAW TINY AXLE IMAGE
                        TinyAxleImg = FindTinyAxleImg(row.AxleType, axle.Driven);
                        // The tiny image depends only on axle type and the driven flag; see
                        // FindTinyAxleImg.
                        row.AxleTinyImg = utilities.ImageAsByteArray(TinyAxleImg);


                        // DRAW PARALLELISM IMAGE
                        if (count > 0)
                        {
                            // The parallelism image is drawn from this axle and all axles of its
                            // frame. When the frame has no axle of type 2, 8 or 3, an empty array
                            // is stored instead, so none of the frame's rows shows a parallelism
                            // picture.
                            row.ParallelismImg = utilities.GetParallelismImage(axle, axles);
                        }
                        else
                        {
                            row.ParallelismImg = new byte[0];
                        }

                        // The row goes only into the list here and reaches the table after
                        // sorting.
                        sortRows.Add(row);
                        
                        // Example: a before frame 1 with two steering axles raises countSteering
                        // to 1 and then 2, and showTwinsteer turns on at the second. Steering rows
                        // of after frames still raise the count but never set the flag themselves.
                        if(row.AxleType == (int)AxleTypes.SteeringSingle || row.AxleType == (int)AxleTypes.SteeringTwinsteer){
                            countSteering++;

                            if(countSteering > 1 && currentFrame.Adjustment == 0){
                                showTwinsteer = true;
                            }
                        }else{
                            // Non-steering rows of before frames are counted per frame. Example:
                            // frame 1 with one steering and two non-steering axles ends with a
                            // count of 2, so ShowParallelismFrameOne becomes true.
                            if(currentFrame.FrameNumber == 1 && currentFrame.Adjustment == 0){
                                countParallelismFrameOne++;

                                if(countParallelismFrameOne > 1){
                                    showParallelismFrameOne = true;
                                }
                            }
                            if(currentFrame.FrameNumber == 2 && currentFrame.Adjustment == 0){
                                countParallelismFrameTwo++;

                                if(countParallelismFrameTwo > 1){
                                    showParallelismFrameTwo = true;
                                }
                            }
                        }

                        // Tracked with the row's AxleNumber as it stands now, so for frame 2 this
                        // is the renumbered value when renumbering applied.
                        if(currentFrame.FrameNumber == 1 && row.AxleNumber > lastAxleNumberFirstFrame){
                            lastAxleNumberFirstFrame = row.AxleNumber;
                        }

                        if(currentFrame.FrameNumber == 2 && row.AxleNumber > lastAxleNumberSecondFrame){
                            lastAxleNumberSecondFrame = row.AxleNumber;
                        }
                                                
                    }
                }

                // The rows have to be sorted before the header pass, because that pass gives the
                // header to the first row of each frame in sorted order.
                RowCompare rowCompare = new RowCompare();
                sortRows.Sort(rowCompare);
                

                foreach (ReportDataset.AxleDataRow sortedRow in sortRows)
                {
                    // sortRows keeps references to the same row objects, so the header flags set
                    // in the next loop reach the rows already in the table.
                    ds.AxleData.AddAxleDataRow(sortedRow);
                }
                

                // The first frame-1 row in sorted order gets ShowHeaderInfoForAxle true and later
                // frame-1 rows get false. Any row met before that first frame-1 row also gets
                // true, because the flag is still set. For frame 2 rows of vehicle types other
                // than 2 and 4, the second check overrides this: the first such row gets true and
                // later ones false. Frame 2 rows of types 2 and 4 keep what the frame-1 check gave
                // them.
                foreach(ReportDataset.AxleDataRow row1 in sortRows){
                    if (row1.FrameNumber == 1 && showHeaderInfoForAxleFrameOne)
                    {
                        row1.ShowHeaderInfoForAxle = showHeaderInfoForAxleFrameOne;
                        showHeaderInfoForAxleFrameOne = false;
                    }
                    else
                    {
                        row1.ShowHeaderInfoForAxle = showHeaderInfoForAxleFrameOne;
                    }

                    // The vehicle type is chosen the same way as in the divider step: from the
                    // criteria when UseCriteria is set, otherwise from the vehicle.
                    if (vehicleCriteria.UseCriteria == true)
                    {
                        if (row1.FrameNumber == 2 && vehicleCriteria.VehicleType != 2 && vehicleCriteria.VehicleType != 4)
                        {
                            if (showHeaderInfoForAxleFrameTwo)
                            {
                                row1.ShowHeaderInfoForAxle = showHeaderInfoForAxleFrameTwo;
                                showHeaderInfoForAxleFrameTwo = false;
                            }
                            else
                            {
                                row1.ShowHeaderInfoForAxle = showHeaderInfoForAxleFrameTwo;
                            }
                        }
                    }
                    else
                    {
                        if (row1.FrameNumber == 2 && vehicle.VehicleType != 2 && vehicle.VehicleType != 4)
                        {
                            if (showHeaderInfoForAxleFrameTwo)
                            {
                                row1.ShowHeaderInfoForAxle = showHeaderInfoForAxleFrameTwo;
                                showHeaderInfoForAxleFrameTwo = false;
                            }
                            else
                            {
                                row1.ShowHeaderInfoForAxle = showHeaderInfoForAxleFrameTwo;
                            }
                        }
                    }
                }

                

                // No frame had any axle. The table is cleared and one row per frame is added,
                // holding only the logo, ShowComment false, and the frame's Adjustment and
                // FrameNumber. The first of these is the row created at the start and each later
                // one is fresh. With no frames at all, the dataset comes back without rows.
                if (axleRowsAreOk == false)
                {
                    ds.AxleData.Rows.Clear();

                    Utilities u = new Utilities();

                    foreach (Frame frame in allFrames)
                    {

                        // A configured logo file is read when it exists; otherwise the empty image
                        // resource is used, as in GetOrderInfoValues.
                        if (System.IO.File.Exists(configurationService.HomeBaseConfiguration.CustomizationLoggo))
                        {
                            row.WorkshopLogo = u.FilePathToArray(configurationService.HomeBaseConfiguration.CustomizationLoggo);
                        }
                        else
                        {
                            row.WorkshopLogo = u.ImageAsByteArray(Properties.Resource1.Empty);
                        }

                        row.ShowComment = false;
                        row.Adjustment = frame.Adjustment;
                        row.FrameNumber = frame.FrameNumber;
                        ds.AxleData.AddAxleDataRow(row);
                        row = ds.AxleData.NewAxleDataRow();
                    }
                }
                return ds;
            }
        }

        /// <summary>
        /// This returns the spread between the smallest and largest out-of-square among axles of
        /// type 2, 8, 3 or 10, in the given after frames and the before frames of the same number. An after value
        /// takes the place of the before value for the same axle number. A -100000 value is
        /// skipped, and the last value read is kept. With fewer than two values collected, 0 is
        /// returned.
        /// </summary>
        private double SetAdjustedParallellValue(Frame[] frames)
        {
            // Each collected value comes from the before axle, or from the after axle of the same
            // number when that one is not -100000.
            List<double> axlesOutOfsquares = new List<double>();
            double diff = 0;
            // The carried value starts at 0 and is not reset between axles. An axle with -100000
            // both before and after therefore adds the previous axle's value, or 0 when it is the
            // first.
            double currentAxleOutOfsquare3 = 0;

            // These frames are paired with the given frames by FrameNumber. Their axles supply the
            // out-of-square values that the given frame's axles do not replace.
            Frame[] beforeFrames = iPluginHost.DataLayer.Frames.FindFrames(iPluginHost.CurrentOrderDetailId, 0);

            foreach(Frame frame in beforeFrames){
                foreach(Frame adjFrame in frames){
                    if(adjFrame.FrameNumber == frame.FrameNumber){
                        // The list is cleared for each matching pair, so when several pairs match,
                        // only the spread of the last pair is returned.
                        axlesOutOfsquares.Clear();
                        // Get the axles belonging to this particular frame
                        Axle[] axle = iPluginHost.DataLayer.Axles.FindAxles(frame.FrameId);
                        Axle[] adjAxle =  iPluginHost.DataLayer.Axles.FindAxles(adjFrame.FrameId);

                        foreach(Axle ax in axle){
                            if (ax.AxleType == 2 || ax.AxleType == 8 || ax.AxleType == 3 || ax.AxleType == 10)
                            {
                                  
                                if(ax.OutOfSquare != -100000){
                                    currentAxleOutOfsquare3 = ax.OutOfSquare;
                                }

                                foreach(Axle adjAx in adjAxle){
                                    if(ax.AxleNumber == adjAx.AxleNumber){
                                        if(adjAx.OutOfSquare != -100000){
                                            currentAxleOutOfsquare3 = adjAx.OutOfSquare;
                                        }
                                    }
                                }
                                axlesOutOfsquares.Add(currentAxleOutOfsquare3);
                            }
                        }

                        // Example: a before frame has axles of type 2 at 1.2 and type 3 at -0.4,
                        // and the after frame has -0.1 for the second axle. The list becomes [1.2,
                        // -0.1] and GetDifference(-0.1, 1.2) gives 1.3. With one qualifying axle,
                        // diff stays 0.
                        if(axlesOutOfsquares.Count > 1){
                            diff = GetDifference(axlesOutOfsquares.Min(), axlesOutOfsquares.Max());
                        }  
                    }
                }
            }

            return diff;
        }

        /// <summary>
        /// Rounds both ends to one decimal with ties to even, then returns the distance between
        /// them. Examples: -0.34 and 0.26 round to -0.3 and 0.3, giving 0.6; -0.5 and -0.2 give
        /// -0.3, made positive as 0.3; 0.25 rounds to 0.2. For min ≤ max every branch gives max -
        /// min, and when a value is exactly 0 more than one branch runs with the same result.
        /// </summary>
        private double GetDifference(double min, double max){
            double difference = 0;

            min = System.Math.Round(min, 1, MidpointRounding.ToEven);
            max = System.Math.Round(max, 1, MidpointRounding.ToEven);

            if(min <= 0 && max >= 0){
                difference = System.Math.Abs(min) + max;
            }
            if(min <= 0 && max <= 0){
                difference = min - max;
            }

            if(min >= 0 && max >= 0){
                difference = max - min;
            }

            return System.Math.Abs(difference);
        }

        /// <summary>
        /// The twinsteer and parallelism flags are set only by reading CreateDataSet, so that
        /// property has to be read before this one for the flags to carry results. Every other
        /// value comes from the entities loaded in the constructor, the configuration or the
        /// Strings resources, and each is passed as a string.
        /// </summary>
        public List<ReportParameter> GetReportParameters
        {
            get
            {
                // Start Milage 2
                int milage2 = 0;
                string licenseNr2 = "";

                if (vehicle2 != null)
                {
                    licenseNr2 = vehicle2.RegNumber;
                }

                // Milage2 is taken from the order whatever the vehicle type, while the second
                // license number stays empty unless the vehicle is combined.
                milage2 = order.Milage2;
                // End Milage 2


                bool showWorkShop = true;

                // An empty workshop name turns off ShowFooter, which is what the report receives
                // for it.
                if (String.IsNullOrEmpty(configurationService.HomeBaseConfiguration.CustomizationWorkShop))
                {
                    showWorkShop = false;
                }

                bool showHeaderComment = true;
                // The header comment is shown only when the order has a non-empty comment.
                if (String.IsNullOrEmpty(order.Comments))
                {
                    showHeaderComment = false;
                }

                string modelYear = "";
                // A model year whose year is 1901 is passed as an empty string; any other year is
                // passed as its number.
                if (vehicle.ModelYear.Year.ToString() != "1901")
                {
                    modelYear = vehicle.ModelYear.Year.ToString();
                }

                List<ReportParameter> parameters = new List<ReportParameter>();

                // Header text
                ReportParameter pDate = new ReportParameter("Date", order.OrderDate.ToShortDateString());
                ReportParameter pOrderStr = new ReportParameter("OrderStr", order.OrderStr);
                // The vehicle type comes from the vehicle criteria here, whatever UseCriteria is
                // set to. Boolean flags become "True" or "False" through ToString.
                ReportParameter pVehicleType = new ReportParameter("VehicleType", vehicleCriteria.VehicleType.ToString());
                ReportParameter pShowTwinsteer = new ReportParameter("ShowTwinsteer", showTwinsteer.ToString());
                ReportParameter pShowParallelismFrameOne = new ReportParameter("ShowParallelismFrameOne", showParallelismFrameOne.ToString());
                ReportParameter pShowParallelismFrameTwo = new ReportParameter("ShowParallelismFrameTwo", showParallelismFrameTwo.ToString());

                // Vehicle info
                ReportParameter pManufacturer = new ReportParameter("Manufacturer", vehicle.Manufacturer.ToString());
                ReportParameter pModel = new ReportParameter("Model", vehicle.Model.ToString());
                ReportParameter pModelYear = new ReportParameter("Modelyear", modelYear);
                ReportParameter pCriteriaName = new ReportParameter("CriteriaName", vehicleCriteria.Name.ToString());
                ReportParameter pLicensNo = new ReportParameter("LicensNo", vehicle.RegNumber.ToString());
                ReportParameter pOdometer = new ReportParameter("Odometer", order.Milage.ToString());
                ReportParameter pOwner = new ReportParameter("Owner", customer.CompanyName.ToString());
                // The owner is shown by the customer's company name and the mechanic by the
                // employee's first name only.
                ReportParameter pMechanic = new ReportParameter("Mechanic", employee.FirstName.ToString());

                ReportParameter pHeaderManufacturer = new ReportParameter("HeaderManufacturer", Strings.HeaderManufacturer);
                ReportParameter pHeaderModel = new ReportParameter("HeaderModel", Strings.HeaderModell);
                ReportParameter pHeaderModelYear = new ReportParameter("HeaderModelyear", Strings.HeaderModelYear);
                ReportParameter pHeaderCriteriaName = new ReportParameter("HeaderCriteriaName", Strings.HeaderCriteriaName);
                ReportParameter pHeaderLicensNo = new ReportParameter("HeaderLicensNo", Strings.HeaderLicenseNo);
                ReportParameter pHeaderOdometer = new ReportParameter("HeaderOdometer", Strings.HeaderOdometer);
                ReportParameter pHeaderOwner = new ReportParameter("HeaderOwner", Strings.HeaderOwner);
                ReportParameter pHeaderMechanic = new ReportParameter("HeaderMechanic", Strings.HeaderMechanic);
                ReportParameter pHeaderDate = new ReportParameter("HeaderDate", Strings.HeaderDate);
                ReportParameter pHeaderOrderStr = new ReportParameter("HeaderOrderStr", Strings.HeaderOrderID);

                ReportParameter pHeaderAxleNumber = new ReportParameter("HeaderAxleNo", Strings.HeaderAxelNo);

                // Start Milage 2
                ReportParameter pLicensNo2 = new ReportParameter("LicensNo2", licenseNr2.Trim());
                ReportParameter pMilage2 = new ReportParameter("Milage2", milage2.ToString());
                // End Milage 2

                ReportParameter pHeaderReportInfo = new ReportParameter("HeaderReportInfo", Strings.HeaderValueUnitInfo);

                ReportParameter pLicensNo2Hidden = new ReportParameter("LicensNo2", licenseNr2);

                ReportParameter pHeaderBeforeAdjustment = new ReportParameter("HeaderBeforeAdjustment", Strings.HeaderBeforeMeasurements);
                ReportParameter pHeaderAfterAdjustment = new ReportParameter("HeaderAfterAdjustment", Strings.HeaderAfterMeasurements);

                ReportParameter pHeaderTitle = new ReportParameter("HeaderReportTitle", Strings.Title);

                // Start Customize
                ReportParameter pWorkshopName = new ReportParameter("WorkshopName", configurationService.HomeBaseConfiguration.CustomizationWorkShop);
                ReportParameter pWoprkshopAdress2 = new ReportParameter("WorkshopAdress2", configurationService.HomeBaseConfiguration.CustomizationAddress2);
                ReportParameter pWorkshopAdress1 = new ReportParameter("WorkshopAdress1", configurationService.HomeBaseConfiguration.CustomizationAddress1);
                ReportParameter pFooterText = new ReportParameter("FooterText", configurationService.HomeBaseConfiguration.ReportFooter);
                ReportParameter pHeaderOrderComment = new ReportParameter("HeaderOrderComment", Strings.HeaderComment);
                ReportParameter pOrderComment = new ReportParameter("OrderComment", order.Comments);
                ReportParameter pShowFooter = new ReportParameter("ShowFooter", showWorkShop.ToString());
                ReportParameter pShowHeaderComment = new ReportParameter("ShowHeaderComment", showHeaderComment.ToString());

                // The six show flags copied in SetShowOptions, passed as strings.
                ReportParameter pCamberShow = new ReportParameter("ShowCamber", showCamber.ToString());
                ReportParameter pCasterShow = new ReportParameter("ShowCaster", showCaster.ToString());
                ReportParameter pKPIShow = new ReportParameter("ShowKPI", showKPI.ToString());
                ReportParameter pMaxTurnShow = new ReportParameter("ShowMaxTurn", showMaxTurn.ToString());
                ReportParameter pToeShow = new ReportParameter("ShowToe", showToe.ToString());
                ReportParameter pTootShow = new ReportParameter("ShowToot", showToot.ToString());

                parameters.Add(pHeaderAxleNumber);
                parameters.Add(pDate);
                parameters.Add(pOrderStr);
                parameters.Add(pVehicleType);
                parameters.Add(pShowTwinsteer);
                parameters.Add(pShowParallelismFrameOne);
                parameters.Add(pShowParallelismFrameTwo);
                // Vehicle info
                parameters.Add(pManufacturer);
                parameters.Add(pModel);
                parameters.Add(pModelYear);
                parameters.Add(pCriteriaName);
                parameters.Add(pLicensNo);
                parameters.Add(pOdometer);
                parameters.Add(pOwner);
                parameters.Add(pMechanic);
                parameters.Add(pHeaderManufacturer);
                parameters.Add(pHeaderMechanic);
                parameters.Add(pHeaderModel);
                parameters.Add(pHeaderModelYear);
                parameters.Add(pHeaderOdometer);
                parameters.Add(pHeaderOrderStr);
                parameters.Add(pHeaderOwner);
                parameters.Add(pHeaderLicensNo);
                parameters.Add(pHeaderDate);
                parameters.Add(pHeaderCriteriaName);
                parameters.Add(pLicensNo2Hidden);
                parameters.Add(pMilage2);
                parameters.Add(pHeaderReportInfo);
                parameters.Add(pHeaderBeforeAdjustment);
                parameters.Add(pHeaderAfterAdjustment);
                parameters.Add(pHeaderTitle);
                parameters.Add(pWorkshopName);
                parameters.Add(pWoprkshopAdress2);
                parameters.Add(pWorkshopAdress1);
                parameters.Add(pFooterText);
                parameters.Add(pHeaderOrderComment);
                parameters.Add(pOrderComment);
                parameters.Add(pShowFooter);
                parameters.Add(pShowHeaderComment);

                parameters.Add(pCamberShow);
                parameters.Add(pCasterShow);
                parameters.Add(pKPIShow);
                parameters.Add(pMaxTurnShow);
                parameters.Add(pToeShow);
                parameters.Add(pTootShow);

                return parameters;
            }
        }

        /// <summary>
        /// A non-steering axle gets the driven or non-driven image according to the driven flag. A
        /// trailer always gets the driven non-steering image, and TagNd gets its own image. Every
        /// other type, listed or not, gets the empty image.
        /// </summary>
        private Image FindTinyAxleImg(int axleType, bool driven)
        {
            switch ((AxleTypes)axleType)
            {
                case AxleTypes.SteeringSingle:
                    return Properties.Resource1.Empty;
                case AxleTypes.SteeringTwinsteer:
                    return Properties.Resource1.Empty;
                case AxleTypes.NonSteering:
                    if (driven)
                    {
                        return Properties.Resource1.NonSteeringDrDM;
                    }
                    else
                    {
                        return Properties.Resource1.NonSteeringNdDM;
                    }
                case AxleTypes.TagNd:
                    return Properties.Resource1.TagNd;
                case AxleTypes.SelfSteeringFrontDr:
                    return Properties.Resource1.Empty;
                case AxleTypes.SelfSteeringRearNd:
                    return Properties.Resource1.Empty;
                case AxleTypes.CenterDrive:
                    return Properties.Resource1.Empty;
                case AxleTypes.CenterDrive2:
                    return Properties.Resource1.Empty;
                case AxleTypes.Trailer:
                    return Properties.Resource1.NonSteeringDrDM;
                default:
                    return Properties.Resource1.Empty;
            }
           
        }

        /// <summary>
        /// For Degree_DM the value is printed with one decimal and no forced sign, so 1.34 gives
        /// "1.3". Values below -1570 or above 1570, including the -100000 marker, give "---". Every
        /// other unit goes through FormatData.
        /// </summary>
        private string FormatParallellism(double value, bool showParantheses, CALVENIA.Math.AngleUnit unit, double diameter, int DegreeDecimals = 1)
        {
            string data = string.Empty;

            if (unit == Math.AngleUnit.Degree_DM)
            {
                if (value < -1570 || value > 1570)
                {
                    data = "---";
                }
                else
                {
                    data = String.Format("{0:##0.0}", value);
                }
            }
            else
            {
                data = FormatData(value, showParantheses, unit, diameter, DegreeDecimals);
            }

            return data;
        }

        /// <summary>
        /// Values below -1570 or above 1570, including the -100000 marker, print as "---".
        /// Otherwise the value is taken as millimetres per metre and converted through Math.Angle
        /// for every unit except Degree_DM, which prints the raw value with a sign and one decimal
        /// (12.34 gives "+12.3", 0 gives "+0.0").
        /// </summary>
        private string FormatData(double value, bool showParantheses, CALVENIA.Math.AngleUnit unit, double diameter, int DegreeDecimals = 1)
        {
            string data = "";

            double grad = 0;

            if (value < -1570 || value > 1570)
            {
                data = "---";
            }
            else
            {


                switch (unit)
                {
                    case Math.AngleUnit.InchPerFeet:
                        data = Math.Angle.FromMillimetersPerMeter(value).ToStringInchFractions(Math.Lenght.FromMeter(1.016));
                        break;

                    case Math.AngleUnit.Degree_DM:
                        data = String.Format("{0:+##0.0;-##0.0}", value);
                        break;
                    // The angle in degrees is rounded to DegreeDecimals places and printed with
                    // two decimals when DegreeDecimals is above 1, or with one otherwise, followed
                    // by a degree sign. Example: 1.234° gives "+1.23°" with DegreeDecimals 2 and
                    // "+1.2°" with 1.
                    case Math.AngleUnit.Degrees:
                        grad = System.Math.Round(Math.Angle.FromMillimetersPerMeter(value).Degrees, DegreeDecimals);                        
                        if (DegreeDecimals > 1)
                        {
                            data = String.Format("{0:+###0.00;-###0.00}", grad) + "°";
                        }
                        else
                        {
                            data = String.Format("{0:+##0.0;-##0.0}", grad) + "°";
                        }
                        break;
                    case Math.AngleUnit.DegreesAndDecimals:
                        data = Math.Angle.FromMillimetersPerMeter(value).ToStringDm();
                        break;
                    case Math.AngleUnit.DegreesFraction:
                        data = Math.Angle.FromMillimetersPerMeter(value).ToStringDegreesFraction();
                        break;
                    // Any unit not listed falls back to the same format as DegreesAndDecimals.
                    default:
                        data = Math.Angle.FromMillimetersPerMeter(value).ToStringDm();
                        break;

                }
              
            }

            return data;
        }

        /// <summary>
        /// The logo file is read again for every row. AxleNumber set here can still be renumbered
        /// later by CreateDataSet for frame 2 rows.
        /// </summary>
        private ReportDataset.AxleDataRow GetOrderInfoValues(ReportDataset.AxleDataRow row, Axle axle)
        {
            // OrderInfo
            Utilities u = new Utilities();

            if (System.IO.File.Exists(configurationService.HomeBaseConfiguration.CustomizationLoggo))
            {
                row.WorkshopLogo = u.FilePathToArray(configurationService.HomeBaseConfiguration.CustomizationLoggo);
            }
            else
            {
                row.WorkshopLogo = u.ImageAsByteArray(Properties.Resource1.Empty);
            }

            row.AxleId = axle.AxleId;
            row.AxleType = axle.AxleType;
            row.AxleNumber = axle.AxleNumber;

            return row;
        }

        /// <summary>
        /// The measured wheels go into either the before or the adjusted pair according to the
        /// adjusted flag. The other pair holds new Wheel objects, so the column set the
        /// measurements do not fill is formatted from those blank wheels. Toe and camber use two
        /// degree decimals; max turn, caster and KPI use one.
        /// </summary>
        private ReportDataset.AxleDataRow GetWheelCriteriaValues(ReportDataset.AxleDataRow row, Wheel currentLeftWheel, Wheel currentRightWheel, bool adjusted)
        {
            ReportDataset.AxleDataRow r = row;

            Wheel beforeLeftWheel = new Wheel();
            Wheel beforeRightWheel = new Wheel();
            Wheel adjustedLeftWheel = new Wheel();
            Wheel adjustedRightWheel = new Wheel();

            if (adjusted == false)
            {
                beforeLeftWheel = currentLeftWheel;
                beforeRightWheel = currentRightWheel;
            }
            else
            {
                adjustedLeftWheel = currentLeftWheel;
                adjustedRightWheel = currentRightWheel;    
            }

            /**********************
            *TOE
            *
            *********************/
            if(vehicleCriteria.RightHandDrive == true){
                // The toe centre point comes from the right wheel when the criteria say right-hand
                // drive, and from the left wheel otherwise.
                r.PrevToeCenterPoint = FormatData(beforeRightWheel.ToeCentrePoint, true, configurationService.HomeBaseConfiguration.UnitTOE, beforeLeftWheel.RimDiameter, 2);
                r.ToeCenterPoint = FormatData(adjustedRightWheel.ToeCentrePoint, false, configurationService.HomeBaseConfiguration.UnitTOE, beforeLeftWheel.RimDiameter, 2);
            }else{
                r.PrevToeCenterPoint = FormatData(beforeLeftWheel.ToeCentrePoint, true, configurationService.HomeBaseConfiguration.UnitTOE, beforeLeftWheel.RimDiameter, 2);
                r.ToeCenterPoint = FormatData(adjustedLeftWheel.ToeCentrePoint, false, configurationService.HomeBaseConfiguration.UnitTOE, beforeLeftWheel.RimDiameter, 2);
            }

            /*****************************
            * MAX TURN                  * 
            ****************************/
            r.PrevToeMaxTurnLeft = FormatData(beforeLeftWheel.ToeMaxTurn, true, configurationService.HomeBaseConfiguration.UnitMaxWheelTurn, beforeLeftWheel.RimDiameter, 1);
            r.ToeMaxTurnLeft = FormatData(adjustedLeftWheel.ToeMaxTurn, false, configurationService.HomeBaseConfiguration.UnitMaxWheelTurn, adjustedRightWheel.RimDiameter, 1);

            r.PrevToeMaxTurnRight = FormatData(beforeRightWheel.ToeMaxTurn, true, configurationService.HomeBaseConfiguration.UnitMaxWheelTurn, beforeRightWheel.RimDiameter, 1);
            r.ToeMaxTurnRight = FormatData(adjustedRightWheel.ToeMaxTurn, false, configurationService.HomeBaseConfiguration.UnitMaxWheelTurn, adjustedRightWheel.RimDiameter, 1);

            /*****************************
            * TOE                       * 
            ****************************/
            r.PrevToeLeft = FormatData(beforeLeftWheel.Toe, true, configurationService.HomeBaseConfiguration.UnitTOE, beforeLeftWheel.RimDiameter, 2);
            r.ToeLeft = FormatData(adjustedLeftWheel.Toe, false, configurationService.HomeBaseConfiguration.UnitTOE, adjustedLeftWheel.RimDiameter, 2);

            r.PrevToeRight = FormatData(beforeRightWheel.Toe, true, configurationService.HomeBaseConfiguration.UnitTOE, beforeRightWheel.RimDiameter, 2);
            r.ToeRight = FormatData(adjustedRightWheel.Toe, false, configurationService.HomeBaseConfiguration.UnitTOE, adjustedRightWheel.RimDiameter, 2);

            /*****************************
            * CAMBER                    * 
            ****************************/
            r.PrevCamberLeft = FormatData(beforeLeftWheel.Camber, true, configurationService.HomeBaseConfiguration.UnitCamber, beforeLeftWheel.RimDiameter, 2);
            r.CamberLeft = FormatData(adjustedLeftWheel.Camber, false, configurationService.HomeBaseConfiguration.UnitCamber, adjustedLeftWheel.RimDiameter, 2);

            r.PrevCamberRight = FormatData(beforeRightWheel.Camber, true, configurationService.HomeBaseConfiguration.UnitCamber, beforeRightWheel.RimDiameter, 2);
            r.CamberRight = FormatData(adjustedRightWheel.Camber, false, configurationService.HomeBaseConfiguration.UnitCamber, adjustedRightWheel.RimDiameter, 2);

            /*****************************
            * CASTER                    * 
            ****************************/
            r.PrevCasterLeft = FormatData(beforeLeftWheel.Caster, true, configurationService.HomeBaseConfiguration.UnitCaster, beforeLeftWheel.RimDiameter, 1);
            r.CasterLeft = FormatData(adjustedLeftWheel.Caster, false, configurationService.HomeBaseConfiguration.UnitCaster, adjustedLeftWheel.RimDiameter, 1);

            r.PrevCasterRight = FormatData(beforeRightWheel.Caster, true, configurationService.HomeBaseConfiguration.UnitCaster, beforeLeftWheel.RimDiameter, 1);
            r.CasterRight = FormatData(adjustedRightWheel.Caster, false, configurationService.HomeBaseConfiguration.UnitCaster, adjustedRightWheel.RimDiameter, 1);

            /*****************************
            * KPI                    * 
            ****************************/
            r.PrevKPILeft = FormatData(beforeLeftWheel.KPI, true, configurationService.HomeBaseConfiguration.UnitKPI, beforeLeftWheel.RimDiameter, 1);
            r.KPILeft = FormatData(adjustedLeftWheel.KPI, false, configurationService.HomeBaseConfiguration.UnitKPI, adjustedLeftWheel.RimDiameter, 1);

            r.PrevKPIRight = FormatData(beforeRightWheel.KPI, true, configurationService.HomeBaseConfiguration.UnitKPI, beforeLeftWheel.RimDiameter, 1);
            r.KPIRight = FormatData(adjustedRightWheel.KPI, false, configurationService.HomeBaseConfiguration.UnitKPI, adjustedRightWheel.RimDiameter, 1);

            return r;
        }

        /// <summary>
        /// The axle is split into before and adjusted slots by the adjusted flag in the same way as
        /// the wheels. Every value is formatted in the toe unit, except toot, which uses
        /// UnitTOEOutOnTurn.
        /// </summary>
        private ReportDataset.AxleDataRow GetAxleCriteriaValues(ReportDataset.AxleDataRow row, Axle currentAxle, double wheelDiameter, bool adjusted)
        {
            Axle beforeAxle = new Axle();
            Axle adjustedAxle = new Axle();
            ReportDataset.AxleDataRow r = row;

            if (adjusted == false)
            {
                beforeAxle = currentAxle;
            }
            else
            {
                adjustedAxle = currentAxle;
            }

            /*****************************
            * TOE                       * 
            ****************************/
            r.PrevTotalToe = FormatData(beforeAxle.TotalToe, true, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter, 2);
            r.TotalToe = FormatData(adjustedAxle.TotalToe, false, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter, 2);


            /*****************************
            * OUT OF SQUARE             * 
            ****************************/
            r.PrevOutOfSquare = FormatData(beforeAxle.OutOfSquare, true, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter, 2);
            r.OutOfSquare = FormatData(adjustedAxle.OutOfSquare, false, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter, 2);

            /******************************
            * TWINSTEER                  * 
            *****************************/
            r.PrevTwinsteer = FormatData(beforeAxle.TwinSteer, true, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter, 2);
            r.Twinsteer = FormatData(adjustedAxle.TwinSteer, false, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter, 2);

            /******************************
            * TWINSTEER PLAY              * 
            *****************************/
            r.PrevTwinsteerPlay = FormatData(beforeAxle.TwinsteerPlay, true, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter, 2);
            r.TwinsteerPlay = FormatData(adjustedAxle.TwinsteerPlay, false, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter, 2);

            /*******************************
            * TOOT                         * 
            ******************************/
            r.PrevToot20Left = FormatData(beforeAxle.Toot20Left, true, configurationService.HomeBaseConfiguration.UnitTOEOutOnTurn, wheelDiameter, 1);
            r.Toot20Left = FormatData(adjustedAxle.Toot20Left, false, configurationService.HomeBaseConfiguration.UnitTOEOutOnTurn, wheelDiameter, 1);
            
            r.PrevToot20Right = FormatData(beforeAxle.Toot20Right, true, configurationService.HomeBaseConfiguration.UnitTOEOutOnTurn, wheelDiameter, 1);
            r.Toot20Right = FormatData(adjustedAxle.Toot20Right, false, configurationService.HomeBaseConfiguration.UnitTOEOutOnTurn, wheelDiameter, 1);


            /*******************************
            * AXLE OFFSET                  * 
            ******************************/
            r.PrevAxleOffset = FormatData(beforeAxle.AxlePlay, true, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter, 1);
            r.AxleOffset = FormatData(adjustedAxle.AxlePlay, false, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter, 1);

            // ShowAxleOffset follows the measured axle whatever the adjusted flag: it is true
            // unless the axle's AxlePlay is -100000.
            if (currentAxle.AxlePlay != -100000)
            {
                r.ShowAxleOffset = true;
            }
            else
            {
                r.ShowAxleOffset = false;
            }

            return r;
        }

        /// <summary>
        /// FrameId, FrameNumber and Adjustment are copied in both cases. Parallelism is formatted
        /// through FormatParallellism in the toe unit, with the measured frame in one column and a
        /// blank Frame in the other.
        /// </summary>
        private ReportDataset.AxleDataRow GetFrameCriteriaValues(ReportDataset.AxleDataRow row, Frame frame, double wheelDiameter, bool adjusted)
        {
            ReportDataset.AxleDataRow r = row;

            Frame beforeFrame = new Frame();
            Frame adjustedFrame = new Frame();

            if (adjusted == false)
            {
                beforeFrame = frame;
            }
            else
            {
                adjustedFrame = frame;
            }

            r.FrameId = frame.FrameId;
            r.FrameNumber = frame.FrameNumber;
            r.Adjustment = frame.Adjustment;


            /***********************************
            * PARALLELLISM                     * 
            **********************************/
            r.PrevParallellism = FormatParallellism(beforeFrame.Parallelism, true, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter, 2);
            r.Parallellism = FormatParallellism(adjustedFrame.Parallelism, false, configurationService.HomeBaseConfiguration.UnitTOE, wheelDiameter, 2);

            return r;
        }

        /// <summary>
        /// Every angle column gets a tiny icon. Only the camber icons depend on the axle type:
        /// types 2 and 8 get the jNSA camber pair and every other type gets the transparent ones.
        /// </summary>
        private ReportDataset.AxleDataRow GetAxleImages(ReportDataset.AxleDataRow row)
        {
            Utilities u = new Utilities();

            ReportDataset.AxleDataRow r = row;

            var pLeftCamberImg = Properties.Resource1.Tiny_Left_Camber_transp;
            var pLeftCasterImg = Properties.Resource1.Tiny_Left_Caster_transp;
            var pLeftKPIImg = Properties.Resource1.Tiny_Left_KPI_transp;
            var pLeftTurnImg = Properties.Resource1.Tiny_Left_Maxturn_transp;
            var pLeftTootImg = Properties.Resource1.Tiny_Left_TOOT_transp;

            var pTotalToeImg = Properties.Resource1.OtherSteeringNd;

            var pRightCamberImg = Properties.Resource1.Tiny_Right_Camber_transp;
            var pRightCasterImg = Properties.Resource1.Tiny_Right_Caster_transp;
            var pRightKPIImg = Properties.Resource1.Tiny_Right_KPI_transp;
            var pRightTurnImg = Properties.Resource1.Tiny_Right_Maxturn_transp;
            var pRightTootImg = Properties.Resource1.Tiny_Right_TOOT_transp;

            if (row.AxleType == 2 || row.AxleType == 8)
            {
                pLeftCamberImg = Properties.Resource1.jNSA_Camber_Left;
                pRightCamberImg = Properties.Resource1.jNSA_Camber_Right;
            }
            else
            {
                pLeftCamberImg = Properties.Resource1.Tiny_Left_Camber_transp;
                pRightCamberImg = Properties.Resource1.Tiny_Right_Camber_transp;
            }

            r.CamberLeftTinyImg = u.ImageAsByteArray(pLeftCamberImg);
            r.CasterLeftTinyImg = u.ImageAsByteArray(pLeftCasterImg);
            r.KPILeftTinyImg = u.ImageAsByteArray(pLeftKPIImg);
            r.MaxTurnLeftTinyImg = u.ImageAsByteArray(pLeftTurnImg);
            r.TOOT20LeftTinyImg = u.ImageAsByteArray(pLeftTootImg);

            r.TotalToeImg = u.ImageAsByteArray(pTotalToeImg);

            r.CamberRightTinyImg = u.ImageAsByteArray(pRightCamberImg);
            r.CasterRightTinyImg = u.ImageAsByteArray(pRightCasterImg);
            r.KPIRightTinyImg = u.ImageAsByteArray(pRightKPIImg);
            r.MaxTurnRightTinyImg = u.ImageAsByteArray(pRightTurnImg);
            r.TOOT20RightTinyImg = u.ImageAsByteArray(pRightTootImg);

            return r;
        }

        /// <summary>
        /// Each value is compared against its limits through GetDataColor, with the same
        /// before/adjusted split used by the formatting helpers. The toe centre point side is
        /// chosen by the vehicle's RightHandDrive. The Prev toot colours read the passed axle
        /// directly, and both parallelism colours read frame.Parallelism.
        /// </summary>
        private ReportDataset.AxleDataRow GetRowColors(
            ReportDataset.AxleDataRow row, 
            Axle axle,
            AxleCriteria axleCriteria, 
            Wheel currentLeftWheel, 
            Wheel currentRightWheel,
            WheelCriteria criteriaLeftWheel,
            WheelCriteria criteriaRightWheel,
            Frame frame,
            FrameCriteria frameCriteria,
            bool adjusted)
        {
            ReportDataset.AxleDataRow r = row;

            Wheel beforeLeftWheel = new Wheel();
            Wheel beforeRightWheel = new Wheel();
            Wheel adjustedLeftWheel = new Wheel();
            Wheel adjustedRightWheel = new Wheel();

            Axle beforeAxle = new Axle();
            Axle adjustedAxle = new Axle();


            if (adjusted == false)
            {
                beforeLeftWheel = currentLeftWheel;
                beforeRightWheel = currentRightWheel;
                beforeAxle = axle;
            }
            else
            {
                adjustedLeftWheel = currentLeftWheel;
                adjustedRightWheel = currentRightWheel;
                adjustedAxle = axle;
            }

            /**********************
             * 
            * TOE
             *
            *********************/
            if(vehicle.RightHandDrive == true){
                r.PrevToeCenterPointColor = GetDataColor(beforeRightWheel.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
                r.ToeCenterPointColor = GetDataColor(adjustedRightWheel.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
            }else{
                r.PrevToeCenterPointColor = GetDataColor(beforeLeftWheel.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
                r.ToeCenterPointColor = GetDataColor(adjustedLeftWheel.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
            }


            /***************************
             * TOE
             * 
             * *********************/

            r.PrevTotalToeColor = GetDataColor(beforeAxle.TotalToe, axleCriteria.MinTotalToe, axleCriteria.MaxTotalToe);
            r.TotalToeColor = GetDataColor(adjustedAxle.TotalToe, axleCriteria.MinTotalToe, axleCriteria.MaxTotalToe);

            /*****************
            * CAMBER 
            * 
            *****************/
            r.PrevCamberLeftColor = GetDataColor(beforeLeftWheel.Camber, criteriaLeftWheel.MinCamber, criteriaLeftWheel.MaxCamber);
            r.CamberLeftColor = GetDataColor(adjustedLeftWheel.Camber, criteriaLeftWheel.MinCamber, criteriaLeftWheel.MaxCamber);

            r.PrevCamberRightColor = GetDataColor(beforeRightWheel.Camber, criteriaRightWheel.MinCamber, criteriaRightWheel.MaxCamber);
            r.CamberRightColor = GetDataColor(adjustedRightWheel.Camber, criteriaRightWheel.MinCamber, criteriaRightWheel.MaxCamber);

            /*CASTER*/
            r.PrevCasterLeftColor = GetDataColor(beforeLeftWheel.Caster, criteriaLeftWheel.MinCaster, criteriaLeftWheel.MaxCaster);
            r.CasterLeftColor = GetDataColor(adjustedLeftWheel.Caster, criteriaLeftWheel.MinCaster, criteriaLeftWheel.MaxCaster);

            r.PrevCasterRightColor = GetDataColor(beforeRightWheel.Caster, criteriaRightWheel.MinCaster, criteriaRightWheel.MaxCaster);
            r.CasterRightColor = GetDataColor(adjustedRightWheel.Caster, criteriaRightWheel.MinCaster, criteriaRightWheel.MaxCaster);

            /*KPI*/
            r.PrevKPILeftColor = GetDataColor(beforeLeftWheel.KPI, criteriaLeftWheel.MinKPI, criteriaLeftWheel.MaxKPI);
            r.KPILeftColor = GetDataColor(adjustedLeftWheel.KPI, criteriaLeftWheel.MinKPI, criteriaLeftWheel.MaxKPI);

            r.PrevKPIRightColor = GetDataColor(beforeRightWheel.KPI, criteriaRightWheel.MinKPI, criteriaRightWheel.MaxKPI);
            r.KPIRightColor = GetDataColor(adjustedRightWheel.KPI, criteriaRightWheel.MinKPI, criteriaRightWheel.MaxKPI);

            /*TURN LEFT MAX*/
            r.PrevToeMaxTurnLeftColor = GetDataColor(beforeLeftWheel.ToeMaxTurn, criteriaLeftWheel.MinMaxTurnLeft, criteriaLeftWheel.MaxMaxTurnLeft);
            r.ToeMaxTurnLeftColor = GetDataColor(adjustedLeftWheel.ToeMaxTurn, criteriaLeftWheel.MinMaxTurnLeft, criteriaLeftWheel.MaxMaxTurnLeft);

            r.PrevToeMaxTurnRightColor = GetDataColor(beforeRightWheel.ToeMaxTurn, criteriaRightWheel.MinMaxTurnRight, criteriaRightWheel.MaxMaxTurnRight);
            r.ToeMaxTurnRightColor = GetDataColor(adjustedRightWheel.ToeMaxTurn, criteriaRightWheel.MinMaxTurnRight, criteriaRightWheel.MaxMaxTurnRight);

            /*TOOT*/
            r.PrevTOOT20LeftColor = GetDataColor(axle.Toot20Left, axleCriteria.MinToot20Left, axleCriteria.MaxToot20Left);
            r.TOOT20LeftColor = GetDataColor(adjustedAxle.Toot20Left, axleCriteria.MinToot20Left, axleCriteria.MaxToot20Left);

            r.PrevTOOT20RightColor = GetDataColor(axle.Toot20Right, axleCriteria.MinToot20Right, axleCriteria.MaxToot20Right);
            r.TOOT20RightColor = GetDataColor(adjustedAxle.Toot20Right, axleCriteria.MinToot20Right, axleCriteria.MaxToot20Right);
            /*END TOOT*/

            /******** TWINSTEER ********/
            r.PrevToeLeftColor = GetDataColor(beforeLeftWheel.Toe, criteriaLeftWheel.MinToe, criteriaLeftWheel.MaxToe);
            r.ToeLeftColor = GetDataColor(adjustedLeftWheel.Toe, criteriaLeftWheel.MinToe, criteriaLeftWheel.MaxToe);

            r.PrevToeRightColor = GetDataColor(beforeRightWheel.Toe, criteriaRightWheel.MinToe, criteriaRightWheel.MaxToe);
            r.ToeRightColor = GetDataColor(adjustedRightWheel.Toe, criteriaRightWheel.MinToe, criteriaRightWheel.MaxToe);

            r.PrevOutOfSquareColor = GetDataColor(beforeAxle.OutOfSquare, axleCriteria.MinOutOfSquare, axleCriteria.MaxOutOfSquare);
            r.OutOfSquareColor = GetDataColor(adjustedAxle.OutOfSquare, axleCriteria.MinOutOfSquare, axleCriteria.MaxOutOfSquare);

            r.PrevParallellismColor = GetDataColor(frame.Parallelism, frameCriteria.MinParallelism, frameCriteria.MaxParallelism);
            r.ParallellismColor = GetDataColor(frame.Parallelism, frameCriteria.MinParallelism, frameCriteria.MaxParallelism);

            return r;
        }

        /// <summary>
        /// A -100000 in the value or either limit gives "Black". Otherwise a value outside min to
        /// max gives "Red" and a value inside, bounds included, gives "Lime". Example with limits
        /// -0.5 and 0.5: 0.5 gives Lime and 0.6 gives Red.
        /// </summary>
        private string GetDataColor(double data, double min, double max)
        {
            if (min == -100000 || max == -100000 || data == -100000 || Convert.IsDBNull(data))
            {
                return "Black";
            }
            else
            {
                if (data < min || data > max)
                {
                    return "Red";
                }
                else
                {
                    return "Lime";
                }
            }
        }

        /// <summary>
        /// Returns the first criteria with a matching frame number. A null array or no match gives
        /// a new FrameCriteria carrying that frame number and -100000 arguments, so callers never
        /// receive null.
        /// </summary>
        private FrameCriteria FindFrameCriteria(FrameCriteria[] frameCriterias, int frameNumber)
        {
            if (frameCriterias != null)
            {
                foreach (FrameCriteria criteria in frameCriterias)
                {
                    if (criteria.FrameNumber == frameNumber)
                    {
                        return criteria;
                    }
                }
            }
            return new FrameCriteria(0, 0, frameNumber, -100000, -100000, "", "");
        }

        /// <summary>
        /// Returns the first criteria with a matching axle number. A null array or no match gives a
        /// new AxleCriteria carrying that axle number and -100000 for its numeric arguments, so the
        /// colour logic renders its cells Black.
        /// </summary>
        private AxleCriteria FindAxleCriteria(AxleCriteria[] axleCriterias, int axleNumber)
        {
            if (axleCriterias != null)
            {
                foreach (AxleCriteria criteria in axleCriterias)
                {
                    if (criteria.AxleNumber == axleNumber)
                    {
                        return criteria;
                    }
                }
            }
            return new AxleCriteria(0, 0, "", "", "", "", 0, axleNumber, false, 0,
                -100000, -100000, -100000, -100000, -100000,
                -100000, -100000, -100000, -100000, -100000,
                -100000, -100000, -100000, -100000, -100000,
                -100000, -100000, -100000, -100000, -100000,
                false, -100000, -100000);
        }

        /// <summary>
        /// Returns the first criteria whose RightWheel equals the requested side, so a duplicate
        /// side after the first is ignored. A null array or no match gives a new WheelCriteria for
        /// that side built with -100000 arguments.
        /// </summary>
        private WheelCriteria FindWheelCriteria(WheelCriteria[] wheelCriterias, bool rightWheel)
        {
            if (wheelCriterias != null)
            {
                foreach (WheelCriteria criteria in wheelCriterias)
                {
                    if (criteria.RightWheel == rightWheel)
                    {
                        return criteria;
                    }
                }
            }
            return new WheelCriteria(0,"", "", 0, rightWheel,
                -100000, -100000, -100000, -100000,
                -100000, -100000, -100000, -100000,
                -100000, -100000, -100000, -100000,
                -100000, -100000, -100000, -100000);
        }
    }
}
