/*
 * Gives the plugin one shared entry point to the host's data layer for the current order. It
 * covers vehicle data, tolerance criteria per frame, axle and wheel, and the measured frames,
 * axles and wheels, which are kept apart for before (adjustment 0) and after (adjustment 1). Reads
 * walk from the host's current order detail to its frames, then to axles by frame id and to wheels
 * by axle id and side. When nothing is stored, they fall back to objects whose fields hold
 * NoValue. Saves turn NaN into NoValue, create a frame row on demand and then add or update the
 * row. PluginHost must be assigned before most members are used, and the frame-only save and
 * center-line methods need the cached order detail to be loaded first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.itrack2.Persistance
{
    public class DbHandler
    {
        /// <summary>
        /// Marker written into every measurement or criterion field that has no value. Readers test
        /// it with exact equality, and int fields such as HorsiontalRef receive it cast to int,
        /// which is -100000.
        /// </summary>
        public const double NoValue = -100000;

        /// <summary>
        /// Order detail last looked up from the host. GetCenterLine, SaveParallelism and
        /// SaveCenterLine read it without reloading it. A method that reloads it, such as
        /// CurrentOrderDetail, CurrentVehicleCriteria, GetFrames or SaveAxles, must have run first
        /// for the current order.
        /// </summary>
        OrderDetail _cashedOrderDetail;
        /// <summary>
        /// Axle criteria of the last frame loaded by GetAxlesCriteria. FindAxleCriteria searches
        /// only this list, which is why GetCurrentAxleCriteria reloads it before each search.
        /// </summary>
        List<AxleCriteria> _cashedAxleCriterias;
        /// <summary>
        /// Frame last resolved by the current-frame, current-axle and frame-saving methods. It can
        /// be null when no frame matched the number.
        /// </summary>
        Frame _cashedFrame;
        Axle _cashedAxle;
        /// <summary>
        /// Host that supplies the data layer and the current selection: order, order detail, frame
        /// number and axle number.
        /// </summary>
        private IPluginHost _pluginHost;


        private static DbHandler _dbHandlerInstance;

        private DbHandler()
        {
        }

        /// <summary>
        /// Creates the single instance on first access. Because the constructor is private, this is
        /// the only way to get one, and the new instance has no host until PluginHost is set.
        /// </summary>
        public static DbHandler Instance
        {
            get { return _dbHandlerInstance ?? (_dbHandlerInstance = new DbHandler()); }
        }
        public IPluginHost PluginHost
        {
            get
            {
                return _pluginHost;
            }
            set
            {
                _pluginHost = value;
            }
        }
        /// <summary>
        /// Resolves the criteria in two lookups: the host's current order detail id gives the order
        /// detail, and its VehicleCriteriaId gives the vehicle criteria. This refreshes
        /// _cashedOrderDetail as a side effect. Unlike most methods below, it has no guard for an
        /// unset order detail id.
        /// </summary>
        public VehicleCriteria CurrentVehicleCriteria
        {
            get
            {
                var orderDetails = _pluginHost.DataLayer.OrderDetails;
                _cashedOrderDetail = orderDetails.Find(_pluginHost.CurrentOrderDetailId);

                return _pluginHost.DataLayer.VehiclesCriteria.Find(_cashedOrderDetail.VehicleCriteriaId);
            }
        }

        /// <summary>
        /// Get the wheel diameter from the criteria.
        /// </summary>
        /// <returns>The wheel diameter in inches. Returns -1 if the value is empty.</returns>
        public int GetWheelDiameter()
         {
            if (_pluginHost.CurrentOrderDetailId > 0)
            {
                // Only the first ';'-separated token of the criteria comment is read. "17;front"
                // gives 17, while "abc;17" or an empty comment gives -1. String.Split returns at
                // least one element (the whole string when no separator occurs), so the parse then
                // fails.
                var strings = CurrentVehicleCriteria.Comment.Split(';');
                if (strings != null && strings.Length!=0)
                {
                    if (int.TryParse(strings[0], out int result))
                        return result;
                    else return -1;
                }
                else return -1;
            }
            else return -1;
        }

        /// <summary>
        /// Get the current Vehicle type
        /// </summary>
        /// <returns>The current Vehicle type.</returns>
        public int GetVehicleType()
        {
            if (_pluginHost.CurrentOrderId > 0)//When current order is null (in demo mode), default to Light calculation methods
            {
                var orders = _pluginHost.DataLayer.Orders;
                // The current order gives the VehicleId, which in turn gives the vehicle record
                // holding the type.
                Order currentOrder = orders.Find(_pluginHost.CurrentOrderId);

                var vehicle = _pluginHost.DataLayer.Vehicles.Find(currentOrder.VehicleId);
                return vehicle.VehicleType;
            }
            else return 0;
        }

        /// <summary>
        /// Get the current Vehicle type
        /// </summary>
        /// <returns>The current Vehicle type.</returns>
        public int GetCriteriaVehicleType()
        {
                // Reads the type from the vehicle criteria of the current order detail, not from
                // the vehicle of the current order as GetVehicleType does. There is no fallback
                // when no order detail is selected.
                return CurrentVehicleCriteria.VehicleType;
        }

        /// <summary>
        /// Check Vehicle RightHandDrive
        /// </summary>
        /// <returns>True if Vehicle is RightHandDrive.</returns>
        public bool IsRightHandDrive()
        {
            // Uses the same order-to-vehicle lookup as GetVehicleType. Without a current order,
            // the vehicle counts as left-hand drive.
            if (_pluginHost.CurrentOrderId > 0)
            {
                var orders = _pluginHost.DataLayer.Orders;
                Order currentOrder = orders.Find(_pluginHost.CurrentOrderId);

                var vehicle = _pluginHost.DataLayer.Vehicles.Find(currentOrder.VehicleId);
                return vehicle.RightHandDrive;
            }
            else return false;
        }


        public List<FrameCriteria> GetCriteriaFrames()
        {
            // Returns null, not an empty list, when no order detail is selected, so callers must
            // check for null. Otherwise it returns the frame criteria of the vehicle criteria
            // linked to the order detail, and it refreshes _cashedOrderDetail.
            if (_pluginHost.CurrentOrderDetailId > 0)
            {
                var orderDetails = _pluginHost.DataLayer.OrderDetails;
                _cashedOrderDetail = orderDetails.Find(_pluginHost.CurrentOrderDetailId);

                var vehicle = _pluginHost.DataLayer.VehiclesCriteria.Find(_cashedOrderDetail.VehicleCriteriaId);
                return _pluginHost.DataLayer.FramesCriteria.FindByVehicle(vehicle.VehicleCriteriaId).ToList();
            }
            else return null;
        }

        /// <summary>
        /// Combines two host values: the current frame number picks the frame whose axle criteria
        /// are loaded, and the current axle number picks one entry in that list. A missing axle
        /// yields the NoValue-filled default from FindAxleCriteria, so the result is never null.
        /// </summary>
        internal AxleCriteria GetCurrentAxleCriteria()
        {
            //We update cashed axle criterias every time because we don't know for sure if the criteria have changed since last time
            _cashedAxleCriterias = GetAxlesCriteria(_pluginHost.DataLayer.CurrentFrameNumber);
            return FindAxleCriteria(_pluginHost.DataLayer.CurrentAxleNumber);
        }

        /// <summary>
        /// Builds the NoValue default first, so that both a null cache and a missing axle number
        /// return a usable object. If several criteria share the AxleNumber, the first one wins.
        /// </summary>
        AxleCriteria FindAxleCriteria(int axleNumber)
        {
            AxleCriteria axleCriteria = new AxleCriteria();
            NoAxleCriteria(axleCriteria);
            if (_cashedAxleCriterias != null)
            {

                var answer = _cashedAxleCriterias.FirstOrDefault(axleCriteria => axleCriteria.AxleNumber == axleNumber);

                return answer ?? axleCriteria;
            }
            else
                return axleCriteria;

        }

        /// <summary>
        /// Looks up the wheel criteria under the current axle criteria's id and picks the left or
        /// right one by RightWheel. If the data layer returns null or has no wheel on that side,
        /// the result is a NoValue-filled WheelCriteria, so callers never receive null.
        /// </summary>
        internal WheelCriteria GetCurrentWheelCriteria(bool rightSide)
        {
            var axleCriteria = _pluginHost.DataLayer.WheelsCriteria.FindByAxleCriteria(GetCurrentAxleCriteria().AxleCriteriaId);
            WheelCriteria wheelCriteria = new WheelCriteria();
            NoWheelCriteria(wheelCriteria);
            WheelCriteria answer = axleCriteria?.FirstOrDefault(x => x.RightWheel == rightSide);
            if (answer == null)
            {
                answer = wheelCriteria;
            }

            return answer;
        }

        /// <summary>
        /// Works like GetCurrentWheelCriteria, but the caller supplies the axle criteria id. This
        /// skips reloading _cashedAxleCriterias.
        /// </summary>
        internal WheelCriteria GetCurrentWheelCriteriaWithId(bool rightSide, int AxleCriteriaId)
        {
            var axleCriteria = _pluginHost.DataLayer.WheelsCriteria.FindByAxleCriteria(AxleCriteriaId);
            WheelCriteria wheelCriteria = new WheelCriteria();
            NoWheelCriteria(wheelCriteria);
            WheelCriteria answer = axleCriteria?.FirstOrDefault(x => x.RightWheel == rightSide);
            if (answer == null)
            {
                answer = wheelCriteria;
            }

            return answer;
        }


        /// <summary>
        /// Follows order detail, vehicle criteria, the frame criteria with the given number, then
        /// that frame's axle criteria, and stores the result in _cashedAxleCriterias. Without a
        /// selected order detail it returns a new empty list and leaves the cache as it was.
        /// </summary>
        public List<AxleCriteria> GetAxlesCriteria(int frameNumber)
        {
            if (!(_pluginHost.CurrentOrderDetailId > 0))
            {
                return new List<AxleCriteria>();
            }
            else
            {
                var orderDetails = _pluginHost.DataLayer.OrderDetails;
                _cashedOrderDetail = orderDetails.Find(_pluginHost.CurrentOrderDetailId);

                var vehicle = _pluginHost.DataLayer.VehiclesCriteria.Find(_cashedOrderDetail.VehicleCriteriaId);
                var framesCriteria = _pluginHost.DataLayer.FramesCriteria.FindByVehicle(vehicle.VehicleCriteriaId);

                FrameCriteria frameCriteria = FindFrameCriteria(framesCriteria, frameNumber);
                if (frameCriteria != null)
                {
                    _cashedAxleCriterias = _pluginHost.DataLayer.AxlesCriteria.FindByFrame(frameCriteria.FrameCriteriaId).ToList();
                }

                // When no frame criteria has the requested number, the cache is not replaced, so
                // the list from the previous call is returned. The caller gets an empty list only
                // when nothing has been loaded yet.
                return _cashedAxleCriterias ?? new List<AxleCriteria>();
            }
        }

        /// <summary>
        /// Returns null both when the array is null and when no criteria has the frame number. The
        /// first match wins.
        /// </summary>
        FrameCriteria FindFrameCriteria(FrameCriteria[] frameCriterias, int frameNumber)
        {

            return frameCriterias?.FirstOrDefault(x => x.FrameNumber == frameNumber);
        }

        /// <summary>
        /// Returns the measured frames of the current order detail for one phase: isAfter selects
        /// adjustment 1, otherwise 0. A missing host or an unselected order detail gives an empty
        /// array rather than null. The lookup also refreshes _cashedOrderDetail.
        /// </summary>
        public IEnumerable<Frame> GetFrames(bool isAfter)
        {
            if (_pluginHost is null || !(_pluginHost.CurrentOrderDetailId > 0))
            {
                return Array.Empty<Frame>();
            }
            else
            {
                var orders = _pluginHost.DataLayer.Orders;
                Order currentOrder = orders.Find(_pluginHost.CurrentOrderId);

                var orderDetails = _pluginHost.DataLayer.OrderDetails;
                _cashedOrderDetail = orderDetails.Find(_pluginHost.CurrentOrderDetailId);

                var vehicle = _pluginHost.DataLayer.Vehicles.Find(currentOrder.VehicleId);
                return _pluginHost.DataLayer.Frames.FindFrames(_cashedOrderDetail.OrderDetailId, isAfter ? 1 : 0);
            }

        }

        /// <summary>
        /// Scans the phase's frames for the first one with the requested number and returns its
        /// axles. No host, no order detail or no matching frame all give an empty list.
        /// </summary>
        public IEnumerable<Axle> GetAxles(bool isAfter, int frameNumber)
        {
            if (_pluginHost is null || !(_pluginHost.CurrentOrderDetailId > 0))
            {

                return new List<Axle>();

            }
            else
            {
                var frames = GetFrames(isAfter).ToArray();
                foreach (var frame in frames)
                {
                    if (frame.FrameNumber == frameNumber)
                    {
                        return _pluginHost.DataLayer.Axles.FindAxles(frame.FrameId).ToList();

                    }

                }

            }

            return new List<Axle>();
        }


        /// <summary>
        /// Lists the axle types that count towards parallelism. Every other AxleTypes value falls
        /// to the default branch and returns false.
        /// </summary>
        public static bool IsParallelismFriendlyAxleType(AxleTypes type)
        {
            switch (type)
            {
                case AxleTypes.FrontSteering:
                case AxleTypes.SingleRear:
                case AxleTypes.DriveAxle:
                case AxleTypes.SteeringPusher:
                case AxleTypes.DriveRear:
                case AxleTypes.Dummy:
                case AxleTypes.MidAxle:
                case AxleTypes.Stusi:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// A frame has parallelism only when its criteria hold at least two axles of those types.
        /// FrontSteering plus DriveRear counts 2 and gives true, while a single FrontSteering axle
        /// counts 1 and gives false. The call also replaces _cashedAxleCriterias.
        /// </summary>
        public bool FrameHasParallelism(int frameNumber)
        {
            return GetAxlesCriteria(frameNumber).Count(x => IsParallelismFriendlyAxleType((AxleTypes)x.AxleType)) > 1;
        }

        /// <summary>
        /// Get the current axle data.
        /// </summary>
        /// <param name="isAfter">Check for this axle after alignment but BEFORE adjusting.</param>
        /// <returns>The current axle.</returns>
        public Axle GetCurrentAxle(bool isAfter)
        {
            // Starts from a NoValue-filled axle so that a missing order detail, frame or axle
            // number still yields an object. The result is also stored in _cashedAxle.
            Axle axle = new Axle();
            NoMeasureAxle(ref axle);

            if (_pluginHost.CurrentOrderDetailId > 0 && (_pluginHost is not null))
            {

                // The axle is read again on every call: a cached one can be stale after a save or
                // belong to another selection.
                _cashedFrame = FindFrame(GetFrames(isAfter), _pluginHost.DataLayer.CurrentFrameNumber);
                // _cashedFrame has already been overwritten at this point, possibly with null,
                // before the axle lookup.
                if (_cashedFrame is not null)
                {
                    List<Axle> axles = _pluginHost.DataLayer.Axles.FindAxles(_cashedFrame.FrameId).ToList();
                    axle = FindAxle(axles, _pluginHost.DataLayer.CurrentAxleNumber);
                }
            }

            _cashedAxle = axle;
            return _cashedAxle;
        }

        //Get the current frame
        public Frame GetCurrentFrame(bool isAfter)
        {
            // The NoValue-filled frame is returned only when no order detail is selected. Once the
            // lookup runs, a missing frame number makes FindFrame return null, so callers must
            // handle null as well.
            Frame frame = new Frame();
            NoMeasureFrame(ref frame);
            if (_pluginHost.CurrentOrderDetailId > 0 && (_pluginHost is not null))
            {
                frame = FindFrame(GetFrames(isAfter), _pluginHost.DataLayer.CurrentFrameNumber);
            }

            _cashedFrame = frame;
            return _cashedFrame;
        }

        //Get the current frame by frame number
        public Frame GetCurrentFrameWithId(bool isAfter, int frameNumber)
        {
            // Same as GetCurrentFrame, except the caller supplies the frame number instead of the
            // host's current one. Both methods update _cashedFrame.
            Frame frame = new Frame();
            NoMeasureFrame(ref frame);
            if (_pluginHost.CurrentOrderDetailId > 0 && (_pluginHost is not null))
            {
                frame = FindFrame(GetFrames(isAfter), frameNumber);
            }

            _cashedFrame = frame;
            return _cashedFrame;
        }



        public double GetCenterLine(int frameNumber)
        {
            // Reads only the before-adjustment frames (adjustment 0) of _cashedOrderDetail, which
            // must already belong to the current order. A null or empty list returns NoValue.
            var items = _pluginHost.DataLayer.Frames.FindFrames(_cashedOrderDetail.OrderDetailId, 0);
            if (items == null || items.Length == 0)
            {
                return NoValue;
            }

            Frame frame = FindFrame(items, frameNumber);
            // HorsiontalRef stores thousandths, so a stored 12500 returns 12.5. A frame whose
            // HorsiontalRef still holds the -100000 set by NoMeasureFrame returns NoValue.
            if (frame is not null && frame.HorsiontalRef != NoValue)
            {
                // A NaN saved through SaveCenterLine is stored as -100000 * 1000 = -100000000.
                // That passes the check above, but it divides back to -100000, so it also comes
                // out as NoValue.
                return frame.HorsiontalRef / 1000.0;
            }
            else return NoValue;
        }

        /// <summary>
        /// The first axle with the number wins. Otherwise the result is a NoValue-filled axle whose
        /// other fields keep their constructor values.
        /// </summary>
        Axle FindAxle(IEnumerable<Axle> axlesToSearch, int currentAxleNumber)
        {
            Axle axle = new Axle();
            NoMeasureAxle(ref axle);

            var answer = axlesToSearch.FirstOrDefault(x => x.AxleNumber == currentAxleNumber);
            return answer ?? axle;
        }

        /// <summary>
        /// Resolves the current axle first, which refreshes _cashedFrame and _cashedAxle, then
        /// finds the wheel on the requested side by that axle's id. When no wheel is stored, a
        /// NoValue-filled Wheel is returned instead of null.
        /// </summary>
        public Wheel GetCurrentWheel(bool rightWheel, bool isAfter)
        {
            Wheel wheel = new Wheel();
            NoMeasureWheel(ref wheel);

            var axle = GetCurrentAxle(isAfter);
            Wheel wheelFromDatabase = _pluginHost.DataLayer.Wheels.FindWheelByAxleAndSide(axle.AxleId, rightWheel);
            return wheelFromDatabase ?? wheel;
        }

        /// <summary>
        /// Has three outcomes. With no order detail, it returns null and both wheel lists are null.
        /// With no frame of that number in the phase, it returns an empty list and the wheel lists
        /// stay null. Otherwise it returns the frame's axles with matching wheel lists.
        /// </summary>
        public List<Axle> GetAxlesAndWheels(out List<Wheel> leftWheels, out List<Wheel> rightWheels, bool isAfter, int frameNumber)
        {
            List<Axle> axles = new List<Axle>();
            leftWheels = null;
            rightWheels = null;
            if (!(_pluginHost.CurrentOrderDetailId > 0))
            {
                return null;
            }
            else
            {
                var orders = _pluginHost.DataLayer.Orders;
                Order currentOrder = orders.Find(_pluginHost.CurrentOrderId);
                var orderDetails = _pluginHost.DataLayer.OrderDetails;
                _cashedOrderDetail = orderDetails.Find(_pluginHost.CurrentOrderDetailId);

                var vehicle = _pluginHost.DataLayer.Vehicles.Find(currentOrder.VehicleId);
                var fronts = _pluginHost.DataLayer.Frames.FindFrames(_cashedOrderDetail.OrderDetailId, isAfter ? 1 : 0);
                _cashedFrame = FindFrame(fronts, frameNumber);

                if (_cashedFrame is null)
                {
                    return axles;
                }

                axles = _pluginHost.DataLayer.Axles.FindAxles(_cashedFrame.FrameId).ToList();


                // Axles are sorted with AxleCompare before the wheel lists are built, so index i
                // of leftWheels and rightWheels belongs to axles[i]. Each entry is whatever
                // FindWheelByAxleAndSide returned and is not replaced with a NoValue default.
                axles.Sort(new AxleCompare());
                leftWheels = new List<Wheel>();
                rightWheels = new List<Wheel>();
                foreach (Axle x in axles)
                {
                    Wheel leftWheel = _pluginHost.DataLayer.Wheels.FindWheelByAxleAndSide(x.AxleId, false);
                    Wheel rightWheel = _pluginHost.DataLayer.Wheels.FindWheelByAxleAndSide(x.AxleId, true);
                    leftWheels.Add(leftWheel);
                    rightWheels.Add(rightWheel);
                }

                return axles;
            }
        }
        /// <summary>
        /// Linear search that returns the first frame with the number. It returns null for a null
        /// sequence or no match and, unlike FindAxle, has no NoValue fallback.
        /// </summary>
        Frame FindFrame(IEnumerable<Frame> frames, int frameNumber)
        {
            if (frames is null) return null;
            foreach (var frame in frames)
            {
                if (frame.FrameNumber == frameNumber)
                    return frame;
            }

            return null;
        }
        /// <summary>
        /// Marks a frame's measurements as missing; the int reference fields get -100000. Other
        /// fields are left unchanged, and callers set OrderDetailId, Adjustment and FrameNumber
        /// afterwards.
        /// </summary>
        public void NoMeasureFrame(ref Frame frame)
        {
            frame.Parallelism = NoValue;
            frame.HorsiontalRef = (int)NoValue;
            frame.ScaleDist = NoValue;
            frame.HorsiontalRef = (int)NoValue;
            frame.VerticalRef = (int)NoValue;
        }


        /// <summary>
        /// Marks the axle's measured values as missing. Fields such as AxleId, FrameId and
        /// AxleNumber are not touched here.
        /// </summary>
        public void NoMeasureAxle(ref Axle axle)
        {
            axle.OutOfSquare = NoValue;
            axle.Ratio = NoValue;
            axle.Toot20Left = NoValue;
            axle.Toot20Right = NoValue;
            axle.TootMaxLeft = NoValue;
            axle.TootMaxRight = NoValue;
            axle.TotalToe = NoValue;
            axle.TwinSteer = NoValue;
            axle.TwinsteerPlay = NoValue;
            axle.AxlePlay = NoValue;
        }

        /// <summary>
        /// Marks each listed wheel measurement as missing. AxleId, WheelId and RightWheel are left
        /// for the lookup or save code to set.
        /// </summary>
        public void NoMeasureWheel(ref Wheel wheel)
        {
            wheel.BackDistance = NoValue;
            wheel.Camber = NoValue;
            wheel.Camber0Turn = NoValue;
            wheel.Camber20LeftTurn = NoValue;
            wheel.Camber20RightTurn = NoValue;
            wheel.CamberMaxTurn = NoValue;
            wheel.CamberRunout = NoValue;
            wheel.Caster = NoValue;
            wheel.FrontDistance = NoValue;
            wheel.KPI = NoValue;
            wheel.LinkDistance = NoValue;
            wheel.MaxTurnLeft = NoValue;
            wheel.MaxTurnRight = NoValue;
            wheel.RimDiameter = NoValue;
            wheel.Toe = NoValue;
            wheel.Toe_LTZ = NoValue;
            wheel.Toe_RTZ = NoValue;
            wheel.Toe0Turn = NoValue;
            wheel.Toe20LeftTurn = NoValue;
            wheel.Toe20RightTurn = NoValue;
            wheel.ToeCentrePoint = NoValue;
            wheel.ToeMaxTurn = NoValue;
            wheel.ToeRunout = NoValue;
            wheel.TOOTLeft = NoValue;
            wheel.TOOTRight = NoValue;
            wheel.Weight = NoValue;
        }

        /// <summary>
        /// Sets both bounds of every axle tolerance to NoValue. FindAxleCriteria uses this as its
        /// default when no criteria exist for the axle.
        /// </summary>
        public void NoAxleCriteria(AxleCriteria axleCriteria)
        {
            axleCriteria.MaxAxlePlay = NoValue;
            axleCriteria.MaxOutOfSquare = NoValue;
            axleCriteria.MaxRatio = NoValue;
            axleCriteria.MaxToeCentrePoint = NoValue;
            axleCriteria.MaxToot20Left = NoValue;
            axleCriteria.MaxToot20Right = NoValue;
            axleCriteria.MaxTootMaxLeft = NoValue;
            axleCriteria.MaxTootMaxRight = NoValue;
            axleCriteria.MaxTotalToe = NoValue;
            axleCriteria.MaxTwinSteerParallelism = NoValue;
            axleCriteria.MaxTwinsteerPlay = NoValue;
            axleCriteria.MinAxlePlay = NoValue;
            axleCriteria.MinOutOfSquare = NoValue;
            axleCriteria.MinRatio = NoValue;
            axleCriteria.MinToeCentrePoint = NoValue;
            axleCriteria.MinToot20Left = NoValue;
            axleCriteria.MinToot20Right = NoValue;
            axleCriteria.MinTootMaxLeft = NoValue;
            axleCriteria.MinTootMaxRight = NoValue;
            axleCriteria.MinTotalToe = NoValue;
            axleCriteria.MinTwinSteerParallelism = NoValue;
            axleCriteria.MinTwinsteerPlay = NoValue;
        }

        /// <summary>
        /// Sets both bounds of every wheel tolerance to NoValue. This is the default for the two
        /// wheel-criteria getters when no criteria exist for the side.
        /// </summary>
        public void NoWheelCriteria(WheelCriteria wheelCriteria)
        {
            wheelCriteria.MaxCamber = NoValue;
            wheelCriteria.MaxCaster = NoValue;
            wheelCriteria.MaxKPI = NoValue;
            wheelCriteria.MaxMaxTurnLeft = NoValue;
            wheelCriteria.MaxMaxTurnRight = NoValue;
            wheelCriteria.MaxToe = NoValue;
            wheelCriteria.MaxTOOTLeft = NoValue;
            wheelCriteria.MaxTOOTRight = NoValue;
            wheelCriteria.MinCamber = NoValue;
            wheelCriteria.MinCaster = NoValue;
            wheelCriteria.MinKPI = NoValue;
            wheelCriteria.MinMaxTurnLeft = NoValue;
            wheelCriteria.MinMaxTurnRight = NoValue;
            wheelCriteria.MinToe = NoValue;
            wheelCriteria.MinTOOTLeft = NoValue;
            wheelCriteria.MinTOOTRight = NoValue;
        }

        /// <summary>
        /// Save parallelism value to the database.
        /// </summary>
        /// <param name="frameNr">Fram number of the frame.</param>
        /// <param name="isAfter">True if parallelism is from after alignment (but before adjusting).</param>
        /// <param name="parallelism">The parallelism value.</param>
        public void SaveParallelism(int frameNr, bool isAfter, double parallelism)
        {
            if (double.IsNaN(parallelism))
            {
                parallelism = NoValue;
            }

            // Relies on _cashedOrderDetail already holding the current order detail. The list
            // holds that detail's frames for the chosen phase.
            Frame[] items = _pluginHost.DataLayer.Frames.FindFrames(_cashedOrderDetail.OrderDetailId, isAfter ? 1 : 0);
            bool hasFrame = false;
            if (items != null)
            {
                hasFrame = items.Any(f => f.FrameNumber == frameNr);
            }

            // A new frame is added when the phase has no frames, or none with this number.
            // Parallelism is then the only field that carries data.
            if (items == null || items.Length == 0 || !hasFrame)
            {
                Frame frame = new Frame();
                NoMeasureFrame(ref frame); //Start with default values for all measurements.
                frame.OrderDetailId = _cashedOrderDetail.OrderDetailId;
                frame.Adjustment = isAfter ? 1 : 0;
                frame.FrameNumber = frameNr;
                frame.Parallelism = parallelism;
                _pluginHost.DataLayer.Frames.Add(frame);
            }
            else
            {
                // hasFrame guarantees FindFrame succeeds here. Only Parallelism changes, and the
                // rest of the row is written back as it was read.
                Frame frame = FindFrame(items, frameNr);
                frame.Parallelism = parallelism;
                _pluginHost.DataLayer.Frames.Update(frame);
            }
        }

        /// <summary>
        /// Saves the center line for a specific frame. (HorsiontalRef in database)
        /// </summary>
        /// <param name="frameNumber">Frame number.</param>
        /// <param name="value">Value (in mm).</param>
        public void SaveCenterLine(int frameNumber, double value)
        {
            if (double.IsNaN(value))
            {
                value = NoValue;
            }

            // Writes the same center line to both the before (0) and after (1) frame of this
            // number, creating whichever is missing. After the call, both phases hold the same
            // value.
            Frame[] items = _pluginHost.DataLayer.Frames.FindFrames(_cashedOrderDetail.OrderDetailId, 0);
            Frame[] itemsAfter = _pluginHost.DataLayer.Frames.FindFrames(_cashedOrderDetail.OrderDetailId, 1);
            bool hasFrame = false;
            bool hasFrameAfter = false;
            if (items is not null)
            {
                hasFrame = items.Any(x => x.FrameNumber == frameNumber);
            }

            if (itemsAfter is not null)
            {
                hasFrameAfter = itemsAfter.Any(x => x.FrameNumber == frameNumber);
            }

            if (items == null || items.Length == 0 || !hasFrame)
            {
                Frame frame = new Frame();
                NoMeasureFrame(ref frame); //Start with default values for all measurements.

                frame.OrderDetailId = _cashedOrderDetail.OrderDetailId;
                frame.Adjustment = 0;
                frame.FrameNumber = frameNumber;
                // The value is stored as an int in thousandths, and Convert.ToInt32 rounds to the
                // nearest integer. For example, 12.5 becomes 12500 and 12.3456 becomes 12346.
                frame.HorsiontalRef = System.Convert.ToInt32(value * 1000.0);
                _pluginHost.DataLayer.Frames.Add(frame);
            }
            else
            {
                Frame frame = FindFrame(items, frameNumber);
                frame.HorsiontalRef = System.Convert.ToInt32(value * 1000.0);
                _pluginHost.DataLayer.Frames.Update(frame);
            }

            if (itemsAfter == null || itemsAfter.Length == 0 || !hasFrameAfter)
            {
                Frame frame = new Frame();
                NoMeasureFrame(ref frame); //Start with default values for all measurements.

                frame.OrderDetailId = _cashedOrderDetail.OrderDetailId;
                frame.Adjustment = 1;
                frame.FrameNumber = frameNumber;
                frame.HorsiontalRef = System.Convert.ToInt32(value * 1000.0);
                _pluginHost.DataLayer.Frames.Add(frame);
            }
            else
            {
                Frame frame = FindFrame(itemsAfter, frameNumber);
                frame.HorsiontalRef = System.Convert.ToInt32(value * 1000.0);
                _pluginHost.DataLayer.Frames.Update(frame);
            }
        }

        public List<Axle> SaveAxles(List<Axle> axles, bool isAfter, int frameNumber)
        {

            bool hasFrame = false;
            for (int i = 0; i < axles.Count; i++)
            {
                var axle = axles[i];
                // NaN in the five checked fields is turned into NoValue before anything else, even
                // when the method then returns null.
                CheckAxlesValues(ref axle);
                axles[i] = axle;
            }

            // Returns null, not an empty list, when no order detail is selected.
            if (!(_pluginHost.CurrentOrderDetailId > 0))
            {
                return null;
            }

            var orderDetails = _pluginHost.DataLayer.OrderDetails;
            _cashedOrderDetail = orderDetails.Find(_pluginHost.CurrentOrderDetailId);
            var items = _pluginHost.DataLayer.Frames.FindFrames(_cashedOrderDetail.OrderDetailId, isAfter ? 1 : 0);

            if (items is not null)
            {
                hasFrame = items.Any(x => x.FrameNumber == frameNumber);
            }

            // If the frame is missing, a new frame row is added and every input axle is inserted
            // under its id. FrameId and AxleId are written back into the caller's objects, which
            // also form the returned list.
            if (items == null || items.Length == 0 || !hasFrame)
            {
                Frame frame = new Frame();
                NoMeasureFrame(ref frame); //Start with default values for all measurements.

                frame.OrderDetailId = _cashedOrderDetail.OrderDetailId;
                frame.Adjustment = isAfter ? 1 : 0;
                frame.FrameNumber = frameNumber;
                int frameId = _pluginHost.DataLayer.Frames.Add(frame);
                List<Axle> result = new List<Axle>();
                foreach (Axle x in axles)
                {
                    x.FrameId = frameId;
                    int axleId = _pluginHost.DataLayer.Axles.Add(x);
                    x.AxleId = axleId;
                    result.Add(x);
                }

                return result;
            }
            else
            {
                _cashedFrame = FindFrame(items, frameNumber);
                var databaseAxles = _pluginHost.DataLayer.Axles.FindAxles(_cashedFrame.FrameId).ToList();


                // If the frame exists but has no axles, all input axles are added to it and
                // returned.
                if (databaseAxles.Count == 0)
                {
                    databaseAxles = new List<Axle>();
                    foreach (Axle x in axles)
                    {
                        x.FrameId = _cashedFrame.FrameId;
                        int axleId = _pluginHost.DataLayer.Axles.Add(x);
                        x.AxleId = axleId;
                        databaseAxles.Add(x);
                    }
                }
                else if (databaseAxles.Count == axles.Count)
                {
                    // With equal counts, axles are paired by position: database order against
                    // input order. Only TotalToe, OutOfSquare, AxlePlay and TwinSteer are copied,
                    // so other input values such as Ratio or Toot20Left are not saved on this
                    // path.
                    int count = 0;
                    foreach (Axle databaseAxle in databaseAxles)
                    {
                        databaseAxle.TotalToe = axles[count].TotalToe;
                        databaseAxle.OutOfSquare = axles[count].OutOfSquare;
                         databaseAxle.AxlePlay = axles[count].AxlePlay;
                        databaseAxle.TwinSteer = axles[count].TwinSteer;

                        _pluginHost.DataLayer.Axles.Update(databaseAxle);

                        count++;
                    }
                }
                else if (databaseAxles.Count < axles.Count)
                {
                    // With more input axles than stored ones, the stored ones are updated as above
                    // and the surplus is inserted. With 2 stored and 3 given, axles[0] and
                    // axles[1] update the stored rows, axles[2] is added, and the result holds 3
                    // axles.
                    int count = 0;
                    foreach (Axle databaseAxle in databaseAxles)
                    {
                        databaseAxle.TotalToe = axles[count].TotalToe;
                        databaseAxle.OutOfSquare = axles[count].OutOfSquare;
                        databaseAxle.AxlePlay = axles[count].AxlePlay;
                        databaseAxle.TwinSteer = axles[count].TwinSteer;

                        _pluginHost.DataLayer.Axles.Update(databaseAxle);

                        count++;
                    }

                    int databaseAxlesCount = count;


                    count = 0;
                    foreach (Axle x in axles)
                    {
                        if (count >= databaseAxlesCount)
                        {
                            x.FrameId = _cashedFrame.FrameId;
                            int axleId = _pluginHost.DataLayer.Axles.Add(x);
                            x.AxleId = axleId;
                            databaseAxles.Add(x);
                        }

                        count++;
                    }
                }
                else
                {
                    // With more stored axles than given, nothing is written and null is returned.
                    return null;
                }

                return databaseAxles;
            }
        }
        /// <summary>
        /// Upserts one axle without touching frames; with no order detail it saves nothing and
        /// returns axleId unchanged. An unknown axleId adds the axle and returns the new id.
        /// Otherwise Update receives axleToSave as passed, and axleId is not copied into it, so it
        /// must already carry the stored AxleId.
        /// </summary>
        public int SaveAxle(int axleId, Axle axleToSave)
        {
            CheckAxlesValues(ref axleToSave);

            if (!(_pluginHost.CurrentOrderDetailId > 0))
            {
                return axleId;
            }
            var axle = _pluginHost.DataLayer.Axles.Find(axleId);


            if (axle is null)
            {
                axleId = _pluginHost.DataLayer.Axles.Add(axleToSave);
            }
            else
            {
                _pluginHost.DataLayer.Axles.Update(axleToSave);
            }

            return axleId;
        }
        /// <summary>
        /// Saves one axle into the frame with this number and phase, creating the frame if it is
        /// missing. It returns null without an order detail. Otherwise it returns the same
        /// axleToSave object, with FrameId and AxleId filled in on insert.
        /// </summary>
        public Axle SaveAxle(Axle axleToSave, bool isAfter, int frameNumber)
        {
            int frameId = -1;
            bool hasFrame = false;

            CheckAxlesValues(ref axleToSave);

            if (!(_pluginHost.CurrentOrderDetailId > 0))
            {
                return null;
            }


            var orderDetails = _pluginHost.DataLayer.OrderDetails;
            _cashedOrderDetail = orderDetails.Find(_pluginHost.CurrentOrderDetailId);
            var items = _pluginHost.DataLayer.Frames.FindFrames(_cashedOrderDetail.OrderDetailId, isAfter ? 1 : 0);

            if (items is not null)
            {
                // Records the matching frame's id for the insert path below. frameId stays -1 only
                // when no frame matched, and that case takes the frame-creation branch.
                foreach (Frame frame in items)
                {
                    if (frame.FrameNumber == frameNumber)
                    {
                        hasFrame = true;
                        frameId = frame.FrameId;
                        break;
                    }
                }
            }

            if (items == null || items.Length == 0 || !hasFrame)
            {
                Frame frame = new Frame();
                NoMeasureFrame(ref frame); //Start with default values for all measurements.
                frame.OrderDetailId = _cashedOrderDetail.OrderDetailId;
                frame.Adjustment = isAfter ? 1 : 0;
                frame.FrameNumber = frameNumber;
                frameId = _pluginHost.DataLayer.Frames.Add(frame);


                axleToSave.FrameId = frameId;
                int axleId = _pluginHost.DataLayer.Axles.Add(axleToSave);
                axleToSave.AxleId = axleId;
                return axleToSave;
            }

            // axleToSave.AxleId decides between insert and update. An unknown id inserts the axle
            // under the found frame, while a known id updates it with its FrameId as given.
            var axle = _pluginHost.DataLayer.Axles.Find(axleToSave.AxleId);
            if (axle is null)
            {
                axleToSave.FrameId = frameId;
                axleToSave.AxleId = _pluginHost.DataLayer.Axles.Add(axleToSave);

                return axleToSave;
            }
            else
            {
                _pluginHost.DataLayer.Axles.Update(axleToSave);
                return axleToSave;
            }
        }

        /// <summary>
        /// Only these five fields are checked for NaN. Other values, such as AxlePlay and
        /// TwinSteer, go to the data layer unchanged.
        /// </summary>
        void CheckAxlesValues(ref Axle a)
        {
            if (double.IsNaN(a.TotalToe)) a.TotalToe = NoValue;
            if (double.IsNaN(a.OutOfSquare)) a.OutOfSquare = NoValue;
            if (double.IsNaN(a.Ratio)) a.Ratio = NoValue;
            if (double.IsNaN(a.Toot20Left)) a.Toot20Left = NoValue;
            if (double.IsNaN(a.Toot20Right)) a.Toot20Right = NoValue;
        }

        /// <summary>
        /// Writes one left and one right wheel for axleId; each is updated when a wheel on that
        /// side is stored and added otherwise. The parameter position sets the side by overwriting
        /// AxleId and RightWheel on the passed objects. On update the stored WheelId is copied in
        /// first. With no order detail nothing is saved, though the passed wheels already had NaN
        /// replaced.
        /// </summary>
        public void SaveWheels(int axleId, Wheel leftWheel, Wheel rightWheel)
        {
            CheckWheelValues(ref leftWheel);
            CheckWheelValues(ref rightWheel);

            if (!(_pluginHost.CurrentOrderDetailId > 0))
            {
            }
            else
            {
                Wheel databaseLeftWheel = _pluginHost.DataLayer.Wheels.FindWheelByAxleAndSide(axleId, false);
                if (databaseLeftWheel is null)
                {
                    leftWheel.AxleId = axleId;
                    leftWheel.RightWheel = false;
                    _pluginHost.DataLayer.Wheels.Add(leftWheel);

                }
                else
                {
                    leftWheel.AxleId = axleId;
                    leftWheel.RightWheel = false;
                    leftWheel.WheelId = databaseLeftWheel.WheelId;
                    _pluginHost.DataLayer.Wheels.Update(leftWheel);
                }

                Wheel databaseRightWheel = _pluginHost.DataLayer.Wheels.FindWheelByAxleAndSide(axleId, true);
                if (databaseRightWheel is null)
                {
                    rightWheel.AxleId = axleId;
                    rightWheel.RightWheel = true;
                    _pluginHost.DataLayer.Wheels.Add(rightWheel);

                }
                else
                {
                    rightWheel.AxleId = axleId;
                    rightWheel.RightWheel = true;
                    rightWheel.WheelId = databaseRightWheel.WheelId;
                    _pluginHost.DataLayer.Wheels.Update(rightWheel);
                }
            }
        }

        /// <summary>
        /// NaN in these nine fields becomes NoValue. All other wheel fields pass through unchanged.
        /// </summary>
        void CheckWheelValues(ref Wheel w)
        {
            if (double.IsNaN(w.Camber)) w.Camber = NoValue;
            if (double.IsNaN(w.Toe)) w.Toe = NoValue;
            if (double.IsNaN(w.CamberRunout)) w.CamberRunout = NoValue;
            if (double.IsNaN(w.ToeRunout)) w.ToeRunout = NoValue;
            if (double.IsNaN(w.FrontDistance)) w.FrontDistance = NoValue;
            if (double.IsNaN(w.BackDistance)) w.BackDistance = NoValue;
            if (double.IsNaN(w.Toe_LTZ)) w.Toe_LTZ = NoValue;
            if (double.IsNaN(w.Toe_RTZ)) w.Toe_RTZ = NoValue;
            if (double.IsNaN(w.ToeCentrePoint)) w.ToeCentrePoint = NoValue;
        }

        /// <summary>
        /// Reloads the order detail on every read and stores it in _cashedOrderDetail. Reading this
        /// property is one way to prepare GetCenterLine, SaveParallelism and SaveCenterLine.
        /// </summary>
        public OrderDetail CurrentOrderDetail
        {
            get =>
                _cashedOrderDetail = _pluginHost.DataLayer.OrderDetails.Find(_pluginHost.CurrentOrderDetailId);
        }

        /// <summary>
        /// Uses the same upsert pattern as SaveAxle(int, Axle). Existence is checked by
        /// orderDetailId, Add returns the new id, and Update receives detail as passed.
        /// </summary>
        public int SaveOrderDetail(int orderDetailId, OrderDetail detail)
        {
            var orderDetail = _pluginHost.DataLayer.OrderDetails.Find(orderDetailId);
            if (orderDetail is null)
            {
                orderDetailId = _pluginHost.DataLayer.OrderDetails.Add(detail);
            }
            else
            {
                _pluginHost.DataLayer.OrderDetails.Update(detail);
            }

            return orderDetailId;
        }


        /// <summary>
        /// Returns only the first name of the host's logged-in employee.
        /// </summary>
        public string GetCurrentLoggedInEmployeeName()
        {
            return _pluginHost.CurrentLoggedInEmployee.FirstName;
        }

        /// <summary>
        /// Direct lookup by criteria id, independent of the current order.
        /// </summary>
        public FrameCriteria GetCriteriaFrame(int frameCriteriaId)
        {
            return _pluginHost.DataLayer.FramesCriteria.Find(frameCriteriaId);
        }

        /// <summary>
        /// Returns false if current axle dosent have steering angles...
        /// </summary>
        /// <param name="isAfter"></param>
        /// <returns></returns>
        public bool CurrentAxleHasSteerAnglesValues(bool isAfter = false)
        {
            // Reloads the current axle, which also refreshes _cashedFrame and _cashedAxle. Both
            // Toot20Left and Toot20Right must differ from NoValue, so a missing axle gives false.
            Axle a =  GetCurrentAxle(isAfter);

            if (a.Toot20Left != NoValue && a.Toot20Right != NoValue)
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Returns false if current axle dosent have Twinsteer...
        /// </summary>
        /// <param name="isAfter"></param>
        /// <returns></returns>
        public bool CurrentAxleHasTwinSteerValues(bool isAfter = false)
        {
            // Uses the same reload. It returns true when TwinSteer is anything other than NoValue,
            // so a missing axle gives false.
            Axle a =  GetCurrentAxle(isAfter);

            if (a.TwinSteer != NoValue)
            {
                return true;
            }
            else return false;
        }
    }
}
