/*
 * Stacks children vertically and sizes them so about ItemsToShow rows fit in the viewport of the
 * ScrollViewer that holds the panel's ItemsPresenter. With ItemsToShow at 0, it uses the base
 * Panel measure and arrange. Arranging derives a row height from the viewport and works out one
 * width and height. That size, as computed for the last child, is then set on every child.
 */
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.WPFUtilities
{
	/// <summary>
	/// Sets fixed size for <see cref="Panel"/> being used in <see cref="VectorAxleControl"/>.
	/// </summary>
	/// <remarks>
	/// Addresses the <see cref="ItemsControl.ItemsPanel"/> property of <see cref="VectorAxleControl"/>.
	/// </remarks>
	public class FixedVectorAxleItemSizePanel: Panel
	{
		public static readonly DependencyProperty ItemsToShowProperty = DependencyProperty.Register("ItemsToShow",typeof(int),typeof(FixedVectorAxleItemSizePanel),new PropertyMetadata(0));

		public int ItemsToShow
		{
			get => (int)GetValue(ItemsToShowProperty);
			set => SetValue(ItemsToShowProperty,value);
		}

		protected override Size MeasureOverride(Size constraint)
		{
			int internalCounter = 0;

			if ( ItemsToShow == 0 ) return base.MeasureOverride(constraint);

			var s = new Size();
			foreach ( UIElement child in InternalChildren )
			{
				child.Measure(new Size(constraint.Width,System.Double.IsPositiveInfinity(constraint.Height) ? System.Double.PositiveInfinity : constraint.Height));
				s.Height += child.DesiredSize.Height;
				// The reported width is that of the last child measured, not the widest.
				s.Width = child.DesiredSize.Width;
				internalCounter++;
			}

			return s;
		}

		protected override Size ArrangeOverride(Size arrangeBounds)
		{
			var s = new Size();
			var p = new Point();

			if ( ItemsToShow == 0 ) return base.ArrangeOverride(arrangeBounds);

			// Without an ItemsPresenter parent inside a ScrollViewer there is no viewport to
			// divide, so the bounds are returned and no child is arranged.
			if ( !(VisualParent is ItemsPresenter) )
			{
				return arrangeBounds;
			}

			if ( !((VisualParent as ItemsPresenter).Parent is ScrollViewer scrollViewer) )
			{
				return arrangeBounds;
			}

			// With a viewport of 400 and ItemsToShow 4, rows are 100; with 6 children in 500 of
			// height, 600 exceeds 500, so h becomes 500/6, about 83.3.
			double h = (scrollViewer.ViewportHeight / ItemsToShow);

			if ( (h * InternalChildren.Count) > arrangeBounds.Height )
			{
				h = (arrangeBounds.Height / InternalChildren.Count);
			}

			// With fewer children than ItemsToShow, rows take the bounds height divided by
			// ItemsToShow, replacing the result above.
			if ( InternalChildren.Count < ItemsToShow )
			{
				h = (arrangeBounds.Height / ItemsToShow);
			}

			double y = 0;
			double x = 0;

			foreach ( UIElement child in InternalChildren )
			{
				y = child.DesiredSize.Height;
				x = child.DesiredSize.Width;

				// A child taller than a row is shrunk to the row height, with a width of twice
				// that.
				if ( child.DesiredSize.Height > h )
				{
					y = h;
					x = (h * 2);
				}

				// try to use one axle:wheel line per row
				if ( (child.DesiredSize.Height > h) && ((y * 2.25) > arrangeBounds.Width) && ((y * 2.25) > arrangeBounds.Width) )
				{
					y = (arrangeBounds.Width / 2);
					x = (arrangeBounds.Width);

					if ( y > h )
					{
						y = h;
						x = (h * 2);
					}
				}

				// A shorter child whose height times 2.25 fits across the bounds gets half the
				// bounds width as height and the full width, again capped to h and 2h.
				if ( (child.DesiredSize.Height < h) && ((child.DesiredSize.Height * 2.25) < arrangeBounds.Width) && ((y * 2.25) < arrangeBounds.Width) )
				{
					y = (arrangeBounds.Width / 2);
					x = (arrangeBounds.Width);

					if ( y > h )
					{
						y = h;
						x = (h * 2);
					}
				}
			}

			foreach ( UIElement child in InternalChildren )
			{
				// Width and Height are set as local values, so every child ends up the same size.
				child.SetValue(FrameworkElement.HeightProperty,y);
				child.SetValue(FrameworkElement.WidthProperty,x);
				child.Arrange(new Rect(p,new Size(x,y)));
				p.Y += y;
			}

			s.Width = arrangeBounds.Width;
			s.Height = arrangeBounds.Height;

			return s;
		}
	}
}
