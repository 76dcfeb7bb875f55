/*
 * Shows one measured value as text inside a border whose colour marks the limit check; both
 * properties are write-only and update the named elements at once.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CALVENIA.HomeBase.Reports.WheelAlignment
{
    public partial class ValueBox : UserControl
    {
        private static SolidColorBrush RED = new SolidColorBrush(Color.FromRgb(0xe7, 0x4c, 0x3c));
        private static SolidColorBrush GREEN = new SolidColorBrush(Color.FromRgb(0x27, 0xae, 0x60));

        public string Value
        {
            // A null value is displayed as the literal text "null".
            set => this.ValueTextBox.Text = value ?? "null";
        }

        public bool? WithinLimits
        {
            set
            {
                if (value == null) this.ValueBorder.BorderBrush = Brushes.Black;
                else this.ValueBorder.BorderBrush = (bool)value ? GREEN : RED;
            }
        }

        public ValueBox()
        {
            InitializeComponent();
        }
    }
}
