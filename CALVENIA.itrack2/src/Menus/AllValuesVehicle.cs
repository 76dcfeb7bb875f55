/*
 * Fills an axle list control with the measured alignment values of every frame of the current
 * vehicle, and grades each value against its tolerance limits. Activate clears and relabels the
 * list, then for each frame reads the axle and wheel criteria and two measurement sets from
 * DbHandler. It pads those sets to one entry per criteria axle using NaN placeholders and hands
 * each axle to AddAxleValues, which turns missing values into NaN, grades them with EvaluateValue
 * and appends one TCValues row. Activate runs each time the control becomes visible, and on every
 * configuration change while it stays visible. The selected row index in _AxleToActivate is shared
 * by the list's selection event and the SetAxle methods, and it is reapplied after each refill.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.itrack2.Persistance;
using CALVENIA.Math;
using CALVENIA.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using VectorAxleList;

namespace CALVENIA.itrack2.Menus
{
    /// <summary>
    /// Interaction logic for AllValuesVehicle.xaml
    /// </summary>
    public partial class AllValuesVehicle : UserControl
    {
        /// <summary>
        /// List with axles number
        /// </summary>
        private List<int> _Axles = new List<int>();
        /// <summary>
        /// Flat row index to select, counted across all frames in the order rows are appended; -1
        /// until a selection is made or set from outside.
        /// </summary>
        private int _AxleToActivate = -1;
        /// <summary>
        /// Overwritten with DbHandler's current order detail on every
        /// CombinedVehicleWithNoTowbarTool call.
        /// </summary>
        private OrderDetail _orderDetail;
        /// <summary>
        /// Event for open AllValues
        /// </summary>
        public EventHandler EventHandlerAxleClick;

        /// <summary>
        /// Raised with the flat row index of the axle the user picked in the list.
        /// </summary>
        public event EventHandler<int> AllValuesVehicle_AxleChanged;

        /// <summary>
        /// Gets the axle that have been selected
        /// </summary>
        private int SelectedAxleIndex { get; set; }

        /// <summary>
        /// Subscribes once to the list's selection event, so user selections update _AxleToActivate
        /// and are forwarded through AllValuesVehicle_AxleChanged.
        /// </summary>
        public AllValuesVehicle()
        {
            InitializeComponent();
            AxleListControl.ChangeSelectedAxle += AxleListControl_ChangeSelectedAxle;
        }

        /// <summary>
        /// FillData must run first because it clears the control. Rows are then appended frame by
        /// frame in the order GetCriteriaFrames returns them, so an axle in frame 2 sits after
        /// every row of frame 1; SetAxlesWithFrames depends on this.
        /// </summary>
        public void Activate()
        {
            FillData();
            //All values control is filled with the data. 
            //Here we have a list of FRAMES. That can be either one or two. 
            //The list has the link to the criterias for that specific frame.
            //Per each FRAME there can be several AXLES and the WHEELEVEL data. This come in the form of a list of CRITERIAS. Per each axle, there is one criteria.
            // Per AXLE - there can be several WHEELS, but never more than 2. These data is stored in a list. 
            //For the criteria view we can however not assume there is always 2 wheels per axle, 
            //so when we save the criteria we have to make sure that both wheelId and axleId are the same. 
            //Some of the wheel data may be NAN. We have to check for this when writing the limits to the VectorAxleList.
            var frameCriteriaTCEnumerable = DbHandler.Instance.GetCriteriaFrames();
            foreach (FrameCriteria frameCriteria in frameCriteriaTCEnumerable)
            {
                List<Wheel> currentLeftWheels = new List<Wheel>();
                List<Wheel> currentRightWheels = new List<Wheel>();
                List<Wheel> beforeLeftWheels = new List<Wheel>();
                List<Wheel> beforeRightWheels = new List<Wheel>();
                List<WheelCriteria> WheelCriteriasRight = new List<WheelCriteria>();
                List<WheelCriteria> WheelCriteriasLeft = new List<WheelCriteria>();
                // Carries only the frame number and the parallelism limits into AddAxleValues for
                // every axle of this frame.
                FrameCriteriaTcValues axleData = new FrameCriteriaTcValues()
                {
                    FrameNumber = frameCriteria.FrameNumber,
                    MaxParallelism = frameCriteria.MaxParallelism,
                    MinParallelism = frameCriteria.MinParallelism
                };

                // The number of axle criteria fixes how many rows this frame gets, and every list
                // below is indexed by position in this list.
                List<AxleCriteria> axleCriterias = DbHandler.Instance.GetAxlesCriteria(frameCriteria.FrameNumber);
                foreach (var criteria in axleCriterias)
                {
                    //Fill Axle list
                    _Axles.Add(frameCriteria.FrameNumber);
                    // The right wheel criteria are fetched with true and the left with false, one
                    // per axle criteria, so both lists stay aligned with axleCriterias by index.
                    WheelCriteriasRight.Add(DbHandler.Instance.GetCurrentWheelCriteriaWithId(true, criteria.AxleCriteriaId));
                    WheelCriteriasLeft.Add(DbHandler.Instance.GetCurrentWheelCriteriaWithId(false, criteria.AxleCriteriaId));
                }
                // The flag picks the measurement set: the result fetched with false is kept as
                // current and the one fetched with true as before. The left and right wheels come
                // back separately through the out parameters.
                List<Axle> currentAxles = DbHandler.Instance.GetAxlesAndWheels(out currentLeftWheels, out currentRightWheels, false, frameCriteria.FrameNumber);
                List<Axle> beforeAxles = DbHandler.Instance.GetAxlesAndWheels(out beforeLeftWheels, out beforeRightWheels, true, frameCriteria.FrameNumber);
                // Pads both axle lists to exactly one entry per axle criteria, which the indexed
                // loop below needs so it does not run past the end of a shorter list.
                currentAxles = UpdateAxleList(currentAxles, axleCriterias);
                beforeAxles = UpdateAxleList(beforeAxles, axleCriterias);
                // Wheel lists are padded against the already padded axle list, so wheel i belongs
                // to axle i.
                currentLeftWheels = UpdateWheelList(currentLeftWheels, WheelCriteriasLeft, currentAxles);
                currentRightWheels = UpdateWheelList(currentRightWheels, WheelCriteriasRight, currentAxles);
                beforeLeftWheels = UpdateWheelList(beforeLeftWheels, WheelCriteriasLeft, beforeAxles);
                beforeRightWheels = UpdateWheelList(beforeRightWheels, WheelCriteriasRight, beforeAxles);

                for (int i = 0; i < axleCriterias.Count(); i++)
                {
                    // Arguments are matched by position: currentAxles[i] goes to the beforeAxle
                    // parameter and beforeAxles[i] to afterAxle. The current wheels go to
                    // leftWheelsBefore and rightWheelsBefore, and the earlier wheels go to the
                    // After parameters.
                    AddAxleValues(axleCriterias[i], currentAxles[i], beforeAxles[i], currentLeftWheels[i], currentRightWheels[i], beforeLeftWheels[i],
                                                    beforeRightWheels[i], WheelCriteriasRight[i], WheelCriteriasLeft[i], axleData);
                }
                // Reapplies the stored selection after this frame's rows are added; with two
                // frames the assignment after the last frame is the one that remains.
                AxleListControl.SelectedAxleIndex = _AxleToActivate;
            }
        }

        /// <summary>
        /// Builds placeholders numbered 1..n, one per criteria, then puts each measured axle into
        /// slot AxleNumber-1. With 3 criteria and measured axles numbered 1 and 3, the result is
        /// [m1, NaN axle 2, m3]. An empty input gives only placeholders, and an AxleNumber outside
        /// 1..n makes RemoveAt throw. A new list is returned.
        /// </summary>
        public List<Axle> UpdateAxleList(List<Axle> axles, List<AxleCriteria> axleCriteria)
        {
            int count = 1;
            List<Axle> newAxleList = new List<Axle>();

            foreach (AxleCriteria criteria in axleCriteria)
            {
                newAxleList.Add(new Axle { AxleNumber = count, OutOfSquare = double.NaN, TwinSteer = double.NaN, TotalToe = double.NaN, AxlePlay = double.NaN });
                count++;
            }
            newAxleList.Sort(new AxleCompare());
            foreach (Axle axle in axles)
            {
                // Removing and then inserting at the same index keeps the list length at n while
                // swapping in the measured axle.
                newAxleList.RemoveAt(axle.AxleNumber - 1);
                newAxleList.Insert(axle.AxleNumber - 1, axle);
            }
            axles = newAxleList;
            return axles;
        }
        /// <summary>
        /// Has three cases. A null list becomes one all-NaN wheel per criteria. A list whose count
        /// differs from the criteria count is rebuilt in axle order by matching AxleId. A list of
        /// matching count is returned as is, in its original order.
        /// </summary>
        public List<Wheel> UpdateWheelList(List<Wheel> wheels, List<WheelCriteria> wheelCriteria, List<Axle> axles)
        {
            List<Wheel> WheelList;

            if (wheels == null)
            {
                wheels = new List<Wheel>();
                for (int i = 0; i < wheelCriteria.Count; i++)
                {
                    wheels.Add(new Wheel
                    {
                        Toe = double.NaN,
                        Caster = double.NaN,
                        Camber = double.NaN,
                        ToeCentrePoint = double.NaN
                    });
                }


            }
            else if (wheels.Count != wheelCriteria.Count())
            {
                WheelList = new List<Wheel>();
                foreach (Axle axle in axles)
                {
                    // Placeholder axles from UpdateAxleList never set AxleId, so it stays 0 and
                    // they get an all-NaN wheel. A measured axle with no wheel for its AxleId also
                    // gets an all-NaN wheel.
                    if (axle.AxleId > 0)
                    {
                        // Only the first wheel with this AxleId is used. Example: axles [id 10,
                        // placeholder, id 12] with wheels for 10 and 12 give [w10, NaN wheel,
                        // w12].
                        Wheel wheel = wheels.Where(y => y.AxleId == axle.AxleId).FirstOrDefault();
                        WheelList.Add(wheel ?? new Wheel
                        {
                            Toe = double.NaN,
                            Caster = double.NaN,
                            Camber = double.NaN,
                            ToeCentrePoint = double.NaN
                        });
                    }
                    else
                    {
                        WheelList.Add(new Wheel
                        {
                            Toe = double.NaN,
                            Caster = double.NaN,
                            Camber = double.NaN,
                            ToeCentrePoint = double.NaN
                        });

                    }
                }
                wheels = WheelList;
            }

            return wheels;
        }

        /// <summary>
        /// Each quantity follows the same steps. CheckForValue turns the NoValue sentinel into NaN,
        /// and the result is written back into the model object. EvaluateValue grades it, and a
        /// TCValues setter stores it, where true selects one of the setter's two value slots and
        /// false the other.
        /// </summary>
        private void AddAxleValues(AxleCriteria axleCriteria, Axle beforeAxle, Axle afterAxle, Wheel leftWheelsBefore, Wheel rightWheelsBefore,
                                   Wheel leftWheelsAfter, Wheel rightWheelsAfter, WheelCriteria WheelCriteriasRight, WheelCriteria WheelCriteriasLeft,
                                   FrameCriteriaTcValues frameCriteria)
        {
            // Units are read from the configuration on every call, so a configuration change
            // followed by Activate shows the new units; offset is always in millimetres.
            AngleUnit unitToeValue = Global.HomeBaseConfiguration.UnitTOE;
            AngleUnit unitCamberValue = Global.HomeBaseConfiguration.UnitCamber;
            LenghtUnit linearUnit = LenghtUnit.mm;
            TCValues tcValue = new TCValues();

            tcValue.Driven = axleCriteria.Driven;
            tcValue.AxleType = axleCriteria.AxleType;
            tcValue.ShowParallelism = false;
            tcValue.RightSteer = DbHandler.Instance.IsRightHandDrive();

            double evaluateWith;
            EnumLimitType evaluateValue;
            // Writing the NaN back into the object matters, because the parallelism block later
            // tests these wheel fields with Double.IsNaN.
            evaluateWith = beforeAxle.TotalToe = CheckForValue(beforeAxle.TotalToe);
            evaluateValue = this.EvaluateValue(evaluateWith, axleCriteria.MinTotalToe, axleCriteria.MaxTotalToe);
            tcValue.SetTotalToe(true, evaluateWith, evaluateValue, unitToeValue);

            evaluateWith = beforeAxle.AxlePlay = CheckForValue(beforeAxle.AxlePlay);
            evaluateValue = this.EvaluateValue(evaluateWith, axleCriteria.MinAxlePlay, axleCriteria.MaxAxlePlay);
            tcValue.SetOffset(true, evaluateWith, evaluateValue, linearUnit);

            evaluateWith = beforeAxle.TwinSteer = CheckForValue(beforeAxle.TwinSteer);
            evaluateValue = this.EvaluateValue(evaluateWith, axleCriteria.MinTwinSteerParallelism, axleCriteria.MaxTwinSteerParallelism);
            tcValue.SetTwinSteer(true, evaluateWith, evaluateValue, unitToeValue);

            rightWheelsBefore.Camber = evaluateWith = CheckForValue(rightWheelsBefore.Camber);
            evaluateValue = this.EvaluateValue(evaluateWith, WheelCriteriasRight.MinCamber, WheelCriteriasRight.MaxCamber);
            tcValue.SetRightCamber(true, evaluateWith, evaluateValue, unitCamberValue);

            leftWheelsBefore.Camber = evaluateWith = CheckForValue(leftWheelsBefore.Camber);
            evaluateValue = this.EvaluateValue(evaluateWith, WheelCriteriasLeft.MinCamber, WheelCriteriasLeft.MaxCamber);
            tcValue.SetLeftCamber(true, evaluateWith, evaluateValue, unitCamberValue);

            leftWheelsAfter.Camber = evaluateWith = CheckForValue(leftWheelsAfter.Camber);
            evaluateValue = this.EvaluateValue(evaluateWith, WheelCriteriasLeft.MinCamber, WheelCriteriasLeft.MaxCamber);
            tcValue.SetLeftCamber(false, evaluateWith, evaluateValue, unitCamberValue);



            afterAxle.TotalToe = evaluateWith = CheckForValue(afterAxle.TotalToe);
            evaluateValue = this.EvaluateValue(evaluateWith, axleCriteria.MinTotalToe, axleCriteria.MaxTotalToe);
            tcValue.SetTotalToe(false, evaluateWith, evaluateValue, unitToeValue);

            afterAxle.AxlePlay = evaluateWith = CheckForValue(afterAxle.AxlePlay);
            evaluateValue = this.EvaluateValue(evaluateWith, axleCriteria.MinAxlePlay, axleCriteria.MaxAxlePlay);
            tcValue.SetOffset(false, evaluateWith, evaluateValue, linearUnit);

            afterAxle.TwinSteer = evaluateWith = CheckForValue(afterAxle.TwinSteer);
            evaluateValue = this.EvaluateValue(evaluateWith, axleCriteria.MinTwinSteerParallelism, axleCriteria.MaxTwinSteerParallelism);
            tcValue.SetTwinSteer(false, evaluateWith, evaluateValue, unitToeValue);

            rightWheelsAfter.Camber = evaluateWith = CheckForValue(rightWheelsAfter.Camber);
            evaluateValue = this.EvaluateValue(evaluateWith, WheelCriteriasRight.MinCamber, WheelCriteriasRight.MaxCamber);
            tcValue.SetRightCamber(false, evaluateWith, evaluateValue, unitCamberValue);



            beforeAxle.OutOfSquare = evaluateWith = CheckForValue(beforeAxle.OutOfSquare);
            evaluateValue = this.EvaluateValue(evaluateWith, axleCriteria.MinOutOfSquare, axleCriteria.MaxOutOfSquare);
            tcValue.SetOutOfSquare(true, evaluateWith, evaluateValue, unitToeValue);

            afterAxle.OutOfSquare = evaluateWith = CheckForValue(afterAxle.OutOfSquare);
            evaluateValue = this.EvaluateValue(evaluateWith, axleCriteria.MinOutOfSquare, axleCriteria.MaxOutOfSquare);
            tcValue.SetOutOfSquare(false, evaluateWith, evaluateValue, unitToeValue);
            leftWheelsBefore.Toe = evaluateWith = CheckForValue(leftWheelsBefore.Toe);
            evaluateValue = this.EvaluateValue(evaluateWith, WheelCriteriasLeft.MinToe, WheelCriteriasLeft.MaxToe);
            tcValue.SetLeftToe(true, evaluateWith, evaluateValue, unitToeValue);

            leftWheelsAfter.Toe = evaluateWith = CheckForValue(leftWheelsAfter.Toe);
            evaluateValue = this.EvaluateValue(evaluateWith, WheelCriteriasLeft.MinToe, WheelCriteriasLeft.MaxToe);
            tcValue.SetLeftToe(false, evaluateWith, evaluateValue, unitToeValue);

            rightWheelsBefore.Toe = evaluateWith = CheckForValue(rightWheelsBefore.Toe);
            evaluateValue = this.EvaluateValue(evaluateWith, WheelCriteriasRight.MinToe, WheelCriteriasRight.MaxToe);
            tcValue.SetRightToe(true, evaluateWith, evaluateValue, unitToeValue);

            rightWheelsAfter.Toe = evaluateWith = CheckForValue(rightWheelsAfter.Toe);
            evaluateValue = this.EvaluateValue(evaluateWith, WheelCriteriasRight.MinToe, WheelCriteriasRight.MaxToe);
            tcValue.SetRightToe(false, evaluateWith, evaluateValue, unitToeValue);

            //No Left or Right Toe or Out Of square data should be shown for the Combined vehicle\unloaded semitrailer with no towbar tool.
            //Only Total Toe data should be shown.
            //BUT, it is still possible for a semitrailer to be measured using a towbar tool. If the Use towbar tool checkbox in 
            //Vehicle Selector is ticked, This logic will not apply.
            if (CombinedVehicleWithNoTowbarTool(frameCriteria.FrameNumber))
            {
                // Hides these columns for this row only; the values set above are still stored in
                // tcValue.
                tcValue.ShowLeftToe(false);
                tcValue.ShowRightToe(false);
                tcValue.ShowOutOfSquare(false);
            }

            // The steering box value for a primary steering axle is graded against the
            // ToeCentrePoint limits. With a single-sided steerbox it takes the Toe of the wheel on
            // the driver's side; otherwise it takes the ToeCentrePoint field of the left wheels.
            if (AxleTypeCategorization.IsPrimarySteeringAxle((AxleTypes)axleCriteria.AxleType))
            {
                if (Global.HomeBaseConfiguration.SinglesidedSteerbox)
                {
                    // Right-hand drive uses the right wheels' Toe; left-hand drive uses the left
                    // wheels' Toe.
                    if (DbHandler.Instance.IsRightHandDrive() == true)
                    {
                        rightWheelsBefore.Toe = evaluateWith = CheckForValue(rightWheelsBefore.Toe);
                        evaluateValue = this.EvaluateValue(evaluateWith, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
                        tcValue.SetSteeringBox(true, evaluateWith, evaluateValue, unitToeValue);


                        rightWheelsAfter.Toe = evaluateWith = CheckForValue(rightWheelsAfter.Toe);
                        evaluateValue = this.EvaluateValue(evaluateWith, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
                        tcValue.SetSteeringBox(false, evaluateWith, evaluateValue, unitToeValue);

                    }
                    else
                    {
                        leftWheelsBefore.Toe = evaluateWith = CheckForValue(leftWheelsBefore.Toe);
                        evaluateValue = this.EvaluateValue(evaluateWith, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
                        tcValue.SetSteeringBox(true, evaluateWith, evaluateValue, unitToeValue);

                        leftWheelsAfter.Toe = evaluateWith = CheckForValue(leftWheelsAfter.Toe);
                        evaluateValue = this.EvaluateValue(evaluateWith, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
                        tcValue.SetSteeringBox(false, evaluateWith, evaluateValue, unitToeValue);

                    }
                }

                else
                {
                    leftWheelsBefore.ToeCentrePoint = evaluateWith = CheckForValue(leftWheelsBefore.ToeCentrePoint);
                    evaluateValue = this.EvaluateValue(evaluateWith, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
                    tcValue.SetSteeringBox(true, evaluateWith, evaluateValue, unitToeValue);

                    leftWheelsAfter.ToeCentrePoint = evaluateWith = CheckForValue(leftWheelsAfter.ToeCentrePoint);
                    evaluateValue = this.EvaluateValue(evaluateWith, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
                    tcValue.SetSteeringBox(false, evaluateWith, evaluateValue, unitToeValue);
                }

            }

            // Parallelism is only set when the frame has parallelism and the axle type is 2 or
            // more, and only if both wheel toes passed as leftWheelsBefore and rightWheelsBefore
            // are not NaN. Both the before and after branches test those same two wheels.
            if (DbHandler.Instance.FrameHasParallelism(frameCriteria.FrameNumber))
            {
                // The frame fetched with false is held in frameBefore and the one fetched with
                // true in frameAfter; either may be null, and then its parallelism slot is left
                // unset.
                HomeBase.cs.Frame frameBefore = DbHandler.Instance.GetCurrentFrameWithId(false, frameCriteria.FrameNumber);
                HomeBase.cs.Frame frameAfter = DbHandler.Instance.GetCurrentFrameWithId(true, frameCriteria.FrameNumber);
                if (axleCriteria.AxleType >= 2)
                {
                    if (frameBefore != null)
                    {
                        if (!Double.IsNaN(leftWheelsBefore.Toe) && !Double.IsNaN(rightWheelsBefore.Toe))
                        {
                            frameBefore.Parallelism = evaluateWith = CheckForValue(frameBefore.Parallelism);
                            evaluateValue = this.EvaluateValue(evaluateWith, frameCriteria.MinParallelism, frameCriteria.MaxParallelism);
                            tcValue.SetParallelism(true, evaluateWith, evaluateValue, unitToeValue);
                        }
                    }
                    if (frameAfter != null)
                    {
                        if (!Double.IsNaN(leftWheelsBefore.Toe) && !Double.IsNaN(rightWheelsBefore.Toe))
                        {
                            frameAfter.Parallelism = evaluateWith = CheckForValue(frameAfter.Parallelism);
                            evaluateValue = this.EvaluateValue(evaluateWith, frameCriteria.MinParallelism, frameCriteria.MaxParallelism);
                            tcValue.SetParallelism(false, evaluateWith, evaluateValue, unitToeValue);
                        }
                    }

                }
                // The parallelism column is shown for every axle of type 2 or more in such a
                // frame, even if neither value passed the NaN checks.
                if (tcValue.AxleType >= 2)
                {
                    {
                        tcValue.ShowParallelism = true;
                    }
                }



            }
            //call method that add a row with AXLE VALUES
            AddAxle(tcValue);
        }

        /// <summary>
        /// Appends one row, so a row's index equals the order in which AddAxle was called during
        /// Activate.
        /// </summary>
        private void AddAxle(TCValues axle)
        {
            //Adding limits to hunt controls
            AxleListControl.Add(axle);
        }

        /// <summary>
        /// Returns NotDefined when both limits are the NoValue sentinel, and also when value is
        /// NaN, because every comparison with NaN is false. With min -0.2 and max 0.3: 0.5 gives
        /// BiggerThanAccepted, -0.3 gives SmallerThanAccepted and 0.1 gives AsAccepted. If only one
        /// limit is NoValue, that sentinel is still compared as a number.
        /// </summary>
        private EnumLimitType EvaluateValue(double value, double min, double max)
        {
            EnumLimitType evaluationEnum = EnumLimitType.NotDefined;
            if (min == DbHandler.NoValue && max == DbHandler.NoValue)
                return evaluationEnum;
            if (value < min)
            {
                evaluationEnum = EnumLimitType.SmallerThanAccepted;
            }
            else if (value > max)
            {
                evaluationEnum = EnumLimitType.BiggerThanAccepted;
            }
            else if (value >= min && value <= max)
            {
                evaluationEnum = EnumLimitType.AsAccepted;
            }
            return evaluationEnum;
        }

        /// <summary>
        /// Sets the column headings from the translation service and removes all rows, so it must
        /// run before any rows are added. The texts are passed to SetTexts by position, and the
        /// final column text is empty.
        /// </summary>
        private void FillData()
        {
            //All label names have to be within this method
            dynamic outOfSquarecolumnName = Global.LanguageService.Translate.CA_General_OutOfSquare;
            dynamic offset = Global.LanguageService.Translate.CA_General_Offset;
            dynamic camberRight = Global.LanguageService.Translate.CA_General_CamberLeft;
            dynamic camberLeft = Global.LanguageService.Translate.CA_General_CamberRight;
            dynamic toeRight = Global.LanguageService.Translate.CA_General_ToeLeft;
            dynamic toeLeft = Global.LanguageService.Translate.CA_General_ToeRight;
            dynamic totalToe = Global.LanguageService.Translate.CA_General_TotalToe;
            dynamic parallelism = Global.LanguageService.Translate.CA_General_Parallelism;
            dynamic twinsteer = Global.LanguageService.Translate.CA_VehicleTolerance_Twinsteer;
            dynamic toeCenterPoint = Global.LanguageService.Translate.ToeCenterPoint;


            //pass text to axleListControl
            this.AxleListControl.ShowCrossCamber(false);
            AxleListControl.SetTexts(offset, camberRight, toeRight, totalToe, toeLeft, camberLeft, outOfSquarecolumnName, parallelism, twinsteer, toeCenterPoint, string.Empty);
            AxleListControl.Clear();
        }

        /// <summary>
        /// Only an exact match with the sentinel becomes NaN; any other value, including NaN, is
        /// returned unchanged.
        /// </summary>
        private double CheckForValue(double value)
        {

            if (value == DbHandler.NoValue)
            {
                value = double.NaN;
                return value;
            }
            else
                return value;
        }

        /// <summary>
        /// Becoming visible refills the list and subscribes to configuration changes; becoming
        /// hidden unsubscribes, so configuration changes only trigger a refill while the control is
        /// shown.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                Activate();
                Global.HomeBaseConfiguration.ConfigurationChanged += HomeBaseConfiguration_ConfigurationChanged;
            }
            else
            {
                Global.HomeBaseConfiguration.ConfigurationChanged -= HomeBaseConfiguration_ConfigurationChanged;
            }
        }
        private void HomeBaseConfiguration_ConfigurationChanged(object sender, string e)
        {
            Activate();
        }

        /// <summary>
        /// The sender must be an AxleListWithValuesTC, otherwise the cast throws. The index is
        /// stored so the next Activate restores it before the event is raised.
        /// </summary>
        public void AxleListControl_ChangeSelectedAxle(object sender, TCValues e)
        {
            AxleListWithValuesTC control = (AxleListWithValuesTC)sender;
            SelectedAxleIndex = control.SelectedAxleIndex;
            _AxleToActivate = SelectedAxleIndex;
            AllValuesVehicle_AxleChanged?.Invoke(this, SelectedAxleIndex);
        }

        /// <summary>
        /// Select and activate axle
        /// </summary>
        public void SetAxleWithFrame(int axleIndex)
        {
            // axleIndex is taken as a flat row index across all frames.
            _AxleToActivate = axleIndex;
            this.AxleListControl.SelectedAxleIndex = _AxleToActivate;
        }

        /// <summary>
        /// Turns a frame-relative axle index into a flat row index by adding the axle count of
        /// frame frameNumber-1 only. Example: frame 1 has 3 axles, so axle index 1 in frame 2
        /// selects row 4. Frame numbers of 1 or less use the index unchanged.
        /// </summary>
        public void SetAxlesWithFrames(int axleIndex, int frameNumber)
        {
            if (frameNumber > 1)
            {
                List<AxleCriteria> axleCriterias = DbHandler.Instance.GetAxlesCriteria(frameNumber - 1);
                int noOfaxlesForPreviousFrame = axleCriterias.Count();
                _AxleToActivate = axleIndex + noOfaxlesForPreviousFrame;
                this.AxleListControl.SelectedAxleIndex = _AxleToActivate;
            }
            else
            {
                SetAxleWithFrame(axleIndex);
            }

        }


        /// <summary>
        /// Returns true only for criteria vehicle type 5, frame 2, and an order that does not use
        /// the towbar tool. The order detail is read only when the first two conditions hold.
        /// </summary>
        public bool CombinedVehicleWithNoTowbarTool(int frameNumber)
        {
            _orderDetail = DbHandler.Instance.CurrentOrderDetail;
            if (DbHandler.Instance.GetCriteriaVehicleType() == 5 && frameNumber == 2 && _orderDetail.UseTowbarToolSemiTrailer == false)
                return true;

            return false;
        }


        /// <summary>
        /// Groups a frame's number and its parallelism limits for use in AddAxleValues.
        /// </summary>
        private class FrameCriteriaTcValues
        {
            public int FrameNumber { get; set; }
            public double MaxParallelism { get; set; }
            public double MinParallelism { get; set; }


        }
    }
}
