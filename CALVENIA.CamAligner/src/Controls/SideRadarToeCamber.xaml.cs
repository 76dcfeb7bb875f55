/*
 * Code-behind for a control that shows a horizontal and a vertical angle in two boxes. Each value
 * is a dependency property with a NaN default. Its change callback sets the box's unit from the
 * home-base configuration, then passes the formatted text and the raw number together. WPF runs
 * these callbacks only on real changes, so the boxes stay untouched until a value is set. Box
 * captions are filled from the language service each time the control becomes visible.
 */
using System.Windows;
using System.Windows.Controls;
using CALVENIA.Math;

namespace CALVENIA.CamAligner.Controls
{
	public partial class SideRadarToeCamber
	{
		#region Dependency Properties
		/// <summary>
		/// The registered name must match the HorizontalValue wrapper so that XAML bindings resolve
		/// it.
		/// </summary>
		public static readonly DependencyProperty ToeProperty = DependencyProperty.Register(
			"HorizontalValue", typeof(double), typeof(SideRadarToeCamber), new PropertyMetadata(double.NaN, RightToePropertyChanged)
		);
		#endregion

		#region Properties
		public double HorizontalValue
		{
			get => (double)GetValue(ToeProperty);
			set => SetValue(ToeProperty, value);
		}
		#endregion

		#region Event Handlers
		static void RightToePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is not SideRadarToeCamber c) return;
			// The unit is read again on every change, so a configuration change shows only once
			// the value next changes.
			c.HorizontalBox.Unit = Global.HomeBaseConfiguration.UnitTOE;
			c.HorizontalBox.SetValue(Angle.Format((double)e.NewValue, Global.HomeBaseConfiguration.UnitTOE, true), (double)e.NewValue);
		}
		#endregion

		#region Dependency Properties
		public static readonly DependencyProperty RightCamberProperty = DependencyProperty.Register(
			"VerticalValue", typeof(double), typeof(SideRadarToeCamber), new PropertyMetadata(double.NaN, RightCamberPropertyChanged)
		);
		#endregion

		#region Properties
		public double VerticalValue
		{
			get => (double)GetValue(RightCamberProperty);
			set => SetValue(RightCamberProperty, value);
		}
		#endregion

		#region Event Handlers
		static void RightCamberPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is not SideRadarToeCamber c) return;
			c.VerticalBox.Unit = Global.HomeBaseConfiguration.UnitCamber;
			c.VerticalBox.SetValue(Angle.Format((double)e.NewValue, Global.HomeBaseConfiguration.UnitCamber, true), (double)e.NewValue);
		}
		#endregion

		/// <summary>
		/// Captions are not set here. The first change to visible fills them through the handler.
		/// </summary>
		public SideRadarToeCamber()
		{
			InitializeComponent();
			IsVisibleChanged += SideRadarToeCamber_IsVisibleChanged;
		}

		private void SideRadarToeCamber_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Captions refresh only when the control turns visible, not when it is hidden.
			if ((bool)e.NewValue) UpdateTranslations();
		}

		public void UpdateTranslations()
		{
			HorizontalBox.BoxName = Global.LanguageService.Translate.CA_RadarMirrorSub_RadarHoriz;
			VerticalBox.BoxName = Global.LanguageService.Translate.CA_RadarReferenceSub_Vertical;
		}
	}
}
