/*
 * Builds the content for one axle of a wheel alignment report. The constructor fetches the current
 * order subject, the configuration and the translator from ServiceManager. It maps the axle type,
 * finds the before and after wheels and frames for the axle, and wraps each measurement with its
 * min/max limits and display unit as an ILimitType. Sections that configuration switches off, or
 * that do not apply to the axle type, get an Empty placeholder instead. The three query methods
 * then test the Valid flags of these properties, plus the live CrossCC setting, to decide which
 * report blocks to show and how many text rows they need.
 */
using CALVENIA.Homebase.Reports.Models;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.cs;
using CALVENIA.Math;
using System;
using static VectorAxle.Axle;

namespace CALVENIA.HomeBase.Reports.WheelAlignment
{
    /// <summary>
    /// Per-axle report model. Every property below is filled in the constructor from the before and
    /// after measurements of the same axle and the criteria for that axle.
    /// </summary>
    class WheelAlignmentContentModel : ContentModel
    {
        /// <summary>
        /// Holds the Translate member taken from the language service when the model is built. It
        /// is typed as object, so callers must cast it to use it.
        /// </summary>
        public object Translate { get; set; }


        /// <summary>
        /// The before and after axles may be null, for example when only one measurement exists.
        /// Every lookup below uses null-conditional access, so a missing side yields null values
        /// rather than an exception. The criteria, frame criteria and wheel criteria, by contrast,
        /// are dereferenced directly and must exist.
        /// </summary>
        public WheelAlignmentContentModel(Type t, int axleIndex, AxleCriteria criteriaAxle, Axle before, Axle after) : base(t)
        {
            // The subject and config are read once here and used for every section below. The text
            // row count method reads CrossCC again when it is called.
            IOrderSubject subject = ServiceManager.Services.Service<ICommandService>().OrderSubject;
            IHomeBaseConfiguration config = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration;
            Translate = ServiceManager.Services.Service<ILanguageService>().Translate;

            // AxleNo is the one-based label and AxleIndex keeps the zero-based index. For example,
            // axleIndex 0 gives AxleNo "1".
            AxleNo = $"{axleIndex + 1}";
            AxleIndex = axleIndex;
            // Folds the Driven flag into the axle type for two cases only. A driven
            // PrimarySteering axle becomes PrimarySteeringDriven, and a driven TagAxle becomes
            // NonSteeringDriven. Any other type is cast straight from the integer and the Driven
            // flag is ignored. The mapped type drives the OoS, parallelism and steering box
            // choices further down.
            switch (criteriaAxle.AxleType)
            {
                case (int)EnumAxleType.PrimarySteering:
                    if (criteriaAxle.Driven)
                    {
                        AxleType = EnumAxleType.PrimarySteeringDriven;
                    }
                    else
                    {
                        AxleType = (EnumAxleType)criteriaAxle.AxleType;
                    }
                    break;
                case (int)EnumAxleType.TagAxle:
                    if (criteriaAxle.Driven)
                    {
                        AxleType = EnumAxleType.NonSteeringDriven;
                    }
                    else
                    {
                        AxleType = (EnumAxleType)criteriaAxle.AxleType;
                    }
                    break;
                default:
                    AxleType = (EnumAxleType)criteriaAxle.AxleType;
                    break;
            }

            // Find wheels
            Wheel wheelLBefore = subject.Wheels.FindWheelByAxleAndSide(before?.AxleId ?? -1, false);
            // A null axle is looked up with id -1 instead of being dereferenced. The false/true
            // argument selects the side: the false result is stored as the left wheel and the true
            // result as the right.
            Wheel wheelRBefore = subject.Wheels.FindWheelByAxleAndSide(before?.AxleId ?? -1, true);
            Wheel wheelLAfter = subject.Wheels.FindWheelByAxleAndSide(after?.AxleId ?? -1, false);
            Wheel wheelRAfter = subject.Wheels.FindWheelByAxleAndSide(after?.AxleId ?? -1, true);
            // Find frames
            Frame frameBefore = subject.Frames.Find(before?.FrameId ?? -1);
            // Frames use the same -1 id when the axle is null. The parallelism section reads
            // frameBefore and frameAfter with ?. in case the lookup finds nothing.
            Frame frameAfter = subject.Frames.Find(after?.FrameId ?? -1);
            // Find frame criteria
            FrameCriteria frameCriteria = subject.FramesCriteria.Find(criteriaAxle.FrameCriteriaId);

            // Angle limits
            (double minPar, double maxPar) = (frameCriteria.MinParallelism, frameCriteria.MaxParallelism);
            (double minToe, double maxToe) = (criteriaAxle.MinTotalToe, criteriaAxle.MaxTotalToe);
            (double minOoS, double maxOoS) = (criteriaAxle.MinOutOfSquare, criteriaAxle.MaxOutOfSquare);
            (double minTS, double maxTS) = (criteriaAxle.MinTwinSteerParallelism, criteriaAxle.MaxTwinSteerParallelism);
            (double minOffset, double maxOffset) = (criteriaAxle.MinAxlePlay, criteriaAxle.MaxAxlePlay);
            (double minSBox, double maxSBox) = (criteriaAxle.MinToeCentrePoint, criteriaAxle.MaxToeCentrePoint);
            (double minTootL, double maxTootL) = (criteriaAxle.MinToot20Left, criteriaAxle.MaxToot20Left);
            (double minTootR, double maxTootR) = (criteriaAxle.MinToot20Right, criteriaAxle.MaxToot20Right);


            // FindByAxleCriteria must return at least two entries. Index 1 is read in both
            // branches, so a shorter array throws IndexOutOfRangeException.
            WheelCriteria leftWheelCriteria, rightWheelCriteria;
            // Find left and right wheel criteria
            {
                WheelCriteria[] wheelsCriteria = subject.WheelsCriteria.FindByAxleCriteria(criteriaAxle.AxleCriteriaId);
                // The array order is not relied on. Entry 0 is checked with RightWheel, and the
                // other entry is taken as the opposite side.
                if (wheelsCriteria[0].RightWheel)
                {
                    rightWheelCriteria = wheelsCriteria[0];
                    leftWheelCriteria = wheelsCriteria[1];
                }
                else
                {
                    rightWheelCriteria = wheelsCriteria[1];
                    leftWheelCriteria = wheelsCriteria[0];
                }
            }
            (double minCamberL, double maxCamberL) = (leftWheelCriteria.MinCamber, leftWheelCriteria.MaxCamber);
            (double minCamberR, double maxCamberR) = (rightWheelCriteria.MinCamber, rightWheelCriteria.MaxCamber);

            // Total toe is shown for every axle type and is not gated by configuration. It uses
            // the axle's min/max total toe criteria and the TOE unit.
            TotalToeBefore = new LimitAngle(before?.TotalToe, (minToe, maxToe), config.UnitTOE);
            TotalToeAfter = new LimitAngle(after?.TotalToe, (minToe, maxToe), config.UnitTOE);

            // OoS
            if (AxleTypeHelper.IsPrimaryOrSecondarySteeringAxle((int)AxleType))
            {
                // Primary and secondary steering axles show no out-of-square value. All other axle
                // types compare the axle's OutOfSquare against the axle criteria limits, using the
                // TOE unit.
                OutOfSquareBefore = LimitAngle.Empty;
                OutOfSquareAfter = LimitAngle.Empty;
            }
            else
            {
                OutOfSquareBefore = new LimitAngle(before?.OutOfSquare, (minOoS, maxOoS), config.UnitTOE);
                OutOfSquareAfter = new LimitAngle(after?.OutOfSquare, (minOoS, maxOoS), config.UnitTOE);
            }

            // MaxTurn, Caster and KPI
            (double minMaxTurnL, double maxMaxTurnL) = (leftWheelCriteria.MinMaxTurnLeft, leftWheelCriteria.MaxMaxTurnLeft);
            (double minMaxTurnR, double maxMaxTurnR) = (rightWheelCriteria.MinMaxTurnRight, rightWheelCriteria.MaxMaxTurnRight);
            (double minCasterL, double maxCasterL) = (leftWheelCriteria.MinCaster, leftWheelCriteria.MaxCaster);
            (double minCasterR, double maxCasterR) = (rightWheelCriteria.MinCaster, rightWheelCriteria.MaxCaster);
            (double minKPIL, double maxKPIL) = (leftWheelCriteria.MinKPI, leftWheelCriteria.MaxKPI);
            (double minKPIR, double maxKPIR) = (rightWheelCriteria.MinKPI, rightWheelCriteria.MaxKPI);


            // Parallelism
            switch (AxleType)
            {
                // Undefined axles show no parallelism. Every other axle type
                // uses the frame's parallelism against the frame criteria limits.
                case EnumAxleType.None:
                    // Only EnumAxleType.None leaves parallelism empty. The limits come from the
                    // frame criteria, not the axle criteria.
                    ParallelismBefore = LimitAngle.Empty;
                    ParallelismAfter = LimitAngle.Empty;
                    break;
                default:
                    ParallelismBefore = new LimitAngle(frameBefore?.Parallelism, (minPar, maxPar), config.UnitTOE);
                    ParallelismAfter = new LimitAngle(frameAfter?.Parallelism, (minPar, maxPar), config.UnitTOE);
                    break;
            }


            // TwinSteer
            TwinSteerBefore = new LimitAngle(before?.TwinSteer, (minTS, maxTS), config.UnitTOE);
            TwinSteerAfter = new LimitAngle(after?.TwinSteer, (minTS, maxTS), config.UnitTOE);

            // Axle play
            if (config.ShowOffset)
            {
                // The axle play is reported as a length, using LimitLength and the configured
                // length unit. This is the only section shown in length units.
                OffsetBefore = new LimitLength(before?.AxlePlay, (minOffset, maxOffset), config.UnitLenght);
                OffsetAfter = new LimitLength(after?.AxlePlay, (minOffset, maxOffset), config.UnitLenght);
            }
            else
            {
                OffsetBefore = LimitLength.Empty;
                OffsetAfter = LimitLength.Empty;
            }

            // Steering box / Toe to center point
            if (AxleTypeHelper.IsPrimarySteeringAxle((int)AxleType))
            {
                // Toe to centre point reads only the left wheel's ToeCentrePoint and is shown only
                // on a primary steering axle. A driven primary steering axle maps to
                // PrimarySteeringDriven, so whether it is included depends on
                // IsPrimarySteeringAxle, whose code is not shown here.
                SteeringBoxBefore = new LimitAngle(wheelLBefore?.ToeCentrePoint, (minSBox, maxSBox), config.UnitTOE);
                SteeringBoxAfter = new LimitAngle(wheelLAfter?.ToeCentrePoint, (minSBox, maxSBox), config.UnitTOE);
            }
            else
            {
                SteeringBoxBefore = LimitAngle.Empty;
                SteeringBoxAfter = LimitAngle.Empty;
            }

            // Toe
            if (config.ReportShowToe)
            {
                // Individual wheel toe is shown without limits: (null, null) is passed, unlike
                // total toe.
                LeftToeBefore = new LimitAngle(wheelLBefore?.Toe, (null, null), config.UnitTOE);
                LeftToeAfter = new LimitAngle(wheelLAfter?.Toe, (null, null), config.UnitTOE);
                RightToeBefore = new LimitAngle(wheelRBefore?.Toe, (null, null), config.UnitTOE);
                RightToeAfter = new LimitAngle(wheelRAfter?.Toe, (null, null), config.UnitTOE);
            }
            else
            {
                LeftToeBefore = LimitAngle.Empty;
                LeftToeAfter = LimitAngle.Empty;
                RightToeBefore = LimitAngle.Empty;
                RightToeAfter = LimitAngle.Empty;
            }

            // Camber
            if (config.ReportShowCamber)
            {
                LeftCamberBefore = new LimitAngle(wheelLBefore?.Camber, (minCamberL, maxCamberL), config.UnitCamber);
                LeftCamberAfter = new LimitAngle(wheelLAfter?.Camber, (minCamberL, maxCamberL), config.UnitCamber);
                RightCamberBefore = new LimitAngle(wheelRBefore?.Camber, (minCamberR, maxCamberR), config.UnitCamber);
                RightCamberAfter = new LimitAngle(wheelRAfter?.Camber, (minCamberR, maxCamberR), config.UnitCamber);
                if (config.CrossCC)
                {
                    // Cross camber is left camber minus right camber. It uses lifted nullable
                    // subtraction, so it is null if either wheel or either value is missing. For
                    // example, a left camber of 0.5 and a right camber of -0.2 give 0.7. No limits
                    // are applied. Cross camber is built only when camber itself is shown.
                    CrossCamberBefore = new LimitAngle(wheelLBefore?.Camber - wheelRBefore?.Camber, (null, null), config.UnitCamber);
                    CrossCamberAfter = new LimitAngle(wheelLAfter?.Camber - wheelRAfter?.Camber, (null, null), config.UnitCamber);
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

            // Picks the toe pair to display. The after values are used if either after toe is
            // valid; otherwise the before values are used. For example, if only the before
            // measurement exists, both after toes are built from null, and the before pair is
            // taken provided those after toes report Valid as false.
            if (LeftToeAfter.Valid || RightToeAfter.Valid)
            {
                LeftRightToeIndicate = (LeftToeAfter.Value, RightToeAfter.Value);
            }
            else
            {
                LeftRightToeIndicate = (LeftToeBefore.Value, RightToeBefore.Value);
            }


            // Only show steering parameters if defined
            if (config.ReportShowToot20)
            {
                // TOOT values come from the axle rather than the wheels, with separate left and
                // right limits. They use their own toe-out-on-turn unit.
                LeftTOOTBefore = new LimitAngle(before?.Toot20Left, (minTootL, maxTootL), config.UnitTOEOutOnTurn);
                LeftTOOTAfter = new LimitAngle(after?.Toot20Left, (minTootL, maxTootL), config.UnitTOEOutOnTurn);
                RightTOOTBefore = new LimitAngle(before?.Toot20Right, (minTootR, maxTootR), config.UnitTOEOutOnTurn);
                RightTOOTAfter = new LimitAngle(after?.Toot20Right, (minTootR, maxTootR), config.UnitTOEOutOnTurn);
            }
            else
            {
                LeftTOOTBefore = LimitAngle.Empty;
                LeftTOOTAfter = LimitAngle.Empty;
                RightTOOTBefore = LimitAngle.Empty;
                RightTOOTAfter = LimitAngle.Empty;
            }
            if (config.ReportShowToeMaxTurn)
            {
                // The max-turn limits are read from the left criteria's MaxTurnLeft fields and the
                // right criteria's MaxTurnRight fields. An extra false argument is passed to
                // LimitAngle here, which the other sections do not pass.
                LeftMaxTurnBefore = new LimitAngle(wheelLBefore?.ToeMaxTurn, (minMaxTurnL, maxMaxTurnL), config.UnitMaxWheelTurn, false);
                LeftMaxTurnAfter = new LimitAngle(wheelLAfter?.ToeMaxTurn, (minMaxTurnL, maxMaxTurnL), config.UnitMaxWheelTurn, false);
                RightMaxTurnBefore = new LimitAngle(wheelRBefore?.ToeMaxTurn, (minMaxTurnR, maxMaxTurnR), config.UnitMaxWheelTurn, false);
                RightMaxTurnAfter = new LimitAngle(wheelRAfter?.ToeMaxTurn, (minMaxTurnR, maxMaxTurnR), config.UnitMaxWheelTurn, false);
            }
            else
            {
                LeftMaxTurnBefore = LimitAngle.Empty;
                LeftMaxTurnAfter = LimitAngle.Empty;
                RightMaxTurnBefore = LimitAngle.Empty;
                RightMaxTurnAfter = LimitAngle.Empty;
            }

            if (config.ReportShowCaster)
            {
                // Caster mirrors the camber section. The per-wheel values use per-side limits, and
                // the cross value is built only when CrossCC is also set.
                LeftCasterBefore = new LimitAngle(wheelLBefore?.Caster, (minCasterL, maxCasterL), config.UnitCaster);
                LeftCasterAfter = new LimitAngle(wheelLAfter?.Caster, (minCasterL, maxCasterL), config.UnitCaster);
                RightCasterBefore = new LimitAngle(wheelRBefore?.Caster, (minCasterR, maxCasterR), config.UnitCaster);
                RightCasterAfter = new LimitAngle(wheelRAfter?.Caster, (minCasterR, maxCasterR), config.UnitCaster);
                if (config.CrossCC)
                {
                    // Cross caster is left caster minus right caster, with no limits. It is null
                    // when either operand is null.
                    CrossCasterBefore = new LimitAngle(wheelLBefore?.Caster - wheelRBefore?.Caster, (null, null), config.UnitCaster);
                    CrossCasterAfter = new LimitAngle(wheelLAfter?.Caster - wheelRAfter?.Caster, (null, null), config.UnitCaster);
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

            if (config.ReportShowKPI)
            {
                // KPI per wheel uses per-side limits. Unlike camber and caster, it has no cross
                // value.
                LeftKPIBefore = new LimitAngle(wheelLBefore?.KPI, (minKPIL, maxKPIL), config.UnitKPI);
                LeftKPIAfter = new LimitAngle(wheelLAfter?.KPI, (minKPIL, maxKPIL), config.UnitKPI);
                RightKPIBefore = new LimitAngle(wheelRBefore?.KPI, (minKPIR, maxKPIR), config.UnitKPI);
                RightKPIAfter = new LimitAngle(wheelRAfter?.KPI, (minKPIR, maxKPIR), config.UnitKPI);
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
        /// True if any before or after value in the alignment block is valid: total toe, OoS,
        /// parallelism, twin steer, offset, steering box, wheel toe or wheel camber. Cross camber
        /// is not part of the check.
        /// </summary>
        public bool HasWheelAlignmentValues()
        {
            return (TotalToeBefore.Valid ||
                   TotalToeAfter.Valid ||
                   OutOfSquareBefore.Valid ||
                   OutOfSquareAfter.Valid ||
                   ParallelismBefore.Valid ||
                   ParallelismAfter.Valid ||
                   TwinSteerBefore.Valid ||
                   TwinSteerAfter.Valid ||
                   OffsetBefore.Valid ||
                   OffsetAfter.Valid ||
                   SteeringBoxBefore.Valid ||
                   SteeringBoxAfter.Valid ||

                   LeftToeBefore.Valid ||
                   LeftToeAfter.Valid ||
                   RightToeBefore.Valid ||
                   RightToeAfter.Valid ||

                   LeftCamberBefore.Valid ||
                   LeftCamberAfter.Valid ||
                   RightCamberBefore.Valid ||
                   RightCamberAfter.Valid
                   );
        }
        /// <summary>
        /// True if any before or after value in the steering block is valid: TOOT, max turn, caster
        /// or KPI. Cross caster is not part of the check.
        /// </summary>
        public bool HasSteeringValues()
        {
            return (LeftTOOTBefore.Valid ||
                    RightTOOTAfter.Valid ||
                    RightTOOTBefore.Valid ||
                    LeftTOOTAfter.Valid ||

                    LeftMaxTurnBefore.Valid ||
                    LeftMaxTurnAfter.Valid ||
                    RightMaxTurnBefore.Valid ||
                    RightMaxTurnAfter.Valid ||

                    LeftCasterBefore.Valid ||
                    LeftCasterAfter.Valid ||
                    RightCasterBefore.Valid ||
                    RightCasterAfter.Valid ||

                    LeftKPIBefore.Valid ||
                    LeftKPIAfter.Valid ||
                    RightKPIBefore.Valid ||
                    RightKPIAfter.Valid
                    );
        }

        /// <summary>
        /// Adds up the text rows the report needs for this axle. The count must match the rows the
        /// text report writes, or the layout will not line up. Each block counts if either its
        /// before or its after value is valid.
        /// </summary>
        public int CountTextReportValueRows()
        {
            int count = 0;
            // The toe rows are counted once, not added together. A valid total toe gives 3 rows
            // (total, left and right). Left or right toe alone gives 2. For example, valid total
            // toe, valid camber and CrossCC on gives 3 + 2 + 1 = 6 rows.
            if (TotalToeBefore.Valid || TotalToeAfter.Valid) count += 3; // 3 because we need two rows for left and right toe
            else if (LeftToeBefore.Valid || LeftToeAfter.Valid || RightToeBefore.Valid || RightToeAfter.Valid) count += 2; // Because left and/or right exist but not total

            if (OutOfSquareBefore.Valid || OutOfSquareAfter.Valid) count++;
            if (ParallelismBefore.Valid || ParallelismAfter.Valid) count++;
            if (TwinSteerBefore.Valid || TwinSteerAfter.Valid) count++;
            if (OffsetBefore.Valid || OffsetAfter.Valid) count++;
            if (SteeringBoxBefore.Valid || SteeringBoxAfter.Valid) count++;
            // CrossCC is read from the configuration at call time, not from the value used when
            // the model was built. Camber and caster each add one more row when it is set.
            if (LeftCamberBefore.Valid || LeftCamberAfter.Valid || RightCamberBefore.Valid || RightCamberAfter.Valid) { count += 2; if (ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.CrossCC) count++; }

            // Each paired left/right steering block adds 2 rows whenever any of its four values is
            // valid.
            if (LeftTOOTBefore.Valid || RightTOOTAfter.Valid || RightTOOTBefore.Valid || LeftTOOTAfter.Valid) count += 2;
            if (LeftMaxTurnBefore.Valid || LeftMaxTurnAfter.Valid || RightMaxTurnBefore.Valid || RightMaxTurnAfter.Valid) count += 2;
            if (LeftCasterBefore.Valid || LeftCasterAfter.Valid || RightCasterBefore.Valid || RightCasterAfter.Valid) { count += 2; if (ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.CrossCC) count++; }
            if (LeftKPIBefore.Valid || LeftKPIAfter.Valid || RightKPIBefore.Valid || RightKPIAfter.Valid) count += 2;
            return count;
        }



        /// <summary>
        /// AxleNo is the one-based display label. AxleIndex is the zero-based position passed to
        /// the constructor.
        /// </summary>
        public string AxleNo { get; set; }
        public int AxleIndex { get; set; }
        /// <summary>
        /// The axle type after the Driven mapping, not the raw criteria value.
        /// </summary>
        public EnumAxleType AxleType { get; set; }
        /// <summary>
        /// Each ILimitType below wraps one measured value with its limits and display unit, or
        /// holds the Empty placeholder when its section is off or does not apply.
        /// </summary>
        public ILimitType TotalToeBefore { get; set; }
        public ILimitType TotalToeAfter { get; set; }
        public ILimitType LeftCamberBefore { get; set; }
        public ILimitType LeftCamberAfter { get; set; }
        public ILimitType CrossCamberBefore { get; set; }
        public ILimitType CrossCamberAfter { get; set; }
        public ILimitType LeftToeBefore { get; set; }
        public ILimitType LeftToeAfter { get; set; }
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
        /// Holds the left and right toe values, from the after measurement or else the before one.
        /// Those values come from each toe's Value.
        /// </summary>
        public ValueTuple<double, double> LeftRightToeIndicate { get; set; }

        /// <summary>
        /// Steering block properties are read by HasSteeringValues and by the steering part of the
        /// row count.
        /// </summary>
        public ILimitType LeftMaxTurnBefore { get; set; }
        public ILimitType LeftMaxTurnAfter { get; set; }
        public ILimitType RightMaxTurnBefore { get; set; }
        public ILimitType RightMaxTurnAfter { get; set; }
        public ILimitType LeftCasterBefore { get; set; }
        public ILimitType LeftCasterAfter { get; set; }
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
    }
}
