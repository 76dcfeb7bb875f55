/*
 * Builds the tolerance tree for the host's current order in one chain of constructors:
 * CriteriaOrder finds the order detail and its vehicle criteria, CriteriaVehicle loads that
 * vehicle's frames sorted by FrameNumber, each CriteriaFrame loads its axles sorted by AxleNumber,
 * and each CriteriaAxle loads its wheels. Every min/max pair goes through CriteriaOrder.Limit, and
 * the vehicle's right-hand-drive flag is passed down to every frame and axle.
 */
using System.Collections.Generic;
using System.Linq;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.CamAligner.Persistence.Criteria
{
    /// <summary>
    /// The criteria of the host's current order detail, read from the data layer's criteria tables
    /// when built. A stored "no value" limit reads as NaN.
    /// </summary>
    public class CriteriaOrder : ICriteriaOrder
    {
        public CriteriaOrder()
        {
            // The current order detail must be found here, since its VehicleCriteriaId is read
            // straight away.
            var detail = Global.PluginHost.DataLayer.OrderDetails.Find(Global.PluginHost.CurrentOrderDetailId);
            Vehicle = new CriteriaVehicle(Global.PluginHost.DataLayer.VehiclesCriteria.Find(detail.VehicleCriteriaId));
        }

        public ICriteriaVehicle Vehicle { get; }

        /// <summary>
        /// Passes both bounds through SafeGetValue and returns them in (min, max) order. The pair
        /// is positional, so callers that name it (min, max) or (Lower, Upper) get the same two
        /// values.
        /// </summary>
        internal static (double, double) Limit(double min, double max) =>
            (Global.DbHandler.SafeGetValue(min), Global.DbHandler.SafeGetValue(max));
    }

    public class CriteriaVehicle : ICriteriaVehicle
    {
        public CriteriaVehicle(VehicleCriteria criteria)
        {
            // These are stored as ints and cast directly, so an undefined number becomes an
            // unnamed enum value rather than an error.
            FrameType = (FrameType)criteria.FrameType;
            VehicleType = (VehicleTypes)criteria.VehicleType;
            RightHandDrive = criteria.RightHandDrive;
            // RightHandDrive must be assigned above this line, because each frame is built with
            // it; ToList fixes the sorted frames once.
            Frames = Global.PluginHost.DataLayer.FramesCriteria.FindByVehicle(criteria.VehicleCriteriaId)
                           .OrderBy(x => x.FrameNumber).Select(x => new CriteriaFrame(x, RightHandDrive)).ToList();
        }

        public IList<CriteriaFrame> Frames { get; }
        public FrameType FrameType { get; }
        public VehicleTypes VehicleType { get; }
        public bool RightHandDrive { get; }
    }

    public class CriteriaFrame : ICriteriaFrame
    {
        /// <summary>
        /// The frame keeps the vehicle's right-hand-drive flag rather than reading one of its own,
        /// and it passes that flag on to each axle.
        /// </summary>
        public CriteriaFrame(FrameCriteria criteria, bool rightHandDrive)
        {
            RightHandDrive = rightHandDrive;
            ParallelismLimit = CriteriaOrder.Limit(criteria.MinParallelism, criteria.MaxParallelism);
            Axles = Global.PluginHost.DataLayer.AxlesCriteria.FindByFrame(criteria.FrameCriteriaId)
                          .OrderBy(x => x.AxleNumber).Select(x => new CriteriaAxle(x, rightHandDrive)).ToList();
        }

        public IList<CriteriaAxle> Axles { get; }
        /// <summary>
        /// This is the only settable member in the tree, and the constructor leaves it null.
        /// </summary>
        public ICriteriaAxle? CurrentAxle { get; set; }
        public bool RightHandDrive { get; }
        public (double min, double max) ParallelismLimit { get; }
    }

    public class CriteriaAxle : ICriteriaAxle
    {
        public CriteriaAxle(AxleCriteria c, bool rightHandDrive)
        {
            AxleType = (AxleTypes)c.AxleType;
            Driven = c.Driven;
            RightHandDrive = rightHandDrive;
            // All wheel rows are built, but only the first with RightWheel false and the first
            // with it true are kept. A side with no row gets null, and any further wheels on a
            // side are not kept.
            var wheels = Global.PluginHost.DataLayer.WheelsCriteria.FindByAxleCriteria(c.AxleCriteriaId).Select(x => new CriteriaWheel(x)).ToList();
            LeftWheel = wheels.FirstOrDefault(x => !x.RightWheel);
            RightWheel = wheels.FirstOrDefault(x => x.RightWheel);
            TotalToeLimit = CriteriaOrder.Limit(c.MinTotalToe, c.MaxTotalToe);
            // The axle offset is stored as AxlePlay and the steerbox as the toe centre point.
            OffsetLimit = CriteriaOrder.Limit(c.MinAxlePlay, c.MaxAxlePlay);
            OutOfSquareLimit = CriteriaOrder.Limit(c.MinOutOfSquare, c.MaxOutOfSquare);
            Toot20LeftLimit = CriteriaOrder.Limit(c.MinToot20Left, c.MaxToot20Left);
            Toot20RightLimit = CriteriaOrder.Limit(c.MinToot20Right, c.MaxToot20Right);
            TwinSteerParallelismLimit = CriteriaOrder.Limit(c.MinTwinSteerParallelism, c.MaxTwinSteerParallelism);
            SteerboxLimit = CriteriaOrder.Limit(c.MinToeCentrePoint, c.MaxToeCentrePoint);
        }

        public ICriteriaWheel LeftWheel { get; }
        public ICriteriaWheel RightWheel { get; }
        public AxleTypes AxleType { get; }
        public bool Driven { get; }
        public bool RightHandDrive { get; }
        public (double min, double max) TotalToeLimit { get; }
        public (double min, double max) OffsetLimit { get; }
        public (double min, double max) OutOfSquareLimit { get; }
        public (double min, double max) Toot20LeftLimit { get; }
        public (double min, double max) Toot20RightLimit { get; }
        public (double min, double max) TwinSteerParallelismLimit { get; }
        public (double min, double max) SteerboxLimit { get; }
    }

    public class CriteriaWheel : ICriteriaWheel
    {
        public CriteriaWheel(WheelCriteria c)
        {
            Name = c.Name;
            Comment = c.Comment;
            RightWheel = c.RightWheel;
            // Here the tuples are named (Lower, Upper): Lower holds the Min column and Upper the
            // Max column, in the order Limit returns them.
            ToeLimit = CriteriaOrder.Limit(c.MinToe, c.MaxToe);
            CamberLimit = CriteriaOrder.Limit(c.MinCamber, c.MaxCamber);
            CasterLimit = CriteriaOrder.Limit(c.MinCaster, c.MaxCaster);
            KPILimit = CriteriaOrder.Limit(c.MinKPI, c.MaxKPI);
            MaxTurnLeftLimit = CriteriaOrder.Limit(c.MinMaxTurnLeft, c.MaxMaxTurnLeft);
            MaxTurnRightLimit = CriteriaOrder.Limit(c.MinMaxTurnRight, c.MaxMaxTurnRight);
            TOOTLeftLimit = CriteriaOrder.Limit(c.MinTOOTLeft, c.MaxTOOTLeft);
            TOOTRightLimit = CriteriaOrder.Limit(c.MinTOOTRight, c.MaxTOOTRight);
        }

        public (double Lower, double Upper) ToeLimit { get; }
        public (double Lower, double Upper) CamberLimit { get; }
        public (double Lower, double Upper) CasterLimit { get; }
        public (double Lower, double Upper) KPILimit { get; }
        public (double Lower, double Upper) MaxTurnLeftLimit { get; }
        public (double Lower, double Upper) MaxTurnRightLimit { get; }
        public (double Lower, double Upper) TOOTLeftLimit { get; }
        public (double Lower, double Upper) TOOTRightLimit { get; }
        public string Name { get; }
        public string Comment { get; }
        public bool RightWheel { get; }
    }
}
