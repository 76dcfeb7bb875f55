/*
 * A row of the axle list: an axle drawing of a stored type with eight labels for left toe, right
 * toe, total toe and out-of-square, each before and after. Every setter picks the before or after
 * label by its flag, formats the value with Angle.Format and hands both to Show. Show writes the
 * text and changes the colour only when one is given.
 */
using System.Windows.Controls;
using System.Windows.Media;
using CALVENIA.Math;

namespace VectorAxle
{
    /// <summary>
    /// One axle drawing of a stored axle type with its toe, total toe and out-of-square texts, before and after
    /// (a row of VectorAxleList.AxleListWithValues).
    /// </summary>
    public partial class AxleWithValues : UserControl
    {
        public AxleWithValues(int type)
        {
            InitializeComponent();
            // The int is cast straight to Axle.EnumAxleType, so callers pass that enum's
            // underlying number.
            axle.AxleType = (Axle.EnumAxleType)type;
        }

        /// <summary>
        /// The drawing reads Driven when it is built, so setting it builds the drawing again.
        /// </summary>
        public bool Driven
        {
            get => axle.Driven;
            set
            {
                axle.Driven = value;
                axle.SetAxle(axle.AxleType, (double.NaN, double.NaN));
            }
        }

        public void SetRightSteer(bool rightSteer) => axle.RightSteer = rightSteer;

        public void SetLeftToe(bool before, double value, AngleUnit unit) => Show(before ? LeftToeBefore : LeftToeAfter, Angle.Format(value, unit), null);

        public void SetRightToe(bool before, double value, AngleUnit unit) => Show(before ? RightToeBefore : RightToeAfter, Angle.Format(value, unit), null);

        /// <summary>
        /// Total toe is formatted here with a null unit instead of an AngleUnit, while its coloured
        /// overload below takes a unit like the others.
        /// </summary>
        public void SetTotalToe(bool before, double value) => Show(before ? TotalToeBefore : TotalToeAfter, Angle.Format(value, null), null);

        public void SetOutOfSquare(bool before, double value, AngleUnit unit) => Show(before ? OutOfSquareBefore : OutOfSquareAfter, Angle.Format(value, unit), null);

        /// <summary>
        /// The coloured overloads also replace the label's Foreground; the plain ones leave
        /// whatever colour the label had.
        /// </summary>
        public void SetLeftToe(bool before, double value, AngleUnit unit, Color textColor) => Show(before ? LeftToeBefore : LeftToeAfter, Angle.Format(value, unit), textColor);

        public void SetRightToe(bool before, double value, AngleUnit unit, Color textColor) => Show(before ? RightToeBefore : RightToeAfter, Angle.Format(value, unit), textColor);

        public void SetTotalToe(bool before, double value, AngleUnit unit, Color textColor) => Show(before ? TotalToeBefore : TotalToeAfter, Angle.Format(value, unit), textColor);

        public void SetOutOfSquare(bool before, double value, AngleUnit unit, Color textColor) => Show(before ? OutOfSquareBefore : OutOfSquareAfter, Angle.Format(value, unit), textColor);

        private static void Show(Label label, string text, Color? textColor)
        {
            label.Content = text;
            // Without a colour the old Foreground stays, so a label coloured by one call keeps
            // that colour after a later plain call.
            if (textColor.HasValue)
                label.Foreground = new SolidColorBrush(textColor.Value);
        }
    }
}
