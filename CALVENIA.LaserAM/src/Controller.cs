/*
 * Coordinates one alignment job: it loads the criteria and the stored measured and adjusted
 * frames, axles and wheels for the host's current order detail and frame/axle position, keeps them
 * in fields that callers read through properties, and writes new readings back through the data
 * layer. Data-layer position events drive FillFields, which needs Host to be set first; FillFields
 * chooses the measured or adjusted objects as the current set and recomputes frame parallelism
 * from axle out-of-square values. Objects with id 0 are unsaved placeholders filled with the
 * NoValue sentinel, and every save that creates rows adds them as a measured/adjusted pair. A
 * serial port appends incoming text to a buffer and raises DataReceived, and a stack holds
 * navigation modules.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using CALVENIA.HomeBase;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using System.Collections.Generic;

namespace CALVENIA.LaserAM
{
    /// <summary>
    /// One instance serves one plugin session. Set Host first, then call FillFields directly or let
    /// the data-layer events it subscribes to call it. Call UnbindEvents before dropping the
    /// instance so the data layer stops calling back into it.
    /// </summary>
    public class Controller
    {

        /// <summary>
        /// Sentinel meaning "no reading". It is written into every unset numeric field and compared
        /// against throughout, so it must match the value stored by the data layer.
        /// </summary>
        private int noValue = -100000;

        /// <summary>
        /// The order-detail store and the detail record for the host's current order detail id.
        /// Both FillFields and PopulateCriteriaObjects refresh them.
        /// </summary>
        private IOrderDetails iOrderDetails;
        private OrderDetail orderDetail;
        private Order           order;
        private Vehicle         vehicle;
        /// <summary>
        /// The criteria chain loaded by PopulateCriteriaObjects: vehicle criteria, its frame
        /// criteria, the current frame's criteria and axle criteria, the current axle's criteria
        /// and wheel criteria, and the left and right wheel criteria chosen from those.
        /// </summary>
        private VehicleCriteria vehicleCriteria;
        private FrameCriteria[] frameCriterias;
        private FrameCriteria   frameCriteria;
        private AxleCriteria[]  axlesCriteria;
        private AxleCriteria    axleCriteria;
        private WheelCriteria[] wheelsCriteria;
        private WheelCriteria   leftWheelCriteria;
        private WheelCriteria   rightWheelCriteira;

        /// <summary>
        /// configurationService is fetched only inside FillFields, so OpenPort needs a completed
        /// FillFields for a valid order detail first.
        /// </summary>
        private IConfigurationService configurationService;
        private IPluginHost           iPluginHost    ;         
        /// <summary>
        /// Both come from the Host setter, and every read and write of frames, axles and wheels
        /// goes through iDataLayer.
        /// </summary>
        private IDataLayer            iDataLayer     ;           

        /// <summary>
        /// Measured and adjusted wheels of the current axle. The current pair refers to one of
        /// these two pairs, chosen by SetCurrentValues or the save methods, so a change made
        /// through CurrentLeftWheel changes the same object that the Update methods then write.
        /// </summary>
        private Wheel           measuredLeftWheel;
        private Wheel           measuredRightWheel;
        private Wheel           adjustedLeftWheel;
        private Wheel           adjustedRightWheel;
        private Wheel           currentLeftWheel;
        private Wheel           currentRightWheel;

        /// <summary>
        /// Steering-axle pair set by CheckFirstAxleMeasured. Each stays a sentinel placeholder
        /// unless a stored axle with AxleType 0 and a set total toe is found.
        /// </summary>
        private Axle            measuredSteeringAxle;
        private Axle            adjustedSteeringAxle;

        /// <summary>
        /// Set together with the current wheels and axle. SaveFrameWithMissingDistance writes its
        /// computed distance into whichever frame this refers to.
        /// </summary>
        private Frame           currentFrame;
        private Axle            currentAxle;

        /// <summary>
        /// Frames of the current order detail, loaded with type argument 0 for measured and 1 for
        /// adjusted. Several methods index them by CurrentFrameNumber - 1, which works only when
        /// frame numbers run 1, 2, 3 in array order.
        /// </summary>
        private Frame[]         measuredFrames;
        private Frame[]         adjustedFrames;

        /// <summary>
        /// Axles of the current measured and adjusted frame. CheckForParallellism reloads both, and
        /// the order-detail handler sets them to null before reloading.
        /// </summary>
        private Axle[]          measuredAxles;
        private Axle[]          adjustedAxles;

        /// <summary>
        /// The measured and adjusted axle whose AxleNumber equals CurrentAxleNumber, or id-0
        /// placeholders from EmptyAxle.
        /// </summary>
        private Axle            measuredAxle;    
        private Axle            adjustedAxle;   
        private Frame           measuredFrame;  
        private Frame           adjustedFrame;

        /// <summary>
        /// Taken from the stored measured left wheel's RimDiameter in FillFields and passed to
        /// every wheel the Add and Save methods create. It keeps its previous value when no left
        /// wheel is found.
        /// </summary>
        private double          wheelDiameter;
        /// <summary>
        /// The images for the current axle are set by SetMainAndMiniAxle; the stacked picture of
        /// all axles comes from CreateVehicleImage.
        /// </summary>
        private Image           miniAxleImage;
        private Image           bigAxleImage;
        private Image           vehicleImage;

        /// <summary>
        /// Axle numbers of the measured axles in the current frame. FillFields recreates the list
        /// and ErrorCheck fills it; FillFields then uses it to decide whether the current axle has
        /// stored data.
        /// </summary>
        private List<int>       measuredAxlesOfAllAxles;

        // Variable to check if measuring is - this is used to filter events
        private bool         measuringInProgress;   

        /// <summary>
        /// Raised after the controller has reloaded itself, so subscribers read fresh property
        /// values.
        /// </summary>
        public event OrderDetailsPositionChangedEventHandler orderDetailsPositionChanged;   
        public event FrameOrAxleChangedEventHandler frameOrAxleChanged;      
        /// <summary>
        /// Raised only by FireRadioButtonMeasureToggleEvent; the controller itself does not react
        /// to it.
        /// </summary>
        public event EventHandler OnRadioButtonMeasureToggle;

        /// <summary>
        /// Command service from the host. AddAxle and SaveAxle run a command string through it
        /// after writing axles.
        /// </summary>
        private ICommandService icmdsrv;

        /// <summary>
        /// The serialPort field initializer runs before this body, so the port object exists when
        /// the handler is attached. The port stays closed until OpenPort.
        /// </summary>
        public Controller()
        {
            FirstAxleMeasured = false;
            serialPort.DataReceived += serialPort_DataReceived;
        }

        /// <summary>
        /// Raised from serialPort_DataReceived, which SerialPort calls on a worker thread. Handlers
        /// that touch Windows Forms controls therefore have to marshal to the UI thread.
        /// </summary>
        public event EventHandler DataReceived;

        /// <summary>
        /// Serial Port related members
        /// </summary>
        private System.IO.Ports.SerialPort serialPort = new System.IO.Ports.SerialPort();
        /// <summary>
        /// Accumulates every received chunk. Nothing in the controller clears it, so a reader takes
        /// SerialData and sets it back to reset the buffer.
        /// </summary>
        private string Serialbuffer;
        #region Serial Port
        // To handle received data
        private void serialPort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            // ReadExisting returns only what is in the receive buffer at that moment, so one
            // message can arrive split across several events. Appending keeps the pieces together
            // for the reader.
            Serialbuffer += serialPort.ReadExisting();
            FireDataReceivedEvent();
        }
        public void FireDataReceivedEvent()
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot leave a null delegate to invoke.
            EventHandler handler = DataReceived;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }
        // To send data to the laser
        public void SendSerialData(string data)
        {
            // When the port is closed, the data is dropped without error or notice.
            if (serialPort.IsOpen)
            {
                serialPort.Write(data);
            }
        }

        /// <summary>
        /// Needs configurationService, which only FillFields sets. SerialPort.Open throws if the
        /// port does not exist, is in use by another process, or is already open on this object.
        /// </summary>
        public void OpenPort()
        {
            // The remote control's port and speed are the host's SerialPort1 settings.
            serialPort.PortName = configurationService.HomeBaseConfiguration.SerialPort1;
            serialPort.BaudRate = configurationService.HomeBaseConfiguration.SerialPort1Baud;
            serialPort.Open();
        }

        public void ClosePort()
        {
            serialPort.Close();
        }

        public bool IsPortOpen
        {
            get
            {
                return serialPort.IsOpen;
            }
        }

        /// <summary>
        /// Read-and-reset point for the receive buffer. Setting it replaces the accumulated text,
        /// which is how a consumer empties it after parsing.
        /// </summary>
        public string SerialData
        {
            get
            {
                return Serialbuffer;
            }
            set
            {
                Serialbuffer = value;
            }
        }
        #endregion

        // Fill Members
        public void FillFields()
        {
            // Reloads every field for the host's current order detail. The list is recreated first
            // because ErrorCheck adds to it. The steps then run in a fixed order. ErrorCheck fixes
            // the frame/axle numbers and loads measuredFrames. PopulateCriteriaObjects loads the
            // criteria that the axle counts and images read. The frame and axle lookups fill the
            // measured and adjusted objects, CheckForParallellism reloads the axle arrays, and
            // SetCurrentValues and CheckFirstAxleMeasured read the final objects.
            measuredAxlesOfAllAxles = new List<int>();

            this.iOrderDetails = iDataLayer.OrderDetails;
            // Find runs even when the id is negative; its result is used only inside the guarded
            // block below.
            this.orderDetail   = iOrderDetails.Find( iPluginHost.CurrentOrderDetailId );

            // An id of 0 passes this check but not the positive-id check in
            // PopulateCriteriaObjects, so for id 0 the criteria fields keep the values from an
            // earlier load.
            if( iPluginHost.CurrentOrderDetailId > -1 )
            {
                // Error Check
                this.CurrentAxleNumber = iDataLayer.CurrentAxleNumber;
                this.CurrentFrameNumber = iDataLayer.CurrentFrameNumber;
                this.ErrorCheck();

                // Values
                this.PopulateCriteriaObjects();
            
                // Set Current


                this.order          = iDataLayer.Orders.Find( iPluginHost.CurrentOrderId );
                // Requires the order to be found, since its VehicleId is read directly from the
                // result.
                this.vehicle        = iDataLayer.Vehicles.Find( order.VehicleId );
            
                configurationService = iPluginHost.ServiceManager.Service<IConfigurationService>();

                // Counts over axlesCriteria, which PopulateCriteriaObjects has just loaded for the
                // current frame.
                this.CountNonSteeringAndSteeringAxles();

                // Set one time criterias
                vehicleImage = this.CreateVehicleImage();

                // Frames
                if( this.measuredFrames.Length != 0 )
                {
                    // When frames are stored, the measured frame for the current number is taken
                    // and its adjusted partner found. Otherwise placeholder frames are built for
                    // the current frame number.
                    UpDateMeasuredAndAdjustedFrame();
                }
                else
                {
                    EmptyFrame();
                }

                // Axles
                if (measuredAxlesOfAllAxles.Contains(CurrentAxleNumber))
                {
                    foreach (Axle axle in measuredAxles)
                    {
                        if (axle.AxleNumber == CurrentAxleNumber)
                        {
                            measuredAxle = axle;
                        }
                    }
                
                    // Get the wheels
                    measuredLeftWheel = iDataLayer.Wheels.FindWheelByAxleAndSide(measuredAxle.AxleId, false);
                    measuredRightWheel = iDataLayer.Wheels.FindWheelByAxleAndSide(measuredAxle.AxleId, true);
                    // Without a stored left wheel, all four wheels become placeholders and then
                    // the right wheel just found is put back. If that was null too, the
                    // placeholder stays. Example: with only a measured right wheel stored,
                    // measuredLeftWheel becomes a placeholder while measuredRightWheel stays the
                    // stored row.
                    if (measuredLeftWheel == null)
                    {
                        Wheel storedRightWheel = measuredRightWheel;
                        EmptyWheels();
                        measuredRightWheel = storedRightWheel ?? measuredRightWheel;
                    }
                    else
                    {
                        wheelDiameter = measuredLeftWheel.RimDiameter;
                    }
                    
                    // Get the adjusted axles for the proper frame
                    adjustedAxles = iDataLayer.Axles.FindAxles(measuredFrame.FrameId + 1);
                    
                    // Get the adjusted Axle with the same number, and its Wheels
                    foreach (Axle axle in adjustedAxles)
                    {
                        if(axle.AxleNumber == CurrentAxleNumber)
                        {
                            adjustedAxle = axle;
                        }
                    }

                    // Get the Frame Index is always +1 then measured Frame
                    adjustedFrame = iDataLayer.Frames.Find(measuredFrame.FrameId + 1);
                    // When no adjusted left wheel is stored, the existing adjustedLeftWheel is
                    // kept only if the measured left wheel is an id-0 placeholder, which means
                    // EmptyWheels has just made the adjusted one a placeholder too. In every other
                    // case it becomes null.
                    adjustedLeftWheel = iDataLayer.Wheels.FindWheelByAxleAndSide(adjustedAxle.AxleId, false) ?? (measuredLeftWheel.WheelId == 0 ? adjustedLeftWheel : null);
                    adjustedRightWheel = iDataLayer.Wheels.FindWheelByAxleAndSide(adjustedAxle.AxleId, true);
                }
                else
                {
                    // The current axle is not stored, so the measured and adjusted axle and all
                    // four wheels become id-0 placeholders. Later saves then create real rows for
                    // them.
                    EmptyAxle();
                    EmptyWheels();
                }

                // Check for Parallellism
                this.CheckForParallellism();

                // Set Currents
                this.SetCurrentValues();

                // Reads measuredAxles and adjustedAxles as CheckForParallellism just reloaded
                // them.
                CheckFirstAxleMeasured();
            }
        }

        /// <summary>
        /// Updates the measured and adjusted frame.
        /// </summary>
        public void UpDateMeasuredAndAdjustedFrame()
        {
            // Set the correct measured frame
            if (measuredFrames.Length != 0)
            {
                // Index CurrentFrameNumber - 1 maps frame 1 to the first element. A frame number
                // beyond the array length throws IndexOutOfRangeException.
                measuredFrame = measuredFrames[CurrentFrameNumber - 1];

                // get the adjusted frame for the measured frame
                adjustedFrames = iDataLayer.Frames.FindFrames(orderDetail.OrderDetailId, 1);

                foreach (Frame checkFrame in adjustedFrames)
                {
                    if (checkFrame.FrameNumber == CurrentFrameNumber)
                    {
                        adjustedFrame = checkFrame;
                    }
                }
            }
        }

        /// <summary>
        /// Chécks for the parallelism - only uses measured axles
        /// </summary>
        private void CheckForParallellism()
        {

            // Works out frame parallelism as the spread between the highest and lowest axle
            // out-of-square value. The first pass uses measured values only and saves to
            // measuredFrame. The second pass replaces each measured value with the adjusted value
            // of the same axle number when one is set, and saves to adjustedFrame. Example:
            // measured axles 1, 2, 3 with 1.0, -0.5 and the sentinel, plus adjusted axle 2 at 0.2.
            // The first pass gives 1.0 - (-0.5) = 1.5; the second uses 1.0 and 0.2 and gives 0.8;
            // axle 3 is left out of both.
            double min = 0;
            double max = 0;
            double parallelism = 0;

            // Both arrays start empty. With no frames the loops below run zero times and neither
            // frame is saved.
            measuredAxles = new Axle[0];
            adjustedAxles = new Axle[0];

            // Fill the measured axles
            if (measuredFrames.Length != 0)
            {
                measuredAxles = iDataLayer.Axles.FindAxles(measuredFrames[CurrentFrameNumber - 1].FrameId);
            }

            // Fill the adjusted axles
            if (adjustedFrames != null && adjustedFrames.Length != 0)
            {
                // Adjusted frames are picked by array position here, while
                // UpDateMeasuredAndAdjustedFrame matches them by FrameNumber. The two agree when
                // the array is ordered by frame number.
                adjustedAxles = iDataLayer.Axles.FindAxles(adjustedFrames[CurrentFrameNumber - 1].FrameId);
            }

            List<double> outOfSquareValues = new List<double>();
            double outOfSquareValue = 0;
            bool checkAdjusted = false;

            // Handle Measured
            foreach (Axle axle in measuredAxles)
            {
                if (axle.OutOfSquare != noValue)
                {
                    outOfSquareValue = axle.OutOfSquare;
                    outOfSquareValues.Add(outOfSquareValue);
                }
            }
            
            // Skip min/ max - too many axles
            if (outOfSquareValues.Count > 1)
            {
                min = outOfSquareValues.Min();
                max = outOfSquareValues.Max();

                parallelism = GetDifference(min, max);

                // The value goes into the in-memory measuredFrame and is then saved. When
                // measuredFrame is an id-0 placeholder, SaveFrame adds a fresh set of frame pairs
                // instead of updating.
                measuredFrame.Parallelism = parallelism;
                SaveFrame( measuredFrame );
            }

            // Handle Measured and Adjusted
            outOfSquareValues.Clear();
            foreach( Axle axle in measuredAxles )
            {
                // Get measured
                if (axle.OutOfSquare != noValue)
                {
                    outOfSquareValue = axle.OutOfSquare;
                }
                else
                {
                    outOfSquareValue = noValue;
                }

                // Get the adjusted on top
                foreach( Axle adjusted in adjustedAxles )
                {
                    // Adjusted axles are matched by AxleNumber, so an adjusted axle with no
                    // measured counterpart never contributes.
                    if (axle.AxleNumber == adjusted.AxleNumber && adjusted.OutOfSquare != noValue)
                    {
                        // Once set, the flag stays true for the rest of the loop, so a single
                        // adjusted value anywhere is enough to save the adjusted parallelism.
                        checkAdjusted = true;
                        outOfSquareValue = adjusted.OutOfSquare;
                    }
                }

                if (outOfSquareValue != noValue)
                {
                    outOfSquareValues.Add(outOfSquareValue);
                }
            }

            // Skip min and max - not enough axles loaded
            if (checkAdjusted && outOfSquareValues.Count > 1)
            {
                min = outOfSquareValues.Min();
                max = outOfSquareValues.Max();

                parallelism = GetDifference(min, max);

                adjustedFrame.Parallelism = parallelism;
                SaveFrame(adjustedFrame);
            }
        }

        private double GetDifference(double min, double max)
        {
            // When min is no greater than max, as both callers guarantee through Min and Max,
            // every branch reduces to max - min after rounding. Example: min -1.24 and max 0.86
            // round to -1.2 and 0.9, giving 1.2 + 0.9 = 2.1. Min -2.0 and max -0.5 give |-2.0 -
            // (-0.5)| = 1.5.
            double parallelism = 0;

            // round off
            min = System.Math.Round(min, 1, MidpointRounding.ToEven);
            max = System.Math.Round(max, 1, MidpointRounding.ToEven);

            // Min is negative - Max is positive
            if (min <= 0 && max >= 0)
            {
                parallelism = System.Math.Abs(min) + max;
            }

            // Min is negative - Max is negative
            if (min <= 0 && max <= 0)
            {
                parallelism = min - max;
            }

            // Min is positive - Max is positive
            if (min >= 0 && max >= 0)
            {
                parallelism = max - min;
            }

            // Abs turns the negative result of the both-negative branch into a positive spread.
            return System.Math.Abs(parallelism);
        }

        #region Calculation Methods

        /// <summary>
        /// Populates the criteria objects for the selection list and fames overview.
        /// </summary>
        internal void PopulateCriteriaObjects()
        {
            // Runs only for a positive order detail id. The chain is loaded top-down: vehicle
            // criteria, then its frame criteria, the one for the current frame, its axle criteria,
            // the one for the current axle, its wheel criteria, and finally left and right. Each
            // Find helper returns an id-0 placeholder when nothing matches, so the chain continues
            // with id 0 instead of stopping on null.
            if (iPluginHost.CurrentOrderDetailId > 0)
            {
                // prevent out of bounds errors
                if ( iDataLayer.CurrentFrameNumber < 1 )
                {
                    // A frame number below 1 would make the frame lookup miss. The lookups below
                    // read iDataLayer.CurrentFrameNumber again after this reset.
                    iDataLayer.SetFrameAndAxle(1, 1);
                }

                // Load the criteria objects
                iOrderDetails = iDataLayer.OrderDetails;
                orderDetail = iOrderDetails.Find(iPluginHost.CurrentOrderDetailId);

                // Requires orderDetail to be found and its vehicle criteria to exist, because both
                // results are dereferenced directly.
                vehicleCriteria = iDataLayer.VehiclesCriteria.Find(orderDetail.VehicleCriteriaId);
                frameCriterias = iDataLayer.FramesCriteria.FindByVehicle(vehicleCriteria.VehicleCriteriaId);

                frameCriteria = FindFrameCriteria(frameCriterias, iDataLayer.CurrentFrameNumber);
                axlesCriteria = iDataLayer.AxlesCriteria.FindByFrame(frameCriteria.FrameCriteriaId);

                axleCriteria = FindAxleCriteria(axlesCriteria, iDataLayer.CurrentAxleNumber);
                wheelsCriteria = iDataLayer.WheelsCriteria.FindByAxleCriteria(axleCriteria.AxleCriteriaId);

                leftWheelCriteria = FindWheelCriteria(wheelsCriteria, false);
                rightWheelCriteira = FindWheelCriteria(wheelsCriteria, true);

                // Picks the mini and big images for the current axle from its type and driven
                // flag.
                SetMainAndMiniAxle(axleCriteria.AxleType, axleCriteria.Driven);
            }
        }

        // Counts if Non steering, and steering axles are loaded.
        private void CountNonSteeringAndSteeringAxles()
        {
            // Resets both totals and counts over every axle criteria of the current frame.
            // AxleType values outside 0, 1, 4 and 5 add to CountedNonSteeringAxles. Values 0, 1
            // and 3 add to NumberOfSteeringAxles. So type 3 counts in both totals, and types 4 and
            // 5 in neither. Example: types 0, 2, 3 give 2 non-steering and 2 steering.
            CountedNonSteeringAxles = 0;
            NumberOfSteeringAxles = 0;

            foreach (AxleCriteria axle in axlesCriteria)
            {
                if (axle.AxleType != 0
                    && axle.AxleType != 1
                    && axle.AxleType != 5
                    && axle.AxleType != 4)
                {
                    CountedNonSteeringAxles++;
                }

                // Count the steering axles
                if( 
                      axle.AxleType == 0
                   || axle.AxleType == 1
                   || axle.AxleType == 3
                  )
                {
                    NumberOfSteeringAxles++;
                }
            }
        }

        private void EmptyFrame()
        {
            // Builds id-0 measured and adjusted frames for the current frame number, but only when
            // no frames are stored. The id 0 makes the save methods call AddFrame. Overall pitman
            // is the only field set to the sentinel; the rest start at 0 or false. A ScaleDist of
            // 0 makes FrontToRearScaleDistance return the sentinel for trailers.
            if (measuredFrames.Length == 0)
            {
                measuredFrame = new Frame(0, 0, 0,
                                    CurrentFrameNumber,
                                    0,          // Steering Wheel
                                    0,          // Scale Dist
                                    0,          // Parallelism
                                    0,          // Fifth Wheel Adjustment
                                    noValue,    // Overall Pitman
                                    0,          // Pitman Arm Play
                                    0,          // Knuckle Box Play
                                    0,          // Toe Centre Point
                                    0,          // Tilt Angle
                                    0,          // Steering Box Play
                                    0,          // Twinsteer Position
                                    false,      // Ready For Invoicing
                                    false);     // Vinyl Stripe Trailer

                adjustedFrame = new Frame(0, 0, 0,
                                    CurrentFrameNumber,
                                    0,          // Steering Wheel
                                    0,          // Scale Dist
                                    0,          // Parallelism
                                    0,          // Fifth Wheel Adjustment
                                    noValue,    // Overall Pitman
                                    0,          // Pitman Arm Play
                                    0,          // Knuckle Box Play
                                    0,          // Toe Centre Point
                                    0,          // Tilt Angle
                                    0,          // Steering Box Play
                                    0,          // Twinsteer Position
                                    false,      // Ready For Invoicing
                                    false);     // Vinyl Stripe Trailer
            }
        }

        private void EmptyAxle()
        {
            // The placeholders carry the current axle number and the type and driven flag from
            // axleCriteria, so axleCriteria must already be loaded. Every reading is the sentinel
            // and both ids are 0, which the save and update methods test to choose between adding
            // and updating.
            measuredAxle = new Axle(0, 0,
                                    this.CurrentAxleNumber,
                                    axleCriteria.AxleType,  // Axle Type
                                    noValue,                   // Total toe
                                    noValue,                   // Toot 20 left
                                    noValue,                   // Toot 20 right
                                    noValue,                   // Toot max left
                                    noValue,                   // Toot max right
                                    noValue,                   // Out Of Square
                                    noValue,
                                    noValue,
                                    noValue,                   // Twinsteer
                                    noValue,                   // Twinsteer play
                                    noValue,                   // Axle play
                                    axleCriteria.Driven);   // Driven

            adjustedAxle = new Axle(0, 0,
                                    this.CurrentAxleNumber,
                                    axleCriteria.AxleType,  // Axle Type
                                    noValue,                   // Total toe
                                    noValue,                   // Toot 20 left
                                    noValue,                   // Toot 20 right
                                    noValue,                   // Toot max left
                                    noValue,                   // Toot max right
                                    noValue,                   // Out Of Square
                                    noValue,
                                    noValue,
                                    noValue,                   // Twinsteer
                                    noValue,                   // Twinsteer play
                                    noValue,                   // Axle play
                                    axleCriteria.Driven);   // Driven
        }

        private void EmptyWheels()
        {
            // Replaces all four wheels with id-0 placeholders whose readings are all the sentinel.
            // Every placeholder passes false for the side flag; stored wheels get their side from
            // the Add calls. The id 0 makes the wheel save and update methods add rows, and the
            // sentinel Toe keeps SetCurrentValues on the measured set.
            measuredLeftWheel = new Wheel(0, 0,
                                    false,                      // Right Wheel
                                    noValue,                       // Tot Left
                                    noValue,                       // Max Left
                                    noValue,                       // Max Right
                                    noValue,                       // Rim Diameter
                                    noValue,                       // toe
                                    noValue,                       // toe weight
                                    noValue,                       // toe mod
                                    noValue,                       // toe radius
                                    noValue,                       // toe centre point
                                    noValue,                       // toe max turn
                                    noValue,                       // Camber
                                    noValue,                       // Too 20 cross
                                    noValue,                       // too max cross
                                    noValue,                       // Step steer
                                    noValue,                       // Step camber
                                    noValue,                       // KPI
                                    noValue,                       // Caster
                                    noValue,                       // Front distance
                                    noValue,                       // Back distance
                                    noValue,                       // RTZ
                                    noValue,                       // LTZ
                                    noValue,                       // Camber Cross
                                    noValue,                       // Camber Max Cross
                                    noValue,                       // Obstacle
                                    noValue,                       // FrontScale
                                    noValue,                       // RearScale
                                    noValue,                       // Toot Left
                                    noValue,                       // Toot Right
                                    noValue);                      // toe compared to line

            adjustedLeftWheel = new Wheel(0, 0,
                                    false,                      // Right Wheel
                                    noValue,                       // Tot Left
                                    noValue,                       // Max Left
                                    noValue,                       // Max Right
                                    noValue,                       // Rim Diameter
                                    noValue,                       // toe
                                    noValue,                       // toe weight
                                    noValue,                       // toe mod
                                    noValue,                       // toe radius
                                    noValue,                       // toe centre point
                                    noValue,                       // toe max turn
                                    noValue,                       // Camber
                                    noValue,                       // Too 20 cross
                                    noValue,                       // too max cross
                                    noValue,                       // Step steer
                                    noValue,                       // Step camber
                                    noValue,                       // KPI
                                    noValue,                       // Caster
                                    noValue,                       // Front distance
                                    noValue,                       // Back distance
                                    noValue,                       // RTZ
                                    noValue,                       // LTZ
                                    noValue,                       // Camber Cross
                                    noValue,                       // Camber Max Cross
                                    noValue,                       // Obstacle
                                    noValue,                       // FrontScale
                                    noValue,                       // RearScale 
                                    noValue,                       // Toot Left
                                    noValue,                       // Toot Right
                                    noValue);                      // toe compared to line

            measuredRightWheel = new Wheel(0, 0,
                                    false,                      // Right Wheel
                                    noValue,                       // Tot Left
                                    noValue,                       // Max Left
                                    noValue,                       // Max Right
                                    noValue,                       // Rim Diameter
                                    noValue,                       // toe
                                    noValue,                       // toe weight
                                    noValue,                       // toe mod
                                    noValue,                       // toe radius
                                    noValue,                       // toe centre point
                                    noValue,                       // toe max turn
                                    noValue,                       // Camber
                                    noValue,                       // Too 20 cross
                                    noValue,                       // too max cross
                                    noValue,                       // Step steer
                                    noValue,                       // Step camber
                                    noValue,                       // KPI
                                    noValue,                       // Caster
                                    noValue,                       // Front distance
                                    noValue,                       // Back distance
                                    noValue,                       // RTZ
                                    noValue,                       // LTZ
                                    noValue,                       // Camber Cross
                                    noValue,                       // Camber Max Cross
                                    noValue,                       // Obstacle
                                    noValue,                       // FrontScale
                                    noValue,                       // RearScale
                                    noValue,                       // Toot Left
                                    noValue,                       // Toot Right
                                    noValue);                      // toe compared to line

            adjustedRightWheel = new Wheel(0, 0,
                                    false,                      // Right Wheel
                                    noValue,                       // Tot Left
                                    noValue,                       // Max Left
                                    noValue,                       // Max Right
                                    noValue,                       // Rim Diameter
                                    noValue,                       // toe
                                    noValue,                       // toe weight
                                    noValue,                       // toe mod
                                    noValue,                       // toe radius
                                    noValue,                       // toe centre point
                                    noValue,                       // toe max turn
                                    noValue,                       // Camber
                                    noValue,                       // Too 20 cross
                                    noValue,                       // too max cross
                                    noValue,                       // Step steer
                                    noValue,                       // Step camber
                                    noValue,                       // KPI
                                    noValue,                       // Caster
                                    noValue,                       // Front distance
                                    noValue,                       // Back distance
                                    noValue,                       // RTZ
                                    noValue,                       // LTZ
                                    noValue,                       // Camber Cross
                                    noValue,                       // Camber Max Cross
                                    noValue,                       // Obstacle
                                    noValue,                       // FrontScale
                                    noValue,                       // RearScale
                                    noValue,                       // Toot Left
                                    noValue,                       // Toot Right
                                    noValue);                      // toe compared to line
        }
        #endregion

        /// <summary>
        /// Valutes the errors to be displayed
        /// </summary>
        private void ErrorCheck()
        {
            // An axle number of -1 only resets the data layer. The local CurrentAxleNumber stays
            // -1 unless the frame check below also fires.
            if (CurrentAxleNumber == -1)
            {
                iDataLayer.SetFrameAndAxle(1, 1);
            }

            // Prevent out of bound exceptions
            if (CurrentFrameNumber < 1)
            {
                // The data layer and both local numbers are reset together, so the indexing below
                // uses frame 1.
                iDataLayer.SetFrameAndAxle(1, 1);
                CurrentFrameNumber = 1;
                CurrentAxleNumber = 1;
            }

            // Measured frames (type 0) for the order detail. This array also drives the frame
            // branch in FillFields and the parallelism passes.
            measuredFrames = iDataLayer.Frames.FindFrames(this.iPluginHost.CurrentOrderDetailId, 0);

            if (measuredFrames.Length != 0)
            {
                // This indexes by CurrentFrameNumber after the frame reset above.
                measuredAxles = iDataLayer.Axles.FindAxles(measuredFrames[CurrentFrameNumber - 1].FrameId);

                //Fill the List with the measured axles
                foreach (Axle axle in measuredAxles)
                {
                    // Adds to the list that FillFields creates before calling this method.
                    measuredAxlesOfAllAxles.Add(axle.AxleNumber);
                }

            }
            else
            {
                // With no stored frames, the frame, axle and wheels all become placeholders.
                // EmptyAxle reads axleCriteria, which at this point still comes from the previous
                // criteria load.
                EmptyFrame();
                EmptyAxle();
                EmptyWheels();
            }
        }

        #region Properties

        /// <summary>
        /// Gets the calculated front to rear scale distance.
        /// </summary>
        /// <value>The compensated front to rear scale distance.</value>
        public double FrontToRearScaleDistance
        {
            get
            {
                // Starts at the sentinel. Trailers use the measured frame's own ScaleDist when it
                // is set and nonzero. Other vehicles use the criteria length, and only if that is
                // 0 fall back to parsing the frame criteria comment in the current culture.
                // TryParse writes 0 when the text is not a number, so a comment such as "abc"
                // yields 0 rather than the sentinel, while "8500" yields 8500.
                double distance = this.noValue;
                
                if (vehicle.VehicleType == (int)VehicleTypes.Trailer)
                {
                    if (measuredFrame.ScaleDist != NoValue && measuredFrame.ScaleDist != 0 )
                    {
                        distance = measuredFrame.ScaleDist;
                    }

                }
                else if (vehicleCriteria.Length != 0)
                {
                    distance = vehicleCriteria.Length;
                }
                else
                {
                    double.TryParse(frameCriteria.Comment, out distance);
                }

                return distance;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [save against measure].
        /// </summary>
        /// <value><c>true</c> if [save against measure]; otherwise, <c>false</c>.</value>
        public bool SaveAgainstMeasure { get; set; }
        /// <summary>
        /// Set only by CheckFirstAxleMeasured: true when a stored measured axle of AxleType 0 has a
        /// total toe.
        /// </summary>
        public bool FirstAxleMeasured { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether [measuring in progress].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [measuring in progress]; otherwise, <c>false</c>.
        /// </value>
        public bool MeasuringInProgress
        {
            get { return measuringInProgress; }
            set { measuringInProgress = value; }
        }

        /// <summary>
        /// Gets or sets the amount of Axles without AxleTypes Steering
        /// </summary>
        public int CountedNonSteeringAxles { get; private set; }
        
        /// <summary>
        /// Gets or sets the amount of steering axles
        /// </summary>
        public int NumberOfSteeringAxles { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether [adjust against front scale].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [adjust against front scale]; otherwise, <c>false</c>.
        /// </value>
        public bool AdjustAgainstFrontScale { get; set; }

        /// <summary>
        /// Gets or sets the changed zero scale value.
        /// </summary>  
        /// <value>The changed zero scale value.</value>
        public double ChangedZeroScaleValue { get; set; }       

        /// <summary>
        /// Gets or sets the target total toe.
        /// </summary>
        /// <value>The target total toe.</value>
        public double TargetTotalToe { get; set; }
       
        /// <summary>
        /// Gets or sets the distance axle to front scale.
        /// </summary>
        /// <value>The distance axle to front scale.</value>
        public double DistanceAxleToFrontScale { get; set; }

        /// <summary>
        /// Gets or sets the target out of square.
        /// </summary>
        /// <value>The target out of square.</value>
        public double TargetOutOfSquare { get; set; }

        /// <summary>
        /// Gets or sets the first axle to scale distance.
        /// </summary>
        /// <value>The first axle to scale distance.</value>
        public double FirstAxleToScaleDistance { get; set; }

        /// <summary>
        /// Gets or sets the second axle to scale distance.
        /// </summary>
        /// <value>The second axle to scale distance.</value>
        public double SecondAxleToScaleDistance { get; set; }

        /// <summary>
        /// Gets the non value default value.
        /// </summary>
        /// <value>The non value default value.</value>
        public int NoValue
        {
            get { return noValue; }
        }

        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        /// <value>-
        /// The mode.
        /// </value>
        public LaserAMMode Mode { get; set; }
      
        /// <summary>
        /// Gets the order.
        /// </summary>
        /// <value>The order.</value>
        public Order Order
        {
            get { return order; }
        }

        /// <summary>
        /// Gets the measured axles.
        /// </summary>
        /// <value>The measured axles.</value>
        public Axle[] MeasuredAxles
        {
            // The array object is replaced on every CheckForParallellism run and is briefly null
            // during an order-detail change. Callers therefore read the property again instead of
            // keeping the array.
            get { return measuredAxles; }
        }

        /// <summary>
        /// Gets the adjusted axles.
        /// </summary>
        /// <value>The adjusted axles.</value>
        public Axle[] AdjustedAxles
        {
            get { return adjustedAxles; }
        }

        /// <summary>
        /// Gets the vehicle.
        /// </summary>
        /// <value>The vehicle.</value>
        public Vehicle Vehicle
        {
            get { return vehicle; }
        }

        /// <summary>
        /// Gets the configuration service.
        /// </summary>
        /// <value>The configuration service.</value>
        public IConfigurationService ConfigurationService
        {
            get { return configurationService; }
        }

        /// <summary>
        /// Gets the big axle image.
        /// </summary>
        /// <value>The big axle image.</value>
        public Image BigAxleImage
        {
            get { return bigAxleImage; }
        }

        /// <summary>
        /// Gets the mini axle image.
        /// </summary>
        /// <value>The mini axle image.</value>
        public Image MiniAxleImage
        {
            get { return miniAxleImage; }
        }

        /// <summary>
        /// Gets the vehicle image.
        /// </summary>
        /// <value>The vehicle image.</value>
        public Image VehicleImage
        {
            get { return vehicleImage; }
        }

        /// <summary>
        /// Gets the axle criteria.
        /// </summary>
        /// <value>The axle criteria.</value>
        public AxleCriteria AxleCriteria
        {
            get { return axleCriteria; }
        }

        /// <summary>
        /// Gets the axles criteria.
        /// </summary>
        /// <value>The axles criteria.</value>
        public AxleCriteria[] AxlesCriteria
        {
            get { return axlesCriteria; }
        }

        /// <summary>
        /// Gets the frame criteira.
        /// </summary>
        /// <value>The frame criteira.</value>
        public FrameCriteria FrameCriteira
        {
            get { return frameCriteria; }
        }

        /// <summary>
        /// Gets the frames criteira.
        /// </summary>
        /// <value>The frames criteira.</value>
        public FrameCriteria[] FramesCriteira
        {
            get { return frameCriterias; }
        }

        /// <summary>
        /// Gets the right wheel criteria.
        /// </summary>
        /// <value>The right wheel criteria.</value>
        public WheelCriteria RightWheelCriteria
        {
            get { return rightWheelCriteira; }
        }

        /// <summary>
        /// Gets the left wheel criteria.
        /// </summary>
        /// <value>The left wheel criteria.</value>
        public WheelCriteria LeftWheelCriteria
        {
            get { return leftWheelCriteria; }
        }

        /// <summary>
        /// Gets the vehicle criteria.
        /// </summary>
        /// <value>The vehicle criteria.</value>
        public VehicleCriteria VehicleCriteria
        {
            get { return vehicleCriteria; }
        }

        /// <summary>
        /// Gets the adjusted steering axle.
        /// </summary>
        /// <value>The adjusted steering axle.</value>
        public Axle AdjustedSteeringAxle
        {
            get { return adjustedSteeringAxle; }
        }

        /// <summary>
        /// Gets the measured steering axle.
        /// </summary>
        /// <value>The measured steering axle.</value>
        public Axle MeasuredSteeringAxle
        {
            get { return measuredSteeringAxle; }
        }

        /// <summary>
        /// Gets the adjusted right wheel.
        /// </summary>
        /// <value>The adjusted right wheel.</value>
        public Wheel AdjustedRightWheel
        {
            get { return adjustedRightWheel; }
        }

        /// <summary>
        /// Gets the adjusted left wheel.
        /// </summary>
        /// <value>The adjusted left wheel.</value>
        public Wheel AdjustedLeftWheel
        {
            get { return adjustedLeftWheel; }
        }

        /// <summary>
        /// Gets the measured right wheel.
        /// </summary>
        /// <value>The measured right wheel.</value>
        public Wheel MeasuredRightWheel
        {
            get { return measuredRightWheel; }
        }

        /// <summary>
        /// Gets the measured left wheel.
        /// </summary>
        /// <value>The measured left wheel.</value>
        public Wheel MeasuredLeftWheel
        {
            get { return measuredLeftWheel; }
        }

        /// <summary>
        /// Get or Set the Current Left Wheel
        /// </summary>
        public Wheel CurrentLeftWheel
        {
            // This is the same object as either the measured or the adjusted left wheel, so edits
            // made through it land on whichever set is current.
            get{ return currentLeftWheel;}
        }

        /// <summary>
        /// Get or Set the Current Right Wheel
        /// </summary>
        public Wheel CurrentRightWheel
        {
            get { return currentRightWheel; }
        }

        /// <summary>
        /// Get or Set the Current Axle
        /// </summary>
        public Axle CurrentAxle
        {
            get { return currentAxle; }
        }

        /// <summary>
        /// Gets the adjusted frame.
        /// </summary>
        /// <value>The adjusted frame.</value>
        public Frame AdjustedFrame
        {
            get { return adjustedFrame; }
        }

        /// <summary>
        /// Gets the measured frame.
        /// </summary>
        /// <value>The measured frame.</value>
        public Frame MeasuredFrame
        {
            get { return measuredFrame; }
        }

        /// <summary>
        /// Gets the measured frames.
        /// </summary>
        /// <value>The measured frames.</value>
        public Frame[] MeasuredFrames
        {
            get { return measuredFrames; }
        }

        /// <summary>
        /// Gets the adjusted axle.
        /// </summary>
        /// <value>The adjusted axle.</value>
        public Axle AdjustedAxle
        {
            get { return adjustedAxle; }
        }

        /// <summary>
        /// Gets the measured axle.
        /// </summary>
        /// <value>The measured axle.</value>
        public Axle MeasuredAxle
        {
            get { return measuredAxle; }
        }

        /// <summary>
        /// Gets or sets the IPluginHost
        /// </summary>
        public IPluginHost Host
        {
            get { return iPluginHost; }
            set 
            {
                // Setting Host wires up the data layer, the command service and two data-layer
                // event subscriptions. Each set adds one more pair of subscriptions; UnbindEvents
                // removes one pair from the current data layer.
                iPluginHost = value;
                iDataLayer = iPluginHost.DataLayer;
                
                icmdsrv = iPluginHost.ServiceManager.Service<ICommandService>();

                iDataLayer.OnOrderDetailsPositionChanged += this.iDataLayer_OnOrderDetailsPositionChanged;
                iDataLayer.OnFrameOrAxleChanged          += this.iDataLayer_OnFrameOrAxleChanged;
            }
        }

        /// <summary>
        /// Unbinds the IPluginHost events
        /// </summary>
        public void UnbindEvents()
        {
            // Removes the pair of handlers added by the Host setter from the current iDataLayer.
            iDataLayer.OnOrderDetailsPositionChanged -= this.iDataLayer_OnOrderDetailsPositionChanged;
            iDataLayer.OnFrameOrAxleChanged          -= this.iDataLayer_OnFrameOrAxleChanged;
        }

        /// <summary>
        /// Event Propagator when the Frame or Axle Changed
        /// </summary>
        private void iDataLayer_OnFrameOrAxleChanged(object sender, EventArgs e)
        {
            // While a measurement runs, frame/axle changes are ignored entirely. There is no
            // reload and no frameOrAxleChanged, so the objects being written do not change
            // underneath the measurement.
            if (!this.MeasuringInProgress)
            {
                FillFields();

                if (this.frameOrAxleChanged != null)
                {
                    this.frameOrAxleChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Event Propagator when the Order Detail Position Changed
        /// </summary>
        private void iDataLayer_OnOrderDetailsPositionChanged(object sender, EventArgs e)
        {
            // Set all the axle and frames to null to reload them
            measuredAxles = null;
            adjustedAxles = null;

            // Criteria load first so that SetFrameAndAxle can move the data layer to the last
            // frame and axle of the new vehicle; FillFields then loads that position.
            PopulateCriteriaObjects();
            SetFrameAndAxle();
            FillFields();

            // Subscribers are notified only after the reload, so they see the new order detail's
            // data.
            if (this.orderDetailsPositionChanged != null)
			{
				this.orderDetailsPositionChanged(this, new EventArgs());
			}
        }

        /// <summary>
        /// Gets the I data layer.
        /// </summary>
        /// <value>The I data layer.</value>
        public IDataLayer IDataLayer
        {
            get
            {
                return iDataLayer;
            }
        }

        /// <summary>
        /// Gets the order detail.
        /// </summary>
        /// <value>The order detail.</value>
        public OrderDetail OrderDetail
        {
            get
            {
                return orderDetail;
            }
        }

        /// <summary> 
        /// Gets or sets the current axle number.
        /// </summary>
        /// <value>The current axle number.</value>
        public int CurrentAxleNumber { get; private set; }

        /// <summary>
        /// Gets or sets the current frame number.
        /// </summary>
        /// <value>The current frame number.</value>
        public int CurrentFrameNumber { get; private set; }

        /// <summary>
        /// Gets the wheel diameter.
        /// </summary>
        /// <value>The wheel diameter.</value>
        public double WheelDiameter
        {
            get { return wheelDiameter; }
        }
        #endregion

        #region Classic Methods
        /// <summary>
        /// Returns the first criteria with the given frame number. For a null array or no match it
        /// returns a new placeholder with id 0, that frame number and sentinel values, so callers
        /// never get null. Example: criteria numbered 1 and 2, asked for 3, give a placeholder
        /// numbered 3.
        /// </summary>
        internal FrameCriteria FindFrameCriteria(FrameCriteria[] frameCriterias, int frameNumber)
        {
            if (frameCriterias != null)
            {
                foreach (FrameCriteria frame in frameCriterias)
                {
                    if (frame.FrameNumber == frameNumber)
                    {
                        return frame;
                    }

                }
            }
            return new FrameCriteria(0, 0, frameNumber, this.noValue, this.noValue, "", "");
        }

        /// <summary>
        /// Same lookup for axle criteria by AxleNumber. A null array or no match gives a
        /// placeholder with id 0, the requested number and sentinel limits.
        /// </summary>
        internal AxleCriteria FindAxleCriteria(AxleCriteria[] axleCriterias, int axleNumber)
        {
            if (axleCriterias != null)
            {
                foreach (AxleCriteria axle in axleCriterias)
                {
                    if (axle.AxleNumber == axleNumber)
                    {
                        return axle;
                    }
                }
            }
            return new AxleCriteria(0, 0, "", "", "", "", 0, axleNumber, false, 0.0, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, false, this.noValue, this.noValue);
        }

        /// <summary>
        /// Returns the first wheel criteria whose side flag matches (true for right), or an id-0
        /// placeholder for that side with sentinel limits.
        /// </summary>
        internal WheelCriteria FindWheelCriteria(WheelCriteria[] wheelCriterias, bool rightWheel)
        {
            if (wheelCriterias != null)
            {
                foreach (WheelCriteria wheel in wheelCriterias)
                {
                    if (wheel.RightWheel == rightWheel)
                    {
                        return wheel;
                    }
                }
            }
            return new WheelCriteria(0, "", "", 0, rightWheel, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue);
        }
        #endregion

        #region ClassicVisualStudio Methods
        // Set Main and Mini Axle Image
        private void SetMainAndMiniAxle(int axleType, bool driven)
        {
            // Chooses the mini and big images by AxleType value. Some resources are rescaled to
            // 268 by 135 pixels through the Bitmap copy constructor; others are used at their
            // stored size. Types 0 and 4 pick the big image by the vehicle's hand of drive, and
            // types 2, 6 and 10 pick it by the driven flag. Type 6 sets only the big image. A
            // value with no case leaves both images as the previous axle set them.
            switch (axleType)
            {
                case 4:
                    miniAxleImage = Properties.Resources.OtherSteeringNd;
                    if (vehicleCriteria.RightHandDrive)
                    {
                        bigAxleImage = Properties.Resources.jNSA_IndependentSteeringRight;
                    }
                    else
                    {
                        bigAxleImage = Properties.Resources.jNSA_IndependentSteeringLeft;
                    }
                    break;
                case 0:
                    miniAxleImage = Properties.Resources.OtherSteeringNd;
                    if (vehicleCriteria.RightHandDrive)
                    {
                        bigAxleImage = new Bitmap(Properties.Resources.First_steeringRight, 268, 135);
                    }
                    else
                    {
                        bigAxleImage = new Bitmap(Properties.Resources.First_steering, 268, 135);
                    }
                    break;
                case 1:
                case 5:
                    miniAxleImage = Properties.Resources.OtherSteeringNd;
                    bigAxleImage = new Bitmap(Properties.Resources.Other_steering, 268, 135);
                    break;
                case 6:
                    if (driven)
                    {
                        bigAxleImage = Properties.Resources.jNSA_IndependentNonSteeringDr;
                    }
                    else
                    {
                        bigAxleImage = Properties.Resources.jNSA_IndependentNonSteering;
                    }
                    break;
                case 2:
                    miniAxleImage = Properties.Resources.jNSA_NoToe_Screen;
                    if (driven)
                    {
                        bigAxleImage = new Bitmap(Properties.Resources.Non_Steering_Dr_DM, 268, 135);
                    }
                    else
                    {
                        bigAxleImage = new Bitmap(Properties.Resources.jNSA_Axle_Only, 268, 135);
                    }
                    break;
                case 3:
                    miniAxleImage = Properties.Resources.jNSA_NoToe_Screen;
                    bigAxleImage = new Bitmap(Properties.Resources.jNSA_Axle_Only_TAG, 268, 135);
                    break;
                case 8:
                    miniAxleImage = Properties.Resources.jNSA_NoToe_Screen;
                    bigAxleImage = new Bitmap(Properties.Resources.Non_Steering_Dr_DM, 268, 135);
                    break;
                case 10:
                    miniAxleImage = Properties.Resources.jNSA_NoToe_Screen;
                    if (driven)
                    {
                        bigAxleImage = Properties.Resources.jNSA_NonSteeringDr;
                    }
                    else
                    {
                        bigAxleImage = Properties.Resources.jNSA_NonSteeringNd;
                    }
                    break;
            }
        } // End

        // Creates a new frame object and the twee axle objects
        internal void AddFrame()
        {
            // Creates one measured (type 0) and one adjusted (type 1) frame per frame criteria.
            // They are numbered 1, 2, 3 in criteria order, whatever the criteria's own FrameNumber
            // is. Afterwards both arrays are reloaded, and the frames for CurrentFrameNumber
            // become measuredFrame and adjustedFrame.
            int frameNumber = 1;

            // For trailers, only the pair matching the current frame number gets the computed
            // scale distance and the other frames get the sentinel. For other vehicles, every pair
            // gets the same computed distance.
            if (vehicle.VehicleType == (int)VehicleTypes.Trailer)
            {
                foreach (FrameCriteria frame in frameCriterias)
                {
                    if (frame.FrameNumber == CurrentFrameNumber)
                    {
                        // When measuredFrame is an EmptyFrame placeholder, its ScaleDist of 0
                        // makes FrontToRearScaleDistance yield the sentinel for trailers.
                        iDataLayer.Frames.Add(this.Host.CurrentOrderDetailId,
                                          0,                            // measuring
                                          frameNumber,
                                          0,                            // Steering Wheel
                                          this.FrontToRearScaleDistance,// Scale distance
                                          0,                            // parallelism
                                          0,                            // fifth wheel
                                          noValue,                         // Overall pitman
                                          0,                            // Pitman arm play
                                          0,                            // Knuckle box play
                                          0,                            // Toe center point
                                          0,                            // Tilt angle
                                          0,                            // Steering Box
                                          0,                            // Twinsteer
                                          false,                        // Ready for invoicing
                                          false);                       // Vinyl Strip Trailer
                        iDataLayer.Frames.Add(this.Host.CurrentOrderDetailId,
                                          1,                            // adjusting
                                          frameNumber,
                                          0,                            // Steering Wheel
                                          this.FrontToRearScaleDistance,// Scale distance
                                          0,                            // parallelism
                                          0,                            // fifth wheel
                                          noValue,                         // Overall pitman
                                          0,                            // Pitman arm play
                                          0,                            // Knuckle box play
                                          0,                            // Toe center point
                                          0,                            // Tilt angle
                                          0,                            // Steering Box
                                          0,                            // Twinsteer
                                          false,                        // Ready for invoicing
                                          false);                       // Vinyl Strip Trailer
                    }
                    else
                    {
                        iDataLayer.Frames.Add(this.Host.CurrentOrderDetailId,
                                              0,                            // measuring
                                              frameNumber,
                                              0,                            // Steering Wheel
                                              this.noValue,                    // Scale distance
                                              0,                            // parallelism
                                              0,                            // fifth wheel
                                              noValue,                         // Overall pitman
                                              0,                            // Pitman arm play
                                              0,                            // Knuckle box play
                                              0,                            // Toe center point
                                              0,                            // Tilt angle
                                              0,                            // Steering Box
                                              0,                            // Twinsteer
                                              false,                        // Ready for invoice
                                              false);                       // Vinyl STrip Trailer
                        iDataLayer.Frames.Add(this.Host.CurrentOrderDetailId,
                                              1,                            // adjusting
                                              frameNumber,
                                              0,                            // Steering Wheel
                                              noValue,                         // Scale distance
                                              0,                            // parallelism
                                              0,                            // fifth wheel
                                              noValue,                         // Overall pitman
                                              0,                            // Pitman arm play
                                              0,                            // Knuckle box play
                                              0,                            // Toe center point
                                              0,                            // Tilt angle
                                              0,                            // Steering Box
                                              0,                            // Twinsteer
                                              false,                        // Ready for invoice
                                              false);                       // Vinyl STrip Trailer
                    }
                    // frameNumber advances for every criteria, matched or not, so the numbering
                    // stays contiguous.
                    frameNumber++;
                }
            }
            else
            {
                foreach (FrameCriteria frame in frameCriterias)
                {
                    iDataLayer.Frames.Add(this.Host.CurrentOrderDetailId,
                        0,                        // measuring
                        frameNumber,
                        0,                        // Steering Wheel
                        this.FrontToRearScaleDistance,   // Scale distance
                        0,                        // parallelism
                        0,                        // fifth wheel
                        noValue,                     // Overall pitman
                        0,                        // Pitman arm play
                        0,                        // Knuckle box play
                        0,                        // Toe center point
                        0,                        // Tilt angle
                        0,                        // Steering Box
                        0,                        // Twinsteer
                        false,                    // Ready for invoice
                        false);                   // Vinyl Strip Trailer

                    iDataLayer.Frames.Add(this.Host.CurrentOrderDetailId,
                        1,                        // adjusting
                        frameNumber,
                        0,                        // Steering Wheel
                        this.FrontToRearScaleDistance,   // Scale distance
                        0,                        // parallelism
                        0,                        // fifth wheel
                        noValue,                     // Overall pitman
                        0,                        // Pitman arm play
                        0,                        // Knuckle box play
                        0,                        // Toe center point
                        0,                        // Tilt angle
                        0,                        // Steering Box
                        0,                        // Twinsteer
                        false,                    // Ready for invoice
                        false);                   // Vinyl Strip Trailer

                    frameNumber++;
                }
            }
            // Get the frames to fill members
            measuredFrames = iDataLayer.Frames.FindFrames(orderDetail.OrderDetailId, 0);
            // Both arrays are reread so the new ids are known. Indexing by CurrentFrameNumber - 1
            // matches the 1-based numbering used in the loops above.
            adjustedFrames = iDataLayer.Frames.FindFrames(orderDetail.OrderDetailId, 1);

            measuredFrame = measuredFrames[CurrentFrameNumber - 1];
            adjustedFrame = adjustedFrames[CurrentFrameNumber - 1];
        }

        // Add axle
        private void AddAxle( Axle axle )
        {
            // Stores a measured axle from the given readings and an adjusted axle with every
            // reading set to the sentinel. Both get the current axle number and the criteria's
            // type and driven flag. A frame pair is created first when the measured frame is still
            // a placeholder, because the axles need its id.
            if (MeasuredFrame.FrameId == 0)
            {
                this.AddFrame();
            }

            int id = iDataLayer.Axles.Add(MeasuredFrame.FrameId,
                CurrentAxleNumber,
                axleCriteria.AxleType,
                axle.TotalToe,
                axle.Toot20Left,
                axle.Toot20Right,
                axle.TootMaxLeft,
                axle.TootMaxRight,
                axle.OutOfSquare,
                noValue,
                noValue,
                axle.TwinSteer,
                axle.TwinsteerPlay,
                axle.AxlePlay,
                axleCriteria.Driven);

            int adjustedId = iDataLayer.Axles.Add(AdjustedFrame.FrameId,
                                CurrentAxleNumber,
                                axleCriteria.AxleType,
                                noValue,
                                noValue,
                                noValue,
                                noValue,
                                noValue,
                                noValue,
                                noValue,
                                noValue,
                                noValue,
                                noValue,
                                noValue,
                                axleCriteria.Driven);
            // The new rows are reread by the ids Add returned, replacing the placeholders, and the
            // measured one becomes current.
            measuredAxle = iDataLayer.Axles.Find(id);
            adjustedAxle = iDataLayer.Axles.Find(adjustedId);

            currentAxle = measuredAxle;

            // The command string goes to the host's command service after the data change;
            // whatever handles it lives on the host side.
            icmdsrv.Execute("Do.AxleListReadNewData");
        }

        // Add Wheel
        private void AddLeftWheel( Wheel leftWheel )
        {
            // Creates the axle pair first when the measured axle is still a placeholder, since the
            // wheels need its id. The placeholder itself is passed, so the stored axle takes the
            // placeholder's sentinel readings.
            if (MeasuredAxle.AxleId == 0)
            {
                this.AddAxle(MeasuredAxle);
            }

            // The measured left wheel takes max turn left, toe, toe centre point and max turn,
            // camber, KPI, caster, the two distances, the Toe_RTZ/Toe_LTZ values, both scales and
            // TOOTLeft. The rest are the sentinel. WheelDiameter is the value from the last
            // FillFields.
            int id = iDataLayer.Wheels.Add(MeasuredAxle.AxleId,
                        this.noValue,
                        this.noValue,
                        leftWheel.MaxTurnLeft,
                        this.WheelDiameter,
                        false, // right wheel - then it's always left
                        leftWheel.Toe,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        leftWheel.ToeCentrePoint,
                        leftWheel.ToeMaxTurn,
                        leftWheel.Camber,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        leftWheel.KPI,
                        leftWheel.Caster,
                        leftWheel.FrontDistance,
                        leftWheel.BackDistance,
                        leftWheel.Toe_RTZ,
                        leftWheel.Toe_LTZ,
                        this.noValue,
                        this.noValue,
                        noValue,
                        leftWheel.FrontScale,
                        leftWheel.RearScale,
                        leftWheel.TOOTLeft,
                        this.noValue,
                        this.noValue);

            // The adjusted wheel starts with only the diameter and the side. Every reading is the
            // sentinel, which keeps SetCurrentValues on the measured set.
            int adjustedId = iDataLayer.Wheels.Add(AdjustedAxle.AxleId,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.WheelDiameter,
                        false, // right wheel - then it's always left
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue);

            // The side lookup is given the axle id. If it finds nothing, the wheels of the axle
            // are searched for the new wheel id instead.
            measuredLeftWheel = iDataLayer.Wheels.FindWheelByAxleAndSide(measuredAxle.AxleId, false);
            adjustedLeftWheel = iDataLayer.Wheels.FindWheelByAxleAndSide(adjustedAxle.AxleId, false);

            if (measuredLeftWheel == null)
            {
                foreach (Wheel wheel in iDataLayer.Wheels.FindWheels(measuredAxle.AxleId))
                {
                    if (wheel.WheelId == id)
                    {
                        measuredLeftWheel = wheel;
                    }
                }
            }

            if (adjustedLeftWheel == null)
            {
                foreach (Wheel wheel in iDataLayer.Wheels.FindWheels(adjustedAxle.AxleId))
                {
                    if (wheel.WheelId == adjustedId)
                    {
                        adjustedLeftWheel = wheel;
                    }
                }
            }

            // Only the left wheel becomes current; the right wheel and the axle keep their current
            // references.
            currentLeftWheel = measuredLeftWheel;
        }

        private void AddRightWheel( Wheel rightWheel )
        {
            // A new default Axle is passed here, so the stored axle's readings come from that
            // object's defaults.
            if (MeasuredAxle.AxleId == 0)
            {
                this.AddAxle(new Axle());
            }

            // The right side fills the first two reading positions with TOOTRight and max turn
            // right, and leaves the left-only max turn and TOOT slots at the sentinel.
            int id = iDataLayer.Wheels.Add(MeasuredAxle.AxleId,
                        rightWheel.TOOTRight,
                        rightWheel.MaxTurnRight,
                        this.noValue,
                        this.WheelDiameter,
                        true, // right wheel
                        rightWheel.Toe,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        rightWheel.ToeCentrePoint,
                        rightWheel.ToeMaxTurn,
                        rightWheel.Camber,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        rightWheel.KPI,
                        rightWheel.Caster,
                        rightWheel.FrontDistance,
                        rightWheel.BackDistance,
                        rightWheel.Toe_RTZ,
                        rightWheel.Toe_LTZ,
                        this.noValue,
                        this.noValue,
                        noValue,
                        rightWheel.FrontScale,
                        rightWheel.RearScale,
                        this.noValue,
                        this.noValue,
                        this.noValue);

            int adjustedId = iDataLayer.Wheels.Add(AdjustedAxle.AxleId,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.WheelDiameter,
                        true, // right wheel
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue,
                        this.noValue);

            // Same side lookup as AddLeftWheel, falling back to a scan of the axle's wheels for
            // the returned ids.
            measuredRightWheel = iDataLayer.Wheels.FindWheelByAxleAndSide(measuredAxle.AxleId, true);
            adjustedRightWheel = iDataLayer.Wheels.FindWheelByAxleAndSide(adjustedAxle.AxleId, true);

            if (measuredRightWheel == null)
            {
                foreach (Wheel wheel in iDataLayer.Wheels.FindWheels(measuredAxle.AxleId))
                {
                    if (wheel.WheelId == id)
                    {
                        measuredRightWheel = wheel;
                    }
                }
            }

            if (adjustedRightWheel == null)
            {
                foreach (Wheel wheel in iDataLayer.Wheels.FindWheels(adjustedAxle.AxleId))
                {
                    if (wheel.WheelId == adjustedId)
                    {
                        adjustedRightWheel = wheel;
                    }
                }
            }

            currentRightWheel = measuredRightWheel;
        }

        internal void SaveFrame(Frame frame)
        {
            // An id-0 frame is not written directly. AddFrame creates the whole set of frame pairs
            // from the criteria, and the passed frame's values, such as a parallelism just set,
            // are not copied into the new rows, apart from any scale distance
            // FrontToRearScaleDistance reads from measuredFrame.
            if (frame.FrameId == 0)
            {
                this.AddFrame();
            }
            else
            {
                iDataLayer.Frames.Update(frame);
            }
        }

        internal void SaveAxle(Axle axle)
        {
            // Makes sure the frame pair exists, then takes one of three paths: add a new
            // measured/adjusted axle pair, overwrite the measured axle, or overwrite the adjusted
            // axle. The adjusted axle's total toe is the switch. While it holds the sentinel,
            // saves go to the measured axle; once it holds a value, they go to the adjusted one.
            if (MeasuredFrame.FrameId == 0)
            {
                this.AddFrame();
            }

            // The test reads currentAxle, which after SetCurrentValues may be the adjusted axle
            // rather than the measured one.
            if (currentAxle.AxleId == 0)
            {
                // The measured row stores total toe, the two Toot20 values and out of square from
                // the argument. The adjusted row stores only sentinels.
                int id = iDataLayer.Axles.Add(MeasuredFrame.FrameId,
                        CurrentAxleNumber,
                        axleCriteria.AxleType,
                        axle.TotalToe,
                        axle.Toot20Left,
                        axle.Toot20Right,
                        NoValue,
                        NoValue,
                        axle.OutOfSquare,
                        noValue,
                        NoValue,
                        NoValue,
                        NoValue,
                        NoValue,
                        axleCriteria.Driven);

                iDataLayer.Axles.Add(AdjustedFrame.FrameId,
                    CurrentAxleNumber,
                    axleCriteria.AxleType,
                    noValue,
                    noValue,
                    noValue,
                    noValue,
                    noValue,
                    noValue,
                    noValue,
                    noValue,
                    noValue,
                    noValue,
                    noValue,
                    axleCriteria.Driven);

                // The adjusted axle is reread as id + 1, which depends on the data layer giving
                // the two Adds consecutive ids.
                measuredAxle = iDataLayer.Axles.Find(id);
                adjustedAxle = iDataLayer.Axles.Find(id + 1);

                this.SetCurrentMeasurementItems();
            }
            else if (adjustedAxle.TotalToe == NoValue)
            {
                // Only total toe and out of square are copied; the measured axle's other readings
                // are kept.
                measuredAxle.TotalToe = axle.TotalToe;
                measuredAxle.OutOfSquare = axle.OutOfSquare;

                iDataLayer.Axles.Update(measuredAxle);

                SetCurrentMeasurementItems();
            }
            else
            {
                adjustedAxle.TotalToe = axle.TotalToe;
                adjustedAxle.OutOfSquare = axle.OutOfSquare;

                iDataLayer.Axles.Update(adjustedAxle);

                SetCurrentAdjustmentItems();
            }

            // Out-of-square values may have changed, so the frame parallelism is recomputed and
            // saved.
            this.CheckForParallellism();

            icmdsrv.Execute("Do.AxleListReadNewData");
        }

        internal void SaveLeftWheel(Wheel leftWheel)
        {
            // Same three-way pattern as SaveAxle, applied to the left wheel. It adds the wheel
            // pair when currentLeftWheel has id 0. Otherwise it writes into the measured wheel
            // while the adjusted wheel's toe is the sentinel, and into the adjusted wheel after
            // that. An axle pair is created first, from a default Axle, when the measured axle is
            // a placeholder.
            if (MeasuredAxle.AxleId == 0)
            {
                this.AddAxle(new Axle());
            }

            if (currentLeftWheel.WheelId == 0)
            {
                // On a first save, the measured wheel gets toe, toe max turn, camber, KPI, caster,
                // front and back distance and both scales. The adjusted wheel gets only the
                // diameter, the side and the front distance.
                int id = iDataLayer.Wheels.Add(MeasuredAxle.AxleId,
                    NoValue,
                    NoValue,
                    NoValue,
                    this.WheelDiameter,
                    false,
                    leftWheel.Toe,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    leftWheel.ToeMaxTurn,
                    leftWheel.Camber,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    leftWheel.KPI,
                    leftWheel.Caster,
                    leftWheel.FrontDistance,
                    leftWheel.BackDistance,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    noValue,
                    leftWheel.FrontScale,
                    leftWheel.RearScale,
                    NoValue,
                    NoValue,
                    NoValue);

                int adjustedId = iDataLayer.Wheels.Add(AdjustedAxle.AxleId,
                    NoValue,
                    NoValue,
                    NoValue,
                    this.WheelDiameter,
                    false,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    leftWheel.FrontDistance,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    noValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue);

                // Side lookup first; when it finds nothing, the axle's wheels are scanned for the
                // ids that Add returned.
                measuredLeftWheel = iDataLayer.Wheels.FindWheelByAxleAndSide(measuredAxle.AxleId, false);
                adjustedLeftWheel = iDataLayer.Wheels.FindWheelByAxleAndSide(adjustedAxle.AxleId, false);

                if (measuredLeftWheel == null)
                {
                    foreach (Wheel wheel in iDataLayer.Wheels.FindWheels(measuredAxle.AxleId))
                    {
                        if (wheel.WheelId == id)
                        {
                            measuredLeftWheel = wheel;
                        }
                    }
                }

                if (adjustedLeftWheel == null)
                {
                    foreach (Wheel wheel in iDataLayer.Wheels.FindWheels(adjustedAxle.AxleId))
                    {
                        if (wheel.WheelId == adjustedId)
                        {
                            adjustedLeftWheel = wheel;
                        }
                    }
                }

                this.SetCurrentMeasurementItems();
            }
            else if (adjustedLeftWheel.Toe == NoValue)
            {
                // The update paths copy only toe and the two scale readings for the left wheel.
                measuredLeftWheel.Toe = leftWheel.Toe;
                measuredLeftWheel.FrontScale = leftWheel.FrontScale;
                measuredLeftWheel.RearScale = leftWheel.RearScale;
                iDataLayer.Wheels.Update(measuredLeftWheel);
                SetCurrentMeasurementItems();
            }
            else
            {
                adjustedLeftWheel.Toe = leftWheel.Toe;
                adjustedLeftWheel.FrontScale = leftWheel.FrontScale;
                adjustedLeftWheel.RearScale = leftWheel.RearScale;
                iDataLayer.Wheels.Update(adjustedLeftWheel);
                SetCurrentAdjustmentItems();
            }
        }

        internal void SaveRightWheel(Wheel rightWheel)
        {
            // Mirror of SaveLeftWheel for the right side, with a wider update. Toe, front
            // distance, scales, camber, caster, KPI and toe max turn are copied on both the
            // measured and the adjusted path.
            if (MeasuredAxle.AxleId == 0)
            {
                this.AddAxle(new Axle());
            }


            // As in SaveLeftWheel, the add test reads the current wheel, which may be the adjusted
            // one.
            if (currentRightWheel.WheelId == 0)
            {
                int id = iDataLayer.Wheels.Add(MeasuredAxle.AxleId,
                    NoValue,
                    NoValue,
                    NoValue,
                    this.WheelDiameter,
                    true,
                    rightWheel.Toe,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    rightWheel.ToeMaxTurn,
                    rightWheel.Camber,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    rightWheel.KPI,
                    rightWheel.Caster,
                    rightWheel.FrontDistance,
                    rightWheel.BackDistance,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    noValue,
                    rightWheel.FrontScale,
                    rightWheel.RearScale,
                    NoValue,
                    NoValue,
                    NoValue);

                int adjustedId = iDataLayer.Wheels.Add(AdjustedAxle.AxleId,
                    NoValue,
                    NoValue,
                    NoValue,
                    this.WheelDiameter,
                    true,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    rightWheel.FrontDistance,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    noValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue,
                    NoValue);

                measuredRightWheel = iDataLayer.Wheels.FindWheelByAxleAndSide(measuredAxle.AxleId, true);
                adjustedRightWheel = iDataLayer.Wheels.FindWheelByAxleAndSide(adjustedAxle.AxleId, true);

                if (measuredRightWheel == null)
                {
                    foreach (Wheel wheel in iDataLayer.Wheels.FindWheels(measuredAxle.AxleId))
                    {
                        if (wheel.WheelId == id)
                        {
                            measuredRightWheel = wheel;
                        }
                    }
                }

                if (adjustedRightWheel == null)
                {
                    foreach (Wheel wheel in iDataLayer.Wheels.FindWheels(adjustedAxle.AxleId))
                    {
                        if (wheel.WheelId == adjustedId)
                        {
                            adjustedRightWheel = wheel;
                        }
                    }
                }

                this.SetCurrentMeasurementItems();
            }
            else if (adjustedRightWheel.Toe == NoValue)
            {
                measuredRightWheel.Toe = rightWheel.Toe;
                measuredRightWheel.FrontDistance = rightWheel.FrontDistance;
                measuredRightWheel.FrontScale = rightWheel.FrontScale;
                measuredRightWheel.RearScale = rightWheel.RearScale;
                measuredRightWheel.Camber = rightWheel.Camber;
                measuredRightWheel.Caster = rightWheel.Caster;
                measuredRightWheel.KPI = rightWheel.KPI;
                measuredRightWheel.ToeMaxTurn = rightWheel.ToeMaxTurn;
                iDataLayer.Wheels.Update(measuredRightWheel);

                SetCurrentMeasurementItems();
            }
            else
            {
                adjustedRightWheel.Toe = rightWheel.Toe;
                adjustedRightWheel.FrontDistance = rightWheel.FrontDistance;
                adjustedRightWheel.FrontScale = rightWheel.FrontScale;
                adjustedRightWheel.RearScale = rightWheel.RearScale;
                adjustedRightWheel.Camber = rightWheel.Camber;
                adjustedRightWheel.Caster = rightWheel.Caster;
                adjustedRightWheel.KPI = rightWheel.KPI;
                adjustedRightWheel.ToeMaxTurn = rightWheel.ToeMaxTurn;
                iDataLayer.Wheels.Update(adjustedRightWheel);

                SetCurrentAdjustmentItems();
            }
        }

        internal void UpdateAdjustedLeftWheel()
        {
            // Writes the adjusted left wheel exactly as it is in memory; callers change it through
            // AdjustedLeftWheel or CurrentLeftWheel beforehand. The whole adjusted set then
            // becomes current.
            iDataLayer.Wheels.Update(adjustedLeftWheel);

            SetCurrentAdjustmentItems();
        }

        internal void UpdateAdjustedRightWheel()
        {
            // Right-side counterpart: saves the in-memory adjusted right wheel and makes the
            // adjusted set current.
            iDataLayer.Wheels.Update(adjustedRightWheel);

            SetCurrentAdjustmentItems();
        }

        internal void UpdateAdjustedAxle()
        {
            // Persists the adjusted axle as edited in memory, recomputes parallelism because out
            // of square may have changed, and switches the current set to adjusted.
            iDataLayer.Axles.Update(adjustedAxle);

            CheckForParallellism();

            SetCurrentAdjustmentItems();
        }

        internal void UpdateMeasuredAxle(Axle axle)
        {
            // The argument is used only when the measured axle is still a placeholder and a new
            // pair must be added. Otherwise the in-memory measuredAxle, as edited by the caller,
            // is saved.
            if (measuredAxle.AxleId == 0)
            {
                AddAxle(axle);
            }
            else
            {
                iDataLayer.Axles.Update(measuredAxle);
            }

            CheckForParallellism();

            this.SetCurrentMeasurementItems();
        }

        internal void UpdateFrame(Frame frame)
        {
            // An id-0 frame goes through SaveFrame, which creates all frame pairs via AddFrame;
            // any other frame is updated in place.
            if (frame.FrameId == 0)
            {
                SaveFrame(frame);
            }
            else
            {
                iDataLayer.Frames.Update(frame);
            }
        }

        internal void UpdateMeasuredRightWheel(Wheel rightWheel)
        {
            // Adds the wheel pair from the given readings when the measured right wheel is a
            // placeholder. Otherwise it saves the in-memory measured right wheel and ignores the
            // argument.
            if (measuredRightWheel.WheelId == 0)
            {
                AddRightWheel(rightWheel);
            }
            else
            {
                iDataLayer.Wheels.Update(measuredRightWheel);
            }

            this.SetCurrentMeasurementItems();
        }

        internal void UpdateMeasuredLeftWheel(Wheel leftWheel)
        {
            // Left-side counterpart: adds the pair through AddLeftWheel for a placeholder,
            // otherwise saves the in-memory measured left wheel.
            if (measuredLeftWheel.WheelId == 0)
            {
                AddLeftWheel(leftWheel);
            }
            else
            {
                iDataLayer.Wheels.Update(measuredLeftWheel);
            }

            this.SetCurrentMeasurementItems();
        }

        private void SetCurrentValues()
        {
            // The adjusted set becomes current only when the adjusted left toe, right toe and axle
            // total toe are all set. One sentinel among them keeps the whole measured set current.
            // Example: both adjusted toes set but the adjusted total toe still the sentinel makes
            // the measured wheels, axle and frame current.
            if(adjustedLeftWheel.Toe  != NoValue 
                && adjustedRightWheel.Toe != NoValue 
                && adjustedAxle.TotalToe  != NoValue 
            )
            {
                currentLeftWheel = adjustedLeftWheel;
                currentRightWheel = adjustedRightWheel;
                currentAxle = adjustedAxle;
                currentFrame = adjustedFrame;
            }
            else
            {
                currentLeftWheel = measuredLeftWheel;
                currentRightWheel = measuredRightWheel;
                currentAxle = measuredAxle;
                currentFrame = measuredFrame;
            }
        }

        private void SetCurrentAdjustmentItems()
        {
            // Switches all four current references to the adjusted objects without checking any
            // values; used after a value is written to the adjusted side.
            currentLeftWheel = adjustedLeftWheel;
            currentRightWheel = adjustedRightWheel;
            currentAxle = adjustedAxle;
            currentFrame = adjustedFrame;
        }

        private void SetCurrentMeasurementItems()
        {
            // Switches all four current references to the measured objects, used after measured
            // values are added or changed.
            currentLeftWheel = measuredLeftWheel;
            currentRightWheel = measuredRightWheel;
            currentAxle = measuredAxle;
            currentFrame = measuredFrame;
        }

        internal void SetFrameAndAxle()
        {
            // Moves the data layer to the last frame and that frame's last axle, taking the
            // criteria counts as the numbers, which matches frames and axles numbered 1 to n. The
            // check reads the current frame's axle criteria, but the numbers come from the last
            // frame's criteria. Example: three frame criteria whose last has two axles give frame
            // 3, axle 2. With no axle criteria it goes to frame 1, axle 1.
            if (axlesCriteria.Length != 0)
            {
                frameCriteria = FindFrameCriteria(frameCriterias, frameCriterias.Length);
                axlesCriteria = iDataLayer.AxlesCriteria.FindByFrame(frameCriteria.FrameCriteriaId);
                axleCriteria = FindAxleCriteria(axlesCriteria, axlesCriteria.Length);

                iDataLayer.SetFrameAndAxle(frameCriterias.Length, axlesCriteria.Length);
            }
            else
            {
                iDataLayer.SetFrameAndAxle(1, 1);
            }
        }

        internal void CheckFirstAxleMeasured()
        {
            // Both steering-axle references start as sentinel placeholders built from the current
            // axle criteria. The reloaded axle arrays are then scanned for AxleType 0 with a set
            // total toe, and the last such axle wins in each array. FirstAxleMeasured follows only
            // the measured scan, so an adjusted match alone leaves it false.
            adjustedSteeringAxle = new Axle(0, 0,
                this.CurrentAxleNumber,
                axleCriteria.AxleType,
                noValue,
                noValue,
                noValue,
                noValue,
                noValue,
                noValue,
                noValue,
                noValue,
                noValue,
                noValue,
                noValue,
                axleCriteria.Driven);

            measuredSteeringAxle = new Axle(0, 0,
                this.CurrentAxleNumber,
                axleCriteria.AxleType,
                noValue,
                noValue,
                noValue,
                noValue,
                noValue,
                noValue,
                noValue,
                noValue,
                noValue,
                noValue,
                noValue,
                axleCriteria.Driven);


            FirstAxleMeasured = false;
            if (measuredAxles != null)
            {
                foreach (Axle axle in measuredAxles)
                {
                    if (axle.AxleType == 0 && axle.TotalToe != this.noValue)
                    {
                        FirstAxleMeasured = true;
                        measuredSteeringAxle = axle;
                    }
                }
                // adjustedAxles is walked only inside the measuredAxles check. After
                // CheckForParallellism both are arrays, possibly empty.
                foreach (Axle axle in adjustedAxles)
                {
                    if (axle.AxleType == 0 && axle.TotalToe != this.noValue)
                    {
                        adjustedSteeringAxle = axle;
                    }
                }
            }
        }

        internal bool TrailerOneFrameDistance()
        {
            // True when exactly one measured frame has a positive ScaleDist; the sentinel and 0
            // both count as no distance. Example: distances 3200 and the sentinel give true, 3200
            // and 2800 give false, and no frames at all give false.
            bool oneFrameDistance = false;

            int framesWithoutDistance = 0;
            foreach (Frame frame in measuredFrames)
            {
                if (frame.ScaleDist > 0)
                {
                    framesWithoutDistance++;
                }
            }

            if (framesWithoutDistance == 1)
            {
                oneFrameDistance = true;
            }

            return oneFrameDistance;
        }

        internal void SaveFrameWithMissingDistance()
        {
            // The last positive ScaleDist among the measured frames is subtracted from the vehicle
            // criteria length, and the remainder is stored on currentFrame. Example: length 9000
            // with one frame at 3200 stores 5800. When TrailerOneFrameDistance is true, the
            // subtracted value is that single distance.
            double firstDistance = 0;

            foreach (Frame frame in measuredFrames)
            {
                if (frame.ScaleDist > 0)
                {
                    firstDistance = frame.ScaleDist;
                }
            }

            this.currentFrame.ScaleDist = vehicleCriteria.Length - firstDistance;
            // If currentFrame is an id-0 placeholder, SaveFrame creates all frame pairs instead,
            // and the computed distance is not written.
            this.SaveFrame(currentFrame);
        }

        /// <summary>
        /// Creates the vehicle image.
        /// </summary>
        /// <returns>A single image the length of the amount of axles</returns>
        private Image CreateVehicleImage()
        {
            // Stacks one 134 by 76 tile per axle criteria, top to bottom, on a white canvas. x
            // holds the vertical offset and grows by 76 per axle, so three axles give a 134 by 228
            // image with tiles at 0, 76 and 152. With no axle criteria, a blank 134 by 76 bitmap
            // is returned without the white fill.
            Bitmap bitmap = null;
            Bitmap axleImage = null;

            if (AxlesCriteria.Length != 0)
            {
                bitmap = new Bitmap(134, (76 * AxlesCriteria.Length) );
                axleImage = new Bitmap(134, 76);

                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    
                    int x = 0;
                    foreach (AxleCriteria criteria in AxlesCriteria)
                    {
                        axleImage = this.GetAxleImg((AxleTypes)criteria.AxleType, criteria.Driven, this.VehicleCriteria.RightHandDrive);
                        // DrawImage scales each resource into the 134 by 76 slot, whatever its
                        // stored size.
                        g.DrawImage(axleImage, 0, x, 134, 76);

                        x += 76;
                    }

                    g.Save();
                    g.Dispose();
                }

                return bitmap;
            }

            // -- Creates an empty image
            bitmap = new Bitmap(134, 76);
            return bitmap;
        }

        /// <summary>
        /// Gets the axle img.
        /// </summary>
        private Bitmap GetAxleImg(AxleTypes axleType, bool driven, bool rightHandDrive)
        {
            // The blank 134 by 76 bitmap is returned for any type with no case; for the listed
            // types a resource image replaces it. Steering and independent steering choose by hand
            // of drive, the other types by the driven flag, and Push shares NonSteering's images.
            Bitmap axleImage = new Bitmap(134, 76);

            switch (axleType)
            {
                case AxleTypes.Steering:
                    if (rightHandDrive)
                    {
                        axleImage = Properties.Resources.FirstSteeringNdRight;
                    }
                    else
                    {
                        axleImage = Properties.Resources.FirstSteeringNdLeft;
                    }
                    break;
                case AxleTypes.OtherSteering:
                    axleImage = Properties.Resources.OtherSteeringNd;
                    break;
                case AxleTypes.IndSteering:
                    if (rightHandDrive)
                    {
                        axleImage = Properties.Resources.IndependentSteeringRight;
                    }
                    else
                    {
                        axleImage = Properties.Resources.IndependentSteeringLeft;
                    }
                    break;
                case AxleTypes.NonSteering:
                case AxleTypes.Push:
                    if (driven)
                    {
                        axleImage = Properties.Resources.NonSteeringDrDM;
                    }
                    else
                    {
                        axleImage = Properties.Resources.NonSteeringNdDM;
                    }
                    break;
                case AxleTypes.Tag:
                    if (driven)
                    {
                        axleImage = Properties.Resources.TagDr;
                    }
                    else
                    {
                        axleImage = Properties.Resources.TagNd;
                    }
                    break;
                case AxleTypes.IndNonSteering:
                    if (driven)
                    {
                        axleImage = Properties.Resources.IndependentNonSteeringDrAir;
                    }
                    else
                    {
                        axleImage = Properties.Resources.IndependentNonSteering;
                    }
                    break;
                case AxleTypes.Bogie:
                    if (driven)
                    {
                        axleImage = Properties.Resources.NonSteeringDr;
                    }
                    else
                    {
                        axleImage = Properties.Resources.NonSteeringNd;
                    }
                    break;
            }

            return axleImage;
        } // End
         
        /// <summary>
        /// Fires the R adio button measure toggle event.
        /// </summary>
        public void FireRadioButtonMeasureToggleEvent()
        {
            // Lets other parts raise OnRadioButtonMeasureToggle through the controller, with the
            // same local-copy guard used for DataReceived.
            EventHandler handler = OnRadioButtonMeasureToggle;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        /// <summary>
        /// Changes the axel and frame.
        /// </summary>
        /// <param name="frameNumber">The frame number.</param>
        /// <param name="axleNumber">The axle number.</param>
        internal void ChangeAxelAndFrame(int frameNumber, int axleNumber)
        {
            // Only moves the data layer. The controller reloads through its frame/axle handler if
            // the data layer raises that event, and only while MeasuringInProgress is false.
            iDataLayer.SetFrameAndAxle(frameNumber, axleNumber);
        }
        #endregion


        #region INavigation

        /// <summary>
        /// Navigation modules kept last-in first-out. The controller only pushes onto it and clears
        /// it, but NavigationStack hands out the stack object itself, so callers can pop from it
        /// too.
        /// </summary>
        private Stack<INavigation> navigationStack = new Stack<INavigation>();

        // Empty the navigation stack
        internal void ClearNavigationStack()
        {
            this.navigationStack.Clear();
        }

        internal void AddNavigationModuleToStack(INavigation navigationModule)
        {
            this.navigationStack.Push(navigationModule);
        }


        internal Stack<INavigation> NavigationStack
        {
            get
            {
                return navigationStack;
            }
        }
        #endregion
    }
}
