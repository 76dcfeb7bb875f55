/*
 * Draws one axle, driven by three dependency properties: the axle type, a left/right toe pair and
 * a right-steer flag. Every change callback calls Update. Update waits until the type is no longer
 * None and at least one toe side is set. It then passes the flag, and then the type and toe pair,
 * to the axleBox element.
 */
using System.Windows;
using System.Windows.Controls;
using VectorAxle;

namespace CALVENIA.WheelAlignmentReport
{
    /// <summary>
    /// Interaction logic for CenterAxleIndicator.xaml
    /// </summary>
    public partial class CenterAxleIndicator : UserControl
    {
        #region AxleType
        /// <summary>
        /// None is the not-yet-set state; Update draws nothing while the type is still None.
        /// </summary>
        public static readonly DependencyProperty AxleTypeProperty = DependencyProperty.Register(
            "AxleType",
            typeof(Axle.EnumAxleType),
            typeof(CenterAxleIndicator),
            new PropertyMetadata(Axle.EnumAxleType.None, AxleTypeChanged));

        public Axle.EnumAxleType AxleType
        {
            get { return (Axle.EnumAxleType)GetValue(AxleTypeProperty); }
            set { SetValue(AxleTypeProperty, value); }
        }
        private static void AxleTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is CenterAxleIndicator ax &&
                e.NewValue is Axle.EnumAxleType axleType)
                ax.Update();
        }
        #endregion

        #region LeftRightToe
        /// <summary>
        /// Both sides default to negative infinity, which Update treats as unset. Because the pair
        /// is a value tuple, it is compared element by element, so assigning an equal pair again
        /// does not fire the callback.
        /// </summary>
        public static readonly DependencyProperty LeftRightToeProperty = DependencyProperty.Register(
            "LeftRightToe",
            typeof((double left, double right)),
            typeof(CenterAxleIndicator),
            new PropertyMetadata((double.NegativeInfinity, double.NegativeInfinity), LeftToeChanged));
        public (double left, double right) LeftRightToe
        {
            get { return ((double left, double right))GetValue(LeftRightToeProperty); }
            set { SetValue(LeftRightToeProperty, value); }
        }
        private static void LeftToeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is CenterAxleIndicator ax)
                ax.Update();
        }
        #endregion

        #region RightSteered
        public static readonly DependencyProperty RightSteeredProperty = DependencyProperty.Register(
            "RightSteered",
            typeof(bool),
            typeof(CenterAxleIndicator),
            new PropertyMetadata(false, RightSteeredChanged));

        /// <summary>
        /// Redraws with the current values of all three properties, not just the flag.
        /// </summary>
        private static void RightSteeredChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is CenterAxleIndicator ax)
                ax.Update();
        }

        public bool RightSteered
        {
            get { return (bool)GetValue(RightSteeredProperty); }
            set { SetValue(RightSteeredProperty, value); }
        }
        #endregion

        public CenterAxleIndicator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns early while AxleType is None or while both toe sides are still negative
        /// infinity. One set side is enough: for example, (0.2, -inf) with a type other than None
        /// is passed on to axleBox.
        /// </summary>
        private void Update()
        {
            if (this.AxleType == Axle.EnumAxleType.None)
                return;
            if (double.IsNegativeInfinity(this.LeftRightToe.left) &&
                double.IsNegativeInfinity(this.LeftRightToe.right))
                return;

            // RightSteer is assigned before SetAxle, so the flag is already in place when SetAxle
            // runs.
            this.axleBox.RightSteer = this.RightSteered;

            this.axleBox.SetAxle(this.AxleType, this.LeftRightToe);
        }
    }
}
