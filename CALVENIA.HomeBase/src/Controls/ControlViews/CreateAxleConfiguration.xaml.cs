using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using CALVENIA.HomeBase.Controls.ControlViewModels;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Views.ViewModels;
using CALVENIA.HomeBase.Utils;
using CALVENIA.Plugins.Enums;
using System.Windows;

namespace CALVENIA.HomeBase.Controls.ControlViews
{
	/// <summary>
	/// Interaction logic for CreateAxleConfiguration.xaml
	/// </summary>
	public partial class CreateAxleConfiguration : UserControl
	{
		/// <summary>
		/// Licensed plugins are read once when the control is built; the angle-limit box checks
		/// them again each time the control becomes visible.
		/// </summary>
		readonly List<ILicensedPlugin> _plugins;

		private Style _buttonStyle = null;

		/// <summary>
		/// Members of Translate are bound at runtime through dynamic, so a misspelled text key only
		/// fails when that line runs.
		/// </summary>
		private dynamic Language = ServiceManager.Services.Service<ILanguageService>().Translate;

		#region Animations Story Boards

		private Storyboard _mouseEnterFrameOneStoryboard;
		private Storyboard _mouseLeaveFrameOneStoryboard;

		private Storyboard _mouseEnterFrameTwoStoryboard;
		private Storyboard _mouseLeaveFrameTwoStoryboard;

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="CreateAxleConfiguration"/> class.
		/// </summary>
		public CreateAxleConfiguration()
		{
			InitializeComponent();
			var pluginService = ServiceManager.Services.Service<IPluginService>();
			_plugins = pluginService.GetPluginsOfType(typeof(ILicensedPlugin), false).Cast<ILicensedPlugin>().ToList();

			_buttonStyle = TryFindResource("buttonContextMenu") as Style;

			// TryFindResource returns null for a missing key; the mouse handlers below skip a null
			// storyboard, so a missing animation is simply not played.
			_mouseEnterFrameOneStoryboard = TryFindResource("MouseEnterButtonFrontFrame") as Storyboard;
			_mouseLeaveFrameOneStoryboard = TryFindResource("MouseLeaveButtonFrontFrame") as Storyboard;

			_mouseEnterFrameTwoStoryboard = TryFindResource("MouseEnterButtonRearFrame") as Storyboard;
			_mouseLeaveFrameTwoStoryboard = TryFindResource("MouseLeaveButtonRearFrame") as Storyboard;

			Loaded += CreateAxleConfiguration_Loaded;
			IsVisibleChanged += CreateAxleConfiguration_IsVisibleChanged;
		}

		private void CreateAxleConfiguration_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Only act when the control becomes visible. Hidden, unlike Collapsed, keeps the box's
			// space in the layout.
			if ((bool)e.NewValue == false)
				return;
			AxleAngleLimitDefinitionsBox.Visibility = LicenseManager.IsFunctionalityEnabled(_plugins, PluginFunctionality.AxleAngleLimitControl) ? Visibility.Visible : Visibility.Hidden;
		}

		/// <summary>
		/// Handles the Loaded event of the CreateAxleConfiguration control.
		/// Updates the displayed borders in the background by forcing a widthc change and a refresh 
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
		private void CreateAxleConfiguration_Loaded(object sender, RoutedEventArgs e)
		{
			UpdateLayout();

			// Width is NaN when unset, meaning auto size; saving and restoring it puts that back
			// after the forced layout pass at 2000.
			var swap = Width;
			Width = 2000;
			UpdateLayout();
			Width = swap;
		}
		/// <summary>
		/// Handles the Click event of the Button control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void Button_Click(object sender, RoutedEventArgs e)
		{
			if (!(DataContext is CreateAxleConfigurationViewModel createAxle))
				return;
			if (!(sender is Button button))
				return;

			// With two frames the user picks the frame from a menu; otherwise the axle goes
			// straight to frame 1.
			if (createAxle.HasTwoFrames)
			{
				var contextMenu = new ContextMenu
				{
					Style = _buttonStyle,
					PlacementTarget = button,
				};
				// Opens the menu relative to the button, at the mouse position.
				contextMenu.PlacementRectangle = new Rect(Mouse.GetPosition(button).X, Mouse.GetPosition(button).Y, contextMenu.DesiredSize.Width, contextMenu.DesiredSize.Height);
				contextMenu.Placement = PlacementMode.Relative;

				// Expects the buttonContextMenu style to supply at least two items, front frame
				// first and rear frame second; indexing an empty item list throws.
				if (contextMenu.Items[0] is MenuItem frameOne)
					frameOne.Header = Language.Dialog_AxleCriteriaAddFrontFrame;
				if (contextMenu.Items[1] is MenuItem frameTwo)
					frameTwo.Header = Language.Dialog_AxleCriteriaAddRearFrame;


				// A new menu is built and opened on every click.
				button.ContextMenu = contextMenu;
				button.ContextMenu.IsOpen = true;
				return;
			}
			createAxle.CommandAddAxleToFrame.Execute(new object[] { button.DataContext, 1 });
		}
		/// <summary>
		/// Menu item frame one mouse enter while both axle frames are shown
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItemFrameOne_MouseEnter(object sender, MouseEventArgs e)
		{
			if (_mouseEnterFrameOneStoryboard != null)
			{
				BeginStoryboard(_mouseEnterFrameOneStoryboard);
			}
		}
		/// <summary>
		/// Menu item frame one mouse leave while both axle frames are shown
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItemFrameOne_MouseLeave(object sender, MouseEventArgs e)
		{
			if (_mouseLeaveFrameOneStoryboard != null)
			{
				BeginStoryboard(_mouseLeaveFrameOneStoryboard);
			}
		}
		/// <summary>
		/// Menu item frame two mouse enter while both axle frames are shown
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItemFrameTwo_MouseEnter(object sender, MouseEventArgs e)
		{
			if (_mouseEnterFrameTwoStoryboard != null)
			{
				BeginStoryboard(_mouseEnterFrameTwoStoryboard);
			}
		}
		/// <summary>
		/// Menu item frame two mouse leave while both axle frames are shown
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItemFrameTwo_MouseLeave(object sender, MouseEventArgs e)
		{
			if (_mouseLeaveFrameTwoStoryboard != null)
			{
				BeginStoryboard(_mouseLeaveFrameTwoStoryboard);
			}
		}
	}
}
