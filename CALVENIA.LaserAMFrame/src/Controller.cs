using CALVENIA.HomeBase.cs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CALVENIA.WPFUtilities;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.LaserAMFrame
{
    /// <summary>
    /// Holds one order detail's measured and adjusted frames, their points split by group, and the
    /// graph points built from them. The "current" lists are aliases of either the measured or the
    /// adjusted lists, chosen by SaveAgainstMeasure.
    /// </summary>
    public class Controller
    {
        #region Private Fields

        // Holds the details of the vehicle configuration. This will be used to pass information to
        // the CategoryData user control.
        private VehicleConfigurationInfo vcInfo = new VehicleConfigurationInfo();

        // The main collection of utilities shared for the whole framelasercaptureui section.
        private LaserAMFrameUtils util;

        // Used to do all the communications with the master program and the main user interface as well
        //as the database.
        private IPluginHost pluginHost;

        // Used to store the order details that are selected in the data grids.
        private IOrderDetails orderDetails;

        //_____________________Local Variables______________________//
        // Details for the current order detail.
        private OrderDetail orderDetail;

        // Criteria Details that are depending on the Order Detail.
        private VehicleCriteria vehicleCriteria;
        // the Frame Criterias.
        private FrameCriteria[] frameCriterias;
        // the current frame criteria
        private FrameCriteria frameCriteria;
        // the axle Criterias.
        private List<AxleCriteria> axleCriterias;
        // The frame type for the vehicle.
        private FrameType frameType;
        // The axles of the first adjusted frame.
        private List<Axle> adjustedAxlesFrameOne = new List<Axle>();
        // The axles of the second adjusted frame.
        private List<Axle> adjustedAxlesFrameTwo = new List<Axle>();

        // Contains all the points from the database.
        private FramePoint[] allFramePoints = new FramePoint[0];

        //_____________________Collections Of Frame Points______________________//
        // Points collected from the FramePoints returned from the database only ones at a time.
        private List<FramePoint> measuredCenterlineFramePoints = new List<FramePoint>();
        /// <summary>
        /// Each list holds one PointGroup of one frame: 0 is centreline, 1 is left vertical, 2 is
        /// right vertical, 4 is left twist and 5 is right twist. SortFramePoints drops points of
        /// any other group.
        /// </summary>
        private List<FramePoint> adjustedCenterlineFramePoints = new List<FramePoint>();
        private List<FramePoint> measuredLeftVerticalFramePoints = new List<FramePoint>();
        private List<FramePoint> adjustedLeftVerticalFramePoints = new List<FramePoint>();
        private List<FramePoint> measuredRightVerticalFramePoints = new List<FramePoint>();
        private List<FramePoint> adjustedRightVerticalFramePoints = new List<FramePoint>();
        private List<FramePoint> measuredLeftTwistFramePoints = new List<FramePoint>();
        private List<FramePoint> measuredRightTwistFramePoints = new List<FramePoint>();
        private List<FramePoint> adjustedLeftTwistFramePoints = new List<FramePoint>();
        private List<FramePoint> adjustedRightTwistFramePoints = new List<FramePoint>();

        // Point collections converted to distortion points for placing onto the graph
        // system.
        private List<Point> measuredLeftDistortionPoints = new List<Point>();
        /// <summary>
        /// The X of these points is Distance scaled by the vehicle length, except for the
        /// centreline, whose X is the raw Distance. The Y is always ScaleValue.
        /// </summary>
        private List<Point> measuredRightDistortionPoints = new List<Point>();
        private List<Point> measuredCenterlineDistortionPoints = new List<Point>();
        private List<Point> adjustedRightDistortionPoints = new List<Point>();
        private List<Point> adjustedLeftDistortionPoints = new List<Point>();
        private List<Point> adjustedCenterlineDistortionPoints = new List<Point>();

        //_____________________Currently Selected Points______________________//
        // The current list of FramePoints. For example if there is measured 
        // vertical points and adjusted vertical points from the database, then which
        // ever one is selected then those frame points become the currentFramePoints.
        // So this object is pointing to whatever is selected.
        private List<FramePoint> centerlineFramePoints = new List<FramePoint>();
        /// <summary>
        /// These fields are reassigned to the measured or adjusted list objects, not copied.
        /// Removing an item through them also removes it from the underlying measured or adjusted
        /// list.
        /// </summary>
        private List<FramePoint> leftVerticalFramePoints = new List<FramePoint>();
        private List<FramePoint> rightVerticalFramePoints = new List<FramePoint>();

        // The shadow frame points are additional frame points of the oposite type made highly
        // transparent just for additional referencing purposes. For example referencing measured
        // points when only adjusted points are to be modified. So we would add make highly transparent
        // the measured points and display them as reference for creating the adjusted frame points.
        private List<FramePoint> shadowCenterlineFramePoints = new List<FramePoint>();
        /// <summary>
        /// These are filled only when editing the adjusted frame. They are cleared on every
        /// SetCurrentFramePoints call, so any removals made through RemoveShadowFramePoint are
        /// undone by the next reload.
        /// </summary>
        private List<FramePoint> shadowLeftVerticalFramePoints = new List<FramePoint>();
        private List<FramePoint> shadowRightVerticalFramePoints = new List<FramePoint>();

        /// <summary>
        /// Nothing in this class assigns or reads these two lists.
        /// </summary>
        private List<FramePoint> leftTwistFramePoints = new List<FramePoint>();
        private List<FramePoint> rightTwistFramePoints = new List<FramePoint>();

        // The currently selected frame points that have been converted to Points collection.
        // These are set in the point values and not stored in the database but are extracted
        // from the database frame points.
        private List<Point> rightDistortionPoints = new List<Point>();
        /// <summary>
        /// Like the current frame point lists, these alias the measured or adjusted graph lists.
        /// </summary>
        private List<Point> leftDistortionPoints = new List<Point>();
        private List<Point> centerlineDistortionPoints = new List<Point>();



        //_____________________Other Items______________________//

        // The vehicle length in pixles.
        private double vehicleLengthPixles = -100000;
        // This represents now many pixles make up one meter. This is needed to maintain the scale
        // validity.
        private double vehicleLengthInMeterPixles = 175;
        // Dimension of he distortion points in the graph for UI determination purposes.
        private double widthFramePoint = 12;
        /// <summary>
        /// Both dimensions are only exposed to the graph. No calculation here uses them.
        /// </summary>
        private double heightFramePoint = 12;


        // Measured frame and adjust frame point objects stored from the database needed
        // to determine is a save action adds new or updates existing.
        private Frame measuredFrame;
        /// <summary>
        /// These hold the frames numbered 1 of each kind. When the database has no frames of a
        /// kind, they are placeholders whose FrameId is NoValue, and Save uses that to decide to
        /// create frames.
        /// </summary>
        private Frame adjustedFrame;
        // The current frame.
        private Frame currentFrame;
        // The frames for both measured and adjusted.
        private Frame[] measuredFrames;
        /// <summary>
        /// Both arrays are cached. SetCurrentFrame queries the database only while they are null,
        /// so they are set to null to force a reload for a new order detail.
        /// </summary>
        private Frame[] adjustedFrames;

        // the measured permanent values for each side.
        private double measuredLeftVerticalPermanentValue = -100000;
        /// <summary>
        /// Each is the ScaleValue of the first point after sorting. It is left unchanged when the
        /// matching measured list is empty, so it can keep a value from an earlier order detail.
        /// </summary>
        private double measuredRightVerticalPermanentValue = -100000;
        private double measuredCenterlinePermanenValue = -100000;

        //______________________________Properties______________________________//
        // Determines wether or not the graph uses the measured or adjusted frame points.
        // Whenever this value is changed then the current point collections must be changed.
        private bool saveAgainstMeasure = true;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates a new instance of the controller object along with a new instance
        /// of LaserAMFrameUtils.
        /// </summary>
        public Controller()
        {
            // The parameterless utilities are replaced once NewVehicleLength supplies a length.
            util = new LaserAMFrameUtils();
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised at the end of InitializeCriteriaObjects, after frames, points and criteria are
        /// all loaded.
        /// </summary>
        public event EventHandler orderDetailsChanged;

        /// <summary>
        /// Raised only through OnUpdatedFramePoints. Save does not raise it by itself.
        /// </summary>
        public event EventHandler framePointsUpdated;

        public event EventHandler OnApplicationDeactivated;

        public event EventHandler OnApplicationActivated;
        #endregion

        #region Public Properties
        /// <summary>
        /// Sets the PluginHost object.
        /// </summary>
        internal IPluginHost PluginHost
        {
            get { return pluginHost; }
            set
            {
                // Every assignment subscribes the three handlers again, so setting this twice
                // makes each event fire twice. UnbindEvents removes only the order detail handler.
                pluginHost = value;
                // Bind to the data layers event listening for order detail position changed events.
                pluginHost.DataLayer.OnOrderDetailsPositionChanged += DataLayer_OnOrderDetailsPositionChanged;
                pluginHost.MainWindow.Deactivate += MainWindow_Deactivate;
                pluginHost.MainWindow.Activated += MainWindow_Activated;

                // Initialize the criteria objects.
                InitializeCriteriaObjects();
            }

        }

        void MainWindow_Activated(object sender, EventArgs e)
        {
            // Forwards the main window activation to subscribers of this controller.
            FireOnApplicationActivated();
        }

        private void FireOnApplicationActivated()
        {
            if (OnApplicationActivated != null)
            {
                OnApplicationActivated(this, new EventArgs());
            }
        }

        void MainWindow_Deactivate(object sender, EventArgs e)
        {
            // Forwards the main window deactivation to subscribers of this controller.
            FireOnApplicationDeactivated();
        }

        private void FireOnApplicationDeactivated()
        {
            if (OnApplicationDeactivated != null)
            {
                OnApplicationDeactivated(this, new EventArgs());
            }
        }

        /// <summary>
        /// Event called whenever the datalayer sends the event for changed position.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DataLayer_OnOrderDetailsPositionChanged(object sender, EventArgs e) { InitializeCriteriaObjects(); }
        /// <summary>
        /// Gets the Vehicle Criteria.
        /// </summary>
        internal VehicleCriteria VehicleCriteria { get { return vehicleCriteria; } }

        /// <summary>
        /// Gets the current axle criteria object list.
        /// </summary>
        public List<AxleCriteria> AxleCriterias { get { return axleCriterias; } }

        /// <summary>
        /// Gets the FrameCriterias.
        /// </summary>
        public IEnumerable<FrameCriteria> FrameCriterias { get { return frameCriterias; } }

        /// <summary>
        /// Gets and sets the frame type.
        /// </summary>
        public FrameType FrameType
        {
            get { return frameType; }
            set
            {
                frameType = value;
            }
        }

        /// <summary>
        /// Gets the current Frame that is used between the measured and adjusted
        /// frames.
        /// </summary>
        internal Frame CurrentFrame { get { return currentFrame; } }
        /// <summary>
        /// Determines wether or not the measured points includes points for the
        /// centerline.
        /// </summary>
        public bool CanSaveAgainstCenterlineAdjustment { get; private set; }

        /// <summary>
        /// Determiens wether or not the measured points includes points for the
        /// vertical members that can be used to straighten the object.
        /// </summary>
        public bool CanSaveAgainstVerticalAdjustment { get; private set; }

        /// <summary>
        /// Determines wether or not the measured points include the points for
        /// the left and right twists.
        /// </summary>
        internal bool CanSaveAgainstTwistedAdjustment { get; private set; }

        /// <summary>
        /// Gets the current Centerline FramePoints list.
        /// </summary>
        internal List<FramePoint> CenterlineFramePoints { get { return centerlineFramePoints; } }

        /// <summary>
        /// Gets the current Left Vertical FramePoints list.
        /// </summary>
        internal List<FramePoint> LeftVerticalFramePoints { get { return leftVerticalFramePoints; } }

        /// <summary>
        /// Gets the current Right Vertical FramePoints list.
        /// </summary>
        internal List<FramePoint> RightVerticalFramePoints { get { return rightVerticalFramePoints; } }

        /// <summary>
        /// Gets the Measured Centerline FramePoints list.
        /// </summary>
        internal List<FramePoint> MeasuredCenterlineFramePoints { get { return measuredCenterlineFramePoints; } }
        /// <summary>
        /// Gets the Adjusted Centerline FramePoints list.
        /// </summary>
        internal List<FramePoint> AdjustedCenterlineFramePoints { get { return adjustedCenterlineFramePoints; } }

        /// <summary>
        /// Gets the measured left vertical framepoints.
        /// </summary>
        internal List<FramePoint> MeasuredLeftVerticalFramePoints { get { return measuredLeftVerticalFramePoints; } }

        /// <summary>
        /// Gets the adjusted left vertical framepoints.
        /// </summary>
        internal List<FramePoint> AdjustedLeftVerticalFramePoints { get { return adjustedLeftVerticalFramePoints; } }
        /// <summary>
        /// Gets the measured right vertical framepoints.
        /// </summary>
        internal List<FramePoint> MeasuredRightVerticalFramePoints { get { return measuredRightVerticalFramePoints; } }

        /// <summary>
        /// Gets the adjusted right vertical framepoints.
        /// </summary>
        internal List<FramePoint> AdjustedRightVerticalFramePoints { get { return adjustedRightVerticalFramePoints; } }

        /// <summary>
        /// Gets the measured left distortion points.
        /// </summary>
        internal List<Point> MeasuredLeftDistortionPoints { get { return measuredLeftDistortionPoints; } }
        /// <summary>
        /// Gets the adjusted left distortion points.
        /// </summary>
        internal List<Point> AdjustedLeftDistortionPoints { get { return adjustedLeftDistortionPoints; } }

        /// <summary>
        /// Gets the measured right distortion points.
        /// </summary>
        internal List<Point> MeasuredRightDistortionPoints { get { return measuredRightDistortionPoints; } }
        /// <summary>
        /// Gets the adjusted right distortion points.
        /// </summary>
        internal List<Point> AdjustedRightDistortionPoints { get { return adjustedRightDistortionPoints; } }

        /// <summary>
        /// Gets the measured centerline distortion points.
        /// </summary>
        internal List<Point> MeasuredCenterlineDistortionPoints { get { return measuredCenterlineDistortionPoints; } }

        /// <summary>
        /// Gets the adjusted centerline distortion points.
        /// </summary>
        internal List<Point> AdjustedCenterlineDistortionPoints { get { return adjustedCenterlineDistortionPoints; } }

        /// <summary>
        /// Gets the left vertical permanent value.
        /// </summary>
        internal double MeasuredLeftVerticalPermanentValue { get { return measuredLeftVerticalPermanentValue; } }

        /// <summary>
        /// Gets the right vertical permanent value.
        /// </summary>
        internal double MeasuredRightVerticalPermanentValue { get { return measuredRightVerticalPermanentValue; } }
        /// <summary>
        /// Gets the centreline permanent value, which is NoValue until a measured centreline point
        /// is loaded.
        /// </summary>
        internal double MeasuredCenterlinePermanentValue { get { return measuredCenterlinePermanenValue; } }

        /// <summary>
        /// Gets the current measured left twist framepoints list.
        /// </summary>
        internal List<FramePoint> MeasuredLeftTwistFramePoints { get { return measuredLeftTwistFramePoints; } }

        /// <summary>
        /// Gets the current adjusted left twist framepoints list.
        /// </summary>
        internal List<FramePoint> AdjustedLeftTwistFramePoints { get { return adjustedLeftTwistFramePoints; } }

        /// <summary>
        /// Gets the current measured right twist framepoints.
        /// </summary>
        internal List<FramePoint> MeasuredRightTwistFramePoints { get { return measuredRightTwistFramePoints; } }
        /// <summary>
        /// Gets the current adjusted right twist framepoints list.
        /// </summary>
        internal List<FramePoint> AdjustedRightTwistFramePoints { get { return adjustedRightTwistFramePoints; } }

        /// <summary>
        /// Gets the shadow centerline framepoints list.
        /// </summary>
        internal List<FramePoint> ShadowCenterlineFramePoints { get { return shadowCenterlineFramePoints; } }

        /// <summary>
        /// Gets the shadow left vertical points.
        /// </summary>
        internal List<FramePoint> ShadowLeftVerticalFramePoints { get { return shadowLeftVerticalFramePoints; } }

        /// <summary>
        /// Gets the shadow right vertical points.
        /// </summary>
        internal List<FramePoint> ShadowRightVerticalFramePoints { get { return shadowRightVerticalFramePoints; } }

        /// <summary>
        /// Gets the current left distortionpoints.
        /// </summary>
        internal List<Point> LeftDistortionPoints { get { return leftDistortionPoints; } }

        /// <summary>
        /// Gets the current right distortionpoints.
        /// </summary>
        internal List<Point> RightDistortionPoints { get { return rightDistortionPoints; } }

        /// <summary>
        /// Gets the current centerline distortionpoints.
        /// </summary>
        internal List<Point> CenterlineDistortionPoints { get { return centerlineDistortionPoints; } }
        #endregion

        #region Internal Properites
        /// <summary>
        /// Gets the LaserAMFrameUtils object.
        /// </summary>
        internal LaserAMFrameUtils Util { get { return util; } }
        /// <summary>
        /// Gets the adjustedframeone axles list.
        /// </summary>
        internal List<Axle> AdjustedAxlesFrameOne { get { return adjustedAxlesFrameOne; } }
        /// <summary>
        /// Gets the adjustedframetwo axles list.
        /// </summary>
        internal List<Axle> AdjustedAxlesFrameTwo { get { return adjustedAxlesFrameTwo; } }
        /// <summary>
        /// Gets the phisical dimention of the width of the framepoint on the graph.
        /// </summary>
        internal double WidthFramePoint { get { return widthFramePoint; } }

        /// <summary>
        /// Gets the physical dimention of the framepoint in height on the graph.
        /// </summary>
        internal double HeightFramePoint { get { return heightFramePoint; } }

        /// <summary>
        /// Gets the number of pixles that make up one meter of vehicle length.
        /// </summary>
        internal double VehicleLengthInMeterPixles { get { return vehicleLengthInMeterPixles; } }
        /// <summary>
        /// Gets the value assigned to null.
        /// </summary>
        internal int NoValue { get { return -100000; } }
        /// <summary>
        /// Gets and sets the VehicleConfigurationInfo objects.
        /// </summary>
        internal VehicleConfigurationInfo VcInfo
        {
            get { return vcInfo; }
            private set { vcInfo = value; }
        }
        /// <summary>
        /// Determines wether or not to save the adjusted frame points against
        /// the measured frame data, or to the adjusted frame. This will readjust
        /// the points shown in the graph based on the measured values or the
        /// adjusted values.
        /// </summary>
        internal bool SaveAgainstMeasure
        {
            get { return saveAgainstMeasure; }
            set
            {
                // Validate that the new value is different from the old value.
                if (saveAgainstMeasure != value)
                {
                    // The cached frame arrays are reused here, so switching does not query the
                    // database for frames. It only repoints currentFrame and the current point
                    // lists.
                    saveAgainstMeasure = value;
                    // Initialize the new frames to point to to.
                    SetCurrentFrame();
                    // Then resort the frame point collections since they point to
                    // different frames.
                    SetCurrentFramePoints();
                }
            }
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Function responsible for creating necessary criteria items.
        /// </summary>
        internal void InitializeCriteriaObjects()
        {
            // Does nothing when no order detail is selected, leaving every earlier value in place.
            if (pluginHost.CurrentOrderDetailId > 0)
            {

                orderDetails = pluginHost.DataLayer.OrderDetails;
                orderDetail = orderDetails.Find(pluginHost.CurrentOrderDetailId);

                vehicleCriteria = pluginHost.DataLayer.VehiclesCriteria.Find(orderDetail.VehicleCriteriaId);
                frameCriterias = pluginHost.DataLayer.FramesCriteria.FindByVehicle(vehicleCriteria.VehicleCriteriaId);

                vcInfo.VehicleLength = vehicleCriteria.Length;
                vcInfo.CabTowerLength = vehicleCriteria.CabTowerLength;
                VcInfo.ThroatLength = vehicleCriteria.ThroatLength;
                // The distances are rebuilt from the vehicle's frame members on each call. Their
                // order is the order the data layer returns them in.
                vcInfo.AxleDistancesCollection.Clear();
                foreach (FrameMember f in pluginHost.DataLayer.FrameMembers.FindByVehicleCriteria(vehicleCriteria.VehicleCriteriaId))
                {
                    vcInfo.AxleDistancesCollection.Add(f.Distance);
                }

                frameType = (FrameType)vehicleCriteria.FrameType;
                // Sets values for checking wether the given running frames have what they need
                // to make adjustments.
                CanSaveAgainstCenterlineAdjustment = false;
                // These are reset here because ValidateAvailableFrames leaves them untouched when
                // the order has no measured frames.
                CanSaveAgainstVerticalAdjustment = false;
                CanSaveAgainstTwistedAdjustment = false;

                if (pluginHost.DataLayer.CurrentFrameNumber < 1)
                {
                    // Makes sure a frame number of at least 1 is selected before any frame lookup.
                    pluginHost.DataLayer.SetFrameAndAxle(1, 1);
                }
                // Get the measured and adjusted frames.
                measuredFrames = null;
                adjustedFrames = null;

                // The order matters. LoadFramePoints reads measuredFrame and adjustedFrame,
                // ValidateAvailableFrames reads the lists just loaded, and SetCurrentFramePoints
                // aliases those lists.
                SetCurrentFrame();
                LoadFramePoints();
                ValidateAvailableFrames();
                SetCurrentFramePoints();
                // Axle criteria always come from frame criteria number 1. If there is none, the
                // fallback criteria has id 0, and axles are looked up by that id.
                frameCriteria = FindFrameCriteria(frameCriterias, 1);
                axleCriterias = pluginHost.DataLayer.AxlesCriteria.FindByFrame(frameCriteria.FrameCriteriaId).ToList();

                if (orderDetailsChanged != null)
                {
                    orderDetailsChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Picks the measured and adjusted frames numbered 1, and loads the axle lists of the
        /// adjusted frames 1 and 2. If several frames share a number, the last one wins. If a
        /// non-empty array has no frame 1, the previous frame object is kept.
        /// </summary>
        private void SetCurrentFrame()
        {
            if (measuredFrames == null)
            {
                measuredFrames = pluginHost.DataLayer.Frames.FindFrames(orderDetail.OrderDetailId, 0);
            }
            if (adjustedFrames == null)
            {
                adjustedFrames = pluginHost.DataLayer.Frames.FindFrames(orderDetail.OrderDetailId, 1);
            }

            if (measuredFrames.Length > 0)
            {
                foreach (Frame f in measuredFrames)
                {
                    if (f.FrameNumber == 1)
                    {
                        measuredFrame = f;
                    }
                }
            }
            else
            {
                // This is a placeholder that is never stored. Its FrameId of NoValue makes Save
                // create real frames first.
                measuredFrame = new Frame(NoValue, orderDetail.OrderDetailId, 0, 1, 1, NoValue,
                    NoValue, NoValue, NoValue, NoValue, NoValue, NoValue, NoValue, NoValue, NoValue,
                    false, false);
            }

            if (adjustedFrames.Length > 0)
            {
                foreach (Frame f in adjustedFrames)
                {
                    if (f.FrameNumber == 1)
                    {
                        adjustedFrame = f;
                        // The axle lists are reassigned only when the matching adjusted frame
                        // exists. Otherwise they keep the previous order's axles.
                        adjustedAxlesFrameOne = pluginHost.DataLayer.Axles.FindAxles(f.FrameId).ToList();
                    }
                    if (f.FrameNumber == 2)
                    {
                        adjustedAxlesFrameTwo = pluginHost.DataLayer.Axles.FindAxles(f.FrameId).ToList();
                    }
                }
            }
            else
            {
                adjustedFrame = new Frame(NoValue, orderDetail.OrderDetailId, 1, 1, 1, NoValue,
                    NoValue, NoValue, NoValue, NoValue, NoValue, NoValue, NoValue, NoValue, NoValue,
                    false, false);
            }

            // Must run after both frames are chosen, because currentFrame only points at one of
            // them.
            if (saveAgainstMeasure)
            {
                currentFrame = measuredFrame;
            }
            else
            {
                currentFrame = adjustedFrame;
            }
        }
        /// <summary>
        /// Function responsible for creating lists of FramePoints.
        /// </summary>
        private void LoadFramePoints()
        {
            // Clear out the Frames from before.
            measuredCenterlineFramePoints.Clear();
            // The graph lists are cleared again in ConvertFramePointsToDistortion. Both clears
            // leave them empty before they are rebuilt.
            adjustedCenterlineFramePoints.Clear();
            measuredLeftVerticalFramePoints.Clear();
            adjustedLeftVerticalFramePoints.Clear();
            measuredRightVerticalFramePoints.Clear();
            adjustedRightVerticalFramePoints.Clear();
            measuredLeftDistortionPoints.Clear();
            measuredRightDistortionPoints.Clear();
            measuredCenterlineDistortionPoints.Clear();
            adjustedRightDistortionPoints.Clear();
            adjustedLeftDistortionPoints.Clear();
            adjustedCenterlineDistortionPoints.Clear();
            measuredLeftTwistFramePoints.Clear();
            measuredRightTwistFramePoints.Clear();
            adjustedLeftTwistFramePoints.Clear();
            adjustedRightTwistFramePoints.Clear();

            // Get the measured frame points.
            FramePoint[] measuredFramepoints = PluginHost.DataLayer.FramePoints.FindByFrame(measuredFrame.FrameId);

            // Get the adjusted frame points.
            FramePoint[] adjustedFramepoints = PluginHost.DataLayer.FramePoints.FindByFrame(adjustedFrame.FrameId);

            // Sort the frame points.
            SortFramePoints(measuredFramepoints, adjustedFramepoints);
        }

        /// <summary>
        /// Function responsible for ensuring that complete frame point measurements
        /// were found at the database level. This updates values needed to determine
        /// if a certain type of task can be performed.
        /// </summary>
        private void ValidateAvailableFrames()
        {
            // Each correction needs at least two measured points in its group. For vertical and
            // twist, one side having two points is enough.
            if (measuredFrames.Any())
            {
                if (measuredCenterlineFramePoints.Count > 1)
                {
                    CanSaveAgainstCenterlineAdjustment = true;
                }
                else
                {
                    CanSaveAgainstCenterlineAdjustment = false;
                }

                if ((measuredLeftVerticalFramePoints.Count > 1) || (measuredRightVerticalFramePoints.Count > 1))
                {
                    CanSaveAgainstVerticalAdjustment = true;
                }
                else
                {
                    CanSaveAgainstVerticalAdjustment = false;
                }

                if ((measuredLeftTwistFramePoints.Count > 1) || (measuredRightTwistFramePoints.Count > 1))
                {
                    CanSaveAgainstTwistedAdjustment = true;
                }
                else
                {
                    CanSaveAgainstTwistedAdjustment = false;
                }
            }
        }

        /// <summary>
        /// Function responsible for calling the correct lists to show in the graphics.
        /// </summary>
        private void SetCurrentFramePoints()
        {
            // Clear out the shadow frame points if any.
            shadowCenterlineFramePoints.Clear();
            shadowLeftVerticalFramePoints.Clear();
            shadowRightVerticalFramePoints.Clear();

            // In adjusted mode the measured points are copied into the shadow lists, so they can
            // be shown as a fixed reference while the adjusted points are edited.
            if (SaveAgainstMeasure)
            {
                leftVerticalFramePoints = measuredLeftVerticalFramePoints;
                rightVerticalFramePoints = measuredRightVerticalFramePoints;
                centerlineFramePoints = measuredCenterlineFramePoints;

                leftDistortionPoints = measuredLeftDistortionPoints;
                rightDistortionPoints = measuredRightDistortionPoints;
                centerlineDistortionPoints = measuredCenterlineDistortionPoints;
            }
            else
            {
                leftVerticalFramePoints = adjustedLeftVerticalFramePoints;
                rightVerticalFramePoints = adjustedRightVerticalFramePoints;
                centerlineFramePoints = adjustedCenterlineFramePoints;

                leftDistortionPoints = adjustedLeftDistortionPoints;
                rightDistortionPoints = adjustedRightDistortionPoints;
                centerlineDistortionPoints = adjustedCenterlineDistortionPoints;

                // Since we are saving against adjusted data for which the measured data must stay constant,
                // the shadow frame points will be given the measured frame points.
                shadowCenterlineFramePoints.AddRange(measuredCenterlineFramePoints);
                shadowLeftVerticalFramePoints.AddRange(measuredLeftVerticalFramePoints);
                shadowRightVerticalFramePoints.AddRange(measuredRightVerticalFramePoints);
            }
        }

        /// <summary>
        /// Function responsible for taking a list of generic frame points and sorting them
        /// out.
        /// </summary>
        /// <param name="measuredFramepoints"></param>
        /// <param name="adjustedFramepoints"></param>
        private void SortFramePoints(FramePoint[] measuredFramepoints,
            FramePoint[] adjustedFramepoints)
        {
            // First sort all the frame points.
            foreach (FramePoint f in measuredFramepoints)
            {
                // Each point goes to at most one list. A group number outside 0, 1, 2, 4 and 5 is
                // ignored.
                if (f.PointGroup == 0)
                {
                    measuredCenterlineFramePoints.Add(f);
                }
                else
                    if (f.PointGroup == 1)
                    {
                        measuredLeftVerticalFramePoints.Add(f);
                    }
                    else
                        if (f.PointGroup == 2)
                        {
                            measuredRightVerticalFramePoints.Add(f);
                        }
                        else
                            if (f.PointGroup == 4)
                            {
                                measuredLeftTwistFramePoints.Add(f);
                            }
                            else
                                if (f.PointGroup == 5)
                                {
                                    measuredRightTwistFramePoints.Add(f);
                                }
            }

            foreach (FramePoint f in adjustedFramepoints)
            {
                if (f.PointGroup == 0)
                {
                    adjustedCenterlineFramePoints.Add(f);
                }
                else
                    if (f.PointGroup == 1)
                    {
                        adjustedLeftVerticalFramePoints.Add(f);
                    }
                    else
                        if (f.PointGroup == 2)
                        {
                            adjustedRightVerticalFramePoints.Add(f);
                        }
                        else
                            if (f.PointGroup == 4)
                            {
                                adjustedLeftTwistFramePoints.Add(f);
                            }
                            else
                                if (f.PointGroup == 5)
                                {
                                    adjustedRightTwistFramePoints.Add(f);
                                }
            }
            // Then sort them.
            VerticalSort vertSorting = new VerticalSort();
            HorizontalSorting horSorting = new HorizontalSorting();
            // The sort must come before the permanent values are read, because index 0 is taken as
            // the permanent point. Twist lists are left in database order.
            measuredLeftVerticalFramePoints.Sort(vertSorting);
            measuredRightVerticalFramePoints.Sort(vertSorting);
            measuredCenterlineFramePoints.Sort(horSorting);

            adjustedLeftVerticalFramePoints.Sort(vertSorting);
            adjustedRightVerticalFramePoints.Sort(vertSorting);
            adjustedCenterlineFramePoints.Sort(horSorting);

            // Find the permanent location of the left, right and centerline frame points.
            if (measuredLeftVerticalFramePoints.Count > 0)
            {
                // Only measured lists set permanent values. Adjusted points never change them.
                measuredLeftVerticalPermanentValue = measuredLeftVerticalFramePoints[0].ScaleValue;
            }
            if (measuredRightVerticalFramePoints.Count > 0)
            {
                measuredRightVerticalPermanentValue = measuredRightVerticalFramePoints[0].ScaleValue;
            }
            if (measuredCenterlineFramePoints.Count > 0)
            {
                measuredCenterlinePermanenValue = measuredCenterlineFramePoints[0].ScaleValue;
            }

            // The graph points are built from the lists after sorting, so they are in the same
            // order as the frame points.
            ConvertFramePointsToDistortion();
        }

        /// <summary>
        /// Function responsible for converting frame points into distortion points for
        /// Graphing.
        /// </summary>
        private void ConvertFramePointsToDistortion()
        {
            // Compute the scale for determining distortion.
            double distortionYScale = 300 / vcInfo.VehicleLength;

            // Clear out all the lists.
            measuredLeftDistortionPoints.Clear();
            measuredRightDistortionPoints.Clear();
            measuredCenterlineDistortionPoints.Clear();

            adjustedLeftDistortionPoints.Clear();
            adjustedRightDistortionPoints.Clear();
            adjustedCenterlineDistortionPoints.Clear();

            // Convert the measured value framepoint, into distortion.
            foreach (FramePoint f in measuredLeftVerticalFramePoints)
            {
                measuredLeftDistortionPoints.Add(new Point(f.Distance * distortionYScale, f.ScaleValue));
            }
            foreach (FramePoint f in measuredRightVerticalFramePoints)
            {
                measuredRightDistortionPoints.Add(new Point(f.Distance * distortionYScale, f.ScaleValue));
            }
            foreach (FramePoint f in measuredCenterlineFramePoints)
            {
                // Centreline points are not scaled by vehicle length.
                measuredCenterlineDistortionPoints.Add(new Point(f.Distance, f.ScaleValue));
            }

            // Convert the adjusted value framepoint, into distortion.
            foreach (FramePoint f in adjustedLeftVerticalFramePoints)
            {
                adjustedLeftDistortionPoints.Add(new Point(f.Distance * distortionYScale, f.ScaleValue));
            }
            foreach (FramePoint f in adjustedRightVerticalFramePoints)
            {
                adjustedRightDistortionPoints.Add(new Point(f.Distance * distortionYScale, f.ScaleValue));
            }
            foreach (FramePoint f in adjustedCenterlineFramePoints)
            {
                adjustedCenterlineDistortionPoints.Add(new Point(f.Distance, f.ScaleValue));
            }
        }

        /// <summary>
        /// Sets the value of the vehicle length and length in meter pixles we are now
        /// going to label length in pixles as the vehicle length. This will also create
        /// a new LaserAMFrameUtils to adjust the value of the length.
        /// </summary>
        /// <param name="vehicleLength">The new value for the length of the vehicle.</param>
        public void NewVehicleLength(double vehicleLength)
        {
            VcInfo.VehicleLength = vehicleLength;
            // For example, a length of 12 with 175 pixels per metre gives 2100 pixels.
            vehicleLengthPixles = vehicleLength * vehicleLengthInMeterPixles;
            // The utilities object is replaced, so any reference taken earlier through Util keeps
            // the old scale.
            util = new LaserAMFrameUtils(vehicleLengthPixles, vehicleLengthInMeterPixles);
        }

        /// <summary>
        /// Finds a frame criteria in the given collection, if not found
        /// an empty frame criteria is returned.
        /// </summary>
        /// <param name="frameCriterias">The frame criteria collection.</param>
        /// <param name="frameNumber">The frame criteria number.</param>
        /// <returns>A criteria object, if it cannot find the value it returns
        /// an empty criteria object for the tile correction.</returns>
        internal FrameCriteria FindFrameCriteria(FrameCriteria[] frameCriterias, int frameNumber)
        {
            // Returns the first criteria with a matching number. The fallback has id 0 and NoValue
            // limits, and it is never stored.
            if (frameCriterias != null)
            {
                foreach (FrameCriteria fC in frameCriterias)
                {
                    if (fC.FrameNumber == frameNumber)
                        return fC;
                }
            }
            return new FrameCriteria(0, 0, frameNumber, NoValue, NoValue, "", "");
        }

        /// <summary>
        /// Performs a save action. This will add the values if they are new and will update the values
        /// if they already existed.
        /// </summary>
        /// <param name="framePoints">The collection of frame points to save.</param>
        internal void Save(List<FramePoint> framePoints)
        {
            // If no frame is selected, then we need to create a new set of frames for this
            // new instance of data.
            if (CurrentFrame.FrameId == NoValue)
            {
                // CreateFrame creates frames for every frame criteria and then reselects
                // currentFrame, so the lookup below uses the new frame id.
                CreateFrame();
            }

            // Boolean to determine wether or not the entry already exists.
            bool exists = false;
            // Existing points are matched only by FramePointId against the rows of the current
            // frame. A point whose id is not among them is added, whatever its id.
            FramePoint[] oldFrames = pluginHost.DataLayer.FramePoints.FindByFrame(currentFrame.FrameId);

            // Loop through the collection of frame points, adding or updating everyone of them.
            foreach (FramePoint f in framePoints)
            {
                // Reset the boolean to false.
                exists = false;
                // Loop through the collection comparing to see if they already exist.
                foreach (FramePoint ff in oldFrames)
                {
                    // If the value in the database is equal to the value then it already exists
                    // and should be updated.
                    if (ff.FramePointId == f.FramePointId)
                    {
                        exists = true;
                    }
                }
                // Adjust the frame number needed to compare to the frame it is selected in.
                if (SaveAgainstMeasure)
                {
                    // FrameId is always overwritten with the frame being edited, so a point taken
                    // from the other frame is added to this one rather than moved.
                    f.FrameId = measuredFrame.FrameId;
                }
                else
                {
                    f.FrameId = adjustedFrame.FrameId;
                }
                // Update or add.
                if (exists)
                {
                    PluginHost.DataLayer.FramePoints.Update(f);
                }
                else
                {
                    PluginHost.DataLayer.FramePoints.Add(f);
                }
            }
            // Reloads everything from the database, so the current lists and graph points replace
            // any objects the caller held.
            LoadFramePoints();
            ValidateAvailableFrames();
            SetCurrentFramePoints();
        }

        /// <summary>
        /// Performs a save action. This will add the values if they are new and will update the values
        /// if they already existed.
        /// </summary>
        /// <param name="guiFramePoints">The collection of frame points to save.</param>
        /// <param name="deletedFramePoints">The collection of frame points to delete.</param>
        internal void Save(List<GUIFramePoint> guiFramePoints, List<GUIFramePoint> deletedFramePoints)
        {
            // If no frame is selected, then we need to create a new set of frames for this
            // new instance of data.
            if (CurrentFrame.FrameId == NoValue)
            {
                // Frames are created before the lookup so that oldFrames reflects the new frame
                // id.
                CreateFrame();
            }
            FramePoint[] oldFrames = pluginHost.DataLayer.FramePoints.FindByFrame(currentFrame.FrameId);

            // Loop through the collection of frame points, adding or updating everyone of them.
            foreach (GUIFramePoint guiFramePoint in guiFramePoints)
            {
                // Boolean to determine wether or not the entry already exists.
                bool exists = false;

                // Temporary Reference to the framepoint contained in the guiframepoint.
                FramePoint f = guiFramePoint.FramePoint;

                // Reset the boolean to false.
                exists = false;

                // Adjust the frame number needed to compare to the frame it is selected in.
                if (SaveAgainstMeasure)
                {
                    f.FrameId = measuredFrame.FrameId;
                }
                else
                {
                    f.FrameId = adjustedFrame.FrameId;
                }

                // Loop through the collection comparing to see if they already exist.
                foreach (FramePoint ff in oldFrames)
                {
                    // If the value in the database is equal to the value then it already exists
                    // and should be updated.
                    if (ff.FramePointId == f.FramePointId)
                    {
                        exists = true;
                    }
                }

                // Update or add.
                if (exists)
                {
                    PluginHost.DataLayer.FramePoints.Update(f);
                }
                else
                {
                    PluginHost.DataLayer.FramePoints.Add(f);
                }
            }

            // Loop through all the frame points that have been deleted.
            foreach (GUIFramePoint guiFramePoint in deletedFramePoints)
            {
                // Deletions run after the adds and updates and use only FramePointId, whichever
                // frame the point belongs to.
                PluginHost.DataLayer.FramePoints.Delete(guiFramePoint.FramePoint.FramePointId);
            }


            // The reload rebuilds the shadow and current lists, so earlier Disable or RemoveShadow
            // changes are discarded.
            LoadFramePoints();
            ValidateAvailableFrames();
            SetCurrentFramePoints();
        }
        /// <summary>
        /// Responsible for adding frame members using the plugin host.
        /// </summary>
        internal void SaveFrameMembers()
        {
            // The loop is bounded by the axle type count but reads axle distances. ElementAt
            // throws if there are fewer distances than types.
            for (int i = 0; i < vcInfo.AxleTypeCollection.Count(); i++)
            {
                pluginHost.DataLayer.FrameMembers.Add(vehicleCriteria.VehicleCriteriaId,
                    vcInfo.AxleDistancesCollection.ElementAt(i));
            }
        }
        /// <summary>
        /// Function responsible for creating frames for both measurements and adjustments
        /// that will be refered to as needed.
        /// </summary>
        private void CreateFrame()
        {
            // For each frame criteria this adds one measured frame (kind 0) and one adjusted frame
            // (kind 1), numbered from 1 in array order. If there are no criteria, nothing is
            // added.
            int count = 1;
            foreach (FrameCriteria c in frameCriterias)
            {
                pluginHost.DataLayer.Frames.Add(pluginHost.CurrentOrderDetailId, 0,
                    count, (int)FrameType, NoValue, 0, 0, NoValue, 0, 0, 0, 0, 0, 0,
                    false, false);
                pluginHost.DataLayer.Frames.Add(pluginHost.CurrentOrderDetailId, 1,
                    count, (int)FrameType, NoValue, 0, 0, NoValue, 0, 0, 0, 0, 0, 0,
                    false, false);
                count++;
            }
            // The cache is refreshed so that SetCurrentFrame selects the newly stored frames
            // numbered 1.
            measuredFrames = pluginHost.DataLayer.Frames.FindFrames(orderDetail.OrderDetailId, 0);
            adjustedFrames = pluginHost.DataLayer.Frames.FindFrames(orderDetail.OrderDetailId, 1);
            SetCurrentFrame();
        }

        /// <summary>
        /// Function responsible for raising the framepoints updated event.
        /// </summary>
        internal void OnUpdatedFramePoints()
        {
            if (framePointsUpdated != null)
            {
                framePointsUpdated(this, new EventArgs());
            }
        }
        /// <summary>
        /// Function responsible for removing resource references to events etc..
        /// </summary>
        internal void UnbindEvents()
        {
            // Only the data layer handler is removed here. The window handlers stay attached.
            pluginHost.DataLayer.OnOrderDetailsPositionChanged -= DataLayer_OnOrderDetailsPositionChanged;
        }

        #endregion


        #region Private Methods
        /// <summary>
        /// Function responsible for getting a list of FramePoints filtered by the given
        /// parameter. This method can be used to get the frame points to be used when
        /// creating test documents.
        /// </summary>
        /// <param name="truckOrientation"></param>
        /// <returns></returns>
        internal List<FramePoint> FramePoints(TruckOrientation truckOrientation, bool beforeAdjust)
        {
            // An orientation other than the three handled cases returns an empty list.
            List<FramePoint> framePoints = new List<FramePoint>();
            FramePoint[] dbFramePoints = null;
            
            if(beforeAdjust)
            {
                // This always reads frame 1 of the chosen kind, whatever SaveAgainstMeasure is set
                // to.
                dbFramePoints = PluginHost.DataLayer.FramePoints.FindByFrame(measuredFrame.FrameId);
            }
            else
            {
                dbFramePoints = PluginHost.DataLayer.FramePoints.FindByFrame(adjustedFrame.FrameId);
            }
            VerticalSort verticalSort = new VerticalSort();
            switch (truckOrientation)
            {
                case TruckOrientation.Centerline:
                    framePoints = SortFramePoints(dbFramePoints, TruckOrientation.Centerline);
                    break;
                case TruckOrientation.LeftSide:
                    framePoints = SortFramePoints(dbFramePoints, TruckOrientation.LeftSide);
                    break;
                case TruckOrientation.RightSide:
                    framePoints = SortFramePoints(dbFramePoints, TruckOrientation.RightSide);
                    break;
            }            
            // All orientations here, centreline included, are ordered with VerticalSort, unlike
            // the load path, which sorts centreline points with HorizontalSorting.
            framePoints.Sort(verticalSort);
            return framePoints;
        }

        /// <summary>
        /// The function sorts the given list of framepoints, to the given
        /// truck orientation.
        /// </summary>
        private List<FramePoint> SortFramePoints(IEnumerable<FramePoint> framePoints,
            TruckOrientation truckOrientation)
        {
            // Keeps only groups 0, 1 and 2, and keeps the input order. The caller sorts the
            // result.
            List<FramePoint> fP = new List<FramePoint>();
            foreach (FramePoint f in framePoints)
            {
                if (truckOrientation == TruckOrientation.Centerline)
                {
                    if (f.PointGroup == 0)
                    {
                        fP.Add(f);
                    }
                }
                if (truckOrientation == TruckOrientation.LeftSide)
                {
                    if (f.PointGroup == 1)
                    {
                        fP.Add(f);
                    }
                }
                if (truckOrientation == TruckOrientation.RightSide)
                {
                    if (f.PointGroup == 2)
                    {
                        fP.Add(f);
                    }
                }
            }
            return fP;
        }

        /// <summary>
        /// This method returns the framepoint with the given distance value.
        /// </summary>
        /// <param name="distance">The distance to look for.</param>
        /// <param name="listToCheck">The list to check for the given distance.</param>
        /// <returns>Returns the value found or null if nothing is found.</returns>
        internal FramePoint GetFramePointAtDistance(double distance, List<FramePoint> listToCheck)
        {
            // Uses an exact double comparison. When several points match, the last one in the list
            // is returned.
            FramePoint toReturn = null;
            foreach (FramePoint f in listToCheck)
            {
                if (f.Distance == distance)
                {
                    toReturn = f;
                }
            }
            return toReturn;
        }

        /// <summary>
        /// The function remove the shadow frame point from the canvas.
        /// </summary>
        /// <param name="framePoint">The FramePoint to remove from the canvas.</param>
        internal void RemoveShadowFramePoint(FramePoint framePoint)
        {
            // A vertical point of either side removes shadows at the same Distance from both the
            // left and the right lists. These loops run backwards so that removing an item does
            // not shift the ones still to be visited.
            if (framePoint.PointGroup == 1 || framePoint.PointGroup == 2)
            {
                for (int i = shadowLeftVerticalFramePoints.Count - 1; i >= 0; i--)
                {
                    if (shadowLeftVerticalFramePoints[i].Distance == framePoint.Distance)
                    {
                        shadowLeftVerticalFramePoints.RemoveAt(i);
                    }
                }
                for (int i = shadowRightVerticalFramePoints.Count - 1; i >= 0; i--)
                {
                    if (shadowRightVerticalFramePoints[i].Distance == framePoint.Distance)
                    {
                        shadowRightVerticalFramePoints.RemoveAt(i);
                    }
                }
            }
            if (framePoint.PointGroup == 0)
            {
                for (int i = 0; i < shadowCenterlineFramePoints.Count; i++)
                {
                    if (shadowCenterlineFramePoints[i].Distance == framePoint.Distance)
                    {
                        shadowCenterlineFramePoints.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Performs a recalculation on the point collection removing the framepoint instance
        /// completely from the calculation.
        /// </summary>
        /// <param name="framePoint">The point to remove from the calculation.</param>
        internal void DisableFramePoint(FramePoint framePoint)
        {
            // A point must match both Distance and FramePointId. Vertical points are searched on
            // both sides, and because these lists alias the measured or adjusted lists, the
            // removal reaches those lists too until the next reload.
            if (framePoint.PointGroup == 1 || framePoint.PointGroup == 2)
            {
                for (int i = leftVerticalFramePoints.Count - 1; i >= 0; i--)
                {
                    if (leftVerticalFramePoints[i].Distance == framePoint.Distance &&
                        leftVerticalFramePoints[i].FramePointId == framePoint.FramePointId)
                    {
                        leftVerticalFramePoints.RemoveAt(i);
                    }
                }
                for (int i = rightVerticalFramePoints.Count - 1; i >= 0; i--)
                {
                    if (rightVerticalFramePoints[i].Distance == framePoint.Distance &&
                        rightVerticalFramePoints[i].FramePointId == framePoint.FramePointId)
                    {
                        rightVerticalFramePoints.RemoveAt(i);
                    }
                }
            }
            if (framePoint.PointGroup == 0)
            {
                for (int i = 0; i < centerlineFramePoints.Count; i++)
                {
                    if (centerlineFramePoints[i].Distance == framePoint.Distance &&
                        centerlineFramePoints[i].FramePointId == framePoint.FramePointId)
                    {
                        centerlineFramePoints.RemoveAt(i);
                    }
                }
            }
        }

        #endregion
    }
}
