/*
 * Shows toe and out-of-square readings by rotating wheel elements, or the whole control, about
 * their centres. Each call replaces the previous transform, and right-side angles are negated so
 * both sides mirror.
 */
using CALVENIA.HomeBase;
using System;
using System.Windows.Controls;
using System.Windows.Media;

namespace VectorAxle
{
	/// <summary>
	/// Interaction logic for NonSteeringDr.xaml
	/// </summary>
	public partial class NonSteeringDr : UserControl
	{
		public NonSteeringDr()
		{
			this.InitializeComponent();
		}

		public void SetLeftToeRotation(double value)
        {
			// Clamps to ±10 before doubling, so the drawn angle stays within ±20 degrees; 15 draws
			// as 20.
			if (Math.Abs(value) > 10) value = value > 0 ? 10 : -10;
			RotateTransform rotateTransform1 = new RotateTransform(+value * 2);
			this.wheel_L2.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
			// Both left wheels share one transform so they turn together.
			this.wheel_L2.RenderTransform = rotateTransform1;
			this.wheel_L1.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
			this.wheel_L1.RenderTransform = rotateTransform1;
        }
        public void SetRightToeRotation(double value)
        {
			if (Math.Abs(value) > 10) value = value > 0 ? 10 : -10;
			RotateTransform rotateTransform1 = new RotateTransform(-1 * value * 2);
			this.wheel_R2.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
			this.wheel_R2.RenderTransform = rotateTransform1;
			this.wheel_R1.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
			this.wheel_R1.RenderTransform = rotateTransform1;
        }
        public void SetOutOfSquareRotation(double value)
		{
			// Values at or below -1000 and NaN keep the current rotation.
			if (value <= -1000 || double.IsNaN(value)) return;
			else
			{
				if (Math.Abs(value) > 5)
				{
					if (value > 0) value = 5.0;
					else value = -5.0;
				}
				// Turns the whole control by the negated clamped value; 8 draws as -5 degrees.
				RotateTransform rotateTransform1 = new RotateTransform(-1 * value);
				this.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
				this.RenderTransform = rotateTransform1;
				this.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
				this.RenderTransform = rotateTransform1;

			}
		}
	}
}
