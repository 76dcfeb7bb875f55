namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// Axle types as stored in the AxleType columns. 0 to 10 are the numbers CALVENIA.WPFUtilities.AxleTypes
    /// also uses; the driven and single-wheel types follow. The names after them are other names
    /// callers use for the same types.
    /// </summary>
    public enum AxleTypes
    {
        PrimarySteering = 0,
        SecondarySteering = 1,
        NonSteering = 2,
        TagAxle = 3,
        IndependentPrimarySteering = 4,
        IndependentSecondarySteering = 5,
        IndependentNonSteering = 6,
        IndependentTagAxle = 7,
        ReferenceAxle = 8,
        NonSteeringDriven = 9,
        NonSteeringSingle = 10,
        // 11 to 14 as VectorAxle.Axle.EnumAxleType numbers them: 033, 037, 043 and 051 cast the stored AxleType to it.
        NonSteeringSingleWheel = 11,
        NonSteeringSingleWheelDriven = 12,
        SecondarySteeringDriven = 13,
        PrimarySteeringDriven = 14,

        Steering = PrimarySteering,
        SteeringDriven = PrimarySteeringDriven,
        IndependentSteering = IndependentPrimarySteering,
        Tag = TagAxle,
        DoubleMounted = NonSteering, Dual = NonSteering, Tridem = NonSteeringDriven,
        TridemDriven = NonSteeringDriven,
        SingleWheelDriven = NonSteeringSingleWheelDriven,
        NonSteeringSinglewheel = NonSteeringSingleWheel,
        NonSteeringSinglewheelDriven = NonSteeringSingleWheelDriven,
        IndependentWheelSuspensionSteering = IndependentPrimarySteering,
        IndependentWheelSuspensionSecondarySteering = IndependentSecondarySteering,
        IndependentWheelSuspensionNonSteering = IndependentNonSteering,
        IndependentWheelSuspensionTag = IndependentTagAxle,

        // Older names LaserAM (027) uses. Its picture switches each draw eight types, the same
        // drawings under different names: 0, 1, 2, 3, 5, 4, 6, 10 in the order they are listed
        // (its comments give classes 0, 1, 2, 4, 6 and 10).
        FirstSteering = PrimarySteering, SteeringAxle = PrimarySteering, Front = PrimarySteering, SteeringAxleFront = PrimarySteering,
        OtherSteering = SecondarySteering, OtherSteeringAxle = SecondarySteering,
        TagAaxle = TagAxle, UndrivenAxle = TagAxle, ThirdJNSA = TagAxle,
        IndSteering = IndependentPrimarySteering, IndNonSteering = IndependentNonSteering,
        Push = NonSteeringDriven, Bogie = NonSteeringSingle,
        Standard = 0, ThreeAxleFirst = 1, FourAxlesSecond = 2, ThreeAxlesSecond = 3, ThreeAxleSecondRear = 5, Linear = 4, ThirdAxle = 6, IntoVehicle = 10,
        Twin = 0, Single = 1, Lift = 2, LiftPusher = 3, Pusher = 5, Trailer = 4, SteerLift = 6, SteerTag = 10,
        TwinSteeringAxle = 1, RearAxleAdjustableJustPoints = 2, RearAxleAdjustable = 3, RearAxleNonAdjustable = 5, IndependentAxle = 4, DependentSuspensionArm = 6, CustomPoints = 10,
        NonSteeringAxleSingleWheel = 0, SteeringAxleSingleWheel = 1, LiftAxleSteeringSingleWheel = 2, LiftAxleFrontSingleWheels = 3, LiftAxleSingleWheels = 5,
        NonSteeringAxleDualWheels = 4, MarinManuellDoubleScaleAxle = 6, LiftAxleSteeringDualWheel = 10,

        // The dolly trailer axles LaserAM draws (FormatData.ReturnAxleImage), numbered after the types above.
        PUSH_PULL_FRONT_DOLLY_STEERING = 15, PUSH_PULL_REAR_DOLLY_STEERING, PUSH_PULL_FRONT_DOLLY_DRIVE, PUSH_PULL_REAR_DOLLY_DRIVE,
        PUSH_PULL_FRONT_DOLLY_LIFT, PUSH_PULL_REAR_DOLLY_LIFT, PUSH_PULL_FRONT_DOLLY_DUAL, PUSH_PULL_REAR_DOLLY_DUAL,
        PUSH_PULL_FRONT_DOLLY_PUSH_PULL, LEAD_TRAIL_AXLE,

        // Types the axle drawings (044 VehicleFrameComponent, 050, 051) and i-track (037) name that are none of the above.
        IndependentNonSteeringDM = 25, IndependentNonSteeringLift = 26, OtherSteeringDM = 27, NonSteeringLift = 28,
        IndependentSingleWheel = 29, Trailer1Steer = 30, Trailer2Steer = 31, StubAxleSteer = 32,
        RearAxlewithoutSteeringStopA = 33, RearAxlewithoutSteeringStopB = 34, RearAxlewithoutSteeringAdjustable = 35,
        RearAxleAdjustableAllWheelSteer = 36, TagRight = 37, SingleRear = 38, SteeringPusher = 39, DriveRear = 40,
        Dummy = 41, MidAxle = 42, Stusi = 43, Driving_Lifted_steering_axle = 44, Lifted_steering_axle = 45,
        SteeredTagAxle = 46, DriveTag = 47, TandemFront = 48, TandemRear_1 = 49, TandemRear_2 = 50, DriveFront = 51,
        AdvancedBogieSteeringAxle = 52, NonSplitSingleTyreAxle = 53, TwinSingleTyreSteeringAxle = 54,
        BogieSingleTyreAxle = 55, OneSidedSteeringAxle = 56, MiddleAxleSteerSIngleTyre = 57,
        normalsteering_reverse = 58, singlesidedsteering = 59, safatured_all_wheels = 60,
        singlesided_safatured_all_wheels = 61, singlesided_safatured_all_wheels_reverse = 62,
        Trailer1StraightAxle = 63, Trailer2StraightAxle, Trailer3StraightAxle, Trailer4StraightAxle, Trailer5StraightAxle, Trailer6StraightAxle,

        // Other names 050, 051, 044 VehicleFrameComponent and 037 use: the picture or handling each chooses for the name
        // is the one of the type it stands for (Dm: the double-mounted pictures; ND: the single non-driven one).
        SteeringWithDrive = PrimarySteeringDriven, SteeringIndependent = IndependentPrimarySteering,
        SteeringIndependent2 = IndependentSecondarySteering, SteeringOther = SecondarySteering,
        SteeringOtherWithDrive = SecondarySteeringDriven, NonSteeringIndependent = IndependentNonSteering,
        NonSteeringSingleWheelDrive = NonSteeringSingleWheelDriven, TAG = TagAxle, USTAXLE = PrimarySteering,
        USTAXLEDRIVEN = PrimarySteeringDriven, SECONDSTEERINGAXLE = SecondarySteering,
        SECONDSTEERINGAXLE_DR = SecondarySteeringDriven, AXLE = NonSteering, AXLEW = NonSteeringSingleWheel,
        AXLEW_DRIVEN = NonSteeringSingleWheelDriven, INDEPENDENTSTEERING = IndependentPrimarySteering,
        INDEPENDENTSECONDSTEERING = IndependentSecondarySteering, INDEPENDENTAXLE = IndependentNonSteering,
        INDEPENDENTSINGLEWHEEL = IndependentSingleWheel, Primary = PrimarySteering, Secondary = SecondarySteering,
        Driver = PrimarySteeringDriven, Steer = PrimarySteering, NonSteeringDm = NonSteering,
        NonSteeringND = NonSteeringSingle, NonSteeringSelectable = NonSteeringSingleWheel, NonSteeringTag = TagAxle,
        IndependentNonSteeringTag = IndependentTagAxle, FrontSteering = PrimarySteering,
        normalsteering = PrimarySteering, Axle1 = PrimarySteering, Axle1d = PrimarySteeringDriven,
        Drive = NonSteeringDriven, DriveAxle = NonSteeringDriven, NonSteeredTagAxle = TagAxle,

        // The other axle types HomeBase's axle limit defaults (033 Data/AxleType.cs) name.
        ThrusterSteer = 80, LiftableTag, Driven, FourWheelDrive, BogieDrive, Dead,
        JeepDolly, TagWithTow, RearSteer, ControlledMovement, BogieDriveSteer,

        // The camera aligner's (031) names: a kind HomeBase stores under a type of its own takes that
        // number; the others, which no HomeBase axle configuration holds, have numbers of their own.
        NonSteered = NonSteering, TagFree = TagAxle, TagSteerDriver = SecondarySteering, BackSteer = RearSteer,
        BasicSteered = 200, TagSteerTruck, TagSteerTrailer, TagSteerFree, TagSteerFreeGroup,
        TagSteerDriverGroup, DriveDrive, TagDriveDriver, TagDriveTrailer, TagDriveFree,

        // More of the camera aligner's names (its pages, axle pictures and animations): kinds no HomeBase
        // axle configuration holds, numbered on from 210. Its switches list several of them together.
        AVA_RightSteered_Trailer = 210, Balanced, BearLift, Cam, CenterAxle, DUAL_FRONT, DUAL_REAR, DriveAxleSingles,
        DriveAxleSinglesTall, DriveAxleTag, DriveAxleTri, FRONT, Frame, FrameBack, FrontAxle, FrontLeft,
        FrontRight, LIFT, LIFT_DOLLY, LiftLoadbearer, LiftSteeerd, Loadbearer, PRIMARY_REAR_STEERING,
        REAR, REAR_4WS, RIGID, RanForce500, Rear, RearLeft, RearRight, RigidDouble, RigidSingle, RigidTag,
        SINGLE_STEERING, SteeredAxle, SteeringWithDualTrak, SteeringWithInclinometer, SteeringWithMicroTrak,
        SteeringWithSingleTrak, SteeringWithUniTrak, Stub, TAG_DOLLY, TRAILINGARM, TRAILINGARM_DOLLY,
        TagDualTire, Tagger, ThreeAxlePusher, TrailerDriven, TrailerFrontAxle, TrailerNonDriven, TrailerSteeredAxle,
        TrailerTag, TrailerTridem1, TrailerTridem2, TruckSteerBox,

        // HomeBase's new order wizard: the frame and coupling markers of its axle list, its other axle kinds and the
        // kinds of older configuration files it converts.
        FrameStart, DollyStart, Coupling, FeederLift, PusherAxle, DoubleDriveAxle, FusionXL, XLTracking, Fusion,
        // The twin-steer positions HomeBase's import of an old camera-aligner database names.
        AXLE_FIRST_IN_TWIN_STEER, AXLE_SECOND_IN_TWIN_STEER, AXLE_THIRD_IN_TWIN_STEER, AXLE_FORTH_IN_TWIN_STEER
    }
}
