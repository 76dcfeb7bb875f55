/*
 * Code-behind for a frame configuration view that moves draggable axle items up and down as their
 * thumb is dragged. Thumb_DragDelta acts only when the DataContext is a
 * DefinitionFrameConfigurationViewModel with a non-null FrameConfigurationViewModel and the thumb
 * is bound to a DragObject. It marks that object as the selected drag axle, then runs three steps
 * in order: a bounded move, a throat check that sets the cursor, and a direction flag.
 */
using System.Windows.Input;
using CALVENIA.HomeBase.Controls.ControlViewModels;
using System.Windows.Controls;
using CALVENIA.HomeBase.Controls.DataTemplateSelectors;
using CALVENIA.HomeBase.Views.ViewModels;

namespace CALVENIA.HomeBase.Controls.ControlViews
{
	/// <summary>
	/// Interaction logic for NewOrderSelectFrameConfiguration.xaml
	/// </summary>
	public partial class NewOrderSelectFrameConfiguration : UserControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NewOrderSelectFrameConfiguration"/> class.
		/// </summary>
		public NewOrderSelectFrameConfiguration()
		{
			InitializeComponent();
		}

		private void Thumb_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
		{
			if ((DataContext is DefinitionFrameConfigurationViewModel) &&
				(sender is System.Windows.Controls.Primitives.Thumb drag))
			{
				var dataContext = DataContext as DefinitionFrameConfigurationViewModel;

				var frameConfiguration = dataContext.FrameConfigurationViewModel;
				if (frameConfiguration == null)
					return;

				if (drag.DataContext is DragObject dragObj)
				{
					frameConfiguration.SelectedDragAxle = dragObj;

					// Order matters: this step may already have added the change to YOffset, and
					// the next step reads YOffset plus the change again to set
					// SelectedDragAxleDistance.
					CheckDragObjectInsideFrame(frameConfiguration, dragObj, e.VerticalChange);
					CheckFrameMemberOverThroatChangeCursor(frameConfiguration, drag, e.VerticalChange);
					CheckMovingDirection(frameConfiguration, e.VerticalChange);
				}
			}
		}

		private void CheckMovingDirection(FrameConfigurationViewModel frameConfiguration, double verticalChange)
		{
			// A zero change counts as moving down.
			frameConfiguration.DragObjectMovingDown = verticalChange >= 0;
		}

		private void CheckFrameMemberOverThroatChangeCursor(FrameConfigurationViewModel frameConfiguration, System.Windows.Controls.Primitives.Thumb thumb, double verticalChange)
		{
			frameConfiguration.SelectedDragAxleDistance = ((DragObject)thumb.DataContext).YOffset + verticalChange;
			// The cursor shows "No" while the item is over the throat, and the normal arrow
			// otherwise.
			thumb.Cursor = frameConfiguration.IsOverThroat ? Cursors.No : Cursors.Arrow;
		}

		private void CheckDragObjectInsideFrame(FrameConfigurationViewModel frameConfiguration, DragObject dragObj, double verticalChange)
		{
			// Check for dragging outside the frame
			double offset = dragObj.YOffset;

			offset += verticalChange / 1.0;

			// Axle type 0 may go up to -76, and every other axle type or drag object stops at 0; a
			// move past a bound is dropped, not clamped, so YOffset 5 with change -10 gives -5 and
			// the item stays at 5.
			if (dragObj is DragAxle axle)
			{
				if (axle.AxleType.Type == 0)
				{
					if (offset < -76)
						return;
				}
				else if (offset < 0)
				{
					return;
				}
			}
			else if (offset < 0)
				return;
			// The lower limit is frame height minus half a meter in pixels: with FrameHeight 800
			// and MeterInPixel 100, any offset above 750 is rejected.
			if (offset > frameConfiguration.FrameHeight - frameConfiguration.MeterInPixel / 2)
				return;
			dragObj.YOffset += verticalChange;
		}
	}
}
