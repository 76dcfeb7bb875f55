/*
 * Drives a steering-axle control. The two toe setters turn the wheel_L and wheel_R images about
 * their centres, clamped to ±20 degrees. RightSteer, Scale and Offset rebuild a
 * translate-then-scale transform on axel. RightSteer also swaps which wheel each toe setter turns
 * and flips its sign, and it mirrors the axle by negating the X scale. The constructor does not
 * call UpdateTransform, so the axle transform applies only once one of those properties is set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;
using CALVENIA.WPFUtilities;
using System.Runtime.CompilerServices;

namespace VectorAxle
{
	/// <summary>
	/// This displays independent steering dynamically
	/// </summary>
	public partial class IndependentSteering : UserControl
	{
		/// <summary>
		/// Read through Scale in UpdateTransform, where Item1 is the X factor and is negated when
		/// RightSteer is true.
		/// </summary>
		private (double, double) _scale = (0.99, 0.9);   // values between 0 and 1
		private (int, int) _offset = (-18, -43);         // x, y Offset values
		/// <summary>
		/// Fades from opaque to transparent in 4 seconds and back, so one full blink takes 8
		/// seconds and repeats forever.
		/// </summary>
		private readonly DoubleAnimation _da;
		bool _rightSteer;

		/// <summary>
		/// Default C'tor
		/// </summary>
		public IndependentSteering()
		{
			InitializeComponent();
			this._da = new DoubleAnimation()
			{
				From = 1,
				To = 0,
				Duration = TimeSpan.FromSeconds(4),
				AutoReverse = true,
				RepeatBehavior = RepeatBehavior.Forever,
			};
		}

		/// <summary>
		/// Shows the steering holder
		/// </summary>
		/// <param name="show">Whether to show or not</param>
		public void ShowSteeringHolder(bool show)
		{
			if (show)
			{
				this.SteeringholderImage.Visibility = System.Windows.Visibility.Visible;
				// Restarts the shared fade on the holder image each time it is shown.
				this.SteeringholderImage.BeginAnimation(UIElement.OpacityProperty, this._da);
			}
			else
			{
				this.SteeringholderImage.Visibility = System.Windows.Visibility.Hidden;
			}

			// Left right does not change the image (at least for now)
			this.SteeringholderImage.Source = ResourceHelper.LoadBitmapFromResource("Images/Steeringholder.png");
		}

		public void SetLeftToeRotation(double value)
		{
			// Readings at or below -1000 and NaN are ignored, so the wheel keeps its last angle.
			if (value <= -1000d || double.IsNaN(value))
				return;
			
			// Clamps to ±20 degrees: 35 becomes 20, -25 becomes -20, and 12 stays 12.
			if (
	            (Math.Abs(value) > 20d)
	            )
                {
                if (value > 0d)
                {
                    value = 20d;
                }
				else
				{
                    value = -20d;
                }

            }

			// With right steer, the left toe drives wheel_R with its sign flipped.
			// SetRightToeRotation uses the opposite pairing, so the two setters always turn
			// different wheels.
			if (this._rightSteer)
			{
                this.wheel_R.RenderTransformOrigin = new Point(0.5, 0.5);
                RotateTransform side_half = new RotateTransform(-1d * value)
                {
                };
                this.wheel_R.RenderTransform = side_half;

				
				return;
			}
			else
			{
				this.wheel_L.RenderTransformOrigin = new Point(0.5, 0.5);
				RotateTransform side_half = new RotateTransform(+1 * value)
				{
				};
				this.wheel_L.RenderTransform = side_half;
			}
			
		}

		public void SetRightToeRotation(double value)
		{
            // Same ignore and clamp rules as SetLeftToeRotation.
            if (value <= -1000d || double.IsNaN(value))
                return;

            if (
                (Math.Abs(value) > 20d)
                )
            {
                if (value > 0d)
                {
                    value = 20d;
                }
                else
                {
                    value = -20d;
                }

            }

            if (this._rightSteer)
			{
				this.wheel_L.RenderTransformOrigin = new Point(0.5, 0.5);
				RotateTransform side_half = new RotateTransform(+1 * value)
				{
				};
				this.wheel_L.RenderTransform = side_half;
				return;

			}
			else
			{

				this.wheel_R.RenderTransformOrigin = new Point(0.5, 0.5);
                RotateTransform side_half = new RotateTransform(-1 * value)
                {
                };
                this.wheel_R.RenderTransform = side_half;
            }
			
		}

		/// <summary>
		/// Whether this is rightSteer or not
		/// </summary>
		public bool RightSteer
		{
			get => this._rightSteer;
			set
			{
				this._rightSteer = value;
				this.UpdateTransform();
			}
		}

		/// <summary>
		/// Updates the transform for the canvas
		/// </summary>
		private void UpdateTransform()
		{
			this.axel.RenderTransformOrigin = new Point(0.5, 0.5);
			// Children apply in order, so the offset is scaled after it is applied. With the
			// defaults and RightSteer true, (-18, -43) becomes (17.82, -38.7) about the centre
			// origin.
			TranslateTransform translation = new TranslateTransform(Offset.Item1, Offset.Item2);
			ScaleTransform scale = new ScaleTransform(this._rightSteer ? -this.Scale.Item1 : this.Scale.Item1, this.Scale.Item2);
			TransformGroup trans = new TransformGroup()
			{
				Children =
				{
					translation,
					scale
				}
			};

			this.axel.RenderTransform = trans;
		}

		public (double, double) Scale
		{
			get => this._scale;
			set
			{
				this._scale = value;
				this.UpdateTransform();
			}
		}

		/// <summary>
		/// Setting Offset, Scale or RightSteer rebuilds the whole transform group from scratch.
		/// </summary>
		public (int, int) Offset
		{
			get => this._offset;
			set
			{
				this._offset = value;
				this.UpdateTransform();
			}
		}
	}
}
