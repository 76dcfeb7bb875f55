/*
 * A WPF user control that holds a minimum and a maximum angle. SetValue stores both raw values and
 * shows them formatted in the MinValue and MaxValue labels in the given unit. GetValue hands back
 * either stored value. Both start as NaN.
 */
using CALVENIA.Math;
using System.Windows;
using System.Windows.Controls;

namespace VectorAxle
{
    /// <summary>
    /// Interaction logic for LimitBoxes.xaml
    /// </summary>
    public partial class LimitBoxes : UserControl
    {
        private double _valueMin = double.NaN;
        private double _valueMax = double.NaN;

        /// <summary>
        /// Passing true returns the minimum; false returns the maximum.
        /// </summary>
        public double GetValue(bool min)
        {
            if (min)
                return _valueMin;

            return _valueMax;
        }

        /// <summary>
        /// GetValue returns the stored doubles, not the label text.
        /// </summary>
        public void SetValue(double minValue, double maxValue, AngleUnit unit)
        {
            _valueMin = minValue;
            MinValue.Content = Angle.Format(minValue, unit, false);
            _valueMax = maxValue;
            MaxValue.Content = Angle.Format(maxValue, unit, false);
        }


        public enum EnumAxleType
        {
            PrimarySteering,
            SecondarySteering,
            NonSteering,
            TagAxle,
            IndependentPrimarySteering,
            IndependentSecondarySteering,
            IndependentNonSteering,
            IndependentTagAxle,
            /// <summary>
            /// This member's value is 8, the count of the members above it.
            /// </summary>
            NumberOfEnumAxleType
        }

        public enum EnumLimitType
        {
            None,
            Equal,
            Over,
            Under
        }
        public LimitBoxes()
        {
            InitializeComponent();

            // With both limits at NaN, GetValue returns NaN until a caller sets real limits.
            SetValue(double.NaN, double.NaN, AngleUnit.Degree);
            SetValue(double.NaN, double.NaN, AngleUnit.Degree);
        }


    }
}
