/*
 * Builds the data one axle contributes to a wheel alignment report, pairing each measurement taken
 * before adjustment with the one taken after. The constructor reads the current order's vehicle,
 * frames, wheels and criteria from global state and works out the effective axle type. It then
 * fills each before/after property either with a LimitAngle or LimitLength, which carries the
 * value, its min/max range and the configured unit, or with Empty when configuration or axle type
 * rules that measurement out. The query methods only read these properties afterwards;
 * CountTextReportValueRows also rereads the cross camber/caster flag from global configuration
 * each time it runs.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Homebase.Reports.Models;
using CALVENIA.Math;
using System;
using System.Diagnostics.CodeAnalysis;
using VectorAxle;
using Axle = VectorAxle.Axle;

namespace CALVENIA.WheelAlignmentReport
{
    /// <summary>
    /// A content model of the report model
    /// </summary>
    class WheelAlignmentContentModel : ContentModel
    {
        /// <summary>
        /// Holds Global.Translation as captured at construction, typed as object so the report side
        /// decides how to use it.
        /// </summary>
        public object Translate
        {
            get;
            set;
        }

        /// <summary>
        /// At least one of before and after must be non-null, because the reference frame lookup
        /// reads (before ?? after).FrameId. Whichever side is null makes every value on that side
        /// null, since all per-side reads go through ?. or a -1 id.
        /// </summary>
        public WheelAlignmentContentModel(Type t, int axleIndex, AxleCriteria criteriaAxle, CALVENIA.HomeBase.cs.Axle before, CALVENIA.HomeBase.cs.Axle after) : base(t)
        {
            IOrderSubject s = Global.OrderSubject;
            IHomeBaseConfiguration c = Global.HomeBaseConfiguration;
            Translate = Global.Translation;
            // Walks current order id to order, to vehicle id, to vehicle; the vehicle is used only
            // to set the steering-side flags below.
            Vehicle v = s.Vehicles.Find(s.Orders.Find(s.CurrentOrderId).VehicleId);

            // Display number is 1-based while AxleIndex stays 0-based, so index 0 gives "1".
            AxleNo = $"{axleIndex + 1}";
            AxleIndex = axleIndex;
            // RightSteered and LeftSteered are always set as opposites of each other.
            RightSteered = v.RightHandDrive;
            LeftSteered = !v.RightHandDrive;

            //Reference axle
            Frame referenceFrame = Global.PluginHost.DataLayer.Frames.Find((before ?? after).FrameId);
            // The frame here comes from the plugin host's data layer rather than the order
            // subject's Frames. ReferenceAxleNumber is compared against the 1-based axle number. A
            // frame that is not found makes the ?. yield null, and the comparison with an int is
            // then false.
            IsReference = referenceFrame?.ReferenceAxleNumber == axleIndex + 1;

            //Axletype
            switch ((Axle.EnumAxleType)criteriaAxle.AxleType)
            {
                // Criteria store a plain non-steering type plus a separate Driven flag; a driven
                // axle is promoted to the driven variant, and a non-driven one falls to default
                // and keeps its type unchanged.
                case Axle.EnumAxleType.NonSteering:
                    if (criteriaAxle.Driven)
                    {
                        AxleType = Axle.EnumAxleType.NonSteeringDriven;
                        break;
                    }
                    else
                    {
                        goto default;
                    }
                // Same promotion for single-wheel axles: NonSteeringSingleWheel with Driven set
                // becomes NonSteeringSingleWheelDriven.
                case Axle.EnumAxleType.NonSteeringSingleWheel:
                    if (criteriaAxle.Driven)
                    {
                        AxleType = Axle.EnumAxleType.NonSteeringSingleWheelDriven;
                        break;
                    }
                    else
                    {
                        goto default;
                    }
                // Any other type, including steering types that already encode being driven, is
                // taken from the criteria as is.
                default:
                    AxleType = (Axle.EnumAxleType)criteriaAxle.AxleType;
                    break;
            }

            //Wheel
            Wheel l = s.Wheels.FindWheelByAxleAndSide(before?.AxleId ?? -1, false);
            // The side flag false selects the left wheel and true the right one. l/r are the
            // before wheels and l2/r2 the after wheels. When before or after is null, -1 is passed
            // as the axle id.
            Wheel r = s.Wheels.FindWheelByAxleAndSide(before?.AxleId ?? -1, true);
            Wheel l2 = s.Wheels.FindWheelByAxleAndSide(after?.AxleId ?? -1, false);
            Wheel r2 = s.Wheels.FindWheelByAxleAndSide(after?.AxleId ?? -1, true);

            //Frame
            Frame f1 = s.Frames.Find(before?.FrameId ?? -1);
            // f1 and f2 are used only for parallelism when ParallellismRelativeReference is off.
            Frame f2 = s.Frames.Find(after?.FrameId ?? -1);

            //Frame criteria
            FrameCriteria fc = s.FramesCriteria.Find(criteriaAxle.FrameCriteriaId);
            (double Min, double Max) pc = (fc.MinParallelism, fc.MaxParallelism);

            //Axle criteria
            (double Min, double Max) tc = (criteriaAxle.MinTotalToe, criteriaAxle.MaxTotalToe);
            (double Min, double Max) oc = (criteriaAxle.MinOutOfSquare, criteriaAxle.MaxOutOfSquare);
            (double Min, double Max) twc = (criteriaAxle.MinTwinSteerParallelism, criteriaAxle.MaxTwinSteerParallelism);
            (double Min, double Max) offc = (criteriaAxle.MinAxlePlay, criteriaAxle.MaxAxlePlay);
            (double Min, double Max) mtcc = (criteriaAxle.MinToeCentrePoint, criteriaAxle.MaxToeCentrePoint);
            (double Min, double Max) tootcl = (criteriaAxle.MinToot20Left, criteriaAxle.MaxToot20Left);
            (double Min, double Max) tootrc = (criteriaAxle.MinToot20Right, criteriaAxle.MaxToot20Right);
            (double Min, double Max) steerc = (c.SteeringWheelLowerLimit, c.SteeringWheelUpperLimit);

            //Wheel criteria
            WheelCriteria[] wcs = s.WheelsCriteria.FindByAxleCriteria(criteriaAxle.AxleCriteriaId);
            // wcs must hold at least two entries. lwc gets wcs[0] when that entry is flagged
            // RightWheel, otherwise wcs[1], and rwc gets the other one. The limit tuples below
            // read every left-side limit (camber, max turn, caster, KPI) from rwc and every
            // right-side limit from lwc.
            WheelCriteria rwc, lwc;

            if (wcs[0].RightWheel)
            {
                lwc = wcs[0];
                rwc = wcs[1];
            }
            else
            {
                lwc = wcs[1];
                rwc = wcs[0];
            }

            (double Min, double Max) lc = (rwc.MinCamber, rwc.MaxCamber);
            (double Min, double Max) rc = (lwc.MinCamber, lwc.MaxCamber);

            //Toe values
            TotalToeBefore = new LimitAngle(before?.TotalToe, tc, c.UnitTOE, isIndicated: true);
            // Total toe is built for every axle type; only its visibility in the counters depends
            // on whether a value is present.
            TotalToeAfter = new LimitAngle(after?.TotalToe, tc, c.UnitTOE, isIndicated: true);

            // Steering axles get no out-of-square value, so HasWheelAlignmentValues and
            // CountTextReportValueRows ignore it for them.
            if (AxleTypeHelper.IsPrimaryOrSecondarySteeringAxle((int)AxleType))
            {
                OutOfSquareBefore = LimitAngle.Empty;
                OutOfSquareAfter = LimitAngle.Empty;
            }
            else
            {
                OutOfSquareBefore = new LimitAngle(before?.OutOfSquare, oc, c.UnitTOE, isIndicated: true);
                OutOfSquareAfter = new LimitAngle(after?.OutOfSquare, oc, c.UnitTOE, isIndicated: true);
            }

            (double Min, double Max) LeftLimitMaxTurn = (rwc.MinMaxTurnLeft, rwc.MaxMaxTurnLeft);
            (double Min, double Max) RightLimitMaxTurn = (lwc.MinMaxTurnRight, lwc.MaxMaxTurnRight);
            (double Min, double Max) LeftLimitCaster = (rwc.MinCaster, rwc.MaxCaster);
            (double Min, double Max) RightLimitCaster = (lwc.MinCaster, lwc.MaxCaster);
            (double Min, double Max) LeftLimitKPI = (rwc.MinKPI, rwc.MaxKPI);
            (double Min, double Max) RightLimitKPI = (lwc.MinKPI, lwc.MaxKPI);

            // All six steering variants, independent and driven ones included, get Empty
            // parallelism; every non-steering type falls to default.
            switch (AxleType)
            {
                case Axle.EnumAxleType.SecondarySteering:
                case Axle.EnumAxleType.PrimarySteering:
                case Axle.EnumAxleType.IndependentPrimarySteering:
                case Axle.EnumAxleType.IndependentSecondarySteering:
                case Axle.EnumAxleType.PrimarySteeringDriven:
                case Axle.EnumAxleType.SecondarySteeringDriven:
                    ParallelismBefore = LimitAngle.Empty;
                    ParallelismAfter = LimitAngle.Empty;
                    break;
                default:
                    // The flag picks the axle's own parallelism reading; otherwise the
                    // before/after frame's parallelism is shown against the same frame-criteria
                    // limits pc.
                    if (c.ParallellismRelativeReference)
                    {
                        ParallelismBefore = new LimitAngle(before?.Parallelism, pc, c.UnitTOE, isIndicated: true);
                        ParallelismAfter = new LimitAngle(after?.Parallelism, pc, c.UnitTOE, isIndicated: true);
                    }
                    else
                    {
                        ParallelismBefore = new LimitAngle(f1?.Parallelism, pc, c.UnitTOE, isIndicated: true);
                        ParallelismAfter = new LimitAngle(f2?.Parallelism, pc, c.UnitTOE, isIndicated: true);
                    }
                    break;
            }
            
            //Twinsteer
            TwinSteerBefore = new LimitAngle(value: before?.TwinSteer, unit: c.UnitTOE, isIndicated: true, limit: twc);
            // Twin steer has no configuration switch and is always built from the axle readings
            // with the twin steer limits.
            TwinSteerAfter = new LimitAngle(value: after?.TwinSteer, unit: c.UnitTOE, isIndicated: true, limit: twc);

            //Offset
            if (c.ShowOffset)
            {
                // Offset is a length measurement, so it uses LimitLength with the length unit
                // instead of an angle unit; its range comes from the axle play limits.
                OffsetBefore = new LimitLength(before?.AxlePlay, offc, c.UnitLenght);
                OffsetAfter = new LimitLength(after?.AxlePlay, offc, c.UnitLenght);
            }
            else
            {
                OffsetBefore = LimitLength.Empty;
                OffsetAfter = LimitLength.Empty;
            }

            // Steering box and steering wheel apply only to primary steering axles; secondary
            // steering axles get Empty for both.
            if (AxleTypeHelper.IsPrimarySteeringAxle((int)AxleType))
            {
                if (c.ReportShowSteeringBox)
                {
                    // The steering box reading is taken from the left wheel only (l before, l2
                    // after); the right wheel's value is not used.
                    SteeringBoxBefore = new LimitAngle(l?.ToeCentrePoint, mtcc, c.UnitTOE, isIndicated: true);
                    SteeringBoxAfter = new LimitAngle(l2?.ToeCentrePoint, mtcc, c.UnitTOE, isIndicated: true);
                }
                else
                {
                    SteeringBoxBefore = LimitAngle.Empty;
                    SteeringBoxAfter = LimitAngle.Empty;
                }
                // The steering wheel limits are configured in degrees and converted here, so the
                // limit range is passed in milliradians; for example, limits of (-2, 2) become
                // about (-34.9, 34.9).
                SteeringWheelBefore = new LimitAngle(before?.SteeringWheel, unit: c.UnitSteeringWheel, isIndicated: true, limit: DegreesToMilliradians(steerc));
                SteeringWheelAfter = new LimitAngle(after?.SteeringWheel, unit: c.UnitSteeringWheel, isIndicated: true, limit: DegreesToMilliradians(steerc));
            }
            else
            {
                SteeringBoxBefore = LimitAngle.Empty;
                SteeringBoxAfter = LimitAngle.Empty;
                SteeringWheelBefore = LimitAngle.Empty;
                SteeringWheelAfter = LimitAngle.Empty;
            }

            if (c.ReportShowToe)
            {
                // Individual toe values are built without a limit range, so the total toe entries
                // carry the only toe limits.
                LeftToeBefore = new LimitAngle(value: l?.Toe, unit: c.UnitTOE, isIndicated: true);
                LeftToeAfter = new LimitAngle(value: l2?.Toe, unit: c.UnitTOE, isIndicated: true);
                RightToeBefore = new LimitAngle(value: r?.Toe, unit: c.UnitTOE, isIndicated: true);
                RightToeAfter = new LimitAngle(value: r2?.Toe, unit: c.UnitTOE, isIndicated: true);
            }
            else
            {
                LeftToeBefore = LimitAngle.Empty;
                LeftToeAfter = LimitAngle.Empty;
                RightToeBefore = LimitAngle.Empty;
                RightToeAfter = LimitAngle.Empty;
            }

            if (c.ReportShowCamber)
            {
                // Left camber is checked against lc, which holds rwc's limits, and right camber
                // against rc, which holds lwc's limits.
                LeftCamberBefore = new LimitAngle(l?.Camber, lc, c.UnitCamber, isIndicated: true);
                LeftCamberAfter = new LimitAngle(l2?.Camber, lc, c.UnitCamber, isIndicated: true);
                RightCamberBefore = new LimitAngle(r?.Camber, rc, c.UnitCamber, isIndicated: true);
                RightCamberAfter = new LimitAngle(r2?.Camber, rc, c.UnitCamber, isIndicated: true);
                if (c.CrossCC)
                {
                    // Cross camber is left minus right. Lifted nullable arithmetic makes it null
                    // if either wheel is missing; for example, left 0.5 and right 0.2 give 0.3. No
                    // limit range is given.
                    CrossCamberBefore = new LimitAngle(l?.Camber - r?.Camber, unit: c.UnitCamber, isIndicated: true);
                    CrossCamberAfter = new LimitAngle(l2?.Camber - r2?.Camber, unit: c.UnitCamber, isIndicated: true);
                }
                else
                {
                    CrossCamberBefore = LimitAngle.Empty;
                    CrossCamberAfter = LimitAngle.Empty;
                }
            }
            else
            {
                LeftCamberBefore = LimitAngle.Empty;
                LeftCamberAfter = LimitAngle.Empty;
                RightCamberBefore = LimitAngle.Empty;
                RightCamberAfter = LimitAngle.Empty;
                CrossCamberBefore = LimitAngle.Empty;
                CrossCamberAfter = LimitAngle.Empty;
            }

            // The after pair is preferred whenever either after toe is valid, otherwise the before
            // pair is used. Both values of the chosen pair are taken even if only one side is
            // valid.
            if (LeftToeAfter.Valid || RightToeAfter.Valid)
            {
                LeftRightToeIndicate = (LeftToeAfter.Value, RightToeAfter.Value);
            }
            else
            {
                LeftRightToeIndicate = (LeftToeBefore.Value, RightToeBefore.Value);
            }

            //T20 / Tout20
            if (c.ReportShowToot20)
            {
                // Left and right use separate limit ranges from the axle criteria and a dedicated
                // unit from configuration.
                LeftTOOTBefore = new LimitAngle(value: before?.Toot20Left, limit: tootcl, unit: c.UnitTOEOutOnTurn, isIndicated: true);
                LeftTOOTAfter = new LimitAngle(value: after?.Toot20Left, limit: tootcl, unit: c.UnitTOEOutOnTurn, isIndicated: true);
                RightTOOTBefore = new LimitAngle(value: before?.Toot20Right, limit: tootrc, unit: c.UnitTOEOutOnTurn, isIndicated: true);
                RightTOOTAfter = new LimitAngle(value: after?.Toot20Right, limit: tootrc, unit: c.UnitTOEOutOnTurn, isIndicated: true);
            }
            else
            {
                LeftTOOTBefore = LimitAngle.Empty;
                LeftTOOTAfter = LimitAngle.Empty;
                RightTOOTBefore = LimitAngle.Empty;
                RightTOOTAfter = LimitAngle.Empty;
            }

            if (c.ReportShowToeMaxTurn)
            {
                // Max turn is the one wheel measurement built with isIndicated false; all the
                // others pass true.
                LeftMaxTurnBefore = new LimitAngle(value: l?.ToeMaxTurn, limit: LeftLimitMaxTurn, unit: c.UnitMaxWheelTurn, isIndicated: false);
                LeftMaxTurnAfter = new LimitAngle(value: l2?.ToeMaxTurn, limit: LeftLimitMaxTurn, unit: c.UnitMaxWheelTurn, isIndicated: false);
                RightMaxTurnBefore = new LimitAngle(value: r?.ToeMaxTurn, limit: RightLimitMaxTurn, unit: c.UnitMaxWheelTurn, isIndicated: false);
                RightMaxTurnAfter = new LimitAngle(value: r2?.ToeMaxTurn, limit: RightLimitMaxTurn, unit: c.UnitMaxWheelTurn, isIndicated: false);
            }
            else
            {
                LeftMaxTurnBefore = LimitAngle.Empty;
                LeftMaxTurnAfter = LimitAngle.Empty;
                RightMaxTurnBefore = LimitAngle.Empty;
                RightMaxTurnAfter = LimitAngle.Empty;
            }

            if (c.ReportShowCaster)
            {
                LeftCasterBefore = new LimitAngle(value: l?.Caster, limit: LeftLimitCaster, unit: c.UnitCaster, isIndicated: true);
                LeftCasterAfter = new LimitAngle(value: l2?.Caster, limit: LeftLimitCaster, unit: c.UnitCaster, isIndicated: true);
                RightCasterBefore = new LimitAngle(value: r?.Caster, limit: RightLimitCaster, unit: c.UnitCaster, isIndicated: true);
                RightCasterAfter = new LimitAngle(value: r2?.Caster, limit: RightLimitCaster, unit: c.UnitCaster, isIndicated: true);
                if (c.CrossCC)
                {
                    // Cross caster is left minus right caster, null when either wheel is missing,
                    // and built without limits, like cross camber.
                    CrossCasterBefore = new LimitAngle(l?.Caster - r?.Caster, unit: c.UnitCaster, isIndicated: true);
                    CrossCasterAfter = new LimitAngle(l2?.Caster - r2?.Caster, unit: c.UnitCaster, isIndicated: true);
                }
                else
                {
                    CrossCasterBefore = LimitAngle.Empty;
                    CrossCasterAfter = LimitAngle.Empty;
                }
            }
            else
            {
                LeftCasterBefore = LimitAngle.Empty;
                LeftCasterAfter = LimitAngle.Empty;
                RightCasterBefore = LimitAngle.Empty;
                RightCasterAfter = LimitAngle.Empty;
                CrossCasterBefore = LimitAngle.Empty;
                CrossCasterAfter = LimitAngle.Empty;
            }

            if (c.ReportShowKPI)
            {
                // Left KPI uses rwc's limits and right KPI uses lwc's limits, like caster and
                // camber above.
                LeftKPIBefore = new LimitAngle(value: l?.KPI, limit: LeftLimitKPI, unit: c.UnitKPI, isIndicated: true);
                LeftKPIAfter = new LimitAngle(value: l2?.KPI, limit: LeftLimitKPI, unit: c.UnitKPI, isIndicated: true);
                RightKPIBefore = new LimitAngle(value: r?.KPI, limit: RightLimitKPI, unit: c.UnitKPI, isIndicated: true);
                RightKPIAfter = new LimitAngle(value: r2?.KPI, limit: RightLimitKPI, unit: c.UnitKPI, isIndicated: true);
            }
            else
            {
                LeftKPIBefore = LimitAngle.Empty;
                LeftKPIAfter = LimitAngle.Empty;
                RightKPIBefore = LimitAngle.Empty;
                RightKPIAfter = LimitAngle.Empty;
            }
        }

        /// <summary>
        /// Scales both ends of a range by 1000·π/180, so for example 1 degree becomes about 17.45
        /// milliradians; the tuple order is kept.
        /// </summary>
        private static (double, double) DegreesToMilliradians((double, double) degrees)
        {
            double mr = 17.453292519943293;
            // Milliradians = degrees * 17.453292519943293
            return (degrees.Item1 * mr, degrees.Item2 * mr);
        }

        /// <summary>
        /// True if any one of the listed values is valid. Cross camber is not listed, so it never
        /// makes this true on its own.
        /// </summary>
        public bool HasWheelAlignmentValues()
        {
            return TotalToeBefore.Valid
                         || TotalToeAfter.Valid
                         || OutOfSquareBefore.Valid
                         || OutOfSquareAfter.Valid
                         || ParallelismBefore.Valid
                         || ParallelismAfter.Valid
                         || TwinSteerBefore.Valid
                         || TwinSteerAfter.Valid
                         || OffsetBefore.Valid
                         || OffsetAfter.Valid
                         || SteeringBoxBefore.Valid
                         || SteeringBoxAfter.Valid
                         || LeftToeBefore.Valid
                         || LeftToeAfter.Valid
                         || RightToeBefore.Valid
                         || RightToeAfter.Valid
                         || LeftCamberBefore.Valid
                         || LeftCamberAfter.Valid
                         || RightCamberBefore.Valid
                         || RightCamberAfter.Valid
                         || SteeringWheelBefore.Valid
                         || SteeringWheelAfter.Valid;
        }

        /// <summary>
        /// Covers the turning-related values: the TOOT entries, max turn, caster and KPI. Cross
        /// caster is not listed, so it never makes this true on its own.
        /// </summary>
        public bool HasSteeringValues()
        {
            return LeftTOOTBefore.Valid
                        || RightTOOTAfter.Valid
                        || RightTOOTBefore.Valid
                        || LeftTOOTAfter.Valid
                        || LeftMaxTurnBefore.Valid
                        || LeftMaxTurnAfter.Valid
                        || RightMaxTurnBefore.Valid
                        || RightMaxTurnAfter.Valid
                        || LeftCasterBefore.Valid
                        || LeftCasterAfter.Valid
                        || RightCasterBefore.Valid
                        || RightCasterAfter.Valid
                        || LeftKPIBefore.Valid
                        || LeftKPIAfter.Valid
                        || RightKPIBefore.Valid
                        || RightKPIAfter.Valid;
        }

        /// <summary>
        /// Adds up how many text rows the valid measurement groups need. For example, valid total
        /// toe (3), camber with CrossCC on (2+1) and caster with CrossCC on (2+1) give 9.
        /// </summary>
        public int CountTextReportValueRows()
        {
            int rows = 0;

            // Three rows when total toe exists; individual toe adds its two rows only when total
            // toe is absent on both sides, so the two toe groups are never counted together.
            if (TotalToeBefore.Valid || TotalToeAfter.Valid)
            {
                rows += 3;
            }
            else if (LeftToeBefore.Valid || LeftToeAfter.Valid ||
                RightToeBefore.Valid || RightToeAfter.Valid)
            {
                rows += 2;
            }
            if (OutOfSquareBefore.Valid || OutOfSquareAfter.Valid)
            {
                rows++;
            }
            if (ParallelismBefore.Valid || ParallelismAfter.Valid)
            {
                rows++;
            }
            if (TwinSteerBefore.Valid || TwinSteerAfter.Valid)
            {
                rows++;
            }
            if (OffsetBefore.Valid || OffsetAfter.Valid)
            {
                rows++;
            }
            if (SteeringBoxBefore.Valid || SteeringBoxAfter.Valid)
            {
                rows++;
            }
            if (SteeringWheelBefore.Valid || SteeringWheelAfter.Valid)
            {
                rows++;
            }
            if (LeftCamberBefore.Valid || LeftCamberAfter.Valid ||
                RightCamberBefore.Valid || RightCamberAfter.Valid)
            {
                rows += 2;
                // The flag is read from global configuration at call time, not from the cross
                // camber properties. If the setting changed after construction, the count can
                // include a row whose cross value was built as Empty.
                if (Global.HomeBaseConfiguration.CrossCC)
                {
                    rows++;
                }
            }
            if (LeftTOOTBefore.Valid || RightTOOTAfter.Valid ||
                RightTOOTBefore.Valid || LeftTOOTAfter.Valid)
            {
                rows += 2;
            }
            if (LeftMaxTurnBefore.Valid || LeftMaxTurnAfter.Valid ||
                RightMaxTurnBefore.Valid || RightMaxTurnAfter.Valid)
            {
                rows += 2;
            }
            if (LeftCasterBefore.Valid || LeftCasterAfter.Valid ||
                RightCasterBefore.Valid || RightCasterAfter.Valid)
            {
                rows += 2;
                // Same live configuration read for the cross caster row.
                if (Global.HomeBaseConfiguration.CrossCC)
                {
                    rows++;
                }
            }
            // KPI has no cross row, so it always adds exactly two rows.
            if (LeftKPIBefore.Valid || LeftKPIAfter.Valid ||
                RightKPIBefore.Valid || RightKPIAfter.Valid)
            {
                rows += 2;
            }

            return rows;
        }

        /// <summary>
        /// 1-based axle number as text, derived from AxleIndex.
        /// </summary>
        public string AxleNo { get; set; }

        public int AxleIndex { get; set; }

        /// <summary>
        /// Holds the promoted type from the constructor's switch, so it can differ from the raw
        /// criteria AxleType for driven non-steering axles.
        /// </summary>
        public Axle.EnumAxleType AxleType { get; set; }

        public bool RightSteered { get; set; }

        public bool LeftSteered { get; set; }

        /// <summary>
        /// True only when the resolved frame names this axle's 1-based number as its reference
        /// axle.
        /// </summary>
        public bool IsReference { get; set; }

        /// <summary>
        /// Carries the total toe limits; the individual toe properties are built without any.
        /// </summary>
        public ILimitType TotalToeBefore { get; set; }

        public ILimitType TotalToeAfter { get; set; }

        public ILimitType LeftCamberBefore { get; set; }

        public ILimitType LeftCamberAfter { get; set; }

        /// <summary>
        /// Left minus right camber; Empty unless camber and CrossCC are both enabled.
        /// </summary>
        public ILimitType CrossCamberBefore { get; set; }

        public ILimitType CrossCamberAfter { get; set; }

        public ILimitType LeftToeBefore { get; set; }

        public ILimitType LeftToeAfter { get; set; }

        /// <summary>
        /// Filled only on primary steering axles with the steering box option on; it reads the left
        /// wheel's value.
        /// </summary>
        public ILimitType SteeringBoxBefore { get; set; }

        public ILimitType SteeringBoxAfter { get; set; }

        public ILimitType RightToeBefore { get; set; }

        public ILimitType RightToeAfter { get; set; }

        public ILimitType RightCamberBefore { get; set; }

        public ILimitType RightCamberAfter { get; set; }

        public ILimitType OffsetBefore { get; set; }

        public ILimitType OffsetAfter { get; set; }

        public ILimitType TwinSteerBefore { get; set; }

        public ILimitType TwinSteerAfter { get; set; }

        public ILimitType OutOfSquareBefore { get; set; }

        public ILimitType OutOfSquareAfter { get; set; }

        public ILimitType ParallelismBefore { get; set; }

        public ILimitType ParallelismAfter { get; set; }

        /// <summary>
        /// Left and right toe values taken together from the after readings if either is valid,
        /// otherwise from the before readings.
        /// </summary>
        public (double Left, double Right) LeftRightToeIndicate { get; set; }

        /// <summary>
        /// Built with isIndicated false, unlike the other angle properties.
        /// </summary>
        public ILimitType LeftMaxTurnBefore { get; set; }

        public ILimitType LeftMaxTurnAfter { get; set; }

        public ILimitType RightMaxTurnBefore { get; set; }

        public ILimitType RightMaxTurnAfter { get; set; }

        public ILimitType LeftCasterBefore { get; set; }

        public ILimitType LeftCasterAfter { get; set; }

        /// <summary>
        /// Left minus right caster; Empty unless caster and CrossCC are both enabled.
        /// </summary>
        public ILimitType CrossCasterBefore { get; set; }

        public ILimitType CrossCasterAfter { get; set; }

        public ILimitType LeftKPIBefore { get; set; }

        public ILimitType LeftKPIAfter { get; set; }

        public ILimitType LeftTOOTBefore { get; set; }

        public ILimitType LeftTOOTAfter { get; set; }

        public ILimitType RightTOOTBefore { get; set; }

        public ILimitType RightTOOTAfter { get; set; }

        public ILimitType RightKPIBefore { get; set; }

        public ILimitType RightKPIAfter { get; set; }

        public ILimitType RightCasterBefore { get; set; }

        public ILimitType RightCasterAfter { get; set; }
        /// <summary>
        /// Filled only on primary steering axles, with limits converted from degrees to
        /// milliradians.
        /// </summary>
        public ILimitType SteeringWheelBefore { get; set; }

        public ILimitType SteeringWheelAfter { get; set; }
    }
}
