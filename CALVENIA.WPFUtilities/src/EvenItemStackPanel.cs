/*
 * Gives every child an equal share of the panel's length along its orientation. Measuring divides
 * the available width or height by the child count. If that length is unbounded, it reports the
 * largest child times the count. Arranging divides the final size the same way and places the
 * slots end to end.
 */
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.WPFUtilities
{
	public class EvenItemStackPanel :StackPanel
	{
		protected override Size MeasureOverride(Size constraint)
		{
			var s = new Size();

			// When both dimensions are unbounded, each child measures freely and the widths and
			// heights are both summed, not only the ones along the stacking axis.
			if ( System.Double.IsPositiveInfinity(constraint.Width) && System.Double.IsPositiveInfinity(constraint.Height) )
			{
				foreach ( UIElement child in this.InternalChildren )
				{
					child.Measure(new Size(System.Double.PositiveInfinity,System.Double.PositiveInfinity));
					s.Width += child.DesiredSize.Width;
					s.Height += child.DesiredSize.Height;
				}
			}
			else
			{
				if ( this.Orientation == Orientation.Horizontal )
				{
					if ( this.InternalChildren.Count > 0 )
					{
						// With a width of 300 and 3 children, each slot is 100 wide; the reported
						// height is that of the last child measured, not the tallest.
						s.Width = constraint.Width / this.InternalChildren.Count;
						double widest = 0;
						foreach ( UIElement child in this.InternalChildren )
						{
							child.Measure(new Size(s.Width,System.Double.IsPositiveInfinity(constraint.Height) ? System.Double.PositiveInfinity : constraint.Height));
							s.Height = child.DesiredSize.Height;
							widest = System.Math.Max(widest,child.DesiredSize.Width);
						}
						// Here only the width is unbounded, so the divided width stays infinite
						// and is replaced by the widest child times the count: widest 80 with 3
						// children gives 240.
						if ( System.Double.IsPositiveInfinity(s.Width) )
							s.Width = widest * this.InternalChildren.Count;
					}
				}
				if ( this.Orientation == Orientation.Vertical )
				{
					if ( this.InternalChildren.Count > 0 )
					{
						s.Height = constraint.Height / this.InternalChildren.Count;
						double tallest = 0;
						foreach ( UIElement child in this.InternalChildren )
						{
							child.Measure(new Size(System.Double.IsPositiveInfinity(constraint.Width) ? System.Double.PositiveInfinity : constraint.Width,s.Height));
							s.Width = child.DesiredSize.Width;
							tallest = System.Math.Max(tallest,child.DesiredSize.Height);
						}
						if ( System.Double.IsPositiveInfinity(s.Height) )
							s.Height = tallest * this.InternalChildren.Count;
					}
				}
			}
			return s;
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			var p = new Point();

			double w = finalSize.Width;
			double h = finalSize.Height;
			if ( InternalChildren.Count > 0 )
			{
				w = finalSize.Width / InternalChildren.Count;
				h = finalSize.Height / InternalChildren.Count;
			}

			if ( this.Orientation == Orientation.Horizontal )
			{
				foreach ( UIElement child in InternalChildren )
				{
					// These are local values, so they replace any MaxWidth or MaxHeight the child
					// had and stay after the arrange pass. The vertical branch caps only
					// MaxHeight.
					child.SetValue(MaxWidthProperty,w);
					child.SetValue(MaxHeightProperty,finalSize.Height);
					child.Arrange(new Rect(p,new Size(w,finalSize.Height)));
					p.X += w;
				}
			}
			if ( this.Orientation == Orientation.Vertical )
			{
				foreach ( UIElement child in InternalChildren )
				{
					child.SetValue(MaxHeightProperty,h);
					child.Arrange(new Rect(p,new Size(finalSize.Width,h)));
					p.Y += h;
				}
			}

			return finalSize;
		}
	}
}
