/*
 * Tire control that toggles between two wheel images.
 */
using System.Windows.Controls;
using System.Windows;

namespace VectorAxle {
    public partial class Tire : UserControl {
        public Tire() {
            InitializeComponent();
        }
		
		public void SetWheelColor(bool gotValues)
		{
			// The two wheels are set oppositely, so exactly one shows; Collapsed also frees the
			// hidden one's layout space.
			WheelWithValues.Visibility = gotValues ? Visibility.Visible : Visibility.Collapsed;
			StandardWheel.Visibility = gotValues ? Visibility.Collapsed : Visibility.Visible;
		}
	}
}
