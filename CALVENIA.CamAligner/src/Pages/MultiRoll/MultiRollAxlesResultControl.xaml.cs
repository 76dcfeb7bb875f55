/*
 * Shows measured axles as result rows in AxleListControl, each value tagged with its tolerance
 * classification. Setting Values rebuilds the rows. While the control is visible it also listens
 * to the global home-base configuration. On any change it rebuilds the rows and relabels the
 * columns, because the toe and camber units and cross-camber visibility are read from that
 * configuration only when rows and texts are built. UpdateAxleList makes one row per axle, AddAxle
 * fills in its measurements, and EvaluateValue classifies each value against its min/max limit.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using CALVENIA.CamAligner.Pages.MultiRoll.Models;
using CALVENIA.Math;
using CALVENIA.Types;
namespace CALVENIA.CamAligner.Pages.MultiRoll
{
    /// <summary>
    /// Interaction logic for MultiRollAxlesResultControl.xaml
    /// </summary>
    public partial class MultiRollAxlesResultControl : UserControl
    {
        public MultiRollAxlesResultControl()
        {
            InitializeComponent();
            // Hooking visibility here makes the configuration subscription follow the control's
            // visibility rather than its lifetime.
            IsVisibleChanged += MultiRollAxlesResultControl_IsVisibleChanged;
        }

        private void MultiRollAxlesResultControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The subscription exists only while the control is visible. On becoming visible only
            // the texts are refreshed, and the rows keep the units they were built with until
            // Values is set or the configuration changes again.
            if ((bool)e.NewValue)
            {
                Global.HomeBaseConfiguration.ConfigurationChanged += HomeBaseConfiguration_ConfigurationChanged;
                UpdateTexts();
            }
            else
            {
                // Removing the handler stops the global configuration from calling into this
                // control while it is hidden.
                Global.HomeBaseConfiguration.ConfigurationChanged -= HomeBaseConfiguration_ConfigurationChanged;
            }
        }

        private void UpdateTexts()
        {
            var texOutOfSquare = Global.LanguageService.Translate.CA_General_OutOfSquare;
            var texOffset = Global.LanguageService.Translate.CA_General_Offset;
            var texCamberLeft = Global.LanguageService.Translate.CA_General_CamberLeft;
            var texCamberRight = Global.LanguageService.Translate.CA_General_CamberRight;
            var texToeLeft = Global.LanguageService.Translate.CA_General_ToeLeft;
            var texToeRight = Global.LanguageService.Translate.CA_General_ToeRight;
            var texTotalToe = Global.LanguageService.Translate.CA_General_TotalToe;
            var texParallelism = Global.LanguageService.Translate.CA_General_Parallelism;
            var texTwinsteer = Global.LanguageService.Translate.CA_VehicleTolerance_Twinsteer;
            var texToeCenter = Global.LanguageService.Translate.ToeCenterPoint;
            var texCrossCamber = Global.LanguageService.Translate.CrossCamber;

            // Cross-camber visibility follows the CrossCC setting, so it is reapplied together
            // with the texts on every configuration change.
            AxleListControl.ShowCrossCamber(Global.HomeBaseConfiguration.CrossCC);

            // Arguments are positional and in a different order from the variables above, so
            // swapping two of them would mislabel columns.
            AxleListControl.SetTexts(texOffset, texCamberLeft, texToeLeft, texTotalToe, texToeRight, texCamberRight, texOutOfSquare, texParallelism, texTwinsteer, texToeCenter, texCrossCamber);
        }

        private void HomeBaseConfiguration_ConfigurationChanged(object sender, string e)
        {
            // Rows are rebuilt first because the toe and camber units are read only while building
            // them. Values may be null here, which leaves the list empty.
            UpdateAxleList(Values);
            UpdateTexts();
        }

        public List<MeasuredAxleData> Values
        {
            get { return (List<MeasuredAxleData>)GetValue(ValuesProperty); }
            set { SetValue(ValuesProperty, value); }
        }
        /// <summary>
        /// WPF calls ValuesChanged only when a different list reference is assigned, so adding to
        /// or editing the current list does not rebuild the rows.
        /// </summary>
        public static readonly DependencyProperty ValuesProperty =
            DependencyProperty.Register("Values", typeof(List<MeasuredAxleData>), typeof(MultiRollAxlesResultControl), new PropertyMetadata(ValuesChanged));

        private static void ValuesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A null new value fails the type pattern, so the current rows stay as they are.
            if (d is MultiRollAxlesResultControl control
                && e.NewValue is List<MeasuredAxleData> newValues)
            {
                control.UpdateAxleList(newValues);
            }
        }

        private void UpdateAxleList(List<MeasuredAxleData> newValues)
        {
            // Clearing comes before the null check, so every rebuild starts from an empty list.
            AxleListControl.Clear();
            if (newValues == null)
            {
                return;
            }

            foreach (var measuredAxleData in newValues)
            {
                var newAxle = new VectorAxleList.TCValues();
                // Each row is in After mode and is fed from ResultData; only the steering-box flag
                // comes from BeforeAxle.
                newAxle.SetValueMode(ValueModeType.After);
                var afterAxle = measuredAxleData.ResultData;

                var unitToe = Global.HomeBaseConfiguration.UnitTOE;

                newAxle.Driven = afterAxle.BaseAxle.Driven;
                newAxle.AxleType = (int)afterAxle.BaseAxle.AxleType;
                newAxle.RightSteer = measuredAxleData.IsRightHandDrive;
                newAxle.ShowTwinSteer = afterAxle.BaseAxle.HasTwinSteer;
                // Parallelism is shown only when both the frame and the axle support it, but its
                // value and classification are set either way.
                newAxle.ShowParallelism = measuredAxleData.FrameHasParallelism && afterAxle.BaseAxle.HasParallelism;
                newAxle.ShowSteeringBox = measuredAxleData.BeforeAxle.PrimarySteered;

                // Parallelism is judged against the measurement's own limit and formatted in the
                // toe unit.
                var limitType = EvaluateValue(measuredAxleData.Parallelism, measuredAxleData.ParallelismLimit);
                newAxle.SetParallelism(false, measuredAxleData.Parallelism, limitType, unitToe);

                AddAxle(newAxle, afterAxle);
            }
        }

        private void AddAxle(VectorAxleList.TCValues newAxle, Controls.ResultAxleControlData afterAxle)
        {
            var unitCamber = Global.HomeBaseConfiguration.UnitCamber;
            var unitToe = Global.HomeBaseConfiguration.UnitTOE;

            // Camber is not shown in Millimeter100, so that setting falls back to MRad for camber
            // while toe keeps its configured unit.
            if (unitCamber == AngleUnit.Millimeter100)
            {
                unitCamber = AngleUnit.MRad;
            }

            var tmp = EvaluateValue(afterAxle.SteeringBox, afterAxle.BaseAxle.Criteria.SteerboxLimit);
            newAxle.SetSteeringBox(false, afterAxle.SteeringBox, tmp, unitToe);

            tmp = EvaluateValue(afterAxle.LeftCamber, afterAxle.BaseAxle.LeftWheel.Criteria.CamberLimit);
            newAxle.SetLeftCamber(false, afterAxle.LeftCamber, tmp, unitCamber);

            tmp = EvaluateValue(afterAxle.RightCamber, afterAxle.BaseAxle.RightWheel.Criteria.CamberLimit);
            newAxle.SetRightCamber(false, afterAxle.RightCamber, tmp, unitCamber);

            tmp = EvaluateValue(afterAxle.LeftToe, afterAxle.BaseAxle.LeftWheel.Criteria.ToeLimit);
            newAxle.SetLeftToe(false, afterAxle.LeftToe, tmp, unitToe);

            tmp = EvaluateValue(afterAxle.RightToe, afterAxle.BaseAxle.RightWheel.Criteria.ToeLimit);
            newAxle.SetRightToe(false, afterAxle.RightToe, tmp, unitToe);

            tmp = EvaluateValue(afterAxle.TotalToe, afterAxle.BaseAxle.Criteria.TotalToeLimit);
            newAxle.SetTotalToe(false, afterAxle.TotalToe, tmp, unitToe);

            tmp = EvaluateValue(afterAxle.OutOfSquare, afterAxle.BaseAxle.Criteria.TotalToeLimit);
            newAxle.SetOutOfSquare(false, afterAxle.OutOfSquare, tmp, unitToe);

            tmp = EvaluateValue(afterAxle.Offset, afterAxle.BaseAxle.Criteria.OffsetLimit);
            // Offset is a length and is always given in millimeters, whatever the configured angle
            // units.
            newAxle.SetOffset(false, afterAxle.Offset, tmp, LenghtUnit.Millimeter, 0);

            tmp = EvaluateValue(afterAxle.TwinSteer, afterAxle.BaseAxle.Criteria.TwinSteerParallelismLimit);
            newAxle.SetTwinSteer(false, afterAxle.TwinSteer, tmp, unitToe);

            // Cross camber receives both camber values and no tolerance classification.
            newAxle.SetCrossCamber(false, afterAxle.LeftCamber, afterAxle.RightCamber, EnumLimitType.Unknown, unitCamber);

            AxleListControl.Add(newAxle);
        }

        /// <summary>
        /// Limits are inclusive. With (MinLimit, MaxLimit) = (-0.5, 0.5), a value of 0.5 gives
        /// InLimit, 0.6 gives OutOfLimit and -0.7 gives UnderLimit. A NaN value or limit fails
        /// every comparison and stays Unknown.
        /// </summary>
        private EnumLimitType EvaluateValue(double value, (double MinLimit, double MaxLimit) limit)
        {
            var limitType = EnumLimitType.Unknown;
            if (value < limit.MinLimit)
            {
                limitType = EnumLimitType.UnderLimit;
            }
            else if (value > limit.MaxLimit)
            {
                limitType = EnumLimitType.OutOfLimit;
            }
            else if (value >= limit.MinLimit
                     && value <= limit.MaxLimit)
            {
                limitType = EnumLimitType.InLimit;
            }

            return limitType;
        }
    }
}
