/*
 * Lets the user record centerline frame points along a vehicle frame drawn to scale on a canvas,
 * from frame points held by the controller. SetSize first works out the pixels-per-meter scale,
 * and every drawing step depends on it. LoadExistingFramePoints then copies and sorts the
 * controller's points. The first and last become permanent front and rear scale points, and the
 * rest become red dots joined by a path from DrawLine. A draggable input control (movingUc) picks
 * a distance and takes a scale value, which creates or moves a dot. When saving against the
 * adjusted set, measured points with no adjusted counterpart show as gray shadow dots. Save
 * converts dot positions back to distances and hands new, changed and deleted points to the
 * controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using CALVENIA.HomeBase.cs;
using CALVENIA.WPFUtilities;
using CALVENIA.WPFUtilities.ValidationRules;

namespace CALVENIA.LaserAMFrame
{
	/// <summary>
	/// Interaction logic for MeasureFrameCenterLine.xaml
	/// </summary>
	public partial class MeasureFrameCenterLine : UserControl, INavigation, ISaveOption, INotifyPropertyChanged, IDataErrorInfo
	{
		#region Class Data
		/// <summary>
		/// Set by every edit that moves, adds or removes a point; Save writes only when this is
		/// true or the point count differs from the stored set.
		/// </summary>
		private bool changedFramePoint;
		private bool displayScaleValueDifference = false;
		private string stringDistance = Translations.Strings.Distance;
		private string stringScaleValue = Translations.Strings.ScaleValue;
		private string warningText = Translations.Strings.WarningZeroValue;
		/// <summary>
		/// Id for points not yet stored, decremented after each use so unsaved points get -1, -2,
		/// ...; uc_remove queues only ids of 0 or more for deletion.
		/// </summary>
		private int tempId = -1;
		private int movingUcYOffset = 29;
		/// <summary>
		/// Vertical pixel position of the front scale line; point Y values are stored with this
		/// added, and Save subtracts it again.
		/// </summary>
		private int topOffset = 36;
		private double ucXLocation = 10;
		/// <summary>
		/// X of the centerline on the canvas; the constructor replaces this default before SetSize
		/// uses it.
		/// </summary>
		private double startValueFramePointLineConnector = 400;
		private double offsetFromFramePointLineConnector = 200;
		/// <summary>
		/// Scale reading at both permanent points; each dot's X is offset from the centerline by
		/// its difference to this value.
		/// </summary>
		private double permanentValue = 50;
		/// <summary>
		/// Passed to the vehicle and component drawing, and used in SetSize's check of whether the
		/// layout fits the canvas width.
		/// </summary>
		private double widthRatio = 3.28;
		private double vehicleLengthPixles;
		/// <summary>
		/// Derived in SetSize as distanceBetweenScales divided by vehicle length, or fixed at 45
		/// when the layout would be too wide.
		/// </summary>
		private double oneMeterInPixels;
		private double distortedOneMeterPixel;
		private double distanceBetweenScales;
		private double offsetComponent;
		/// <summary>
		/// One tenth of a meter in pixels; the input control is kept this far inside both scale
		/// lines.
		/// </summary>
		private double permanenValueOffset;
		private GUIFramePoint framePointFrontScale;
		private GUIFramePoint framePointRearScale;
		/// <summary>
		/// Distance labels added by DrawTextDistances, kept so a redraw can take the old ones off
		/// the canvas.
		/// </summary>
		private List<TextBlock> generatedTextBlocks = new List<TextBlock>();
		private Line centerLine = new Line();
		private Path vehiclePath;
		private SolidColorBrush centerLineBrush = new SolidColorBrush();
		private SolidColorBrush lbrec = new SolidColorBrush();
		private Controller controller;
		private Path framePointPath;
		private Line frontScaleMainLine = new Line();
		private Line rearScaleMainLine = new Line();
		/// <summary>
		/// Axle and frame member drawings, repositioned by MoveComponents and resized by
		/// ResizeComponents whenever SetSize runs.
		/// </summary>
		private List<VehicleFrameComponent> componentsCollection = new List<VehicleFrameComponent>();
		/// <summary>
		/// Point models behind the red path, sorted by DrawLine before each redraw; Save passes
		/// this list to the controller.
		/// </summary>
		private List<GUIFramePoint> guiFramePoints = new List<GUIFramePoint>();
		/// <summary>
		/// Stored points the user removed, handed to controller.Save so they can be deleted there.
		/// </summary>
		private List<GUIFramePoint> deletedFramePoints = new List<GUIFramePoint>();
		/// <summary>
		/// Field-by-field copies of the controller's centerline points, rebuilt on every load.
		/// </summary>
		private List<FramePoint> framePoints = new List<FramePoint>();
		/// <summary>
		/// Red dots on the canvas for entries of guiFramePoints, matched to them by FramePointId in
		/// several places.
		/// </summary>
		private List<UserControlFramePoint> collectionOfUserControlFramePoint = new List<UserControlFramePoint>();
		/// <summary>
		/// Gray dots for measured points, shown only while saving against the adjusted set.
		/// </summary>
		private List<UserControlFramePoint> shadowFramePoints = new List<UserControlFramePoint>();
		/// <summary>
		/// Controls that already carry a warning tooltip, so StopWarning can close them.
		/// </summary>
		private List<Control> controlErrorList = new List<Control>();
		/// <summary>
		/// The single draggable scale-and-input control; it stays null until a permanent value
		/// exists.
		/// </summary>
		private UserControlScaleAndInput movingUc;
		/// <summary>
		/// Mouse position inside movingUc at mouse down, subtracted while dragging so the control
		/// does not jump to put its top edge under the cursor.
		/// </summary>
		private Point clickInUserControl;
		private double movingUcMin;
		private double movingUcMax;
		private Point mouseLoc;
		private string error;
		private DispatcherTimer inputTimer = new DispatcherTimer();
		ValidateInput validateInput = new ValidateInput();
		#endregion

		#region Constructor
		/// <summary>
		/// The order matters: SetSize must set oneMeterInPixels before points and components are
		/// placed in pixels. Event wiring and the timer come last, once the canvas is built.
		/// </summary>
		public MeasureFrameCenterLine(Controller controller, double width, double height)
		{
			this.InitializeComponent();
			this.controller = controller;
			this.ucXLocation = 0;
			centerLineBrush.Color = Colors.Red;
			lbrec.Color = Colors.Black;
			centerLine.Stroke = centerLineBrush;
			centerLine.StrokeThickness = 3;
			// These replace the field defaults before SetSize, which uses both in its width check
			// and in placing the vehicle drawing.
			startValueFramePointLineConnector = 305;
			offsetFromFramePointLineConnector = 100;
			foreach (FrameCriteria frameCritiera in controller.FrameCriterias)
			{
				// Axles are added before SetSize, while oneMeterInPixels is still 0; SetSize's
				// MoveComponents and ResizeComponents then place and size them at the real scale.
				foreach (AxleCriteria axleCriteria in controller.PluginHost.DataLayer.AxlesCriteria.FindByFrame(frameCritiera.FrameCriteriaId))
				{
					AddAxle(axleCriteria);
				}
			}
			SetSize(new Size(width, height));
			// load existing values
			LoadExistingFramePoints();
			// Frame members are placed with the scale SetSize has just worked out.
			AddComponent();
			Canvas.SetLeft(imageVehicle, (startValueFramePointLineConnector - (imageVehicle.Width / 2)));
			offsetComponent = startValueFramePointLineConnector;
			Canvas.SetTop(imageVehicle, topOffset);
			DrawTextDistances();
			CanvasScales.Children.Add(centerLine);
			// Any change to the controller's points reloads and redraws the whole set.
			this.controller.framePointsUpdated += new EventHandler(controller_framePointsUpdated);
			// Every 5 seconds the tick reruns StartWarning, so an empty permanent value keeps
			// getting flagged until the timer is stopped.
			inputTimer.Interval = new TimeSpan(0, 0, 5);
			inputTimer.Tick += inputTimer_Tick;
			inputTimer.Start();
			// XAML bindings resolve against this control, including PermanentValue and the
			// IDataErrorInfo indexer.
			DataContext = this;
		}
		#endregion

		#region Public Properties
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Holds the raw text typed for the permanent value. The numeric permanentValue changes
		/// only when the text parses as a double, so with "abc" the text is kept and the old number
		/// stays. For example, "52" after 50 sets 52. The setter then repositions the dots and
		/// redraws the path.
		/// </summary>
		public string PermanentValue
		{
			get
			{
				return input;
			}
			set
			{
				if (input != value)
				{
					input = value;
					double parsedValue;
					if (double.TryParse(value, out parsedValue))
					{
						this.permanentValue = parsedValue;
					}
					OnPropertyChanged("PermanentValue");
					ChangePermanentValue(this.permanentValue);
					DrawLine();
				}
			}
		}
		private string input = string.Empty;
		private double scaleInc = 1;
		#endregion

		#region Public Methods
		/// <summary>
		/// Assigning PermanentValue first runs the property setter, which moves existing dots, but
		/// only if the text differs. If no permanent points exist yet, both are created on the
		/// centerline, front at 0 and rear at distanceBetweenScales, each with its own temporary
		/// id. Otherwise only their scale values are updated. The next DrawLine draws them.
		/// AddInputScale then creates the input control if it is missing.
		/// </summary>
		private void SetPermanentValue(int inputValue)
		{
			PermanentValue = inputValue.ToString();
			permanentValue = inputValue;

			if (framePointFrontScale == null && framePointRearScale == null)
			{
				framePointFrontScale = CreateNewFramePoint(new Point(startValueFramePointLineConnector, 0),
					true,
					new FramePoint(tempId, controller.CurrentFrame.FrameId, 0, 0, 0, 0, permanentValue));
				tempId--;
				this.guiFramePoints.Add(framePointFrontScale);
				framePointRearScale = CreateNewFramePoint(new Point(startValueFramePointLineConnector, this.distanceBetweenScales),
					true,
					new FramePoint(tempId, controller.CurrentFrame.FrameId, 0, 0, 0, 0, permanentValue));
				tempId--;
				this.guiFramePoints.Add(framePointRearScale);
			}
			else
			{
				framePointFrontScale.ScaleValue = permanentValue;
				framePointRearScale.ScaleValue = permanentValue;
			}
			AddInputScale(new Point(0, topOffset));
		}
		/// <summary>
		/// Navigation from this control allows going back only; forward moves do nothing.
		/// </summary>
		public bool CanGoNext
		{
			get { return false; }
		}
		public bool CanGoPrevious
		{
			get { return true; }
		}
		public void MoveForward()
		{
			// Not Implemented
		}
		public void MoveBackward()
		{
			// Not Implemented
		}
		public bool CanSave
		{
			get { return true; }
		}
		/// <summary>
		/// Called from the controller. Loads the values from the Database.
		/// </summary>
		/// <param name="againstMeasure"></param>
		public void SwitchSaveTarget(bool againstMeasure)
		{
			LoadExistingFramePoints();
			this.DisplayScaleValueDifference(this.displayScaleValueDifference);
		}
		/// <summary>
		/// Displays values difference between the frame point at the location where a value is to be recorded for a permanent frame point after a measured or adjusted distance has been modified.
		/// </summary>
		/// <param name="showValue">True, Display value.</param>
		public void DisplayScaleValueDifference(bool showValue)
		{
			// Kept in the field so dots created later by DrawLine use the same setting.
			displayScaleValueDifference = showValue;
			foreach (UserControlFramePoint item in collectionOfUserControlFramePoint)
			{
				if (!item.MyFramePoint.IsPermanent)
				{
					// Shown as permanent value minus the point's reading, so with 50 and a point
					// at 48 the dot shows 2; permanent points are skipped.
					item.ShowScaleDifference(displayScaleValueDifference, permanentValue - item.MyFramePoint.ScaleValue);
				}
			}
		}
		public void Save()
		{
			// The baseline count comes from whichever stored set is being written, measured or
			// adjusted; CenterlineFramePoints grows or shrinks as points are added or removed
			// here.
			int originalPointCount = 0;
			if (controller.SaveAgainstMeasure)
			{
				originalPointCount = controller.MeasuredCenterlineFramePoints.Count;
			}
			else
			{
				originalPointCount = controller.AdjustedCenterlineFramePoints.Count;
			}
			if (changedFramePoint || originalPointCount != controller.CenterlineFramePoints.Count)
			{
				// Each point's distance is recomputed from its drawn height before saving: the
				// pixel offset below the front scale line, together with the pixels-per-meter
				// factor.
				foreach (GUIFramePoint guiFramePoint in this.guiFramePoints)
				{
					guiFramePoint.ChangeDistance(oneMeterInPixels, guiFramePoint.CenterOfOccupiedArea.Y - topOffset);
				}
				// The controller is called only when there is something to write or delete.
				if (guiFramePoints.Count() > 0 || this.deletedFramePoints.Count > 0)
				{
					this.controller.Save(this.guiFramePoints, this.deletedFramePoints);
				}
				changedFramePoint = false;
			}
		}
		public void Activated()
		{
			// Called when the page is shown, so an empty permanent value is flagged at once.
			StartWarning();
		}
		public void Deactivate()
		{
			// Besides closing the warning tooltips, this stops the repeat timer.
			StopWarning();
		}
		public string Error
		{
			// Object-level error is always empty; per-property errors come from the indexer.
			get { return string.Empty; }
		}
		#endregion

		#region Private Auxiliry Methods
		private void OnPropertyChanged(string p)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(p));
			}
		}
		#region Warning Methods
		private void inputTimer_Tick(object sender, EventArgs e)
		{
			StartWarning();
		}
		/// <summary>
		/// WarnUser only attaches the tooltip on its first call and opens it on later calls, so the
		/// first check wires up both text boxes and the next timer tick shows them.
		/// </summary>
		private void StartWarning()
		{
			if (String.IsNullOrWhiteSpace(PermanentValue))
			{
				WarnUser(this.textBoxFrontScaleValue, warningText);
			}
			if (String.IsNullOrWhiteSpace(PermanentValue))
			{
				WarnUser(this.textBoxRearScaleValue, warningText);
			}
		}
		private void StopWarning()
		{
			// Only tooltips attached by WarnUser are closed; the tooltips stay on the controls, so
			// a later WarnUser call reopens them.
			foreach (Control control in this.controlErrorList)
			{
				if (control.ToolTip is ToolTip)
				{
					(control.ToolTip as ToolTip).IsOpen = false;
				}
			}
			inputTimer.Stop();
		}
		#endregion
		#region Framepoint Rendering and refreshing
		private void controller_framePointsUpdated(object sender, EventArgs e)
		{
			LoadExistingFramePoints();
		}
		/// <summary>
		/// Rebuilds everything from controller.CenterlineFramePoints. Old red and gray dots come
		/// off the canvas first, then all point lists are cleared. Note that DrawLine only creates
		/// dots for points whose IsDrawn flag is false, and the points built here are new.
		/// </summary>
		private void LoadExistingFramePoints()
		{
			if (this.collectionOfUserControlFramePoint.Count > 0)
			{
				// Runs backwards so removing an entry does not shift the indices still to be
				// visited.
				for (int i = (this.collectionOfUserControlFramePoint.Count - 1); i >= 0; i--)
				{
					this.guiFramePoints.Remove(this.collectionOfUserControlFramePoint[i].MyFramePoint);
					this.CanvasScales.Children.Remove(this.collectionOfUserControlFramePoint[i]);
					this.collectionOfUserControlFramePoint.Remove(this.collectionOfUserControlFramePoint[i]);
				}
			}
			foreach (UserControlFramePoint item in this.shadowFramePoints)
			{
				CanvasScales.Children.Remove(item);
			}
			this.shadowFramePoints.Clear();
			this.collectionOfUserControlFramePoint.Clear();
			this.framePoints.Clear();
			this.guiFramePoints.Clear();
			// New FramePoint objects are filled field by field, so sorting and the GUI points
			// built below work on these copies rather than on the controller's instances.
			foreach (FramePoint centerlineframePoint in controller.CenterlineFramePoints)
			{
				FramePoint fp = new FramePoint();
				fp.FrameId = centerlineframePoint.FrameId;
				fp.FramePointId = centerlineframePoint.FramePointId;
				fp.Angle = centerlineframePoint.Angle;
				fp.Distance = centerlineframePoint.Distance;
				fp.PointGroup = centerlineframePoint.PointGroup;
				fp.PointNumber = centerlineframePoint.PointNumber;
				fp.ScaleValue = centerlineframePoint.ScaleValue;
				framePoints.Add(fp);
			}
			HorizontalSorting sorting = new HorizontalSorting();
			framePoints.Sort(sorting);
			// draw user controls
			if (controller.CenterlineFramePoints.Count() > 0)
			{
				// Taken from the first sorted point before any X is computed, so the permanent
				// points get a difference of 0 and sit on the centerline.
				permanentValue = framePoints[0].ScaleValue;
				int count = 0;
				// A single stored point only sets up the scales; Convert.ToInt32 rounds its
				// reading to the nearest integer, with ties going to even, so 49.6 becomes 50.
				if (framePoints.Count == 1)
				{
					this.SetPermanentValue(Convert.ToInt32(framePoints[0].ScaleValue));
				}
				else
				{
					foreach (FramePoint framePoint in framePoints)
					{
						double x = FramePointXLocationOnScaleAndInputControl(framePoint.ScaleValue);
						// Distance in meters times pixels per meter; for example 2 m at 45 px/m
						// gives 90, and CreateNewFramePoint adds topOffset to make 126.
						double y = framePoint.Distance * oneMeterInPixels;
						// The first and last points in sorted order become the permanent front and
						// rear scale points; all others are movable.
						if ((count == 0) || (count == framePoints.Count - 1))
						{
							if (count == 0)
							{
								framePointFrontScale = CreateNewFramePoint(new Point(x, y),
									true,
									framePoint);
								this.guiFramePoints.Add(this.framePointFrontScale);
							}
							if (count == framePoints.Count - 1)
							{
								framePointRearScale = CreateNewFramePoint(new Point(x, y),
									true,
									framePoint);
								this.guiFramePoints.Add(this.framePointRearScale);
							}
						}
						else
						{
							this.guiFramePoints.Add(
								CreateNewFramePoint(new Point(x, y),
								false,
								framePoint));
						}
						count++;
					}
					// Writes the front reading into the bound text; permanentValue already equals
					// it, so the setter's repositioning leaves the dots where they are.
					this.PermanentValue = this.framePointFrontScale.ScaleValue.ToString();
				}
				AddInputScale(new Point(0, topOffset));
			}
			else
			{
				// With no stored points, the NoValue sentinel stops AddInputScale from creating
				// the input control, and any existing one is removed.
				this.textBoxFrontScaleValue.Text = string.Empty;
				this.textBoxRearScaleValue.Text = string.Empty;
				permanentValue = controller.NoValue;
				this.framePointFrontScale = null;
				this.framePointRearScale = null;
				if (movingUc != null)
				{
					CanvasScales.Children.Remove(movingUc);
					movingUc = null;
				}
			}
			// Gray measured points are shown only while adjusted values are being entered.
			if (!controller.SaveAgainstMeasure)
			{
				DrawMeasuredPoints();
			}
			DrawLine();
		}
		private bool MouseOverFramePoint
		{
			get;
			set;
		}
		/// <summary>
		/// Rebuilds the red path from the centerline at the front scale, through each point's
		/// center in sorted order, back to the centerline at the rear scale. Dots are created only
		/// for points not yet marked IsDrawn, so repeated calls do not duplicate them.
		/// </summary>
		private void DrawLine()
		{
			HorizontalSorting sorting = new HorizontalSorting();
			guiFramePoints.Sort(sorting);
			// remove Path and clean later to redraw the path
			if (framePointPath != null)
			{
				CanvasScales.Children.Remove(framePointPath);
			}
			framePointPath = new Path();
			Point start = new Point(startValueFramePointLineConnector, topOffset);
			PathFigure pathFigure = new PathFigure();
			pathFigure.StartPoint = start;
			framePointPath.StrokeThickness = 4;
			framePointPath.Stroke = new SolidColorBrush(Color.FromRgb(255, 38, 38));
			PathSegmentCollection pathSegmentCollection = new PathSegmentCollection();
			foreach (GUIFramePoint guiFramePoint in guiFramePoints)
			{
				if (guiFramePoint != null)
				{
					LineSegment lineSegment = new LineSegment();
					lineSegment.Point = new Point(guiFramePoint.CenterOfOccupiedArea.X, guiFramePoint.CenterOfOccupiedArea.Y);
					if (!guiFramePoint.IsDrawn)
					{
						UserControlFramePoint uc = new UserControlFramePoint(guiFramePoint, false, Brushes.Red);
						uc.ClickedFramePoint += ucFramePoint_ClickedFramePoint;

						// Points at distance 0 or at the full vehicle length lie on the scale
						// lines and get no tooltip.
						if (guiFramePoint.FramePoint.Distance != 0 &&
							guiFramePoint.FramePoint.Distance != controller.VcInfo.VehicleLength)
						{
							ToolTip tip = new ToolTip();
							tip.Content = stringDistance + ": " + guiFramePoint.FramePoint.Distance + ", " + stringScaleValue + ": " + guiFramePoint.FramePoint.ScaleValue;
							tip.Placement = System.Windows.Controls.Primitives.PlacementMode.MousePoint;
							tip.HorizontalOffset = -10;
							uc.ToolTip = tip;
						}
						guiFramePoint.IsDrawn = true;
						// Z-index 1 keeps the dot above the path, which is added with the default
						// index.
						Panel.SetZIndex(uc, 1);
						Canvas.SetTop(uc, guiFramePoint.CenterOfOccupiedArea.Y - uc.CenterValueOfRedDotInControl.Y);
						Canvas.SetLeft(uc, guiFramePoint.CenterOfOccupiedArea.X - uc.CenterValueOfRedDotInControl.X);
						CanvasScales.Children.Add(uc);
						this.collectionOfUserControlFramePoint.Add(uc);
						if (!uc.MyFramePoint.IsPermanent)
						{
							uc.ShowScaleDifference(this.displayScaleValueDifference, this.permanentValue - uc.MyFramePoint.ScaleValue);
						}
					}
					pathSegmentCollection.Add(lineSegment);
				}
			}
			LineSegment endLineSegment = new LineSegment();
			endLineSegment.Point = new Point(startValueFramePointLineConnector, (distanceBetweenScales + topOffset));
			pathSegmentCollection.Add(endLineSegment);
			pathFigure.Segments = pathSegmentCollection;
			PathFigureCollection pathFigureCollection = new PathFigureCollection();
			pathFigureCollection.Add(pathFigure);
			PathGeometry pathGeometry = new PathGeometry();
			pathGeometry.Figures = pathFigureCollection;
			this.framePointPath.Data = pathGeometry;
			// Without points the path is built but not put on the canvas, so no bare line joins
			// the two scales.
			if (this.guiFramePoints.Count > 0)
			{
				CanvasScales.Children.Add(this.framePointPath);
			}
		}
		private void DrawMeasuredPoints()
		{
			foreach (UserControlFramePoint shadowFramePoint in shadowFramePoints)
			{
				CanvasScales.Children.Remove(shadowFramePoint);
			}
			// Each measured point gets a gray dot only where no adjusted point exists at the same
			// distance; CheckAddShadowFramePoint checks this.
			foreach (FramePoint measuredFramePoint in controller.MeasuredCenterlineFramePoints)
			{
				CheckAddShadowFramePoint(measuredFramePoint.Distance);
			}
		}
		private void AddShadowFramePoint(FramePoint framePoint)
		{
			// Both arguments are the same value, so the difference is 0 and every gray dot sits on
			// the centerline, whatever its reading.
			double x = FramePointXLocationOnScaleAndInputControl(controller.MeasuredCenterlinePermanentValue, controller.MeasuredCenterlinePermanentValue);
			double y = (framePoint.Distance) * oneMeterInPixels;
			GUIFramePoint gUIFramePoint = CreateNewFramePoint(new Point(x, y),
				false,
				framePoint);
			UserControlFramePoint uc = new UserControlFramePoint(gUIFramePoint, true, Brushes.Gray);
			uc.ClickedFramePoint += ucFramePoint_ClickedFramePoint;
			// Gray dots at distance 0 or the full vehicle length are created but never added to
			// the canvas or the shadow list.
			if (gUIFramePoint.FramePoint.Distance != 0 &&
				gUIFramePoint.FramePoint.Distance != controller.VcInfo.VehicleLength)
			{
				ToolTip tip = new ToolTip();
				tip.Content = stringDistance + ": " + gUIFramePoint.FramePoint.Distance;
				tip.Placement = System.Windows.Controls.Primitives.PlacementMode.MousePoint;
				tip.HorizontalOffset = -10;
				uc.ToolTip = tip;
				Panel.SetZIndex(uc, 1);
				Canvas.SetTop(uc, gUIFramePoint.CenterOfOccupiedArea.Y - uc.CenterValueOfRedDotInControl.Y);
				Canvas.SetLeft(uc, gUIFramePoint.CenterOfOccupiedArea.X - uc.CenterValueOfRedDotInControl.X);
				shadowFramePoints.Add(uc);
				CanvasScales.Children.Add(uc);
			}
		}
		/// <summary>
		/// Draws the distance text onto the right side of the control.
		/// </summary>
		private void DrawTextDistances()
		{
			// Places one tick per meter from 0 up to the criteria length, with meter labels at
			// both ends and at every multiple of 5. For example, at i = 5 with 45 px/m the top is
			// 36 + 225 - 8 - 5 = 248.
			double xPosition = gridMaster.Width - 30;
			double yPosition = topOffset;
			double yoffset = 5;
			double textBlockFontSize = 16;
			TextBlock textBlock = new TextBlock();
			textBlock.Margin = new Thickness(0, 0, 0, 0);
			textBlock.FontSize = textBlockFontSize;
			// Old labels come off the canvas so a resize does not stack a second set.
			if (this.generatedTextBlocks.Count > 0)
			{
				foreach (TextBlock generatedTextBlock in this.generatedTextBlocks)
				{
					CanvasScales.Children.Remove(generatedTextBlock);
				}
			}
			this.generatedTextBlocks.Add(textBlock);
			for (int i = 0; i <= controller.VehicleCriteria.Length; i++)
			{
				textBlock.FontSize = textBlockFontSize;
				yPosition = topOffset + (oneMeterInPixels * i) - (textBlockFontSize / 2);
				if ((i == 0) || (i == controller.VehicleCriteria.Length))
				{
					textBlock.Text = "- " + i + "m";
				}
				else if (i % 5 == 0)
				{
					textBlock.Text = "- " + i + "m";
				}
				else
				{
					textBlock.Text = "-";
				}
				Canvas.SetLeft(textBlock, xPosition);
				Canvas.SetTop(textBlock, yPosition - yoffset);
				CanvasScales.Children.Add(textBlock);
				textBlock = new TextBlock();
				generatedTextBlocks.Add(textBlock);
			}
		}
		private GUIFramePoint CreateNewFramePoint(Point creationPoint, bool isPermanent, FramePoint framePoint)
		{
			// Callers pass Y relative to the front scale line; topOffset is added here, which is
			// why Save subtracts it again.
			return new GUIFramePoint(new Point(creationPoint.X, creationPoint.Y + topOffset), oneMeterInPixels, framePoint, isPermanent);
		}
		#endregion
		#region User Control Events
		private void uc_OnFramePointValueChanged(object sender, TextChangingEvent e)
		{
			if (!string.IsNullOrWhiteSpace(e.NewValue))
			{
				double scaleValue = Convert.ToDouble(e.NewValue);
				if (sender is UserControlScaleAndInput)
				{
					AddChangeFramePoint(scaleValue);
				}
			}
		}
		private void uc_OnDistanceChanged(object sender, TextChangingEvent e)
		{
			MovePositionFromInput();
		}
		/// <summary>
		/// Called when distance has been changed.
		/// Moves the input distance line and its frame point to the right location.
		/// </summary>
		private void MovePositionFromInput()
		{
			// A zero click offset makes ChangeUserControlPosition place the control exactly at
			// distance × pixels per meter.
			clickInUserControl.X = 0;
			clickInUserControl.Y = 0;
			ChangeUserControlPosition(
				new Point
				(
					0,
					movingUc.Distance * oneMeterInPixels
				)
			);
			// If a point already exists at the typed distance, the input control snaps to it so
			// the next value edits that point.
			AssignFramePointToMovingUc();
		}
		/// <summary>
		/// Acts only once the front scale text holds a value. If the input control has no drawn
		/// point, a new non-permanent point is created at its height. Its matching gray shadow is
		/// removed, and the point is added to both guiFramePoints and the controller's list.
		/// Otherwise the existing point's reading changes and its dot moves sideways.
		/// </summary>
		private void AddChangeFramePoint(double scaleValue)
		{
			double x = startValueFramePointLineConnector;
			// The control's top equals the point's offset below the front scale line, because both
			// are limited to the same range.
			double y = Canvas.GetTop(movingUc);
			Point point = new Point(x, y);
			if (!string.IsNullOrEmpty(textBoxFrontScaleValue.Text))
			{
				if (!movingUc.MyFramePoint.IsDrawn)
				{
					double xDrawPoint = FramePointXLocationOnScaleAndInputControl(scaleValue);
					this.movingUc.MyFramePoint = CreateNewFramePoint(
						new Point(xDrawPoint, y),
						false,
						new FramePoint(
							tempId,
							controller.CurrentFrame.FrameId,
							0,
							0,
							0,
							movingUc.Distance,
							scaleValue)
					);
					tempId--;
					this.RemoveShadowFramePoint(this.movingUc.MyFramePoint);
					this.guiFramePoints.Add(this.movingUc.MyFramePoint);
					// Growing the controller's list makes Save's count comparison see the new
					// point.
					this.controller.CenterlineFramePoints.Add(this.movingUc.MyFramePoint.FramePoint);
				}
				else
				{
					movingUc.MyFramePoint.ScaleValue = scaleValue;
					UserControlFramePoint ucToChange = null;
					foreach (UserControlFramePoint item in this.collectionOfUserControlFramePoint)
					{
						// The dot is found by id because the input control holds the
						// GUIFramePoint, not the dot.
						if (item.MyFramePoint.FramePoint.FramePointId == movingUc.MyFramePoint.FramePoint.FramePointId)
						{
							ucToChange = item;
						}
					}
					double x2 = FramePointXLocationOnScaleAndInputControl(movingUc.MyFramePoint.ScaleValue);
					if (ucToChange != null)
					{
						this.movingUc.ChangeCenter(new Point(x2, movingUc.MyFramePoint.CreationPoint.Y));
						ucToChange.ChangeFrameValue(movingUc.MyFramePoint.ScaleValue);
						Canvas.SetLeft(ucToChange, x2 - ucToChange.CenterValueOfRedDotInControl.X);
						ToolTip tip = (ToolTip)ucToChange.ToolTip;
						if (tip == null)
						{
							tip = new ToolTip();
						}
						tip.Content = stringDistance + ": " + ucToChange.MyFramePoint.FramePoint.Distance + ", " + stringScaleValue + ": " + controller.Util.FormatData(this.permanentValue - (ucToChange.MyFramePoint.FramePoint.ScaleValue));
						ucToChange.ShowScaleDifference(this.displayScaleValueDifference, this.permanentValue - (ucToChange.MyFramePoint.FramePoint.ScaleValue));
					}
				}
				changedFramePoint = true;
				// DrawLine draws the dot for a newly created point and redraws the path through
				// the new position.
				this.DrawLine();
			}
		}
		private void ChangePermanentValue(double newPermanentValue)
		{
			// Every drawn dot is moved horizontally against the new permanent value; the heights
			// stay the same.
			foreach (UserControlFramePoint item in this.collectionOfUserControlFramePoint)
			{
				if (item.MyFramePoint.IsDrawn)
				{
					double x = FramePointXLocationOnScaleAndInputControl(Convert.ToDouble(item.MyFramePoint.ScaleValue));
					item.MyFramePoint.ChangeCenter(new Point(x, item.MyFramePoint.CenterOfOccupiedArea.Y));
					Canvas.SetLeft(item, item.MyFramePoint.CenterOfOccupiedArea.X - item.CenterValueOfRedDotInControl.X);
					if (!item.MyFramePoint.IsPermanent)
					{
						item.ShowScaleDifference(this.displayScaleValueDifference, this.permanentValue - item.MyFramePoint.FramePoint.ScaleValue);
					}
				}
			}
			changedFramePoint = true;
		}
		private void uc_remove(object sender, EventArgs e)
		{
			// Removes the point under the input control. It restores a gray shadow if a measured
			// point exists at that distance, and queues stored ids (0 or above) for deletion.
			// Temporary negative ids were never stored.
			if (movingUc.MyFramePoint != null)
			{
				RemoveUserControlFramePoint(movingUc.MyFramePoint);
				CheckAddShadowFramePoint(movingUc.Distance);
				if (movingUc.MyFramePoint.FramePoint.FramePointId >= 0)
				{
					this.deletedFramePoints.Add(movingUc.MyFramePoint);
				}
				this.guiFramePoints.Remove(movingUc.MyFramePoint);
				DrawLine();
				changedFramePoint = true;
			}
		}
		/// <summary>
		/// Removes the graphical representation.
		/// </summary>
		/// <param name="framepoint">The framepoint.</param>
		private void RemoveUserControlFramePoint(GUIFramePoint framepoint)
		{
			// Permanent scale points are never removed here. Matching entries are also taken out
			// of the controller's list, which lowers the count Save compares.
			if (!framepoint.IsPermanent)
			{
				foreach (UserControlFramePoint item in this.collectionOfUserControlFramePoint)
				{
					if (item.MyFramePoint.Equals(framepoint))
					{
						item.MyFramePoint.IsDrawn = false;
						CanvasScales.Children.Remove(item);
						for (int i = 0; i < controller.CenterlineFramePoints.Count; i++)
						{
							if (item.MyFramePoint.FramePoint.FramePointId == controller.CenterlineFramePoints[i].FramePointId)
							{
								controller.CenterlineFramePoints.RemoveAt(i);
							}
						}
					}
				}
				this.guiFramePoints.Remove(framepoint);
				// SingleOrDefault throws if two dots share the id; with none it yields null, and
				// List.Remove(null) just returns false.
				this.collectionOfUserControlFramePoint.Remove(this.collectionOfUserControlFramePoint.Where
				(
					f => f.MyFramePoint.FramePoint.FramePointId == framepoint.FramePoint.FramePointId
				)
				.SingleOrDefault());
			}
		}
		/// <summary>
		/// Removes the shadow frame point.
		/// Called from user control, when deleted.
		/// Checks if Measured Frame Points exists and removes Shadow.
		/// </summary>
		/// <param name="guiFramePoint">The frame point.</param>
		private void RemoveShadowFramePoint(GUIFramePoint guiFramePoint)
		{
			for (int i = 0; i < shadowFramePoints.Count; i++)
			{
				UserControlFramePoint uc = shadowFramePoints[i];
				// Shadows are matched by exact equality of the distance in meters.
				if (uc.MyFramePoint.FramePoint.Distance == guiFramePoint.FramePoint.Distance)
				{
					CanvasScales.Children.Remove(uc);
					this.shadowFramePoints.Remove(uc);
				}
			}
		}
		/// <summary>
		/// Checks the add shadow frame point.
		/// Removes the old gui frame point when it has been deleted.
		/// </summary>
		/// <param name="distance">The distance.</param>
		private void CheckAddShadowFramePoint(double distance)
		{
			// Applies only while saving against adjusted values: a gray dot is added when a
			// measured point exists at the distance and no adjusted point does.
			if (!controller.SaveAgainstMeasure)
			{
				FramePoint framePoint = controller.GetFramePointAtDistance(distance, controller.MeasuredCenterlineFramePoints);
				FramePoint adjustedFramePoint = controller.GetFramePointAtDistance(distance, controller.AdjustedCenterlineFramePoints);
				if (framePoint != null && adjustedFramePoint == null)
				{
					AddShadowFramePoint(framePoint);
				}
			}
		}
		/// <summary>
		/// Moves the movingUc from an elsewhere visible clicked FramePoint.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ucFramePoint_ClickedFramePoint(object sender, EventArgs e)
		{
			UserControlFramePoint uc = sender as UserControlFramePoint;
			MoveMovingUcToClickedFramePoint(uc);
		}
		private void MoveMovingUcToClickedFramePoint(UserControlFramePoint clickedPoint)
		{
			// Clicks on permanent points are ignored. The input control moves to the dot's height,
			// and its distance is updated from the dot's position.
			if (movingUc != null && clickedPoint != null && !clickedPoint.MyFramePoint.IsPermanent)
			{
				Canvas.SetLeft(movingUc, ucXLocation);
				Canvas.SetTop(movingUc, clickedPoint.MyFramePoint.CenterOfOccupiedArea.Y - topOffset);
				movingUc.UpdateDistanceToFrontScale(new Point(
					clickedPoint.MyFramePoint.OccupiedArea.X,
					clickedPoint.MyFramePoint.CenterOfOccupiedArea.Y),
					topOffset,
					oneMeterInPixels);
				// Clicking a real dot makes the next typed value edit that point. Clicking a gray
				// dot leaves the input control empty, so the next value creates a new adjusted
				// point at that distance.
				if (!clickedPoint.ShadowFramePoint)
				{
					movingUc.MyFramePoint = clickedPoint.MyFramePoint;
				}
				else
				{
					movingUc.SetEmptyFramePoint();
				}
			}
		}
		#endregion
		/// <summary>
		/// Alerts the user of an error.
		/// </summary>
		/// <param name="control">The control.</param>
		/// <param name="warningText">The warning text.</param>
		private void WarnUser(Control control, string warningText)
		{
			// warn user via tool tip.
			ToolTip tip = new ToolTip();
			// The first call only attaches the tooltip, centered on the control, and registers the
			// control for StopWarning; later calls open the attached tooltip if it is closed.
			if (control.ToolTip == null)
			{
				tip.Content = warningText;
				tip.PlacementTarget = control;
				tip.Placement = System.Windows.Controls.Primitives.PlacementMode.Relative;
				tip.HorizontalOffset = control.Width / 2;
				tip.VerticalOffset = control.Height / 2;
				control.ToolTip = tip;
				controlErrorList.Add(control);
			}
			else
			{
				tip = control.ToolTip as ToolTip;
				if (tip != null)
				{
					if (!tip.IsOpen)
					{
						tip.IsOpen = true;
					}
				}
			}
		}
		/// <summary>
		/// Changes the user control position.
		/// </summary>
		/// <param name="mouseLocation">The GUIFramePoint.</param>
		private void ChangeUserControlPosition(Point mouseLocation)
		{
			// The control is detached from any point first, so dragging always starts a fresh
			// selection. Its top is the mouse Y minus the click offset, kept between MovingUcMin
			// and MovingUcMax. For example, with 45 px/m over 10 m, the limits are 4.5 and 445.5,
			// so a mouse Y of 500 with offset 10 gives 490, which is held at 445.5.
			Canvas.SetLeft(movingUc, ucXLocation);
			movingUc.SetEmptyFramePoint();
			if ((mouseLocation.Y - clickInUserControl.Y) <= MovingUcMin)
			{
				Canvas.SetTop(movingUc, MovingUcMin);
				movingUc.UpdateDistanceToFrontScale(new Point(mouseLocation.X, MovingUcMin), 0, oneMeterInPixels);
			}
			else if ((mouseLocation.Y - clickInUserControl.Y) >= MovingUcMax)
			{
				Canvas.SetTop(movingUc, MovingUcMax);
				// At the rear limit the full vehicle length in pixels is passed, with the 0.1 m
				// margin as offset.
				movingUc.UpdateDistanceToFrontScale(new Point(mouseLocation.X, vehicleLengthPixles), permanenValueOffset, oneMeterInPixels);
			}
			else
			{
				Canvas.SetTop(movingUc, mouseLocation.Y - clickInUserControl.Y);
				double yValue = Canvas.GetTop(movingUc);
				movingUc.UpdateDistanceToFrontScale(new Point(mouseLocation.X, yValue), 0, oneMeterInPixels);
			}
		}
		/// <summary>
		/// Moves the scales about the x-Axis.
		/// </summary>
		/// <param name="frameValue"></param>
		/// <param name="permanentValue"></param>
		private double FramePointXLocationOnScaleAndInputControl(double frameValue, double permanentValue)
		{
			double difference = permanentValue - frameValue;
			double scaleWidth = 76;
			difference *= 1.52;
			double findLocation = 0;
			findLocation = startValueFramePointLineConnector + difference;
			if (findLocation > startValueFramePointLineConnector + scaleWidth)
			{
				findLocation = startValueFramePointLineConnector + scaleWidth;
			}
			if (findLocation < startValueFramePointLineConnector - scaleWidth)
			{
				findLocation = startValueFramePointLineConnector - scaleWidth;
			}
			return findLocation;
		}
		/// <summary>
		/// Moves the scales about the x-Axis.
		/// </summary>
		/// <param name="frameValue"></param>
		private double FramePointXLocationOnScaleAndInputControl(double frameValue)
		{
			double difference = permanentValue - frameValue;
			double scaleWidth = 76;
			difference *= 1.52;
			double findLocation = 0;
			findLocation = startValueFramePointLineConnector + difference;
			if (findLocation > startValueFramePointLineConnector + scaleWidth)
			{
				findLocation = startValueFramePointLineConnector + scaleWidth;
			}
			if (findLocation < startValueFramePointLineConnector - scaleWidth)
			{
				findLocation = startValueFramePointLineConnector - scaleWidth;
			}
			return findLocation;
		}
		#endregion

		#region Events
		private void CanvasScales_MouseMove(object sender, MouseEventArgs e)
		{
			// Dragging follows the mouse only while the left button is held and the input control
			// reports that it is being dragged.
			if (movingUc != null && e.LeftButton == MouseButtonState.Pressed && movingUc.IsDragging)
			{
				ChangeUserControlPosition(e.GetPosition(CanvasScales));
			}
		}
		private void canvasVehicle_MouseUp(object sender, MouseButtonEventArgs e)
		{
		}
		private void CanvasScales_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// A click anywhere creates the input control if it is still missing, and then ends any
			// drag.
			ClickOnScreen(e);
			if (movingUc != null)
			{
				movingUc.MouseReleased();
			}
		}
		private void gridMaster_MouseUp(object sender, MouseButtonEventArgs e)
		{
			this.ClickOnScreen(e);
		}
		private void CanvasScales_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// Stores the offset used by ChangeUserControlPosition to keep the grab point under the
			// cursor.
			clickInUserControl = e.GetPosition(movingUc);
		}
		private void AssignFramePointToMovingUc()
		{
			if (movingUc != null)
			{
				// Looks up a stored point at the control's distance, then finds the dot with that
				// id and snaps the input control to it.
				FramePoint frameOnDistance = this.controller.GetFramePointAtDistance(movingUc.Distance, this.controller.CenterlineFramePoints);
				if (frameOnDistance != null)
				{
					foreach (UserControlFramePoint item in this.collectionOfUserControlFramePoint)
					{
						if (item.MyFramePoint.FramePoint.FramePointId == frameOnDistance.FramePointId)
						{
							this.MoveMovingUcToClickedFramePoint(item);
						}
					}
				}
			}
		}
		private void ClickOnScreen(MouseButtonEventArgs e)
		{
			// The click position is used only as the starting location when AddInputScale creates
			// the control; it is returned unchanged.
			Point mousePosition = e.GetPosition(imageVehicle);
			mousePosition = AddInputScale(mousePosition);
		}
		#endregion

		#region Component Rendering
		/// <summary>
		/// Works out the drawing scale. The pixel distance between the scales is the sum of the two
		/// text box tops, after the rear box has been moved two box heights above the canvas
		/// bottom. Pixels per meter is that distance divided by the vehicle length. Everything that
		/// depends on the scale is then redrawn: the vehicle, labels, dots, components, path and
		/// scale lines.
		/// </summary>
		public void SetSize(Size size)
		{
			gridMaster.Width = size.Width;
			gridMaster.Height = size.Height;
			CanvasScales.Width = size.Width;
			CanvasScales.Height = size.Height;
			Canvas.SetTop(textBoxRearScaleValue, CanvasScales.Height - (textBoxRearScaleValue.Height * 2));
			// For example, tops of 0 and 500 over a 10 m vehicle give 500 pixels and 50 px/m.
			distanceBetweenScales = Canvas.GetTop(textBoxFrontScaleValue) + Canvas.GetTop(textBoxRearScaleValue);
			this.vehicleLengthPixles = distanceBetweenScales;
			oneMeterInPixels = distanceBetweenScales / controller.VcInfo.VehicleLength;
			this.permanenValueOffset = oneMeterInPixels / 10;
			this.distortedOneMeterPixel = oneMeterInPixels;

			//When the Scales and center line is outside the bounds of the window, the scale will get offset.
			if ((offsetFromFramePointLineConnector + startValueFramePointLineConnector + 46 + (oneMeterInPixels * widthRatio)) > CanvasScales.Width)
			{
				oneMeterInPixels = 45;
				distanceBetweenScales = oneMeterInPixels * controller.VcInfo.VehicleLength;
				vehicleLengthPixles = distanceBetweenScales;
				permanenValueOffset = oneMeterInPixels / 10;
				distortedOneMeterPixel = oneMeterInPixels;
			}
			Canvas.SetLeft(textBoxFrontScaleValue, startValueFramePointLineConnector - (textBoxFrontScaleValue.Width / 2));
			Canvas.SetLeft(textBoxRearScaleValue, startValueFramePointLineConnector - (textBoxRearScaleValue.Width / 2));
			AddVehiclePath();
			DrawTextDistances();
			MoveFramePoints();
			MoveComponents();
			ResizeComponents(size);
			// The vehicle's left edge works out to centerline + 145 + 143 × px × 3.28 / 400 minus
			// half the stroke; at 45 px/m that is 305 + 145 + 52.77, or 502.77 before the stroke
			// correction.
			double yOffset = 400 / ((distortedOneMeterPixel) * widthRatio);
			Canvas.SetLeft(vehiclePath, startValueFramePointLineConnector + offsetFromFramePointLineConnector + 45 + (143 / yOffset) - controller.Util.StrokeThickness / 2);
			Canvas.SetTop(vehiclePath, topOffset);
			// The rear text box moves below the rear scale line, and the path and scales are drawn
			// last because they need the vehicle drawing's position.
			Canvas.SetTop(textBoxRearScaleValue, distanceBetweenScales + textBoxRearScaleValue.Height + vehiclePath.StrokeThickness);
			DrawLine();
			DrawScales();
		}
		private void AddVehiclePath()
		{
			if (vehiclePath != null)
			{
				CanvasScales.Children.Remove(vehiclePath);
			}
			vehiclePath = new Path();
			// The drawing is chosen by frame type; the combined version is given length × px,
			// which equals distanceBetweenScales in both scale branches.
			if (controller.FrameType == FrameType.Combined)
			{
				vehiclePath = controller.Util.DrawCombinedVehicle(oneMeterInPixels * controller.VcInfo.VehicleLength, controller.VcInfo.VehicleLength, controller.VcInfo.CabTowerLength, controller.VcInfo.ThroatLength, distortedOneMeterPixel, widthRatio);
			}
			if (controller.FrameType == FrameType.Straight)
			{
				vehiclePath = controller.Util.DrawStraightVehicle(distanceBetweenScales, controller.VcInfo.VehicleLength, distortedOneMeterPixel, widthRatio);
			}
			if (controller.FrameType == FrameType.YShaped)
			{
				vehiclePath = controller.Util.DrawYShapedVehicle(distanceBetweenScales, controller.VcInfo.VehicleLength, controller.VcInfo.ThroatLength, distortedOneMeterPixel, widthRatio);
			}
			CanvasScales.Children.Add(vehiclePath);
		}
		private Point AddInputScale(Point loc)
		{
			// The input control is created once, and only when a permanent value exists.
			if (movingUc == null && permanentValue != controller.NoValue)
			{
				movingUc = new UserControlScaleAndInput(loc, controller.VcInfo.VehicleLength, false);
				// It starts one tenth of a meter below the front scale, the same margin as
				// MovingUcMin.
				Canvas.SetTop(movingUc, oneMeterInPixels / 10);
				Canvas.SetLeft(movingUc, ucXLocation);
				movingUc.Remove += uc_remove;
				movingUc.FramePointValueChanged += new NewValueEventHandler(uc_OnFramePointValueChanged);
				movingUc.DistanceChanged += new NewValueEventHandler(uc_OnDistanceChanged);
				CanvasScales.Children.Add(movingUc);
				// Both limits keep the control a tenth of a meter inside the scale lines; for
				// example, 4.5 and 445.5 pixels at 45 px/m over 10 m.
				this.MovingUcMin = this.permanenValueOffset;
				this.MovingUcMax = vehicleLengthPixles - this.permanenValueOffset;
				movingUc.UpdateDistanceToFrontScale(new Point(Canvas.GetLeft(movingUc), Canvas.GetTop(movingUc)), 0, oneMeterInPixels);
			}
			return loc;
		}
		private void AddComponent()
		{
			foreach (double dist in controller.VcInfo.AxleDistancesCollection)
			{
				VehicleFrameComponent item = new VehicleFrameComponent();
				item.SetSize(oneMeterInPixels, widthRatio);
				item.SetDistance(dist);
				Canvas.SetLeft(item, startValueFramePointLineConnector + offsetFromFramePointLineConnector);
				Canvas.SetTop(item, dist * oneMeterInPixels + topOffset);
				item.ShowDistanceText = true;
				// Members beyond the cab tower length use the narrow picture, and the others the
				// wide one; both sides are scaled by the same positive factor, so this compares
				// meters.
				if ((dist * oneMeterInPixels) > controller.VcInfo.CabTowerLength * oneMeterInPixels)
				{
					item.SetPicture(WPFUtilities.FrameMemberType.FrameMemberNarrow);
				}
				else
				{
					item.SetPicture(WPFUtilities.FrameMemberType.FrameMemberWide);
				}
				item.ShowDistanceText = false;
				CanvasScales.Children.Add(item);
				componentsCollection.Add(item);
			}
		}
		private void AddAxle(AxleCriteria axleCriteria)
		{
			// Placed without topOffset while the scale may still be 0; MoveComponents sets the
			// final position.
			VehicleFrameComponent temp = new VehicleFrameComponent(axleCriteria, 1);
			temp.SetDistance(axleCriteria.FrontDistance);
			temp.SetSize(oneMeterInPixels, widthRatio);
			Canvas.SetLeft(temp, startValueFramePointLineConnector + offsetFromFramePointLineConnector);
			Canvas.SetTop(temp, axleCriteria.FrontDistance * oneMeterInPixels);
			temp.ShowDistanceText = false;
			CanvasScales.Children.Add(temp);
			componentsCollection.Add(temp);
		}
		private void MoveComponents()
		{
			foreach (VehicleFrameComponent component in componentsCollection)
			{
				// Axles are centered on their distance by moving them up half a meter; for
				// example, 3 m at 45 px/m gives 135 + 36 - 22.5 = 148.5.
				if (component.IsAxle)
				{
					Canvas.SetTop(component, component.Distance * oneMeterInPixels + topOffset - oneMeterInPixels / 2);
				}
				else
				{
					Canvas.SetTop(component, component.Distance * oneMeterInPixels + topOffset);
				}
			}
		}
		private void MoveFramePoints()
		{
			foreach (UserControlFramePoint item in collectionOfUserControlFramePoint)
			{
				// Height is recomputed from the point's meter location at the current scale, and X
				// from its reading, for both red and gray dots.
				double yValue = topOffset + oneMeterInPixels * item.MyFramePoint.LocationMeter(topOffset, true);
				item.MyFramePoint.ChangeCenter(new Point(FramePointXLocationOnScaleAndInputControl(item.MyFramePoint.ScaleValue), yValue));
				Canvas.SetLeft(item, item.MyFramePoint.OccupiedArea.X - item.MyFramePoint.OccupiedArea.Width / 2);
				Canvas.SetTop(item, item.MyFramePoint.OccupiedArea.Y - item.MyFramePoint.OccupiedArea.Height / 2);
			}
			foreach (UserControlFramePoint item in shadowFramePoints)
			{
				double yValue = topOffset + oneMeterInPixels * item.MyFramePoint.LocationMeter(topOffset, true);
				item.MyFramePoint.ChangeCenter(new Point(FramePointXLocationOnScaleAndInputControl(item.MyFramePoint.ScaleValue), yValue));
				Canvas.SetLeft(item, item.MyFramePoint.OccupiedArea.X - item.MyFramePoint.OccupiedArea.Width / 2);
				Canvas.SetTop(item, item.MyFramePoint.OccupiedArea.Y - item.MyFramePoint.OccupiedArea.Height / 2);
			}
		}
		private void ResizeComponents(Size newSize)
		{
			if (componentsCollection.Count > 0)
			{
				foreach (VehicleFrameComponent component in componentsCollection)
				{
					// Components are resized to the scale SetSize has just worked out.
					component.SetSize(distortedOneMeterPixel, widthRatio);
				}
			}
		}
		private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
		{
		}
		private void userControlRearScale_Loaded(object sender, RoutedEventArgs e)
		{

		}
		private void RestoreScalingFactor(object sender, MouseButtonEventArgs args)
		{
			((Slider)sender).Value = 1.0;
		}
		private void CanvasScales_MouseWheel(object sender, MouseWheelEventArgs e)
		{
		}
		private void scrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
		{
			if (e.ExtentHeightChange != 0 || e.ExtentWidthChange != 0)
			{
				double difHeight = mouseLoc.Y * scaleInc - mouseLoc.Y;
				double difWidth = mouseLoc.X * scaleInc - mouseLoc.X;
			}
		}
		private void textBoxFrontScaleValue_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter commits the typed text through the PermanentValue setter, which repositions
			// dots and redraws the path.
			if (e.Key == Key.Return)
			{
				PermanentValue = textBoxFrontScaleValue.Text;
			}
		}
		private void textBoxRearScaleValue_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return)
			{
				PermanentValue = textBoxRearScaleValue.Text;
			}
		}
		private void DrawScales()
		{
			// Both lines come off the canvas first so repeated SetSize calls do not add them
			// twice.
			CanvasScales.Children.Remove(frontScaleMainLine);
			CanvasScales.Children.Remove(rearScaleMainLine);
			frontScaleMainLine.Stroke = System.Windows.Media.Brushes.Black;
			frontScaleMainLine.StrokeThickness = 2;
			// Starts 76 pixels left of the centerline, the same limit the dot X mapping keeps to,
			// so the line spans the whole dot range.
			frontScaleMainLine.X1 = startValueFramePointLineConnector - 76;
			frontScaleMainLine.Y1 = Canvas.GetTop(vehiclePath);
			// For combined and Y-shaped frames the front line stops at the vehicle's edge without
			// the narrowing offset; the rear line always includes it.
			if ((controller.FrameType == FrameType.Combined) || (controller.FrameType == FrameType.YShaped))
			{
				frontScaleMainLine.X2 = (Canvas.GetLeft(vehiclePath) - vehiclePath.StrokeThickness / 2);
			}
			else
			{
				frontScaleMainLine.X2 = (Canvas.GetLeft(vehiclePath) + controller.Util.NarrowingMod - vehiclePath.StrokeThickness / 2);
			}
			frontScaleMainLine.Y2 = Canvas.GetTop(vehiclePath);
			CanvasScales.Children.Add(frontScaleMainLine);
			rearScaleMainLine.Stroke = System.Windows.Media.Brushes.Black;
			rearScaleMainLine.StrokeThickness = 2;
			rearScaleMainLine.X1 = startValueFramePointLineConnector - 76;
			rearScaleMainLine.Y1 = distanceBetweenScales + topOffset;
			rearScaleMainLine.X2 = (Canvas.GetLeft(vehiclePath) + controller.Util.NarrowingMod - vehiclePath.StrokeThickness / 2);
			rearScaleMainLine.Y2 = distanceBetweenScales + topOffset;
			CanvasScales.Children.Add(rearScaleMainLine);
		}
		private void textBoxFrontScaleValue_GotFocus(object sender, RoutedEventArgs e)
		{
			// Focusing either box closes the warnings and stops the repeat timer.
			StopWarning();
		}
		private void textBoxRearScaleValue_GotFocus(object sender, RoutedEventArgs e)
		{
			StopWarning();
		}
		#endregion

		#region IDataErrorInfo Members
		public string this[string columnName]
		{
			get
			{
				// Queried for PermanentValue, and changes state as well as validating. Clearing
				// the text while exactly two permanent dots remain removes them and disables
				// input. Text accepted by ValidatePermanentValue is applied through
				// SetPermanentValue and enables input. Blank text also disables it.
				if (columnName == "PermanentValue")
				{
					if ((this.collectionOfUserControlFramePoint.Count == 2) &&
						(this.collectionOfUserControlFramePoint[0].MyFramePoint.IsPermanent) &&
						(this.collectionOfUserControlFramePoint[1].MyFramePoint.IsPermanent) &&
						(string.IsNullOrWhiteSpace(this.PermanentValue)))
					{
						// Runs from index 1 down to 0 so RemoveAt does not shift the item still to
						// be removed.
						for (int i = 1; i >= 0; i--)
						{
							UserControlFramePoint permanentItem = this.collectionOfUserControlFramePoint[i];
							permanentItem.MyFramePoint.IsDrawn = false;
							this.CanvasScales.Children.Remove(permanentItem);
							this.guiFramePoints.Remove(permanentItem.MyFramePoint);
							this.collectionOfUserControlFramePoint.RemoveAt(i);
						}
						this.framePointFrontScale = null;
						this.framePointRearScale = null;
						this.DrawLine();
						this.ToggleMovingUCInput = false;
					}
					if (!string.IsNullOrWhiteSpace(this.PermanentValue))
					{
						this.error = validateInput.ValidatePermanentValue(this.PermanentValue);
						if (string.IsNullOrWhiteSpace(this.error))
						{
							SetPermanentValue(Convert.ToInt32(this.PermanentValue));
							this.error = null;
							this.ToggleMovingUCInput = true;
						}
					}
					else
					{
						this.ToggleMovingUCInput = false;
					}
				}
				return this.error;
			}
		}
		/// <summary>
		/// Toggles the user control on the left and enables it for Input.
		/// This allows it so bypass the validation if it is already disabled.
		/// </summary>
		public bool ToggleMovingUCInput
		{
			// Reports false whenever no input control exists; the setter does nothing in that
			// case.
			get { return (this.movingUc != null && this.movingUc.ScaleValueInputIsEnabled); }
			set
			{
				if (movingUc != null)
				{
					this.movingUc.ScaleValueInputIsEnabled = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the lowest reachable Y location for the user control in pixels.
		/// </summary>
		public double MovingUcMin
		{
			get { return movingUcMin; }
			set { movingUcMin = value; }
		}
		/// <summary>
		/// Gets or sets the highest reachable Y location for the user control in pixels.
		/// </summary>
		public double MovingUcMax
		{
			get { return movingUcMax; }
			set { movingUcMax = value; }
		}
		#endregion
		/// <summary>
		/// Fixes Input Scale Clicking issue.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UserControl_MouseLeave(object sender, MouseEventArgs e)
		{
			// Leaving the control ends any drag, so movingUc does not stay in drag mode after the
			// mouse button is released outside.
			if (movingUc != null)
			{
				movingUc.IsDragging = false;
			}
		}
	}
}
