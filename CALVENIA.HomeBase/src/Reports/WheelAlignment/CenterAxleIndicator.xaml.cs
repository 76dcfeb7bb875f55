/*
 * A WPF control that passes an axle type and a pair of left and right toe values to its child
 * axleBox. Changing either property calls Update. Update forwards the data only once a type other
 * than None is set and the toe pair is no longer the both-negative-infinity default. Because of
 * this, the two properties can be set in either order.
 */
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Reports.WheelAlignment
{
    /// <summary>
    /// Interaction logic for CenterAxleIndicator.xaml
    /// </summary>
    public partial class CenterAxleIndicator : UserControl
    {
        public CenterAxleIndicator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The default of None keeps Update from drawing anything until a real axle type arrives.
        /// </summary>
        public static readonly DependencyProperty AxleTypeProperty =
            DependencyProperty.Register("AxleType", typeof(VectorAxle.Axle.EnumAxleType), typeof(CenterAxleIndicator), new PropertyMetadata(VectorAxle.Axle.EnumAxleType.None , AxleTypeChanged));
        private static void AxleTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is CenterAxleIndicator c
                && e.NewValue is VectorAxle.Axle.EnumAxleType value)
            {
                c.Update();
            }
        }
        public VectorAxle.Axle.EnumAxleType AxleType
        {
            get { return (VectorAxle.Axle.EnumAxleType)GetValue(AxleTypeProperty); }
            set { SetValue(AxleTypeProperty, value); }
        }

        /// <summary>
        /// The default pair (-∞, -∞) marks toe values as not yet set. Update skips only this exact
        /// pair.
        /// </summary>
        public static readonly DependencyProperty LeftRightToeProperty =
            DependencyProperty.Register("LeftRightToe", typeof((double, double)), typeof(CenterAxleIndicator), new PropertyMetadata((double.NegativeInfinity, double.NegativeInfinity), LeftToeChanged));
        private static void LeftToeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is CenterAxleIndicator c)
            {
                c.Update();
            }
        }
        public (double, double) LeftRightToe
        {
            get { return ((double, double))GetValue(LeftRightToeProperty); }
            set { SetValue(LeftRightToeProperty, value); }
        }
        /// <summary>
        /// Both change callbacks route here. For example, a toe pair of (-∞, 0.1) is still passed
        /// to SetAxle, because only the case where both items are negative infinity is filtered
        /// out.
        /// </summary>
        private void Update()
        {
            if (AxleType != VectorAxle.Axle.EnumAxleType.None)
            {
                if (!(double.IsNegativeInfinity(LeftRightToe.Item1) && double.IsNegativeInfinity(LeftRightToe.Item2)))
                {
                    axleBox.SetAxle(AxleType, LeftRightToe);
                }
            }
        }
    }
}
