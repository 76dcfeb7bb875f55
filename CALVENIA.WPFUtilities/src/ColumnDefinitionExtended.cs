/*
 * Lets a grid column collapse and reappear through a bool Visible dependency property, which
 * defaults to true. Changing Visible re-coerces Width and MinWidth. The coerce callbacks force
 * both to zero while Visible is false and otherwise pass the set value through, so the column's
 * own width comes back when Visible returns to true.
 */
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.WPFUtilities
{
	/// <summary>
	/// A <see cref="ColumnDefinition"/> that can be hidden through its <see cref="Visible"/> property to allow for flexible layout.
	/// </summary>
	public class ColumnDefinitionExtended: ColumnDefinition
	{
		#region public bool Visible { get; set; }

		public static DependencyProperty VisibleProperty = DependencyProperty.Register(
			"Visible",
			typeof(bool),
			typeof(ColumnDefinitionExtended),
			new PropertyMetadata(
				true,
				OnVisibleChanged
			)
		);


		public bool Visible
		{
			get => (bool)GetValue(VisibleProperty);
			set => SetValue(VisibleProperty,value);
		}

		#endregion

		/// <summary>
		/// Overriding metadata for this type attaches the coerce callbacks to Width and MinWidth,
		/// with defaults of one star and 0.0.
		/// </summary>
		static ColumnDefinitionExtended()
		{
			// recalculate if Visible-flag is changed
			WidthProperty.OverrideMetadata(
				typeof(ColumnDefinitionExtended),
				new FrameworkPropertyMetadata(
					new GridLength(1,GridUnitType.Star),
					null,
					new CoerceValueCallback(CoerceWidth)
				)
			);

			// this is also done for MinWidth
			MinWidthProperty.OverrideMetadata(
				typeof(ColumnDefinitionExtended),
				new FrameworkPropertyMetadata(
					0.0,
					null,
					new CoerceValueCallback(CoerceMinWidth)
				)
			);
		}

		#region Helper methods

		public static void SetVisible(DependencyObject obj,bool nVisible)
		{
			obj.SetValue(VisibleProperty,nVisible);
		}

		public static bool GetVisible(DependencyObject obj)
		{
			return (bool)obj.GetValue(VisibleProperty);
		}

		/// <summary>
		/// Coercion runs only when a value is set, so without these calls a change to Visible alone
		/// would not resize the column.
		/// </summary>
		private static void OnVisibleChanged(
				DependencyObject obj,
				DependencyPropertyChangedEventArgs e)
		{
			obj.CoerceValue(ColumnDefinition.WidthProperty);
			obj.CoerceValue(ColumnDefinition.MinWidthProperty);
		}

		private static object CoerceWidth(DependencyObject obj,object nValue)
		{
			if ( ((ColumnDefinitionExtended)obj).Visible == false )
			{
				return new GridLength(0);
			}
			return nValue;
		}

		private static object CoerceMinWidth(DependencyObject obj,object nValue)
		{
			if ( ((ColumnDefinitionExtended)obj).Visible == false )
			{
				return 0.0;
			}
			return nValue;
		}

		#endregion
	}
}
