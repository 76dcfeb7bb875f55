/*
 * Shows left and right toe readings by rotating one wheel element per side about its centre, with
 * readings clamped to ±20 degrees and the right side negated to mirror the left. Each call
 * replaces the previous transform.
 */
using CALVENIA.HomeBase;
using System;
using System.Windows.Controls;
using System.Windows.Media;

namespace VectorAxle
{
	/// <summary>
	/// Interaction logic for TAG.xaml
	/// </summary>
	public partial class TAG : UserControl
	{
		public TAG()
		{
			this.InitializeComponent();
		}

		public void SetLeftToeRotation(double value)
		{
			// NaN or values at or below -1000 leave the wheel as drawn.
			if (value <= -1000 || double.IsNaN(value)) return;
			else
			{
				if (Math.Abs(value) > 20)
				{
					if (value > 0) value = 20.0;
					else value = -20.0;
				}
				RotateTransform rotateTransform1 = new RotateTransform(+value * 1);
				this.wheel_L.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
				this.wheel_L.RenderTransform = rotateTransform1;
			}
		}
		public void SetRightToeRotation(double value)
		{
			if (value <= -1000 || double.IsNaN(value)) return;
			else
			{
				if (Math.Abs(value) > 20)
				{
					if (value > 0) value = 20.0;
					else value = -20.0;
				}
				// A right reading of 5 draws as -5 degrees.
				RotateTransform rotateTransform1 = new RotateTransform(-1 * value);
				this.wheel_R.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
				this.wheel_R.RenderTransform = rotateTransform1;
			}
		}
	}
}
