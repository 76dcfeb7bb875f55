/*
 * Holds the minimum and maximum alignment limits of one axle, such as toe, camber, caster and
 * parallelism, and builds default limit sets for a given axle type. CreateDefaultOrNA picks one of
 * four private tables: trailer or truck-and-bus, crossed with default or N/A values. The truck
 * tables further split on whether the axle sits on frame 1 and whether it is driven. Each table
 * starts from the parameterless constructor, which fills every limit with Global.Const.NoValue,
 * and then overrides only the limits it names, so KPI, TOOT and max-turn limits always stay
 * NoValue here.
 */
using System.Collections.Generic;
using System.ComponentModel;
using CALVENIA.HomeBase.cs;

#nullable enable

namespace CALVENIA.HomeBase.Data;

public class AxleType
{
    public List<FrameType>? Frames;
    /// <summary>
    /// Used as a symmetric camber bound, minus and plus 8.7, and as the upper camber bound of
    /// driven and dead axles; only the truck and bus default table refers to it.
    /// </summary>
    private const double ThirtyDegMinutesInMmm = 8.7;
    /// <summary>
    /// Backing field for Type, written only through the Type setter.
    /// </summary>
    private int _type;

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// Create an axle type with default values based on the vehicle criteria
    /// </summary>
    /// <param name="axleType">The integer value of the AxleTypes enum for this axle</param>
    /// <param name="vehicleType">The vehicle type of the vehicle criteria</param>
    /// <param name="frameNumber">Frame number</param>
    /// <param name="isRightSteering">Right steered vehicle</param>
    /// <param name="isDriven">Is the axle driven</param>
    /// <param name="useNA">If axle type values should be N/A</param>
    /// <returns>A new AxleType object with default values based on the vehicle criteria</returns>
    public static AxleType CreateDefaultOrNA(AxleTypes axleType, VehicleTypes vehicleType, int frameNumber,
        bool isRightSteering, bool isDriven, bool useNA)
    {
        // Only frame 1 counts as front; the trailer and dolly tables ignore this flag and
        // isDriven.
        var isFront = frameNumber == 1;

        // Example: a Steer axle of a Truck on frame 1 with useNA false reaches
        // CreateTruckAndBusDefault with isFront true and gets toe 0 to 2 and toe center point -3
        // to 3; the same axle on frame 2 gets toe -2 to 6 and out of square -1 to 2.
        if (useNA.Equals(true)) // All N/A
        {
            // Any vehicle type other than Trailer or Dolly falls to the truck and bus tables.
            return vehicleType switch
            {
                VehicleTypes.Trailer or VehicleTypes.Dolly => CreateTrailerNa(axleType, isRightSteering),
                _ => CreateTruckAndBusNa(axleType, isFront, isRightSteering, isDriven)
            };
        }

        // Load default values
        return vehicleType switch
        {
            VehicleTypes.Trailer or VehicleTypes.Dolly => CreateTrailerDefault(axleType, isRightSteering),
            _ => CreateTruckAndBusDefault(axleType, isFront, isRightSteering, isDriven)
        };
    }

    /// <summary>
    /// Truck and bus defaults. Cases are tested top to bottom, so the "when isFront" and "when
    /// isDriven" guards must stay above the unguarded cases of the same axle type. The compiler
    /// rejects a guarded case placed after an unguarded one, since it could never be reached.
    /// </summary>
    private static AxleType CreateTruckAndBusDefault(AxleTypes axleType, bool isFront, bool isRightSteering,
        bool isDriven)
    {
        switch (axleType)
        {
            // A front Steer, ThrusterSteer or BogieDriveSteer axle is the only truck default that
            // gets toe center point limits.
            case AxleTypes.Steer when isFront:
            case AxleTypes.ThrusterSteer when isFront:
            case AxleTypes.BogieDriveSteer when isFront:
                return new AxleType()
                {
                    TotalToeMin = 0,
                    TotalToeMax = 2,
                    ToeCenterPointMin = -3,
                    ToeCenterPointMax = 3,
                    CamberLeftMin = -ThirtyDegMinutesInMmm,
                    CamberLeftMax = ThirtyDegMinutesInMmm,
                    CamberRightMin = -ThirtyDegMinutesInMmm,
                    CamberRightMax = ThirtyDegMinutesInMmm,
                    ParallelismMin = -1,
                    ParallelismMax = 1
                };
            // Not Steer
            case AxleTypes.Lift when isFront:
            case AxleTypes.Tag when isFront:
            case AxleTypes.LiftableTag when isFront:
                // Lift, Tag and LiftableTag on frame 1 get twin steer limits of -1 to 1 instead of
                // parallelism and out of square.
                return new AxleType()
                {
                    TotalToeMin = 0,
                    TotalToeMax = 2,
                    CamberLeftMin = -ThirtyDegMinutesInMmm,
                    CamberLeftMax = ThirtyDegMinutesInMmm,
                    CamberRightMin = -ThirtyDegMinutesInMmm,
                    CamberRightMax = ThirtyDegMinutesInMmm,
                    TwinSteerMin = -1,
                    TwinSteerMax = 1
                };

            case AxleTypes.Steer:
            case AxleTypes.Lift:
            case AxleTypes.ThrusterSteer:
            case AxleTypes.Tag:
            case AxleTypes.LiftableTag:
                // Reached by Steer, Lift, ThrusterSteer, Tag and LiftableTag on any frame but 1.
                // Out of square is mirrored by steering side: -1 to 2 when isRightSteering is
                // false, -2 to 1 when it is true.
                return new AxleType()
                {
                    TotalToeMin = -2,
                    TotalToeMax = 6,
                    OutOfSquareMin = isRightSteering ? -2 : -1,
                    OutOfSquareMax = isRightSteering ? 1 : 2,
                    CamberLeftMin = -ThirtyDegMinutesInMmm,
                    CamberLeftMax = ThirtyDegMinutesInMmm,
                    CamberRightMin = -ThirtyDegMinutesInMmm,
                    CamberRightMax = ThirtyDegMinutesInMmm,
                    ParallelismMin = -1,
                    ParallelismMax = 1
                };

            // Not Steer
            case AxleTypes.Driven when isDriven:
            case AxleTypes.FourWheelDrive:
            case AxleTypes.BogieDrive:
                // Driven axles land here only when isDriven is true. A Driven axle with isDriven
                // false drops to the next group, which differs only in total toe: -1 to 2 instead
                // of -2 to 1.
                return new AxleType()
                {
                    TotalToeMin = -2,
                    TotalToeMax = 1,
                    OutOfSquareMin = isRightSteering ? -2 : -1,
                    OutOfSquareMax = isRightSteering ? 1 : 2,
                    CamberLeftMin = -4.35,
                    CamberLeftMax = ThirtyDegMinutesInMmm,
                    CamberRightMin = -4.35,
                    CamberRightMax = ThirtyDegMinutesInMmm,
                    ParallelismMin = 0,
                    ParallelismMax = 1.5
                };

            // Not Steer
            case AxleTypes.Driven:
            case AxleTypes.Dead:
            case AxleTypes.JeepDolly:
            case AxleTypes.TagWithTow:
                // Dead, JeepDolly and TagWithTow always land here, as does Driven when isDriven is
                // false.
                return new AxleType()
                {
                    TotalToeMin = -1,
                    TotalToeMax = 2,
                    OutOfSquareMin = isRightSteering ? -2 : -1,
                    OutOfSquareMax = isRightSteering ? 1 : 2,
                    CamberLeftMin = -4.35,
                    CamberLeftMax = ThirtyDegMinutesInMmm,
                    CamberRightMin = -4.35,
                    CamberRightMax = ThirtyDegMinutesInMmm,
                    ParallelismMin = 0,
                    ParallelismMax = 1.5
                };

            case AxleTypes.RearSteer:
            case AxleTypes.ControlledMovement:
                // Rear-steer and controlled-movement axles combine the steer toe range with
                // parallelism 0 to 1.5 and twin steer limits.
                return new AxleType()
                {
                    TotalToeMin = -2,
                    TotalToeMax = 6,
                    OutOfSquareMin = isRightSteering ? -2 : -1,
                    OutOfSquareMax = isRightSteering ? 1 : 2,
                    CamberLeftMin = -ThirtyDegMinutesInMmm,
                    CamberLeftMax = ThirtyDegMinutesInMmm,
                    CamberRightMin = -ThirtyDegMinutesInMmm,
                    CamberRightMax = ThirtyDegMinutesInMmm,
                    ParallelismMin = 0,
                    ParallelismMax = 1.5,
                    TwinSteerMin = -1,
                    TwinSteerMax = 1
                };
            // Any other value, including BogieDriveSteer off frame 1, returns all limits as
            // NoValue.
            default:
                return new AxleType();
        }
    }

    /// <summary>
    /// Trailer and dolly defaults. Frame number and isDriven play no part, and every branch sets
    /// the same camber and the same parallelism of 0 to 1.5.
    /// </summary>
    private static AxleType CreateTrailerDefault(AxleTypes axleType, bool isRightSteering)
    {
        switch (axleType)
        {
            case AxleTypes.Steer:
            case AxleTypes.Lift:
            case AxleTypes.ThrusterSteer:
            case AxleTypes.Tag:
            case AxleTypes.LiftableTag:
            case AxleTypes.BogieDriveSteer:
                // Out of square here is 0 to 2 when isRightSteering is false and -2 to 0 when it
                // is true.
                return new AxleType()
                {
                    TotalToeMin = 2,
                    TotalToeMax = 6,
                    OutOfSquareMin = isRightSteering ? -2 : 0,
                    OutOfSquareMax = isRightSteering ? 0 : 2,
                    CamberLeftMin = -4.35,
                    CamberLeftMax = 13.049999999999999,
                    CamberRightMin = -4.35,
                    CamberRightMax = 13.049999999999999,
                    ParallelismMin = 0,
                    ParallelismMax = 1.5
                };
            case AxleTypes.ControlledMovement:
            case AxleTypes.RearSteer:
                // Unlike the steer group, out of square stays 0 to 2 whatever the steering side.
                return new AxleType()
                {
                    TotalToeMin = 2,
                    TotalToeMax = 6,
                    OutOfSquareMin = 0,
                    OutOfSquareMax = 2,
                    CamberLeftMin = -4.35,
                    CamberLeftMax = 13.049999999999999,
                    CamberRightMin = -4.35,
                    CamberRightMax = 13.049999999999999,
                    ParallelismMin = 0,
                    ParallelismMax = 1.5
                };
            default:
                // Every other axle type, such as Dead, gets the narrower total toe range of -0.5
                // to 2.5.
                return new AxleType()
                {
                    TotalToeMin = -0.5,
                    TotalToeMax = 2.5,
                    OutOfSquareMin = isRightSteering ? -2 : 0,
                    OutOfSquareMax = isRightSteering ? 0 : 2,
                    CamberLeftMin = -4.35,
                    CamberLeftMax = 13.049999999999999,
                    CamberRightMin = -4.35,
                    CamberRightMax = 13.049999999999999,
                    ParallelismMin = 0,
                    ParallelismMax = 1.5
                };
        }
    }

    /// <summary>
    /// Truck and bus N/A table. It follows the same case order and guard rules as the default table
    /// but uses its own limits.
    /// </summary>
    private static AxleType CreateTruckAndBusNa(AxleTypes axleType, bool isFront, bool isRightSteering, bool isDriven)
    {
        switch (axleType)
        {
            case AxleTypes.Steer when isFront:
            case AxleTypes.ThrusterSteer when isFront:
            case AxleTypes.BogieDriveSteer when isFront:
                // A front Steer axle here gets toe 0.5 to 2.5 and caster bounds for both sides; no
                // other branch of any table sets caster.
                return new AxleType()
                {
                    TotalToeMin = 0.5,
                    TotalToeMax = 2.5,
                    ToeCenterPointMin = -3,
                    ToeCenterPointMax = 3,
                    CamberLeftMin = 0,
                    CamberLeftMax = 8.7266,
                    CamberRightMin = -6.5449,
                    CamberRightMax = 2.2689,
                    CasterLeftMin = 34.9065,
                    CasterLeftMax = 87.2664,
                    CasterRightMin = 43.6332,
                    CasterRightMax = 95.9931,
                    ParallelismMin = -1,
                    ParallelismMax = 1
                };
            case AxleTypes.Lift when isFront:
            case AxleTypes.Tag when isFront:
            case AxleTypes.LiftableTag when isFront:
                // Frame 1 Lift, Tag and LiftableTag get twin steer limits instead of parallelism,
                // as in the default table.
                return new AxleType()
                {
                    TotalToeMin = 0.5,
                    TotalToeMax = 2.5,
                    CamberLeftMin = 0,
                    CamberLeftMax = 8.7266,
                    CamberRightMin = -6.5449,
                    CamberRightMax = 2.2689,
                    TwinSteerMin = -1,
                    TwinSteerMax = 1
                };
            case AxleTypes.Steer:
            case AxleTypes.Lift:
            case AxleTypes.ThrusterSteer:
            case AxleTypes.Tag:
            case AxleTypes.LiftableTag:
                // Camber here and in every other N/A truck branch is 0 to 8.7266 on the left and
                // -6.5449 to 2.2689 on the right, so the two sides are not mirror images.
                return new AxleType()
                {
                    TotalToeMin = 0.5,
                    TotalToeMax = 2.5,
                    OutOfSquareMin = isRightSteering ? -2 : -1,
                    OutOfSquareMax = isRightSteering ? 1 : 2,
                    CamberLeftMin = 0,
                    CamberLeftMax = 8.7266,
                    CamberRightMin = -6.5449,
                    CamberRightMax = 2.2689,
                    ParallelismMin = -1,
                    ParallelismMax = 1
                };
            case AxleTypes.Driven when isDriven:
            case AxleTypes.FourWheelDrive:
            case AxleTypes.BogieDrive:
                // The driven and dead groups set no toe limits, so TotalToeMin and TotalToeMax
                // stay NoValue; out of square is -1.5 to 1.5 regardless of steering side.
                return new AxleType()
                {
                    OutOfSquareMin = -1.5,
                    OutOfSquareMax = 1.5,
                    CamberLeftMin = 0,
                    CamberLeftMax = 8.7266,
                    CamberRightMin = -6.5449,
                    CamberRightMax = 2.2689,
                    ParallelismMin = 0,
                    ParallelismMax = 1.5
                };

            // Not Drive
            case AxleTypes.Driven:
            case AxleTypes.Dead:
            case AxleTypes.JeepDolly:
            case AxleTypes.TagWithTow:
                // Driven with isDriven false lands here; the limits equal those of the driven
                // group above.
                return new AxleType()
                {
                    OutOfSquareMin = -1.5,
                    OutOfSquareMax = 1.5,
                    CamberLeftMin = 0,
                    CamberLeftMax = 8.7266,
                    CamberRightMin = -6.5449,
                    CamberRightMax = 2.2689,
                    ParallelismMin = 0,
                    ParallelismMax = 1.5
                };
            case AxleTypes.RearSteer:
            case AxleTypes.ControlledMovement:
                // Rear-steer and controlled-movement N/A axles add twin steer -1 to 1 to the toe,
                // out of square and parallelism limits.
                return new AxleType()
                {
                    TotalToeMin = 0.5,
                    TotalToeMax = 2.5,
                    OutOfSquareMin = -1.5,
                    OutOfSquareMax = 1.5,
                    CamberLeftMin = 0,
                    CamberLeftMax = 8.7266,
                    CamberRightMin = -6.5449,
                    CamberRightMax = 2.2689,
                    ParallelismMin = 0,
                    ParallelismMax = 1.5,
                    TwinSteerMin = -1,
                    TwinSteerMax = 1
                };
            // Unlisted types, and BogieDriveSteer off frame 1, return all limits as NoValue.
            default:
                return new AxleType();
        }
    }

    /// <summary>
    /// Trailer and dolly N/A table. Out of square is -1 to 1 in every branch, so the steering side
    /// does not change the result.
    /// </summary>
    private static AxleType CreateTrailerNa(AxleTypes axleType, bool isRightSteering)
    {
        switch (axleType)
        {
            case AxleTypes.Steer:
            case AxleTypes.Lift:
            case AxleTypes.ThrusterSteer:
            case AxleTypes.Tag:
            case AxleTypes.LiftableTag:
                // The steer-like group and the RearSteer and ControlledMovement group below share
                // identical limits; BogieDriveSteer is not listed and falls to the default branch.
                return new AxleType()
                {
                    TotalToeMin = 0.5,
                    TotalToeMax = 2.5,
                    OutOfSquareMin = -1,
                    OutOfSquareMax = 1,
                    CamberLeftMin = 0,
                    CamberLeftMax = 8.7266,
                    CamberRightMin = -6.5449,
                    CamberRightMax = 2.2689,
                    ParallelismMin = 0,
                    ParallelismMax = 1.5
                };
            case AxleTypes.ControlledMovement:
            case AxleTypes.RearSteer:
                return new AxleType()
                {
                    TotalToeMin = 0.5,
                    TotalToeMax = 2.5,
                    OutOfSquareMin = -1,
                    OutOfSquareMax = 1,
                    CamberLeftMin = 0,
                    CamberLeftMax = 8.7266,
                    CamberRightMin = -6.5449,
                    CamberRightMax = 2.2689,
                    ParallelismMin = 0,
                    ParallelismMax = 1.5
                };
            default:
                // Other types get no toe limits, leaving total toe at NoValue.
                return new AxleType()
                {
                    OutOfSquareMin = -1,
                    OutOfSquareMax = 1,
                    CamberLeftMin = 0,
                    CamberLeftMax = 8.7266,
                    CamberRightMin = -6.5449,
                    CamberRightMax = 2.2689,
                    ParallelismMin = 0,
                    ParallelismMax = 1.5
                };
        }
    }

    public int Type
    {
        get => _type;
        // Every write, including the constructor's Type = 0, goes through
        // AxleTypeHelper.VerifyAxleTypeInt, so the stored value is whatever that call returns.
        set => _type = AxleTypeHelper.VerifyAxleTypeInt(value);
    }

    public int AxleNo { get; set; }
    public bool IsParallel { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// Driven and FrameNumber are public fields; XmlSerializer writes public fields as well as
    /// properties, so both appear in saved XML.
    /// </summary>
    public bool Driven;
    public bool RightSteered { get; set; }

    public int FrameNumber;

    /// <summary>
    /// Min total toe
    /// </summary>
    [AxleAngleLimit]
    public double TotalToeMin { get; set; }

    /// <summary>
    /// Max total toe
    /// </summary>
    [AxleAngleLimit]
    public double TotalToeMax { get; set; }

    /// <summary>
    /// Min less steer toe
    /// </summary>
    [AxleAngleLimit]
    public double TwinSteerMin { get; set; }

    /// <summary>
    /// Max less steer toe
    /// </summary>
    [AxleAngleLimit]
    public double TwinSteerMax { get; set; }

    /// <summary>
    /// Min camber left
    /// </summary>
    [AxleAngleLimit]
    public double CamberLeftMin { get; set; }

    /// <summary>
    /// Max camber left
    /// </summary>
    [AxleAngleLimit]
    public double CamberLeftMax { get; set; }

    /// <summary>
    /// Min camber right
    /// </summary>
    [AxleAngleLimit]
    public double CamberRightMin { get; set; }

    /// <summary>
    /// Max camber right
    /// </summary>
    [AxleAngleLimit]
    public double CamberRightMax { get; set; }

    /// <summary>
    /// Min out of square
    /// </summary>
    [AxleAngleLimit]
    public double OutOfSquareMin { get; set; }

    /// <summary>
    /// Max out of square
    /// </summary>
    [AxleAngleLimit]
    public double OutOfSquareMax { get; set; }

    /// <summary>
    /// Min toe center point
    /// </summary>
    [AxleAngleLimit]
    public double ToeCenterPointMin { get; set; }

    /// <summary>
    /// Max toe center point
    /// </summary>
    [AxleAngleLimit]
    public double ToeCenterPointMax { get; set; }

    /// <summary>
    /// Min caster left
    /// </summary>
    [AxleAngleLimit]
    public double CasterLeftMin { get; set; }

    /// <summary>
    /// Max caster left
    /// </summary>
    [AxleAngleLimit]
    public double CasterLeftMax { get; set; }

    /// <summary>
    /// Min caster right
    /// </summary>
    [AxleAngleLimit]
    public double CasterRightMin { get; set; }

    /// <summary>
    /// Max caster right
    /// </summary>
    [AxleAngleLimit]
    public double CasterRightMax { get; set; }

    /// <summary>
    /// Min KPI left
    /// </summary>
    [AxleAngleLimit]
    public double KPILeftMin { get; set; }

    /// <summary>
    /// Max KPI left
    /// </summary>
    [AxleAngleLimit]
    public double KPILeftMax { get; set; }

    /// <summary>
    /// Min KPI right
    /// </summary>
    [AxleAngleLimit]
    public double KPIRightMin { get; set; }

    /// <summary>
    /// Max KPI right
    /// </summary>
    [AxleAngleLimit]
    public double KPIRightMax { get; set; }

    /// <summary>
    /// Min TOOT left @ 20Â°
    /// </summary>
    [AxleAngleLimit]
    public double TOOTLeft20Min { get; set; }

    /// <summary>
    /// Max TOOT left @ 20Â°
    /// </summary>
    [AxleAngleLimit]
    public double TOOTLeft20Max { get; set; }

    /// <summary>
    /// Min TOOT right @ 20Â° 
    /// </summary>
    [AxleAngleLimit]
    public double TOOTRight20Min { get; set; }

    /// <summary>
    /// Max TOOT right @ 20Â°
    /// </summary>
    [AxleAngleLimit]
    public double TOOTRight20Max { get; set; }

    /// <summary>
    /// Min maximum turning left angle
    /// </summary>
    [AxleAngleLimit]
    public double MaxTurnLeftMin { get; set; }

    /// <summary>
    /// Max maximum turning left angle 
    /// </summary>
    [AxleAngleLimit]
    public double MaxTurnLeftMax { get; set; }

    /// <summary>
    /// Minimum maximum turning right angle
    /// </summary>
    [AxleAngleLimit]
    public double MaxTurnRightMin { get; set; }

    /// <summary>
    /// Max maximum turning right angle
    /// </summary>
    [AxleAngleLimit]
    public double MaxTurnRightMax { get; set; }

    /// <summary>
    /// Max parallelism
    /// </summary>
    [AxleAngleLimit]
    public double ParallelismMax { get; set; }

    /// <summary>
    /// Min parallelism
    /// </summary>
    [AxleAngleLimit]
    public double ParallelismMin { get; set; }

    /// <summary>
    /// Assigns all thirty limits by position, each as min then max, in this order: total toe, twin
    /// steer, camber left, camber right, out of square, toe center point, caster left and right,
    /// KPI, TOOT at 20, max turn, then parallelism. Swapping two arguments silently swaps the
    /// limits. Type, AxleNo, Name, IsParallel and Driven are not assigned here and keep their type
    /// defaults.
    /// </summary>
    public AxleType(double totalToeMin, double totalToeMax, double twinsteerMin, double twinSteerMax,
        double camberLeftMin,
        double camberLeftMax, double camberRightMin, double camberRightMax,
        double outOfSquareMin, double outOfSquareMax, double toeCenterPointMin, double toeCenterPointMax,
        double casterLeftMin,
        double casterLeftMax, double casterRightMin, double casterRightMax, double KPILeftMin,
        double KPILeftMax, double KPIRightMin, double KPIRightMax, double TOOTLeft20Min, double TOOTLeft20Max,
        double TOOTRight20Min,
        double TOOT20RightMax, double maxTurnLeftMin, double maxTurnLeftMax, double maxTurnRightMin,
        double maxTurnRightMax, double parallelismMin, double parallelismMax)
    {
        TotalToeMin = totalToeMin;
        TotalToeMax = totalToeMax;
        TwinSteerMin = twinsteerMin;
        TwinSteerMax = twinSteerMax;
        CamberLeftMin = camberLeftMin;
        CamberLeftMax = camberLeftMax;
        CamberRightMin = camberRightMin;
        CamberRightMax = camberRightMax;
        OutOfSquareMin = outOfSquareMin;
        OutOfSquareMax = outOfSquareMax;
        ToeCenterPointMin = toeCenterPointMin;
        ToeCenterPointMax = toeCenterPointMax;
        CasterLeftMin = casterLeftMin;
        CasterLeftMax = casterLeftMax;
        CasterRightMin = casterRightMin;
        CasterRightMax = casterRightMax;
        this.KPILeftMin = KPILeftMin;
        this.KPILeftMax = KPILeftMax;
        this.KPIRightMin = KPIRightMin;
        this.KPIRightMax = KPIRightMax;
        this.TOOTLeft20Min = TOOTLeft20Min;
        this.TOOTLeft20Max = TOOTLeft20Max;
        this.TOOTRight20Min = TOOTRight20Min;
        TOOTRight20Max = TOOT20RightMax;
        MaxTurnLeftMin = maxTurnLeftMin;
        MaxTurnLeftMax = maxTurnLeftMax;
        MaxTurnRightMin = maxTurnRightMin;
        MaxTurnRightMax = maxTurnRightMax;
        ParallelismMin = parallelismMin;
        ParallelismMax = parallelismMax;
    }

    /// <summary>
    /// Starting point for every factory table: all limits NoValue, not parallel, not driven, type
    /// and axle number 0, empty name.
    /// </summary>
    public AxleType()
    {
        TotalToeMin = Global.Const.NoValue;
        TotalToeMax = Global.Const.NoValue;
        TwinSteerMin = Global.Const.NoValue;
        TwinSteerMax = Global.Const.NoValue;
        CamberLeftMin = Global.Const.NoValue;
        CamberLeftMax = Global.Const.NoValue;
        CamberRightMin = Global.Const.NoValue;
        CamberRightMax = Global.Const.NoValue;
        OutOfSquareMin = Global.Const.NoValue;
        OutOfSquareMax = Global.Const.NoValue;
        ToeCenterPointMin = Global.Const.NoValue;
        ToeCenterPointMax = Global.Const.NoValue;
        CasterLeftMin = Global.Const.NoValue;
        CasterLeftMax = Global.Const.NoValue;
        CasterRightMin = Global.Const.NoValue;
        CasterRightMax = Global.Const.NoValue;
        KPILeftMin = Global.Const.NoValue;
        KPILeftMax = Global.Const.NoValue;
        KPIRightMin = Global.Const.NoValue;
        KPIRightMax = Global.Const.NoValue;
        TOOTLeft20Min = Global.Const.NoValue;
        TOOTLeft20Max = Global.Const.NoValue;
        TOOTRight20Min = Global.Const.NoValue;
        TOOTRight20Max = Global.Const.NoValue;
        MaxTurnLeftMin = Global.Const.NoValue;
        MaxTurnLeftMax = Global.Const.NoValue;
        MaxTurnRightMin = Global.Const.NoValue;
        MaxTurnRightMax = Global.Const.NoValue;
        ParallelismMin = Global.Const.NoValue;
        ParallelismMax = Global.Const.NoValue;
        TwinSteerMin = Global.Const.NoValue;
        TwinSteerMax = Global.Const.NoValue;
        IsParallel = false;
        Driven = false;
        Type = 0;
        AxleNo = 0;
        Name = "";
    }
}
