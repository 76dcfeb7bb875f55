/*
 * A WPF control that shows one axle's alignment readings: a drawing of the axle type in AxleBox,
 * surrounded by value fields for toe, camber, caster, KPI, TOOT, max turn, out-of-square, offset,
 * twinsteer and other measurements. SetAxleType picks the drawing and shows or hides the field
 * groups that fit that axle. The Set* value methods then push readings into their fields. Toe and
 * out-of-square readings also rotate the drawing that is current at the time of the call, so
 * SetAxleType has to run before them. ClearValues writes the placeholder -10000 everywhere, which
 * ValueIsValid rejects, so clearing never rotates the drawing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Math;
using CALVENIA.Types;

namespace VectorAxle
{
    /// <summary>
    /// Interaktionslogik für AxleWithAllValuesII.xaml
    /// </summary>
    public partial class AxleWithAllValuesII : UserControl
    {
        /// <summary>
        /// A reading counts as real only when it is above -1000 and not NaN. The -10000 placeholder
        /// from ClearValues fails this test, -999.5 passes, and positive infinity also passes. Only
        /// the drawing-rotation paths use this test; the value fields always receive the raw
        /// number.
        /// </summary>
        private Boolean ValueIsValid(Double value)
        {
            return value > -1000 && !Double.IsNaN(value);
        }
        public AxleWithAllValuesII()
        {
            // InitializeComponent creates the named elements from the XAML, so it must run before
            // ClearValues writes into them.
            this.InitializeComponent();
            this.ClearValues();
        }
        /// <summary>
        /// A dependency property, so LanguageService can be set from XAML or through a binding
        /// rather than only in code.
        /// </summary>
        public static readonly DependencyProperty LanguageServiceProperty = DependencyProperty.Register("LanguageService", typeof(ILanguageService), typeof(AxleWithValues));

        public ILanguageService LanguageService
        {
            get { return (ILanguageService)GetValue(LanguageServiceProperty); }
            set { SetValue(LanguageServiceProperty, value); }
        }

        /// <summary>
        /// Replaces AxleBox.Child with a new drawing instance on every call, so any rotation
        /// applied to the previous drawing is lost. Toe or out-of-square values must be sent again
        /// afterwards if the drawing should show them. Each case also sets three visibility groups,
        /// and SetShowTurnAngles here overrides any earlier SetShowMaxTurnAngles call.
        /// </summary>
        public void SetAxleType(AxleTypes type, Boolean rightsteer, Boolean driven)
        {
            switch(type)
            {
                case AxleTypes.Steering:

                    // rightsteer is passed only to Steering, SteeringDriven and
                    // IndependentSteering; the other cases ignore it.
                    this.AxleBox.Child = new Steering()
                    {
                        RightSteer = rightsteer
                    };

                    this.SetShowOutOfSq(false);
                    this.SetShowTurnAngles(true);
                    this.SetShowSteeringBox(true);
                    break;
                case AxleTypes.SteeringWithDrive:

                    this.AxleBox.Child = new SteeringDriven()
                    {
                        RightSteer = rightsteer
                    };

                    this.SetShowOutOfSq(false);
                    this.SetShowTurnAngles(true);
                    this.SetShowSteeringBox(true);

                    break;
                case AxleTypes.SteeringIndependent:
                    this.AxleBox.Child = new IndependentSteering()
                    {
                        RightSteer = rightsteer
                    };

                    this.SetShowOutOfSq(false);
                    this.SetShowTurnAngles(true);
                    this.SetShowSteeringBox(true);
                    break;
                case AxleTypes.SteeringOther:
                    // The two "other steering" variants get no RightSteer flag and keep the
                    // steering box hidden while still showing turn angles.
                    this.AxleBox.Child = new OtherSteering();

                    this.SetShowOutOfSq(false);
                    this.SetShowTurnAngles(true);
                    this.SetShowSteeringBox(false);
                    break;
                case AxleTypes.SteeringOtherWithDrive:
                    this.AxleBox.Child = new OtherSteeringDr();

                    this.SetShowOutOfSq(false);
                    this.SetShowTurnAngles(true);
                    this.SetShowSteeringBox(false);
                    break;
                case AxleTypes.NonSteering:
                    // driven is read only in this case and chooses between the driven and plain
                    // non-steering drawings. The default case always uses the driven drawing.
                    if (driven)
                        this.AxleBox.Child = new NonSteeringDr();
                    else
                        this.AxleBox.Child = new NonSteering();

                    this.SetShowTurnAngles(false);
                    this.SetShowOutOfSq(true);
                    this.SetShowSteeringBox(false);
                    break;
                case AxleTypes.NonSteeringSingleWheel:
                    this.AxleBox.Child = new NonSteeringSingleWheel();

                    this.SetShowTurnAngles(false);
                    this.SetShowOutOfSq(true);
                    this.SetShowSteeringBox(false);
                    break;
                case AxleTypes.SteeringIndependent2:
                    // Shows turn angles, but unlike the primary independent steering it hides both
                    // the steering box and out-of-square.
                    this.AxleBox.Child = new IndependentSecondarySteering();

                    this.SetShowTurnAngles(true);
                    this.SetShowOutOfSq(false);
                    this.SetShowSteeringBox(false);
                    break;

                case AxleTypes.NonSteeringSingleWheelDrive:
                    this.AxleBox.Child = new NonSteeringSingleWheelDriven();

                    this.SetShowTurnAngles(false);
                    this.SetShowOutOfSq(true);
                    this.SetShowSteeringBox(false);
                    break;

                case AxleTypes.NonSteeringIndependent:
                    this.AxleBox.Child = new IndependentNonSteering();

                    this.SetShowTurnAngles(false);
                    this.SetShowOutOfSq(true);
                    this.SetShowSteeringBox(false);
                    break;
                // Both tag-axle kinds share one drawing. This is the only branch that shows
                // out-of-square and turn angles together.
                case AxleTypes.TAG:
                case AxleTypes.IndependentTagAxle:
                    this.AxleBox.Child = new TAG();

                    this.SetShowOutOfSq(true);
                    this.SetShowTurnAngles(true);
                    this.SetShowSteeringBox(false);
                    break;

                default:
                    // An unlisted axle type falls back to the driven non-steering drawing with
                    // out-of-square shown.
                    this.AxleBox.Child = new NonSteeringDr();

                    this.SetShowOutOfSq(true);
                    this.SetShowTurnAngles(false);
                    this.SetShowSteeringBox(false);
                    break;
            }
        }

        /// <summary>
        /// Returns the flag it was given, so callers can use the result as the new visibility
        /// state.
        /// </summary>
        public Boolean SetShowSteeringWheel(Boolean visible)
        {
            // Hidden rather than Collapsed keeps the element's layout space, so the surrounding
            // fields stay in place when a group is switched off.
            this.SWheel.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
            this.SWheelName.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
            this.SWheelImage.Visibility = visible ? Visibility.Visible : Visibility.Hidden;

            if (visible)
                return true;

            return false;
        }
        /// <summary>
        /// Cross camber follows visible alone. Cross caster is shown only when both visible and
        /// showCaster are true: (true,false) shows camber only, and (false, anything) hides both.
        /// The return value echoes visible.
        /// </summary>
        public Boolean ShowCrossCC(Boolean visible, Boolean showCaster)
        {
            // Cross Caster
            this.CrossCaster.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
            // The caption and frame copy the value field's visibility, so all three of them always
            // switch together.
            this.CrossCasterText.Visibility = this.CrossCaster.Visibility;
            this.CrossCasterBox.Visibility = this.CrossCaster.Visibility;

            // Cross Camber
            this.CrossCamber.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
            this.CrossCamberText.Visibility = this.CrossCamber.Visibility;
            this.CrossCamberBox.Visibility = this.CrossCamber.Visibility;

            // Runs after both groups were set from visible, so here it can only narrow cross
            // caster back to hidden.
            if (visible)
            {
                // Cross Caster
                this.CrossCaster.Visibility = showCaster ? Visibility.Visible : Visibility.Hidden;
                this.CrossCasterText.Visibility = this.CrossCaster.Visibility;
                this.CrossCasterBox.Visibility = this.CrossCaster.Visibility;

                return true;
            }

            return false;
        }
        /// <summary>
        /// Called by SetAxleType in each case, so an earlier manual setting is overwritten whenever
        /// the axle type changes.
        /// </summary>
        public void SetShowOutOfSq(Boolean visible)
        {
            this.OOS.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
            this.OOSText.Visibility = this.OOS.Visibility;
        }

        public void SetShowSingleToe(bool visible)
        {
            // Left and right toe always switch together; this method cannot show one side alone.
            this.LeftToe.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
            this.RightToe.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
            
            this.LeftToeText.Visibility = this.LeftToe.Visibility;
            this.RightToeText.Visibility = this.RightToe.Visibility;
        }
        public void SetShowTotalToe(bool visible)
        {
            this.TotalToe.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
            this.TotalToeText.Visibility = this.TotalToe.Visibility;
        }

        public void SetShowCamber(bool visible)
        {
            this.LeftCamber.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
            this.RightCamber.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
            this.LeftCamberBox.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
            this.RightCamberBox.Visibility = visible ? Visibility.Visible : Visibility.Hidden;

            // Both camber captions take the left field's visibility, which always equals the
            // right's because both come from the same flag.
            this.LeftCamberText.Visibility = this.RightCamberText.Visibility = this.LeftCamber.Visibility;
        }
        public void SetShowSteeringBox(bool visible)
        {
            this.SteeringBox.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
            this.SteeringBoxImage.Visibility = visible ? Visibility.Visible : Visibility.Hidden;

            this.SteeringBoxText.Visibility = this.SteeringBox.Visibility;
        }
        public void SetShowOffset(bool visible)
        {
            this.OffsetBox.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
            this.Offset.Visibility = visible ? Visibility.Visible : Visibility.Hidden;

            this.OffsetText.Visibility = this.OffsetBox.Visibility;
        }

        public void SetShowParallelism(bool visible)
        {
            this.ParallelismBox.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
            this.Parallelism.Visibility = visible ? Visibility.Visible : Visibility.Hidden;

            this.ParallelismText.Visibility = this.Parallelism.Visibility;
        }

        public void SetShowTwinsteer(bool visible)
        {
            this.TwinsteerBox.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
            this.Twinsteer.Visibility = visible ? Visibility.Visible : Visibility.Hidden;

            this.TwinsteerText.Visibility = this.Twinsteer.Visibility;
        }

        public void SetShowTwinsteerPlay(bool visible)
        {
            // The play caption is set directly from the flag instead of copying from the value
            // field, which gives the same result.
            Visibility vis = visible ? Visibility.Visible : Visibility.Hidden;

            this.TwinsteerPlay.Visibility = vis;
            this.TwinsteerTextPlay.Visibility = vis;
        }
        /// <summary>
        /// Controls four rows per side (max turn, KPI, caster, TOOT), three elements each.
        /// SetAxleType calls this in each of its cases, so it decides these rows after any type
        /// change.
        /// </summary>
        public void SetShowTurnAngles(Boolean visible)
        {
            Visibility vis = visible ? Visibility.Visible : Visibility.Hidden;

            this.LeftMaxBox.Visibility = vis;
            this.LeftMaxturn.Visibility = vis;
            this.LeftMaxText.Visibility = vis;

            this.LeftKPIBox.Visibility = vis;
            this.LeftKPI.Visibility = vis;
            this.LeftKPIText.Visibility = vis;

            this.LeftCasterBox.Visibility = vis;
            this.LeftCaster.Visibility = vis;
            this.LeftCasterText.Visibility = vis;

            this.LeftTOOTBox.Visibility = vis;
            this.LeftTOOT.Visibility = vis;
            this.LeftTOOTText.Visibility = vis;

            this.RightMaxBox.Visibility = vis;
            this.RightMaxturn.Visibility = vis;
            this.RightMaxText.Visibility = vis;

            this.RightKPIBox.Visibility = vis;
            this.RightKPI.Visibility = vis;
            this.RightKPIText.Visibility = vis;

            this.RightCasterBox.Visibility = vis;
            this.RightCaster.Visibility = vis;
            this.RightCasterText.Visibility = vis;

            this.RightTOOTBox.Visibility = vis;
            this.RightTOOT.Visibility = vis;
            this.RightTOOTText.Visibility = vis;

        }
        /// <summary>
        /// Touches only the max-turn rows, a subset of SetShowTurnAngles. Whichever of the two
        /// methods runs last decides max-turn visibility.
        /// </summary>
        public void SetShowMaxTurnAngles(Boolean visible)
        {
            Visibility vis = visible ? Visibility.Visible : Visibility.Hidden;

            this.LeftMaxBox.Visibility = vis;
            this.LeftMaxturn.Visibility = vis;
            this.LeftMaxText.Visibility = vis;

            this.RightMaxBox.Visibility = vis;
            this.RightMaxturn.Visibility = vis;
            this.RightMaxText.Visibility = vis;

        }

        /// <summary>
        /// Applies the mode to every ValueBoxesCompact found anywhere in this control's visual
        /// tree, including ones nested inside templates.
        /// </summary>
        public void SetValueMode(ValueModeType modeType)
        {
            foreach (ValueBoxesCompact b in this.GetValueBoxes(this))
                b.SetValueMode(modeType);
        }
        /// <summary>
        /// A depth-first walk that lists the element itself before its descendants. The recursion
        /// depth equals the depth of the visual tree.
        /// </summary>
        private System.Collections.Generic.IList<ValueBoxesCompact> GetValueBoxes(Visual element)
        {
            // Catches children that are not a Visual: the 'as Visual' cast in the loop turns them
            // into null, and they add nothing to the list.
            if (element == null) return new System.Collections.Generic.List<ValueBoxesCompact>();

            System.Collections.Generic.List<ValueBoxesCompact> boxes = new System.Collections.Generic.List<ValueBoxesCompact>();
            FrameworkElement fe = element as FrameworkElement;
            // ApplyTemplate builds templated children that may not exist yet, so that
            // GetChildrenCount sees them.
            if (fe != null) fe.ApplyTemplate();

            ValueBoxesCompact box = element as ValueBoxesCompact;
            if (box != null) boxes.Add(box);

            for (Int32 i = 0; i < VisualTreeHelper.GetChildrenCount(element); ++i)
            {
                Visual child = VisualTreeHelper.GetChild(element, i) as Visual;
                boxes.AddRange(this.GetValueBoxes(child));
            }

            return boxes;
        }
        /// <summary>
        /// The field receives the raw value even when it is invalid. The drawing is rotated only
        /// when a child exists and the value passes ValueIsValid.
        /// </summary>
        public void SetLeftToe(Boolean before, Double value, EnumLimitType limit, AngleUnit unit)
        {
            // Plain degrees are mapped to deg_dec. Toe, camber, total toe, steering box,
            // out-of-square, parallelism, twinsteer, twinsteer play and cross camber do this;
            // caster, KPI, TOOT, max turn, cross caster and steering wheel pass the unit through
            // unchanged.
            if (unit == AngleUnit.deg) unit = AngleUnit.deg_dec;

            this.LeftToe.SetValue(before, value, limit, unit);
            if (this.AxleBox.Child != null && ValueIsValid(value))
            {
                // Uses the number the field reports back for the false slot, whatever before was.
                // If that number is invalid, for example still the -10000 placeholder, the
                // incoming value is used instead.
                Double after = this.LeftToe.GetValue(false);

                Double dValue = this.ValueIsValid(after) ? after : value;

                // The type tests match subclasses too. The first match in this else-if chain
                // receives the rotation, and a child matching none of the tested types is not
                // rotated.
                if (this.AxleBox.Child is Steering)
                    (this.AxleBox.Child as Steering).SetLeftToeRotation(dValue);
                else if (this.AxleBox.Child is IndependentSteering)
                    (this.AxleBox.Child as IndependentSteering).SetLeftToeRotation(dValue);
                else if (this.AxleBox.Child is IndependentSecondarySteering)
                    (this.AxleBox.Child as IndependentSecondarySteering).SetLeftToeRotation(dValue);

                // OtherSteering and TAG are tested outside the else-if chain, so they are still
                // checked after an earlier match.
                if (this.AxleBox.Child is OtherSteering)
                    (this.AxleBox.Child as OtherSteering).SetLeftToeRotation(dValue);
                if (this.AxleBox.Child is TAG)
                    (this.AxleBox.Child as TAG).SetLeftToeRotation(dValue);
            }   
        }
        public void SetRightToe(Boolean before, Double value, EnumLimitType limit, AngleUnit unit)
        {
            if (unit == AngleUnit.deg) unit = AngleUnit.deg_dec;

            this.RightToe.SetValue(before, value, limit, unit);
            // The same logic as SetLeftToe, with the null and validity checks nested instead of
            // combined.
            if (this.AxleBox.Child != null)
            {
                if (this.ValueIsValid(value))
                {
                    Double after = this.RightToe.GetValue(false);

                    Double dValue = this.ValueIsValid(after) ? after : value;

                    if (this.AxleBox.Child is Steering)
                        (this.AxleBox.Child as Steering).SetRightToeRotation(dValue);
                    else if (this.AxleBox.Child is IndependentSteering)
                        (this.AxleBox.Child as IndependentSteering).SetRightToeRotation(dValue);
                    else if (this.AxleBox.Child is IndependentSecondarySteering)
                        (this.AxleBox.Child as IndependentSecondarySteering).SetRightToeRotation(dValue);

                    if (this.AxleBox.Child is OtherSteering)
                        (this.AxleBox.Child as OtherSteering).SetRightToeRotation(dValue);
                    if (this.AxleBox.Child is TAG)
                        (this.AxleBox.Child as TAG).SetRightToeRotation(dValue);
                }
            }
        }
        public void SetSteeringBox(Boolean before, Double value, EnumLimitType limit, AngleUnit unit)
        {
            if (unit == AngleUnit.deg) unit = AngleUnit.deg_dec;

            this.SteeringBox.SetValue(before, value, limit, unit);
        }
        public void SetTotalToe(Boolean before, Double value, EnumLimitType limit, AngleUnit unit)
        {
            if (unit == AngleUnit.deg) unit = AngleUnit.deg_dec;

            this.TotalToe.SetValue(before, value, limit, unit);
        }
        /// <summary>
        /// No explicit null check on the child is needed: an 'is' test on a null child is false, so
        /// nothing is rotated.
        /// </summary>
        public void SetOutOfSquare(Boolean before, Double value, EnumLimitType limit, AngleUnit unit)
        {
            if (unit == AngleUnit.deg) unit = AngleUnit.deg_dec;

            this.OOS.SetValue(before, value, limit, unit);

            if (this.ValueIsValid(value))
            {
                // Read back as in the toe methods; the reported value wins when it is valid,
                // otherwise the incoming value is used.
                Double after = this.OOS.GetValue(false);

                // The first matching type in this chain wins. Steering drawings are not tested
                // here, so out-of-square only rotates non-steering drawings.
                if (this.AxleBox.Child is NonSteeringDr)
                    (this.AxleBox.Child as NonSteeringDr).SetOutOfSquareRotation(this.ValueIsValid(after) ? after : value);

                else if (this.AxleBox.Child is IndependentNonSteering)
                    (this.AxleBox.Child as IndependentNonSteering).SetOutOfSquareRotation(this.ValueIsValid(after) ? after : value);

                else if (this.AxleBox.Child is NonSteering)
                    (this.AxleBox.Child as NonSteering).SetOutOfSquareRotation(this.ValueIsValid(after) ? after : value);

                else if (this.AxleBox.Child is NonSteeringSingleWheel)
                    (this.AxleBox.Child as NonSteeringSingleWheel).SetOutOfSquareRotation(this.ValueIsValid(after) ? after : value);

                else if (this.AxleBox.Child is NonSteeringSingleWheelDriven)
                    (this.AxleBox.Child as NonSteeringSingleWheelDriven).SetOutOfSquareRotation(this.ValueIsValid(after) ? after : value);
            }
        }
        /// <summary>
        /// No deg to deg_dec mapping here; the unit reaches the field as given.
        /// </summary>
        public void SetLeftCaster(Boolean before, Double value, EnumLimitType limit, AngleUnit unit)
        {
            this.LeftCaster.SetValue(before, value, limit, unit);
        }
        public void SetRightCaster(Boolean before, Double value, EnumLimitType limit, AngleUnit unit)
        {
            this.RightCaster.SetValue(before, value, limit, unit);
        }
        public void SetLeftCamber(Boolean before, Double value, EnumLimitType limit, AngleUnit unit)
        {
            if (unit == AngleUnit.deg) unit = AngleUnit.deg_dec;

            this.LeftCamber.SetValue(before, value, limit, unit);
        }
        public void SetRightCamber(Boolean before, Double value, EnumLimitType limit, AngleUnit unit)
        {
            if (unit == AngleUnit.deg) unit = AngleUnit.deg_dec;

            this.RightCamber.SetValue(before, value, limit, unit);
        }
        public void SetRightKPI(Boolean before, Double value, EnumLimitType limit, AngleUnit unit)
        {
            this.RightKPI.SetValue(before, value, limit, unit);
        }
        public void SetLeftTOOT(Boolean before, Double value, EnumLimitType limit, AngleUnit unit)
        {
            this.LeftTOOT.SetValue(before, value, limit, unit);
        }
        public void SetRightTOOT(Boolean before, Double value, EnumLimitType limit, AngleUnit unit)
        {
            this.RightTOOT.SetValue(before, value, limit, unit);
        }
        public void SetLeftMaxTurn(Boolean before, Double value, EnumLimitType limit, AngleUnit unit)
        {
            this.LeftMaxturn.SetValue(before, value, limit, unit);
        }
        public void SetRightMaxTurn(Boolean before, Double value, EnumLimitType limit, AngleUnit unit)
        {
            this.RightMaxturn.SetValue(before, value, limit, unit);
        }
        public void SetOffset(Boolean before, Double value, EnumLimitType limit, LenghtUnit unit)
        {
            this.Offset.SetValue(before, value, limit, unit);
        }
        public void SetParallelism(Boolean before, Double value, EnumLimitType limit, AngleUnit unit)
        {
            if (unit == AngleUnit.deg) unit = AngleUnit.deg_dec;

            this.Parallelism.SetValue(before, value, limit, unit);
        }
        public void SetTwinsteer(Boolean before, Double value, EnumLimitType limit, AngleUnit unit)
        {
            if (unit == AngleUnit.deg) unit = AngleUnit.deg_dec;

            this.Twinsteer.SetValue(before, value, limit, unit);
        }
        public void SetTwinsteerPlay(Boolean before, Double value, EnumLimitType limit, AngleUnit unit)
        {
            if (unit == AngleUnit.deg) unit = AngleUnit.deg_dec;

            this.TwinsteerPlay.SetValue(before, value, limit, unit);
        }
        public void SetLeftKPI(Boolean before, Double value, EnumLimitType limit, AngleUnit unit)
        {
            this.LeftKPI.SetValue(before, value, limit, unit);
        }

        /// <summary>
        /// Shows the left minus right difference. For example, left 0.5 and right 0.2 give 0.3, and
        /// left 0.2 and right 0.5 give -0.3.
        /// </summary>
        public void SetCrossCamber(Boolean before, Double leftCamber, Double rightCamber, EnumLimitType limit, AngleUnit unit)
        {
            if (unit == AngleUnit.deg) unit = AngleUnit.deg_dec;

            Double value = leftCamber - rightCamber;

            this.CrossCamber.SetValue(before, value, limit, unit);
        }
        public void SetCrossCaster(Boolean before, Double leftCaster, Double rightCaster, EnumLimitType limit, AngleUnit unit)
        {

            // Same difference as cross camber, but the unit is not mapped from deg to deg_dec.
            Double value = leftCaster - rightCaster;

            this.CrossCaster.SetValue(before, value, limit, unit);
        }

        public void SetSteeringWheel(Boolean before, Double value, EnumLimitType limit, AngleUnit unit)
        {
            this.SWheel.SetValue(before, value, limit, unit);
        }

        /// <summary>
        /// Writes -10000 with no limit into both the true and false slots of most fields. The
        /// placeholder fails ValueIsValid, so toe and out-of-square leave the drawing as it was.
        /// </summary>
        public void ClearValues()
        {
            this.SetLeftCamber(true, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetLeftCamber(false, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetRightCamber(true, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetRightCamber(false, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetLeftCaster(true, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetLeftCaster(false, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetRightCaster(true, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetRightCaster(false, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetLeftToe(true, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetLeftToe(false, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetRightToe(true, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetRightToe(false, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetLeftMaxTurn(true, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetLeftMaxTurn(false, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetRightMaxTurn(true, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetRightMaxTurn(false, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetLeftKPI(true, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetLeftKPI(false, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetRightKPI(true, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetRightKPI(false, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetLeftKPI(true, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetLeftKPI(false, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetRightKPI(true, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetRightKPI(false, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetLeftTOOT(true, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetLeftTOOT(false, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetRightTOOT(true, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetRightTOOT(false, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            // Offset is a length, so it is cleared with a LenghtUnit instead of an angle unit.
            this.SetOffset(true, -10000, EnumLimitType.None, LenghtUnit.mm);
            this.SetOffset(false, -10000, EnumLimitType.None, LenghtUnit.mm);
            this.SetOutOfSquare(true, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetOutOfSquare(false, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetTotalToe(true, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetTotalToe(false, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetSteeringBox(true, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetSteeringBox(false, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetParallelism(true, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetParallelism(false, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetTwinsteer(true, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetTwinsteer(false, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            // Twinsteer play and the steering wheel are cleared only in the false slot; their true
            // slot keeps whatever it held.
            this.SetTwinsteerPlay(false, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
            // Passing 0 as the right value makes the difference -10000, so the cross fields get
            // the same placeholder as the others.
            this.SetCrossCamber(true, -10000, 0, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetCrossCamber(false, -10000, 0, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetCrossCaster(true, -10000, 0, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetCrossCaster(false, -10000, 0, EnumLimitType.None, AngleUnit.deg_thousandth);
            this.SetSteeringWheel(false, -10000, EnumLimitType.None, AngleUnit.deg_thousandth);
        }
    }
}
