using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;

namespace CALVENIA.itrack2.Views;

/// <summary>
/// Base class for the itracking views <see cref="CALVENIA.itrack2.MainWindow"/>, <see cref="CALVENIA.itrack2.CameraDisplayWindow"/>. <br/>
/// Provides the basic structure of a full-screen itrack window: A battery display at the bottom of the screen present in the main screen,
/// a tool bar at the top of the screen and a central display area (camera image, result list).
/// </summary>
/// <remarks>Initializes a new instance of the itracking view by initializing the settings from the HomeBase configuration
/// and registering the UI updating event.</remarks>
[ContentProperty(nameof(MainContent))]
public class ViewBase : Control
{
	// The template is the default style in Themes/Generic.xaml.
	static ViewBase() => DefaultStyleKeyProperty.OverrideMetadata(typeof(ViewBase), new FrameworkPropertyMetadata(typeof(ViewBase)));

	/// <summary>
	/// Here `{Binding RelativeSource=RelativeSource Self,Path=MeasureMode}` should be written in xaml when this control is instantiated<br/>
	/// this is because Measure_Mode is par of the Control hierarchy.
	/// </summary>
	public static readonly DependencyProperty MeasureModeProperty = DependencyProperty.Register(name: nameof(MeasureMode),
		propertyType: typeof(Global.MeasurementMode),
		ownerType   : typeof(ViewBase),
		typeMetadata: new FrameworkPropertyMetadata(Global.MeasurementMode.Before_Adjustement,
			FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
			MeasureModePropertyChanged));

	/// <summary>
	/// When true, the battery controls on the Main Window will be visible.
	/// </summary>
	public static readonly DependencyProperty ShowBatteryProperty = DependencyProperty.Register(name: nameof(ShowBattery),
		propertyType: typeof(bool),
		ownerType   : typeof(ViewBase),
		typeMetadata: new PropertyMetadata(false, ShowBatteryPropertyChanged));

	/// <summary>
	/// When this DependencyProperty is true the before_after measurement marker will be visible in the windows.
	/// </summary>
	public static readonly DependencyProperty ShowBeforeAfterProperty = DependencyProperty.Register(name: nameof(ShowBeforeAfter),
		propertyType: typeof(bool),
		ownerType   : typeof(ViewBase),
		typeMetadata: new PropertyMetadata(false, ShowBeforeAfterPropertyChanged));

	/// <summary>
	/// Content to render in the main part of the screen
	/// </summary>
	public static readonly DependencyProperty MainContentProperty = DependencyProperty.Register(name: nameof(MainContent),
		propertyType: typeof(object), ownerType: typeof(ViewBase), typeMetadata: new PropertyMetadata(default(object)));

	/// <summary>
	/// Content to render in the top tool bar region of the device
	/// </summary>
	public static readonly DependencyProperty ToolBarProperty = DependencyProperty.Register(name: nameof(ToolBar),
		propertyType: typeof(object), ownerType: typeof(ViewBase), typeMetadata: new PropertyMetadata(default(object)));

	/// <summary>
	/// Battery One Display. Visibility controlled by <see cref="ShowBatteryProperty"/>
	/// </summary>
	public static readonly DependencyProperty Battery1Property = DependencyProperty.Register(name: nameof(Battery1),
		propertyType: typeof(object), ownerType: typeof(ViewBase), typeMetadata: new PropertyMetadata(default(object)));

	/// <summary>
	/// Battery Two Display. Visibility controlled by <see cref="ShowBatteryProperty"/>
	/// </summary>
	public static readonly DependencyProperty Battery2Property = DependencyProperty.Register(name: nameof(Battery2),
		propertyType: typeof(object), ownerType: typeof(ViewBase), typeMetadata: new PropertyMetadata(default(object)));

	public static readonly DependencyProperty Offset1Property = DependencyProperty.Register(name: nameof(Offset1),
		propertyType: typeof(object), ownerType: typeof(ViewBase), typeMetadata: new PropertyMetadata(default(object)));

	public static readonly DependencyProperty MeasuremodeContentProperty = DependencyProperty.Register(name: nameof(MeasuremodeContent),
		propertyType: typeof(MeasurementModeControl), ownerType: typeof(ViewBase), typeMetadata: new PropertyMetadata(default(object)));

	public static readonly DependencyProperty MeasureModeHeightProperty = DependencyProperty.Register(name: nameof(MeasureModeHeight), propertyType: typeof(GridLength), ownerType: typeof(ViewBase), typeMetadata: new PropertyMetadata(default(GridLength)));

	public static readonly DependencyProperty BatteryHeightProperty = DependencyProperty.Register(name: nameof(BatteryHeight),
		propertyType: typeof(object), ownerType: typeof(ViewBase), typeMetadata: new PropertyMetadata(default(object)));

	/// <summary>
	/// Starts with the battery row, the marker row and the offset display hidden. A dependency
	/// property left at its default raises no change callback, so the hidden layout has to be
	/// applied here.
	/// </summary>
	public ViewBase()
	{
		SetShowBattery(false);
		SetShowBeforeAfter(false);
		// Offset1 is still null here, so this hides nothing. The offset display is first built
		// when the battery area is shown or the setting changes.
		SetShowOffsetTool(false);

		// Ensure any changes to CentreLineTool will update this view.
		Global.ConfigurationService.ConfigurationChanged += ConfigurationService_ConfigurationChanged;
	}
	/// <summary>
	/// e carries the name of the changed setting. Only the centre-line tool setting is acted on.
	/// </summary>
	private void ConfigurationService_ConfigurationChanged(object? sender, string e)
	{
		if (e.Equals(nameof(Global.HomeBaseConfiguration.Equipment.CentreLineTool)))
			SetShowOffsetTool(Global.HomeBaseConfiguration.Equipment.CentreLineTool);
	}

	/// <summary>
	/// Copies the mode picked in the marker back into MeasureMode. Setting an equal value raises no
	/// change, so this and MeasureModePropertyChanged do not loop.
	/// </summary>
	private void MeasureModeEvent(object? sender, EventArgs e)
	{
		if (sender is MeasurementModeControl control)
			MeasureMode = control.MeasureMode;
	}

	public Global.MeasurementMode MeasureMode { get => (Global.MeasurementMode)GetValue(MeasureModeProperty); set => SetValue(MeasureModeProperty, value); }
	/// <summary>
	/// Pushes the new mode to the marker. Until SetShowBeforeAfter(true) has created the marker,
	/// there is nothing to update.
	/// </summary>
	private static void MeasureModePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		if (d is not ViewBase control || control.MeasuremodeContent == null)
			return;
		// Invoke runs the assignment on the view's dispatcher and waits for it to finish.
		control.Dispatcher.Invoke(() => control.MeasuremodeContent!.MeasureMode = (Global.MeasurementMode)e.NewValue);
	}

	///
	/// Show / Hide Battery Display at bottom of screen
	///
	public bool ShowBattery { get => (bool)GetValue(ShowBatteryProperty); set => SetValue(ShowBatteryProperty, value); }

	private static void ShowBatteryPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		if (d is ViewBase view)
			view.SetShowBattery((bool)e.NewValue);
	}

	/// <summary>
	/// Each show builds a new control bound to the global centre-line status and replaces the old
	/// one. Hiding keeps the existing control.
	/// </summary>
	private void SetShowOffsetTool(bool show)
	{
		if (show)
		{
			Offset1 = new CentreLineToolControl { DataContext = Global.CentreLineToolStatus, Visibility = Visibility.Visible };
		}
		else if (Offset1 != null)
		{
			// Hidden keeps the control's layout space, unlike Collapsed.
			Offset1.Visibility = Visibility.Hidden;
		}
	}

	/// <summary>
	/// With no argument, the current ShowBattery value decides. The battery controls are built once
	/// and reused. Hiding only shrinks the row to zero height.
	/// </summary>
	private void SetShowBattery(bool? showBattery = null)
	{
		if (showBattery ?? ShowBattery)
		{
			if (Battery1 == null)
			{
				// Global.JbcStatus needs at least two entries, because index 0 and index 1 feed
				// the two displays.
				Battery1 = new BatteryControl { DataContext = Global.JbcStatus[0], Padding = new Thickness(0, 0, 20, 0) };
			}

			if (Battery2 == null)
			{
				Battery2 = new BatteryControl { DataContext = Global.JbcStatus[1], Padding = new Thickness(0, 0, 20, 0) };
			}
			BatteryHeight = new GridLength(0.3, GridUnitType.Star);
			// Each time the battery area is shown, the offset display is rebuilt or hidden to
			// match the current configuration.
			SetShowOffsetTool(Global.HomeBaseConfiguration.Equipment.CentreLineTool);
		}
		else
			BatteryHeight = new GridLength(0);
	}

	#region BeforeAfter
	/// <summary>
	/// Show / Hide the before/after measurement marker
	/// </summary>
	public bool ShowBeforeAfter { get => (bool)GetValue(ShowBeforeAfterProperty); set => SetValue(ShowBeforeAfterProperty, value); }

	private static void ShowBeforeAfterPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		if (d is ViewBase view)
			view.SetShowBeforeAfter((bool)e.NewValue);
	}

	/// <summary>
	/// The marker is created once and kept. Later calls only change the row height.
	/// </summary>
	public void SetShowBeforeAfter(bool show)
	{
		if (show)
		{
			if (MeasuremodeContent == null)
			{
				MeasuremodeContent = new MeasurementModeControl();
				// Notify when Measure_Mode has changed.
				var dpd = DependencyPropertyDescriptor.FromProperty(MeasurementModeControl.MeasureModeProperty, typeof(MeasurementModeControl));
				// Subscribed only when the marker is created, so repeated show calls never attach
				// MeasureModeEvent twice.
				dpd.AddValueChanged(MeasuremodeContent, MeasureModeEvent);
			}
			MeasureModeHeight = new GridLength(0.4, GridUnitType.Star);
		}
		else
			MeasureModeHeight = new GridLength(0);
	}
	#endregion

	public UIElement MainContent { get => (UIElement)GetValue(MainContentProperty); set => SetValue(MainContentProperty, value); }
	public ContentControl ToolBar { get => (ContentControl)GetValue(ToolBarProperty); set => SetValue(ToolBarProperty, value); }
	public ContentControl Battery1 { get => (ContentControl)GetValue(Battery1Property); set => SetValue(Battery1Property, value); }
	public ContentControl Battery2 { get => (ContentControl)GetValue(Battery2Property); set => SetValue(Battery2Property, value); }
	public ContentControl Offset1 { get => (ContentControl)GetValue(Offset1Property); set => SetValue(Offset1Property, value); }
	public MeasurementModeControl MeasuremodeContent { get => (MeasurementModeControl)GetValue(MeasuremodeContentProperty); set => SetValue(MeasuremodeContentProperty, value); }
	public GridLength MeasureModeHeight { get => (GridLength)GetValue(MeasureModeHeightProperty); set => SetValue(MeasureModeHeightProperty, value); }
	public GridLength BatteryHeight { get => (GridLength)GetValue(BatteryHeightProperty); set => SetValue(BatteryHeightProperty, value); }
}
