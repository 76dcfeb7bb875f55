/*
 * Displays one text value inside a border whose colour marks a limit check: green when inside the
 * limits, red when outside, black when no check applies. Both properties are write-only and change
 * the named elements at once.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CALVENIA.WheelAlignmentReport
{
    /// <summary>
    /// Interaction logic for ValueBox.xaml
    /// </summary>
    public partial class ValueBox : UserControl
    {
        private static SolidColorBrush RED = new SolidColorBrush(Color.FromRgb(231, 76, 60));
        private static SolidColorBrush GREEN = new SolidColorBrush(Color.FromRgb(39, 174, 96));

        public ValueBox()
        {
            InitializeComponent();
        }

        
        public string Value
        {
            // A null value is shown as the literal text null.
            set => ValueTextBox.Text = value ?? "null";
        }

        public bool? WithinLimits
        {
            set
            {
                if (value == null)
                {
                    ValueBorder.BorderBrush = Brushes.Black;
                }
                else
                {
                    ValueBorder.BorderBrush = value ?? false ? GREEN : RED;
                }
            }

        }


    }
}
