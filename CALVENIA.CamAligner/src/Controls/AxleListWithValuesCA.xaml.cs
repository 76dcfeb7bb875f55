/*
 * Shows a vehicle's wheel-alignment readings, before and after adjustment, as one row per axle in
 * the nested AxleListControl, with each reading rated against its tolerance limits. Setting Data
 * or Vehicle calls FillData, which clears the list and walks the before and after frames side by
 * side. It skips axles that SelectedMap hides and builds each remaining row through addAxle, which
 * rates every value with EvaluateValue. The Show* flags are passed straight to the inner list.
 * Selection changes flow back into Data and AxleChangedCommand, and while the control is visible a
 * configuration change rebuilds the list.
 */
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Math;
using CALVENIA.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CALVENIA.CamAligner.Controls
{
    /// <summary>
    /// Interaction logic for AxleListWithValuesCA.xaml
    /// </summary>
    public partial class AxleListWithValuesCA : UserControl
    {
        #region dependency properties

        /// <summary>
        /// Setting Data rebuilds the list with the selection stored in the Data object. The
        /// selection is written back into that same object when the user picks an axle.
        /// </summary>
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register(nameof(Data), typeof(AxleListWithValuesCAData), typeof(AxleListWithValuesCA),
                new PropertyMetadata(default(AxleListWithValuesCAData), DataChanged));

        public AxleListWithValuesCAData Data
        {
            get => (AxleListWithValuesCAData)GetValue(DataProperty);
            set => SetValue(DataProperty, value);
        }

        private static void DataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A null Data fails the type pattern, so clearing the property leaves the rows that
            // are already shown.
            if (d is AxleListWithValuesCA uc && e.NewValue is AxleListWithValuesCAData view && view is not null)
            {
                // Only a new Data instance triggers this callback. Changing Vehicle or
                // SelectedAxleIndex inside the existing object does not refresh the list.
                uc.FillData(view.Vehicle, view.SelectedAxleIndex);
            }
        }


        /// <summary>
        /// Executed with the newly selected axle index as its parameter each time the inner list
        /// reports a selection change.
        /// </summary>
        public static readonly DependencyProperty AxleChangedCommandProperty =
            DependencyProperty.Register(nameof(AxleChangedCommand), typeof(ICommand), typeof(AxleListWithValuesCA),
                new PropertyMetadata(default(ICommand)));

        public ICommand AxleChangedCommand
        {
            get => (ICommand)GetValue(AxleChangedCommandProperty);
            set => SetValue(AxleChangedCommandProperty, value);
        }

        public static readonly DependencyProperty VehicleProperty =
            DependencyProperty.Register(nameof(Vehicle), typeof(IMeasureVehicle), typeof(AxleListWithValuesCA),
                new PropertyMetadata(default(IMeasureVehicle), VehicleChanged));

        public IMeasureVehicle Vehicle
        {
            get => (IMeasureVehicle)GetValue(VehicleProperty);
            set => SetValue(VehicleProperty, value);
        }

        /// <summary>
        /// A newly bound vehicle always starts with axle 0 selected, unlike Data, which carries its
        /// own selection.
        /// </summary>
        private static void VehicleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AxleListWithValuesCA uc && e.NewValue is IMeasureVehicle vehicle && vehicle is not null)
            {
                uc.FillData(vehicle, 0);
            }
        }

        /// <summary>
        /// The four Show* properties default to true. WPF does not run a change callback for a
        /// default value, so the inner list only receives a flag once it is set to a value
        /// different from the current one.
        /// </summary>
        public static readonly DependencyProperty ShowOffsetProperty =
            DependencyProperty.Register(nameof(ShowOffset), typeof(bool), typeof(AxleListWithValuesCA),
                new PropertyMetadata(true, ShowOffsetChanged));

        public bool ShowOffset
        {
            get => (bool)GetValue(ShowOffsetProperty);
            set => SetValue(ShowOffsetProperty, value);
        }

        private static void ShowOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AxleListWithValuesCA uc && e.NewValue is bool show)
            {
                uc.AxleListControl.ShowOffset(show);
            }
        }

        public static readonly DependencyProperty ShowTwinSteerProperty =
            DependencyProperty.Register(nameof(ShowTwinSteer), typeof(bool), typeof(AxleListWithValuesCA),
                new PropertyMetadata(true, ShowTwinSteerChanged));

        public bool ShowTwinSteer
        {
            get => (bool)GetValue(ShowTwinSteerProperty);
            set => SetValue(ShowTwinSteerProperty, value);
        }

        private static void ShowTwinSteerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AxleListWithValuesCA uc && e.NewValue is bool show)
            {
                uc.AxleListControl.ShowTwinSteer(show);
            }
        }

        public static readonly DependencyProperty ShowSteeringBoxProperty =
            DependencyProperty.Register(nameof(ShowSteeringBox), typeof(bool), typeof(AxleListWithValuesCA),
                new PropertyMetadata(true, ShowSteeringBoxChanged));

        public bool ShowSteeringBox
        {
            get => (bool)GetValue(ShowSteeringBoxProperty);
            set => SetValue(ShowSteeringBoxProperty, value);
        }

        private static void ShowSteeringBoxChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AxleListWithValuesCA uc && e.NewValue is bool show)
            {
                uc.AxleListControl.ShowSteerBoxBox(show);
            }
        }

        public static readonly DependencyProperty ShowCrossCamberBoxProperty =
            DependencyProperty.Register(nameof(ShowCrossCamberBox), typeof(bool), typeof(AxleListWithValuesCA),
                new PropertyMetadata(true, ShowCrossCamberBoxChanged));

        public bool ShowCrossCamberBox
        {
            get => (bool)GetValue(ShowCrossCamberBoxProperty);
            set => SetValue(ShowCrossCamberBoxProperty, value);
        }

        private static void ShowCrossCamberBoxChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AxleListWithValuesCA uc && e.NewValue is bool show)
            {
                uc.AxleListControl.ShowCrossCamber(show);
            }
        }

        /// <summary>
        /// Keys are the running axle index counted across all frames, as used by FillData. The
        /// property has no change callback, so a new map only takes effect on the next FillData.
        /// </summary>
        public static readonly DependencyProperty SelectedMapProperty =
            DependencyProperty.Register(nameof(SelectedMap), typeof(Dictionary<int, bool>),
                typeof(AxleListWithValuesCA), new PropertyMetadata(default(Dictionary<int, bool>)));

        public Dictionary<int, bool> SelectedMap
        {
            get => (Dictionary<int, bool>)GetValue(SelectedMapProperty);
            set => SetValue(SelectedMapProperty, value);
        }

        /// <summary>
        /// Holds the selection passed to the last FillData. It is not updated when the user selects
        /// a different axle.
        /// </summary>
        public int? CurrentAxle { get; set; }

        #endregion

        public AxleListWithValuesCA()
        {
            // The inner list is cleared before any data arrives, so the control starts with no
            // rows.
            InitializeComponent();

            AxleListControl.Clear();
            AxleListControl.ChangeSelectedAxle += AxleListControl_ChangeSelectedAxle;
        }

        /// <summary>
        /// The handler is removed only when the finalizer runs. Until then, the inner list keeps a
        /// reference to this control through the event.
        /// </summary>
        ~AxleListWithValuesCA()
        {
            AxleListControl.ChangeSelectedAxle -= AxleListControl_ChangeSelectedAxle;
        }

        /// <summary>
        /// Rebuilds every row from scratch, so it is also the path used for unit and language
        /// refreshes. It reads vehicle without a null check, so callers must pass a vehicle.
        /// </summary>
        public void FillData(IMeasureVehicle vehicle, int? selectedAxle)
        {
            CurrentAxle = selectedAxle;

            // Captions are fetched from the language service on every fill, so a rebuild also
            // picks up the current translations.
            AxleListControl.SetTexts(Global.LanguageService.Translate.CA_General_Offset,
                Global.LanguageService.Translate.CA_General_CamberLeft,
                Global.LanguageService.Translate.CA_General_ToeLeft,
                Global.LanguageService.Translate.CA_General_TotalToe,
                Global.LanguageService.Translate.CA_General_ToeRight,
                Global.LanguageService.Translate.CA_General_CamberRight,
                Global.LanguageService.Translate.CA_General_OutOfSquare,
                Global.LanguageService.Translate.CA_General_Parallelism,
                Global.LanguageService.Translate.CA_VehicleTolerance_Twinsteer,
                Global.LanguageService.Translate.ToeCenterPoint,
                Global.LanguageService.Translate.CrossCamber);

            AxleListControl.Clear();
            int systemAxleIndex = 0;

            // Before and after frames are matched by position. If their counts differ, the list
            // stays empty after the Clear above.
            if (vehicle.FramesBefore.Count == vehicle.FramesAfter.Count)
            {
                for (int i = 0; i < vehicle.FramesBefore.Count; i++)
                {
                    // A frame whose before and after axle counts differ adds no rows and does not
                    // advance systemAxleIndex. With frames of 2 and 3 axles where the first frame
                    // mismatches, the second frame's axles get indices 0, 1 and 2.
                    if (vehicle.FramesBefore[i].Axles.Count == vehicle.FramesAfter[i].Axles.Count)
                    {
                        // Parallelism is a per-frame value, so every axle of a frame receives the
                        // same before and after figures.
                        var parallelismBefore = vehicle.FramesBefore[i].Parallelism;
                        var parallelismAfter = vehicle.FramesAfter[i].Parallelism;
                        // Parallelism only appears when at least two axles in the frame support
                        // it. A frame with one such axle shows none.
                        var showParallelism = vehicle.FramesBefore[i].Axles.Count(x => x.HasParallelism) > 1;

                        for (int j = 0; j < vehicle.FramesBefore[i].Axles.Count; j++)
                        {
                            // The index advances even for hidden axles, so SelectedMap keys stay
                            // tied to an axle's position regardless of which axles are shown.
                            if (useAxle(systemAxleIndex))
                            {
                                var newAxle = new VectorAxleList.TCValues();

                                var axleBefore = vehicle.FramesBefore[i].Axles[j];

                                newAxle.Driven = axleBefore.Driven;
                                newAxle.AxleType = (int)axleBefore.AxleType;
                                newAxle.RightSteer = vehicle.RightHandDrive;
                                newAxle.ShowTwinSteer = axleBefore.HasTwinSteer;

                                var axleAfter = vehicle.FramesAfter[i].Axles[j];

                                // The toe unit is read from the configuration at fill time, and
                                // the row converts into it as the value is set.
                                var unitToe = Global.HomeBaseConfiguration.UnitTOE;

                                newAxle.ShowSteeringBox = axleBefore.PrimarySteered;

                                newAxle.ShowParallelism = showParallelism && axleBefore.HasParallelism;

                                var evaluateValueToleranceBefore = EvaluateValue(parallelismBefore, vehicle.FramesBefore[i].Criteria.ParallelismLimit);

                                // Before-parallelism is only set when both before toe readings are
                                // numbers. Otherwise the row keeps whatever default TCValues
                                // holds.
                                if (!double.IsNaN(axleBefore.LeftWheel.Toe) && !double.IsNaN(axleBefore.RightWheel.Toe))
                                {
                                    newAxle.SetParallelism(true, parallelismBefore, evaluateValueToleranceBefore, unitToe);
                                }

                                var evaluateValueToleranceAfter = EvaluateValue(parallelismAfter, vehicle.FramesAfter[i].Criteria.ParallelismLimit);

                                // The after value also needs the before axle's toe readings, plus
                                // a parallelism value that is not NaN.
                                if (!double.IsNaN(axleBefore.LeftWheel.Toe) && !double.IsNaN(axleBefore.RightWheel.Toe) && !double.IsNaN(parallelismAfter))
                                {
                                    newAxle.SetParallelism(false, parallelismAfter, evaluateValueToleranceAfter, unitToe);
                                }

                                addAxle(newAxle, axleBefore, axleAfter);
                            }

                            systemAxleIndex++;
                        }
                    }
                }
            }

            // A null selection is passed to the inner list as -1.
            AxleListControl.SelectedAxleIndex = selectedAxle ?? -1;
        }

        /// <summary>
        /// With no map, every axle is shown. With a map, an axle is shown only when its index is
        /// present and mapped to true, so a missing key hides it.
        /// </summary>
        private bool useAxle(int axleIndex)
        {
            if (SelectedMap is null)
            {
                return true;
            }

            return SelectedMap.TryGetValue(axleIndex, out bool show) && show;
        }

        private void AxleListControl_ChangeSelectedAxle(object sender, VectorAxleList.TCValues e)
        {
            // The sender is cast directly, so this handler only works with events raised by the
            // inner axle list.
            var axleIndex = ((VectorAxleList.AxleListWithValuesTC)sender).SelectedAxleIndex;
            // The selection is written back into the Data object directly rather than through the
            // dependency property, so DataChanged does not fire and the list is not rebuilt. When
            // Data is null, for example when only Vehicle was bound, nothing is written back.
            if (Data is not null)
            {
                Data.SelectedAxleIndex = axleIndex;
            }
            // The command runs whether or not Data exists, and it is skipped when no command is
            // bound.
            AxleChangedCommand?.Execute(axleIndex);
        }

        /// <summary>
        /// Fills every reading of one row in pairs, first the before value (true) and then the
        /// after value (false). Each value is rated against its own axle or wheel criteria. The row
        /// is added to the list last.
        /// </summary>
        private void addAxle(VectorAxleList.TCValues newAxle, IMeasureAxle beforeAxle, IMeasureAxle afterAxle)
        {
            AngleUnit unitCamber = Global.HomeBaseConfiguration.UnitCamber;
            AngleUnit unitToe = Global.HomeBaseConfiguration.UnitTOE;

            // Camber is never shown in percent; that setting is replaced by millimetres per metre.
            // The toe unit is used as configured.
            if (unitCamber == AngleUnit.Percent)
            {
                unitCamber = AngleUnit.MilimetersPerMeter;
            }

            // Steering Box
            var evaluateValueTolerance = EvaluateValue(beforeAxle.Steerbox, beforeAxle.Criteria.SteerboxLimit);
            // Steerbox, total toe, out of square, parallelism and twin steer are all converted
            // with the toe unit.
            newAxle.SetSteeringBox(true, beforeAxle.Steerbox, evaluateValueTolerance, unitToe);

            evaluateValueTolerance = EvaluateValue(afterAxle.Steerbox,
                afterAxle.Criteria.SteerboxLimit);

            newAxle.SetSteeringBox(false, afterAxle.Steerbox, evaluateValueTolerance, unitToe);

            // Camber
            evaluateValueTolerance = EvaluateValue(beforeAxle.LeftWheel.Camber, beforeAxle.LeftWheel.Criteria.CamberLimit);
            newAxle.SetLeftCamber(true, beforeAxle.LeftWheel.Camber, evaluateValueTolerance, unitCamber);

            evaluateValueTolerance = EvaluateValue(afterAxle.LeftWheel.Camber, afterAxle.LeftWheel.Criteria.CamberLimit);

            newAxle.SetLeftCamber(false, afterAxle.LeftWheel.Camber, evaluateValueTolerance, unitCamber);

            evaluateValueTolerance = EvaluateValue(beforeAxle.RightWheel.Camber, beforeAxle.RightWheel.Criteria.CamberLimit);
            newAxle.SetRightCamber(true, beforeAxle.RightWheel.Camber, evaluateValueTolerance, unitCamber);

            evaluateValueTolerance = EvaluateValue(afterAxle.RightWheel.Camber, afterAxle.RightWheel.Criteria.CamberLimit);
            newAxle.SetRightCamber(false, afterAxle.RightWheel.Camber, evaluateValueTolerance, unitCamber);

            // Cross camber is derived from the two camber readings inside the row and has no
            // limit, so it is never rated.
            newAxle.SetCrossCamber(true, beforeAxle.LeftWheel.Camber, beforeAxle.RightWheel.Camber, EnumLimitType.None, unitCamber);
            newAxle.SetCrossCamber(false, afterAxle.LeftWheel.Camber, afterAxle.RightWheel.Camber, EnumLimitType.None, unitCamber);

            evaluateValueTolerance = EvaluateValue(beforeAxle.LeftWheel.Toe, beforeAxle.LeftWheel.Criteria.ToeLimit);

            newAxle.SetLeftToe(true, beforeAxle.LeftWheel.Toe, evaluateValueTolerance, unitToe);

            evaluateValueTolerance = EvaluateValue(afterAxle.LeftWheel.Toe, afterAxle.LeftWheel.Criteria.ToeLimit);

            newAxle.SetLeftToe(false, afterAxle.LeftWheel.Toe, evaluateValueTolerance, unitToe);

            evaluateValueTolerance = EvaluateValue(beforeAxle.RightWheel.Toe, beforeAxle.RightWheel.Criteria.ToeLimit);

            newAxle.SetRightToe(true, beforeAxle.RightWheel.Toe, evaluateValueTolerance, unitToe);

            evaluateValueTolerance = EvaluateValue(afterAxle.RightWheel.Toe, afterAxle.RightWheel.Criteria.ToeLimit);

            newAxle.SetRightToe(false, afterAxle.RightWheel.Toe, evaluateValueTolerance, unitToe);

            evaluateValueTolerance = EvaluateValue(beforeAxle.TotalToe, beforeAxle.Criteria.TotalToeLimit);

            newAxle.SetTotalToe(true, beforeAxle.TotalToe, evaluateValueTolerance, unitToe);

            evaluateValueTolerance = EvaluateValue(afterAxle.TotalToe, afterAxle.Criteria.TotalToeLimit);
            newAxle.SetTotalToe(false, afterAxle.TotalToe, evaluateValueTolerance, unitToe);

            evaluateValueTolerance = EvaluateValue(beforeAxle.OutOfSquare,
                beforeAxle.Criteria.OutOfSquareLimit);
            newAxle.SetOutOfSquare(true, beforeAxle.OutOfSquare, evaluateValueTolerance, unitToe);

            evaluateValueTolerance = EvaluateValue(afterAxle.OutOfSquare,
                afterAxle.Criteria.OutOfSquareLimit);
            newAxle.SetOutOfSquare(false, afterAxle.OutOfSquare, evaluateValueTolerance, unitToe);

            evaluateValueTolerance = EvaluateValue(beforeAxle.Offset,
                beforeAxle.Criteria.OffsetLimit);
            // Offset is the only length reading and uses the configured length unit rather than an
            // angle unit.
            newAxle.SetOffset(true, beforeAxle.Offset, evaluateValueTolerance,
                Global.HomeBaseConfiguration.UnitLenght, 0);

            evaluateValueTolerance =
                EvaluateValue(afterAxle.Offset, afterAxle.Criteria.OffsetLimit);
            newAxle.SetOffset(false, afterAxle.Offset, evaluateValueTolerance,
                Global.HomeBaseConfiguration.UnitLenght, 0);

            evaluateValueTolerance = EvaluateValue(beforeAxle.TwinSteer, beforeAxle.Criteria.TwinSteerParallelismLimit);
            newAxle.SetTwinSteer(true, beforeAxle.TwinSteer, evaluateValueTolerance, unitToe);

            evaluateValueTolerance = EvaluateValue(afterAxle.TwinSteer, afterAxle.Criteria.TwinSteerParallelismLimit);
            newAxle.SetTwinSteer(false, afterAxle.TwinSteer, evaluateValueTolerance, unitToe);

            AxleListControl.Add(newAxle);
        }

        /// <summary>
        /// Limits are inclusive. With limit (-0.5, 0.5), a value of 0.5 gives Good, 0.7 gives
        /// BadMax and -0.6 gives BadMin.
        /// </summary>
        private EnumLimitType EvaluateValue(double value, (double min, double max) limit)
        {
            EnumLimitType evaluateValueTolerance = EnumLimitType.None;

            // NaN fails every comparison, so a missing reading stays None instead of being rated.
            if (value < limit.min)
            {
                evaluateValueTolerance = EnumLimitType.BadMin;
            }
            else if (value > limit.max)
            {
                evaluateValueTolerance = EnumLimitType.BadMax;
            }
            else if (value >= limit.min && value <= limit.max)
            {
                evaluateValueTolerance = EnumLimitType.Good;
            }

            return evaluateValueTolerance;
        }

        /// <summary>
        /// Listens for configuration changes only while the control is visible. A change made while
        /// it is hidden does not rebuild the rows, and becoming visible again does not trigger a
        /// rebuild either.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender,
            DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                // Each show adds the handler once and each hide removes it, which keeps the
                // subscription count at no more than one while visibility alternates.
                Global.HomeBaseConfiguration.ConfigurationChanged += HomeBaseConfiguration_ConfigurationChanged;
            }
            else
            {
                Global.HomeBaseConfiguration.ConfigurationChanged -= HomeBaseConfiguration_ConfigurationChanged;
            }
        }

        /// <summary>
        /// A unit change needs a full rebuild because values are converted as the rows are added.
        /// This uses Data when it is set, otherwise the bound Vehicle with the current selection.
        /// </summary>
        private void HomeBaseConfiguration_ConfigurationChanged(object sender, string e)
        {
            if (Data is not null)
            {
                FillData(Data.Vehicle, Data.SelectedAxleIndex);
            }
            else if (Vehicle is not null)
            {
                // The selection is read back from the inner list, so when nothing is selected the
                // -1 it reports is passed on and restored as -1.
                FillData(Vehicle, AxleListControl.SelectedAxleIndex);
            }
        }
    }
}
