/*
 * Hosts the tire-management plugin view. It draws a vehicle's frames and axles as a clickable axle
 * list, keeps a tire info model in step with the selected axle and tire, and drives a handheld
 * tread reader through single-tire scans and whole-vehicle scans. The host must assign PluginHost
 * first, because that setter resolves the tread reader and language services and subscribes to the
 * reader's events; assigning VehicleModel then rebuilds the axle list and the scan route. A scan
 * moves the private state from Idle to StartScan in StartScan, to ReceivedValues when the reader
 * reports success, and back to Idle through Abort. The Next button, from the reader or the
 * on-screen tile, saves the held result and either ends a single-tire scan or moves
 * TireFlowSequencer to the next tire on the route.
 */
namespace CALVENIA.TireManagment
{
	using System;
	using System.ComponentModel;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Interop;
	using System.Windows.Media;
	using CALVENIA.HomeBase.Interfaces;
	using CALVENIA.Math;
	using CALVENIA.Plugins;
	using CALVENIA.Plugins.Enums;
	using CALVENIA.TireManagment.Models;
	using CALVENIA.TireManagment.TreadReader;
	using CALVENIA.TireManagment.Windows;
	using CALVENIA.Utilities;
	using CALVENIA.WpfUtilities.TireManagement;
	using CALVENIA.WPFUtilities;

	/// <summary>
	/// Interaction logic for Menu.xaml.
	/// </summary>
	public partial class Menu : System.Windows.Controls.UserControl, INotifyPropertyChanged, System.IDisposable, IPluginView
	{
		private double _viewBoxHeight;
		private bool _steeringRight;

		/// <summary>
		/// Captured by StartScan for the tire being scanned: its tire type, whether it sits on the
		/// right (null when its tire number gives no side), the configured inside-out setting, and
		/// the exclusive-or of the last two, which is passed to the reader's StartScan.
		/// </summary>
		private TireType _tireType;
		private bool? _rightSide;
		private bool _insideOut;
		private bool? _flipped;

		/// <summary>
		/// Variable that saves the scan result temporarily
		/// To move the variable to the real scan result call save
		/// </summary>
		private ScanResultModel _tempScanResult;
		/// <summary>
		/// Overview and frame view of the axle last chosen through SetFrameAndAxle; SwitchAxle and
		/// ViewModelBasedOnAxleType read the overview's tire data.
		/// </summary>
		private TireOverview _selectedOverview;
		private FrameViewModel _selectedFrameView;
		private ViewModelBase _switchContent;
		private ILanguageService _languageService;
		private ITreadReaderService _treadReaderService;

		private IPluginHost _pluginHost;
		private EnumState _currentState;
		private bool _treadReaderDialogVisible;
		private bool _abortTileEnabled;
		private bool _rescanTileVisibility;
		private bool _nextTileVisibility;
		private bool _saveTileVisibility;
		private bool _completeVehicleVisibility;
		/// <summary>
		/// Starts true; the TreadReaderDialogVisible setter keeps it the opposite of the dialog
		/// flag.
		/// </summary>
		private bool _axelViewModelBaseVisible = true;
		/// <summary>
		/// Route step being worked on; GetCurrentInstruction looks it up from the data layer's
		/// current position and TireFlowSequencer moves it forward.
		/// </summary>
		private TireFlowSequencerInstruction _currentInstruction;
		private VehicleModel _vehicleModel = new VehicleModel();
		private Visibility _tireDataListVerticalScroll = Visibility.Collapsed;

		private int _frame = 1;
		private int _axle = 1;

		/// <summary>
		/// The constructor subscribes to this instance's error, selection and scan events; the
		/// TireInfoModel setter only swaps the reference.
		/// </summary>
		public TireInfoModel _tireInfoModel = new TireInfoModel();
		/// <summary>
		/// Each drawn axle carries a frame number and a zero-based axle number, while the data
		/// layer and tire overviews count axles from 1, hence the -1 and +1 in every lookup between
		/// them.
		/// </summary>
		private VectorAxleList.AxleList _axleList = new VectorAxleList.AxleList();
		public PluginFunctionality Functionality { get; } = PluginFunctionality.TireManagement;
		public IPluginHost PluginHost
		{
			get
			{
				return _pluginHost;
			}

			// Resolves both services and subscribes to all reader events, so the rest of the class
			// assumes this ran before any scan, translation or UpdateView call.
			set
			{
				_pluginHost = value;
				_treadReaderService = PluginHost.ServiceManager.Service<ITreadReaderService>();
				_languageService = PluginHost.ServiceManager.Service<ILanguageService>();
				_treadReaderService.ButtonPressed += TreadRaderService_ButtonPressed;
				_treadReaderService.StartScanAckRecieved += _treadReaderService_StartScanAckRecieved;
				_treadReaderService.ScanReady += TreadRaderService_ScanReady;
				_treadReaderService.ConnectionStatus += _treadReaderService_ConnectionStatus;
				_treadReaderService.FirmwareUpdateDone += _treadReaderService_FirmwareUpdateDone;
			}
		}

		/// <summary>
		/// Exposes the language service's translation object for bindings; it reads the service
		/// resolved in the PluginHost setter.
		/// </summary>
		public object Translate
		{
			get
			{
				return _languageService.Translate;
			}
		}

		private EnumState CurrentState
		{
			get
			{
				return _currentState;
			}

			set
			{
				if (_currentState == value)
				{
					return;
				}

				_currentState = value;
			}
		}

		/// <summary>
		/// ScanTire scans the one selected tire, ScanVehicle walks the whole route, and Abort sets
		/// None.
		/// </summary>
		private ScanModes _scanMode = ScanModes.ScanTire;

		private ScanModes ScanMode
		{
			get
			{
				return _scanMode;
			}

			set
			{
				if (_scanMode == value)
				{
					return;
				}

				_scanMode = value;
			}
		}

		/// <summary>
		/// DataContext is the control itself, so the XAML binds to these properties; the view
		/// starts hidden, which makes reader scans and buttons be ignored until StartView or
		/// UpdateView runs.
		/// </summary>
		public Menu()
		{
			this.InitializeComponent();
			this.DataContext = this;
			_tireInfoModel.ErrorEvent += TireInfoModel_ErrorEvent;
			_tireInfoModel.SelectedTireChanged += _tireInfoModel_SelectedTireChanged;
			_tireInfoModel.TreadReaderScan += _tireInfoModel_TreadReaderScan;
			AbortCommand = new Command(() => Abort(), true);
			RescanCommand = new Command(() => Rescan(), true);
			NextCommand = new Command(() => Next(), true);
			IsHidden = true;
		}

		/// <summary>
		/// Mirrors the reader's connection state into the tire info model's power flag on the
		/// control's thread.
		/// </summary>
		private void _treadReaderService_ConnectionStatus(object sender, bool e)
		{
			this.Dispatcher.Invoke(() =>
			{
				_tireInfoModel.TreadReaderCommand.CanExecute(e);
				_tireInfoModel.TreadReaderPowerOn = e;
			});
		}

		/// <summary>
		/// Starts a whole-vehicle scan from the model: switches to route mode, jumps to frame 1
		/// axle 1, and feeds a synthetic Next; from Idle that branch selects the route tire at that
		/// position and starts scanning.
		/// </summary>
		private void _tireInfoModel_TreadReaderScan(object sender, EventArgs e)
		{
			ScanMode = ScanModes.ScanVehicle;
			SetNewAxleAccordingToFrameAndAxle(1, 1);
			TreadRaderButtonHandler(ButtonType.Next);
		}

		/// <summary>
		/// A null tire only disables copying; any other tire moves the wheel highlight to the drawn
		/// axle at the data layer's current position.
		/// </summary>
		private void _tireInfoModel_SelectedTireChanged(object sender, TireWrapper tire)
		{
			if (tire == null)
			{
				_tireInfoModel.CopyToVehicleCommand.IsEnabled = false;
				return;
			}

			this.Dispatcher.Invoke(() =>
			{
				// Removing before adding keeps exactly one subscription when the same tire is
				// selected again.
				tire.HasThreeTreadDepths -= _tireInfoModel_SelectedTire_HasThreeTreadDepths;
				HideAllWheelBorders();
				_tireInfoModel.CopyToVehicleCommand.IsEnabled = true;
				int? currentFrame = _pluginHost.DataLayer?.CurrentFrameNumber;
				int? currentAxleNumber = _pluginHost.DataLayer?.CurrentAxleNumber;
				VectorAxle.Axle selectedAxle = _axleList.Axles.Where(x => x.FrameNumber == currentFrame).Where(x => x.AxleNumber == currentAxleNumber - 1).FirstOrDefault();
				selectedAxle.ShowWheelBorder(true);
				selectedAxle.SetWheelBorder(tire.TireNumber, selectedAxle.AxleType);
				AxleListWheelGotTireDepthsValues();
				tire.HasThreeTreadDepths += _tireInfoModel_SelectedTire_HasThreeTreadDepths;
			});
		}

		/// <summary>
		/// Turns three tread depths into a diagnostic code. Inflation is checked before
		/// misalignment, so a tire showing both is stored as an inflation issue; neither leaves
		/// None.
		/// </summary>
		private void _tireInfoModel_SelectedTire_HasThreeTreadDepths(object sender, System.Collections.Generic.List<double> e)
		{
			ScanResponseMessage scanResult = _treadReaderService.GetDiagnosticIssues(e);
			int tireDiagnostics = (int)HomeBase.cs.TireDiagnostics.None;
			if (scanResult.HasInflationIssue)
			{
				tireDiagnostics = (int)HomeBase.cs.TireDiagnostics.InflationIssue;
			}
			else if (scanResult.HasMisalignment)
			{
				tireDiagnostics = (int)HomeBase.cs.TireDiagnostics.Misalignment;
			}

			_tireInfoModel.SelectedTire.DiagnosticIssue = tireDiagnostics;
		}

		private void HideAllWheelBorders()
		{
			foreach (VectorAxle.Axle axle in _axleList.Axles)
			{
				axle.HideWheelBorders();
			}
		}

		/// <summary>
		/// The error is shown as a modal box only when the control sits in a window with a handle;
		/// otherwise it is dropped.
		/// </summary>
		private void TireInfoModel_ErrorEvent(object sender, string e)
		{
			if (HwndSource.FromVisual(this) is HwndSource source)
			{
				CALVENIA.WPFUtilities.MessageBox mb = new CALVENIA.WPFUtilities.MessageBox("Input", e, "OK", string.Empty);
				mb.ShowModalDialog(source.Handle);
			}
		}

		/// <summary>
		/// Looks up the overview and frame view for the requested frame and axle, then rebuilds the
		/// axle view from them.
		/// </summary>
		private void SelectedTireAndFrame(AxleAndFrameNumberEventArg e)
		{
			_selectedOverview = _vehicleModel.GetAxleAndTires(e.FrameNumber, e.AxleNumber);
			_selectedFrameView = _vehicleModel.GetFrameViewModel(e.FrameNumber);

			SwitchAxle();
		}

		internal FrameViewModel SelectedFrameViewModel
		{
			get
			{
				return _selectedFrameView;
			}
		}

		internal TireOverview SelectedOverViewModel
		{
			get
			{
				return _selectedOverview;
			}

			set
			{
				_selectedOverview = value;
			}
		}

		internal VehicleModel VehicleModel
		{
			get
			{
				return _vehicleModel;
			}

			set
			{
				_vehicleModel = value;
				// The steering side is set first because UpdateAxleList builds the scan route from
				// SteeringRight.
				this.SetSteeringIsOnRightSide();
				this.UpdateAxleList();
				OnPropertyChanged(nameof(VehicleModel));
			}
		}

		public TireInfoModel TireInfoModel
		{
			get
			{
				return _tireInfoModel;
			}

			set
			{
				_tireInfoModel = value;
				OnPropertyChanged(nameof(TireInfoModel));
			}
		}

		/// <summary>
		/// Gets or sets the component that handles hiding the tread reader dialog.
		/// </summary>
		public bool TreadReaderDialogVisible
		{
			get
			{
				return _treadReaderDialogVisible;
			}

			set
			{
				// The scan dialog and the lower axle view are shown alternately.
				_treadReaderDialogVisible = value;
				this.AxelViewModelBaseVisible = !value;
				OnPropertyChanged(nameof(TreadReaderDialogVisible));
			}
		}

		/// <summary>
		/// Gets or sets the component that handles hiding the lower part of the axle view model.
		/// </summary>
		public bool AxelViewModelBaseVisible
		{
			get
			{
				return _axelViewModelBaseVisible;
			}

			set
			{
				_axelViewModelBaseVisible = value;
				OnPropertyChanged(nameof(AxelViewModelBaseVisible));
			}
		}

		public Visibility TireDataListVerticalScroll
		{
			get
			{
				return _tireDataListVerticalScroll;
			}

			set
			{
				_tireDataListVerticalScroll = value;
				OnPropertyChanged(nameof(TireDataListVerticalScroll));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged([CallerMemberName] string p = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(p));
		}

		/// <summary>
		/// Both numbers count from 1; note that the event argument takes the axle number before the
		/// frame number.
		/// </summary>
		public void SetFrameAndAxle(int frame, int axle)
		{
			_frame = frame;
			_axle = axle;
			this.SelectedTireAndFrame(new AxleAndFrameNumberEventArg(axle, frame));
		}

		public void SetSteeringIsOnRightSide()
		{
			this.SteeringRight = this.VehicleModel.RightHandDrive;
		}

		public bool SteeringRight
		{
			get
			{
				return _steeringRight;
			}

			set
			{
				_steeringRight = value;
				OnPropertyChanged(nameof(SteeringRight));
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the TireType ViewBox has a height.
		/// </summary>
		public double ViewBoxHeight
		{
			get
			{
				return _viewBoxHeight;
			}

			set
			{
				_viewBoxHeight = value;
				OnPropertyChanged(nameof(ViewBoxHeight));
			}
		}

		public bool AbortTileEnabled
		{
			get
			{
				return _abortTileEnabled;
			}

			set
			{
				_abortTileEnabled = value;
				OnPropertyChanged(nameof(AbortTileEnabled));
			}
		}

		public bool RescanTileVisibility
		{
			get
			{
				return _rescanTileVisibility;
			}

			set
			{
				_rescanTileVisibility = value;
				OnPropertyChanged(nameof(RescanTileVisibility));
			}
		}

		public bool NextTileVisibility
		{
			get
			{
				return _nextTileVisibility;
			}

			// Setting this always sets SaveTileVisibility to the opposite, so code that wants both
			// tiles hidden must assign SaveTileVisibility afterwards.
			set
			{
				_nextTileVisibility = value;
				SaveTileVisibility = !value;
				OnPropertyChanged(nameof(NextTileVisibility));
			}
		}

		public bool SaveTileVisibility
		{
			get
			{
				return _saveTileVisibility;
			}

			set
			{
				_saveTileVisibility = value;
				OnPropertyChanged(nameof(SaveTileVisibility));
			}
		}

		public bool CompleteVehicleVisibility
		{
			get
			{
				return _completeVehicleVisibility;
			}

			set
			{
				_completeVehicleVisibility = value;
				OnPropertyChanged(nameof(CompleteVehicleVisibility));
			}
		}

		/// <summary>
		/// Method to change between the different alignments in vectoraxle.
		/// </summary>
		private void SwitchAxle()
		{
			// Does nothing until an overview has been selected.
			if (_selectedOverview == null)
			{
				return;
			}

			HideAllWheelBorders();
			AxleListWheelGotTireDepthsValues();
			_tireInfoModel.AxleViewModelBase = this.ViewModelBasedOnAxleType(_selectedOverview.AxleType, _selectedOverview.Driven);
			_tireInfoModel.TireData = _selectedOverview.TireData;
			// Reassigning the same instance raises PropertyChanged so bindings pick up the new
			// axle view and tire data.
			this.TireInfoModel = _tireInfoModel;
		}

		/// <summary>
		/// Return the ViewModelBase type of the given axle type.
		/// </summary>
		/// <param name="axleTypes">AxleType.</param>
		/// <param name="isDriven">If the AxleType is driven or not.</param>
		/// <returns>a SteeringModel, SecondarySteeringModel, DoubleMountedModel, DoubleMountedDrivenModel or TagModel.</returns>
		private AxleViewModelBase ViewModelBasedOnAxleType(CALVENIA.HomeBase.cs.AxleTypes axleTypes, bool isDriven)
		{
			// Stays null for any axle type not listed below, which leaves the tire info model
			// without an axle view.
			AxleViewModelBase avmb = null;

			switch (axleTypes)
			{
				case CALVENIA.HomeBase.cs.AxleTypes.Steering:
					// Steering axle types show the steering box on the side given by
					// SteeringRight.
					avmb = new SteeringModel(_selectedOverview.TireData.TireLeftOuter, _selectedOverview.TireData.TireRightOuter)
					{
						RightSteeringAndSteeringBoxVisible = SteeringRight,
						LeftSteeringAndSteeringBoxVisible = !SteeringRight
					};

					break;

				case CALVENIA.HomeBase.cs.AxleTypes.SteeringDriven:
					avmb = new SteeringDrivenModel(_selectedOverview.TireData.TireLeftOuter, _selectedOverview.TireData.TireRightOuter)
					{
						RightSteeringAndSteeringBoxVisible = SteeringRight,
						LeftSteeringAndSteeringBoxVisible = !SteeringRight
					};

					break;

				case CALVENIA.HomeBase.cs.AxleTypes.SecondarySteering:
					avmb = new SecondarySteeringModel(_selectedOverview.TireData.TireLeftOuter, _selectedOverview.TireData.TireRightOuter);
					break;

				case CALVENIA.HomeBase.cs.AxleTypes.SecondarySteeringDriven:
					avmb = new SecondarySteeringDrivenModel(_selectedOverview.TireData.TireLeftOuter, _selectedOverview.TireData.TireRightOuter);
					break;

				case CALVENIA.HomeBase.cs.AxleTypes.DoubleMounted:
					// DoubleMounted picks the driven or plain four-tire model from isDriven.
					if (isDriven)
					{
						avmb = new DoubleMountedDrivenModel(_selectedOverview.TireData.TireLeftOuter, _selectedOverview.TireData.TireLeftInner, _selectedOverview.TireData.TireRightInner, _selectedOverview.TireData.TireRightOuter);
					}

					if (!isDriven)
					{
						avmb = new DoubleMountedModel(_selectedOverview.TireData.TireLeftOuter, _selectedOverview.TireData.TireLeftInner, _selectedOverview.TireData.TireRightInner, _selectedOverview.TireData.TireRightOuter);
					}

					break;

				case CALVENIA.HomeBase.cs.AxleTypes.Tag:
					avmb = new TagModel(_selectedOverview.TireData.TireLeftOuter, _selectedOverview.TireData.TireRightOuter);
					break;

				case CALVENIA.HomeBase.cs.AxleTypes.IndependentSteering:
					avmb = new IndependentSteeringModel(_selectedOverview.TireData.TireLeftOuter, _selectedOverview.TireData.TireRightOuter)
					{
						RightSteeringAndSteeringBoxVisible = SteeringRight,
						LeftSteeringAndSteeringBoxVisible = !SteeringRight
					};

					break;

				case CALVENIA.HomeBase.cs.AxleTypes.IndependentSecondarySteering:
					avmb = new IndependentSecondarySteeringModel(_selectedOverview.TireData.TireLeftOuter, _selectedOverview.TireData.TireRightOuter);
					break;

				case CALVENIA.HomeBase.cs.AxleTypes.IndependentNonSteering:
					avmb = new IndependentNonSteeringModel(_selectedOverview.TireData.TireLeftOuter, _selectedOverview.TireData.TireRightOuter);
					break;

				case CALVENIA.HomeBase.cs.AxleTypes.TridemDriven:
					// TridemDriven always uses the driven four-tire model, whatever isDriven says.
					avmb = new DoubleMountedDrivenModel(_selectedOverview.TireData.TireLeftOuter, _selectedOverview.TireData.TireLeftInner, _selectedOverview.TireData.TireRightInner, _selectedOverview.TireData.TireRightOuter);
					break;

				case CALVENIA.HomeBase.cs.AxleTypes.NonSteeringSingleWheel:
					avmb = new NonSteeringSingleWheelModel(_selectedOverview.TireData.TireLeftOuter, _selectedOverview.TireData.TireRightOuter);
					break;

				case CALVENIA.HomeBase.cs.AxleTypes.SingleWheelDriven:
					avmb = new SingleWheelDrivenModel(_selectedOverview.TireData.TireLeftOuter, _selectedOverview.TireData.TireRightOuter);
					break;
			}

			return avmb;
		}

		private void UpdateAxleList()
		{
			// Rebuilds the drawn list from scratch: one drawn axle per tire overview, frames in
			// list order, and each overview's tire data collected for the model.
			System.Collections.Generic.List<TireData> tireDataList = new System.Collections.Generic.List<TireData>();

			_axleList = new VectorAxleList.AxleList()
			{
				BackgroundColorBrush = new SolidColorBrush(Color.FromArgb(255, 245, 245, 245))
			};

			foreach (var frame in this.VehicleModel.FrameViewList)
			{
				foreach (var tire in frame.TireOverviewList)
				{
					tireDataList.Add(tire.TireData);
					_axleList.Add((VectorAxle.Axle.EnumAxleType)tire.AxleType, tire.Driven, this.VehicleModel.RightHandDrive, frame.FrameNumber);
					// Hooks the click of the axle just added, the last in the list.
					_axleList.Axles[_axleList.Axles.Count - 1].Click += Axle_Click;
				}
			}

			_axleList.SelectAxle(0);
			contentAxleList.Content = _axleList;
			_tireInfoModel.TireDataCollection = tireDataList;
			// The axle route must be built before the instructions, because GetTireInstructions
			// reads TireFlowSequencerAxleList.
			TireFlowSequencerAxleList = GetTireFlowSequencerList();
			TireFlowSequencerInstructions = GetTireInstructions();
			AxleListWheelGotTireDepthsValues();
		}

		private void Axle_Click(object sender, EventArgs e)
		{
			// Moves both this view and the host's data layer to the clicked axle; the +1 turns the
			// drawn zero-based number into the one-based number they use.
			if (sender is VectorAxle.Axle axle)
			{
				axle.Focusable = true;
				axle.Focus();

				this.SetFrameAndAxle(axle.FrameNumber, axle.AxleNumber + 1);
				PluginHost.DataLayer.SetFrameAndAxle(axle.FrameNumber, axle.AxleNumber + 1);
			}
		}

		public void Dispose()
		{
			// Saves the tire being edited before letting go of the model's error event.
			_tireInfoModel.SaveCurrentTire();
			_tireInfoModel.ErrorEvent -= TireInfoModel_ErrorEvent;
		}

		/// <summary>
		/// Name/label of the view.
		/// </summary>
		public string Caption
		{
			get
			{
				// Falls back to "?" when no host is set or the translation is not a string;
				// SystemType below returns the same caption.
				return PluginHost?.ServiceManager.Service<ILanguageService>().Translate.TireManagerCaption as string ?? "?";
			}
		}

		/// <summary>
		/// Can be used to determen the system the plugin is connected to.
		/// </summary>
		public string SystemType
		{
			get
			{
				return PluginHost?.ServiceManager.Service<ILanguageService>().Translate.TireManagerCaption as string ?? "?";
			}
		}

		/// <summary>
		/// Picture describing the view
		/// </summary>
		public System.Drawing.Bitmap Image
		{
			get
			{
				return Properties.Resources.wheel;
			}
		}

		/// <summary>
		/// Big picture describing the view
		/// </summary>
		public System.Drawing.Bitmap Image64
		{
			get
			{
				return Properties.Resources.wheel64;
			}
		}

		public object ViewControl
		{
			get
			{
				return this;
			}

			// Assignments are ignored; the view is always this control.
			set
			{
			}
		}

		#region Implement methods for child system

		/// <summary>
		/// IsHidden is true from construction until StartView or UpdateView and again after
		/// HideView or StopView.
		/// </summary>
		public bool IsStarted { get; private set; }
		public bool IsHidden { get; private set; }

		public void StartView()
		{
			IsStarted = true;
			IsHidden = false;
		}

		#endregion Implement methods for child system
		#region Tread Reader code

		private void TreadRaderService_ScanReady(object sender, ScanResponseMessage e)
		{
			// Scan results are ignored unless the scan dialog is open and the view is shown.
			if (!this.TreadReaderDialogVisible)
			{
				return;
			}

			if (this.IsHidden)
			{
				return;
			}

			this.Dispatcher.Invoke(() =>
			{
				// Only a successful result replaces the held result.
				if (e.Result == ScanResult.Success)
				{
					_tempScanResult = new ScanResultModel();
				}
				this.TRControl.SetImageVisibility(e.Result);
				SetTileVisibility(e.Result);
				switch (e.Result)
				{
					case ScanResult.Retry:
						break;
					case ScanResult.Success:
						if (e.ImageData != null)
						{
							this.TRControl.Image = BitmapConverter.FromByteArray(e.ImageData);
							_tempScanResult.ScanImageData = e.ImageData;
						}

						if (e.Depths != null)
						{
							// The reader's raw depths are merged into three values, which become
							// the held result and the dialog's readout.
							_tempScanResult.ScanValues = _treadReaderService.MergeTreadDepthsIntoThree(e.Depths);
							TRControl.Values = _tempScanResult.ScanValues;
						}

						string id = string.Empty;
						// Misalignment is checked first, so a scan with both problems is flagged
						// for wheel alignment only.
						if (e.HasMisalignment)
						{
							_tempScanResult.TireDiagnostic = HomeBase.cs.TireDiagnostics.WheelAlignment;
							id = _languageService.Translate.Check_WheelAlignment;
						}
						else if (e.HasInflationIssue)
						{
							_tempScanResult.TireDiagnostic = HomeBase.cs.TireDiagnostics.TirePressure;
							id = _languageService.Translate.Check_TirePressure;
						}

						TRControl.SetDiagnosticsVisibility(_tempScanResult.TireDiagnostic, id);
						TRControl.Title = string.Empty;
						// Only success reaches ReceivedValues; every other result keeps the state
						// at StartScan, where Next returns without action until a rescan succeeds.
						this.CurrentState = EnumState.ReceivedValues;
						break;
					case ScanResult.Disconneced:
						TRControl.Title = _languageService.Translate.TR_Unknown;
						break;
					case ScanResult.Forwards:
						TRControl.Title = _languageService.Translate.TR_TooFast;
						break;
					case ScanResult.DontMoveOff:
					case ScanResult.Backwards:
						TRControl.Title = _languageService.Translate.TR_TooShort;
						break;
					default:
						break;
				}
			});
		}

		public void SetTileVisibility(ScanResult scanResult)
		{
			// Chooses the dialog tiles for a scan result; Retry and Disconneced leave them as they
			// are.
			switch (scanResult)
			{
				case ScanResult.Success:
					if (this.ScanMode == ScanModes.ScanVehicle)
					{
						// Example: with 6 route steps and the current step at index 5, 5 + 1
						// equals 6, so the last tire is done and the complete tile replaces Next.
						if ((TireFlowSequencerInstructions.IndexOf(this.CurrentInstruction) + 1) == TireFlowSequencerInstructions.Count)
						{
							RescanTileVisibility = true;
							NextTileVisibility = false;
							// Save is cleared after Next because the NextTileVisibility setter has
							// just turned it on.
							SaveTileVisibility = false;
							CompleteVehicleVisibility = true;

							break;
						}
					}

					RescanTileVisibility = true;
					// In single-tire mode Next is hidden, which through its setter shows Save
					// instead.
					NextTileVisibility = (ScanMode != ScanModes.ScanTire);
					CompleteVehicleVisibility = false;
					break;
				case ScanResult.Forwards:
				case ScanResult.DontMoveOff:
				case ScanResult.Backwards:
					RescanTileVisibility = true;
					NextTileVisibility = false;
					SaveTileVisibility = false;
					CompleteVehicleVisibility = false;

					break;
				case ScanResult.Retry:
					break;
				case ScanResult.Disconneced:
					break;
				default:
					break;
			}
		}

		public System.Collections.Generic.List<TireFlowSequencerInstruction> TireFlowSequencerInstructions { get; set; }

		public System.Collections.Generic.List<TireFlowSequencerInstruction> GetTireInstructions()
		{
			// Builds the scan route: first a pass down the left side over the axles in order, then
			// a pass back up the right side over the reversed axles. Two-tire axles add one step
			// per side (tire 1 left, tire 2 right); four-tire axles add two, numbered 1 and 2 on
			// the left and 3 and 4 on the right. Example, SteeringRight false, frame 1 with a
			// steering axle 1 and double-mounted axle 2: (1,1,t1), (1,2,t2), (1,2,t1), then
			// (1,2,t3), (1,2,t4), (1,1,t2).
			System.Collections.Generic.List<TireFlowSequencerInstruction> flowSequencerInstructions = new System.Collections.Generic.List<TireFlowSequencerInstruction>();
			TireAction tireAction = TireAction.NoAction;

			foreach (var axle in TireFlowSequencerAxleList)
			{
				if (this.AxleHasTwoTires(axle.AxleTypes))
				{
					tireAction = TireAction.LeftOuter;
					TireFlowSequencerInstruction instruction = new TireFlowSequencerInstruction()
					{
						FrameNumber = axle.FrameNumber,
						AxleNumber = axle.AxleNumber,
						TireNumber = 1,
						TireAction = tireAction
					};
					flowSequencerInstructions.Add(instruction);
					continue;
				}
				else if (!this.AxleHasTwoTires(axle.AxleTypes))
				{
					if (this.SteeringRight)
					{
						for (int wheelNumber = 1; wheelNumber < 3; wheelNumber++)
						{
							switch (wheelNumber)
							{
								case 1:
									tireAction = TireAction.LeftOuter;
									break;
								case 2:
									tireAction = TireAction.LeftInner;
									break;
							}

							TireFlowSequencerInstruction instruction = new TireFlowSequencerInstruction()
							{
								FrameNumber = axle.FrameNumber,
								AxleNumber = axle.AxleNumber,
								TireNumber = wheelNumber,
								TireAction = tireAction
							};

							flowSequencerInstructions.Add(instruction);
						}
					}
					else
					{
						for (int wheelNumber = 2; wheelNumber > 0; wheelNumber--)
						{
							switch (wheelNumber)
							{
								case 1:
									tireAction = TireAction.LeftOuter;
									break;
								case 2:
									tireAction = TireAction.LeftInner;
									break;
							}

							TireFlowSequencerInstruction instruction = new TireFlowSequencerInstruction()
							{
								FrameNumber = axle.FrameNumber,
								AxleNumber = axle.AxleNumber,
								TireNumber = wheelNumber,
								TireAction = tireAction
							};

							flowSequencerInstructions.Add(instruction);
						}
					}
				}
			}

			// Reverses the shared axle list in place, so after this call TireFlowSequencerAxleList
			// holds the axles back to front.
			TireFlowSequencerAxleList.Reverse();
			foreach (var axle in TireFlowSequencerAxleList)
			{
				if (this.AxleHasTwoTires(axle.AxleTypes))
				{
					tireAction = TireAction.RightOuter;
					TireFlowSequencerInstruction instruction = new TireFlowSequencerInstruction()
					{
						FrameNumber = axle.FrameNumber,
						AxleNumber = axle.AxleNumber,
						TireNumber = 2,
						TireAction = tireAction
					};
					flowSequencerInstructions.Add(instruction);
					continue;
				}
				else if (!this.AxleHasTwoTires(axle.AxleTypes))
				{
					if (this.SteeringRight)
					{
						for (int wheelNumber = 4; wheelNumber > 2; wheelNumber--)
						{
							switch (wheelNumber)
							{
								case 3:
									tireAction = TireAction.RightInner;
									break;
								case 4:
									tireAction = TireAction.RightOuter;
									break;
							}

							TireFlowSequencerInstruction instruction = new TireFlowSequencerInstruction()
							{
								FrameNumber = axle.FrameNumber,
								AxleNumber = axle.AxleNumber,
								TireNumber = wheelNumber,
								TireAction = tireAction
							};

							flowSequencerInstructions.Add(instruction);
						}
					}
					else
					{
						for (int wheelNumber = 3; wheelNumber < 5; wheelNumber++)
						{
							switch (wheelNumber)
							{
								case 3:
									tireAction = TireAction.RightInner;
									break;
								case 4:
									tireAction = TireAction.RightOuter;
									break;
							}

							TireFlowSequencerInstruction instruction = new TireFlowSequencerInstruction()
							{
								FrameNumber = axle.FrameNumber,
								AxleNumber = axle.AxleNumber,
								TireNumber = wheelNumber,
								TireAction = tireAction
							};

							flowSequencerInstructions.Add(instruction);
						}
					}
				}
			}

			if (this.SteeringRight)
			{
				// With right-hand steering the whole route is reversed, so it starts at the front
				// right, runs down the right side and comes back up the left.
				flowSequencerInstructions.Reverse();
			}

			return flowSequencerInstructions;
		}

		public class TireFlowSequencerInstruction
		{
			public int FrameNumber { get; set; }
			public int AxleNumber { get; set; }
			public int TireNumber { get; set; }
			public TireAction TireAction { get; set; }
		}

		public enum TireAction
		{
			LeftInner,
			LeftOuter,
			RightInner,
			RightOuter,
			NoAction
		}

		private enum EnumState
		{
			Idle,
			StartScan,
			ReceivedValues
		}

		private enum ScanModes
		{
			None,
			ScanTire,
			ScanVehicle
		}

		public System.Collections.Generic.List<TireFlowSequencerAxle> TireFlowSequencerAxleList { get; set; }

		public System.Collections.Generic.List<TireFlowSequencerAxle> GetTireFlowSequencerList()
		{
			// Lists every axle of every frame, looking frames up by number 1 to N in turn; this
			// expects frame numbers to run from 1 with no gap, since a missing number gives a null
			// frame.
			System.Collections.Generic.List<TireFlowSequencerAxle> instructions = new System.Collections.Generic.List<TireFlowSequencerAxle>();

			for (int frameNumber = 0; frameNumber < this.VehicleModel.FrameViewList.Count(); frameNumber++)
			{
				var frame = this.VehicleModel.FrameViewList.FirstOrDefault(x => x.FrameNumber == frameNumber + 1);
				foreach (var axle in frame.TireOverviewList)
				{
					TireFlowSequencerAxle sequencerAxle = new TireFlowSequencerAxle()
					{
						AxleNumber = axle.AxleNumber,
						FrameNumber = frame.FrameNumber,
						AxleTypes = axle.AxleType,
					};

					instructions.Add(sequencerAxle);
				}
			}

			return instructions;
		}

		public class TireFlowSequencerAxle
		{
			public int FrameNumber { get; set; }
			public int AxleNumber { get; set; }
			public CALVENIA.HomeBase.cs.AxleTypes AxleTypes { get; set; }
		}

		public TireFlowSequencerInstruction CurrentInstruction
		{
			get
			{
				return _currentInstruction;
			}

			set
			{
				if (_currentInstruction == value)
				{
					return;
				}

				_currentInstruction = value;
			}
		}

		public void TireFlowSequencer()
		{
			// Re-reads the current step, so the route continues from wherever the user has moved
			// the selection.
			GetCurrentInstruction();

			int currentIndex = TireFlowSequencerInstructions.IndexOf(this.CurrentInstruction);
			// Example: a step not found gives index -1, so the next step is index 0 and the route
			// starts from the beginning; an empty route gives -1 + 1 == 0 == Count and finishes at
			// once.
			if (currentIndex + 1 == TireFlowSequencerInstructions.Count)
			{
				this.SimulateScanButtonClick(4);
				TireFlowSequencerDone();
				return;
			}

			var instruction = TireFlowSequencerInstructions.ElementAt(currentIndex + 1);
			// The axle is only switched when the next step is on a different frame or axle than
			// the current one.
			if (this.CurrentInstruction == null || this.CurrentInstruction.AxleNumber != instruction.AxleNumber || this.CurrentInstruction.FrameNumber != instruction.FrameNumber)
			{
				SetNewAxleAccordingToFrameAndAxle(instruction.FrameNumber, instruction.AxleNumber);
			}

			this.CurrentInstruction = instruction;
			SetInfoModelTireFromTireAction(this.CurrentInstruction.TireAction);
			this.SimulateScanButtonClick(2);
			StartScan();
		}

		private void GetCurrentInstruction()
		{
			// Matches the data layer's current frame and axle, and the selected tire's number when
			// a tire is selected; otherwise takes that axle's first step. No match gives null, and
			// an exception leaves the previous step.
			try
			{
				int? frameNumber = _pluginHost.DataLayer?.CurrentFrameNumber;
				int? axleNumber = _pluginHost.DataLayer?.CurrentAxleNumber;

				if (_tireInfoModel?.SelectedTire != null)
				{
					int? wheelNumber = _tireInfoModel?.SelectedTire.TireNumber;
					CurrentInstruction = TireFlowSequencerInstructions.Where(x => x.FrameNumber == frameNumber).Where(x => x.AxleNumber == axleNumber).Where(x => x.TireNumber == wheelNumber).FirstOrDefault();
				}
				else
				{
					CurrentInstruction = TireFlowSequencerInstructions.Where(x => x.FrameNumber == frameNumber).Where(x => x.AxleNumber == axleNumber).FirstOrDefault();
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Selects the tire for a route step in the axle view; NoAction selects nothing and errors
		/// are swallowed.
		/// </summary>
		private void SetInfoModelTireFromTireAction(TireAction tireAction)
		{
			try
			{
				this.Dispatcher.Invoke(() =>
				{
					switch (tireAction)
					{
						default:
							break;
						case TireAction.LeftInner:
							_tireInfoModel.AxleViewModelBase.SelectedLeftInnerTire();
							break;
						case TireAction.LeftOuter:
							_tireInfoModel.AxleViewModelBase.SelectedLeftOuterTire();
							break;
						case TireAction.RightInner:
							_tireInfoModel.AxleViewModelBase.SelectedRightInnerTire();
							break;
						case TireAction.RightOuter:
							_tireInfoModel.AxleViewModelBase.SelectedRightOuterTire();
							break;
					}
				});
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Despite the name, this is false for the four-tire types DoubleMounted and TridemDriven
		/// and for an unknown type; every other axle type counts as two tires.
		/// </summary>
		public bool AxleHasTwoTires(System.Nullable<CALVENIA.HomeBase.cs.AxleTypes> axleType)
		{
			return axleType switch
			{
				CALVENIA.HomeBase.cs.AxleTypes.DoubleMounted or CALVENIA.HomeBase.cs.AxleTypes.TridemDriven => false,
				null => false,
				_ => true,
			};
		}

		private System.Nullable<CALVENIA.HomeBase.cs.AxleTypes> CurrentAxleType
		{
			// Axle type of the drawn axle at the data layer's current position, or null when none
			// matches.
			get
			{
				int frameNumber = PluginHost.DataLayer.CurrentFrameNumber;
				int axleNumber = PluginHost.DataLayer.CurrentAxleNumber;
				VectorAxle.Axle axle = _axleList.Axles.FirstOrDefault(x => x.FrameNumber == frameNumber && x.AxleNumber == axleNumber - 1);
				if (axle == null)
				{
					return null;
				}

				return (CALVENIA.HomeBase.cs.AxleTypes)axle.AxleType;
			}
		}

		private bool IsDoubleWheel
		{
			// Only DoubleMounted counts here, so a TridemDriven axle gets the single-side scan
			// pictures.
			get
			{
				System.Nullable<CALVENIA.HomeBase.cs.AxleTypes> axleType = this.CurrentAxleType;
				if (axleType != null && axleType == CALVENIA.HomeBase.cs.AxleTypes.DoubleMounted)
				{
					return true;
				}

				return false;
			}
		}

		private bool? RightSideOfVehicle()
		{
			// Example: tire 2 is the right tire on a two-tire axle but the left inner tire on a
			// four-tire axle; tires 3 and 4 are always right, tire 1 always left, and any other
			// number gives null.
			int currentTireNumber = _tireInfoModel.AxleViewModelBase.SelectedTire.TireNumber;
			bool hasTwoTires = this.AxleHasTwoTires(this.CurrentAxleType);

			switch (currentTireNumber)
			{
				case 1:
					return false;
				case 2:
					if (hasTwoTires)
					{
						return true;
					}

					return false;
				case 3:
					return true;
				case 4:
					return true;
				default:
					return null;
			}
		}

		public void SetNewAxleAccordingToFrameAndAxle(int frameNumber, int axleNumber)
		{
			// Reproduces a user click on the drawn axle, then its mouse-down handling, then
			// selects it in the list; frame and axle numbers count from 1.
			this.Dispatcher.Invoke(() =>
			{
				VectorAxle.Axle axle = _axleList.Axles.FirstOrDefault(x => x.FrameNumber == frameNumber && x.AxleNumber == axleNumber - 1);
				int axleIndex = _axleList.Axles.IndexOf(axle);
				Axle_Click(axle, null);
				axle.UserControl_MouseLeftButtonDown(axle, null);
				_axleList.SelectAxle(axleIndex);
			});
		}

		private void _treadReaderService_StartScanAckRecieved(object sender, EventArgs e)
		{
			// Acknowledgements outside StartScan are ignored; the handler waits half a second on
			// the calling thread before updating the dialog.
			if (this.CurrentState == EnumState.StartScan)
			{
				System.Threading.Thread.Sleep(500);
				this.Dispatcher.Invoke(() =>
				{
					TRControl.Title = _languageService.Translate.TR_StartScan;
					this.AbortTileEnabled = true;
					BatteryControlItems.SetSerialNo("Scanning...");
				});
			}
		}

		public void TreadRaderService_ButtonPressed(object sender, ButtonType e)
		{
			// A reader button pressed while idle always starts a single-tire scan; during a scan
			// the current mode is kept.
			if (this.CurrentState == EnumState.Idle)
			{
				ScanMode = ScanModes.ScanTire;
			}

			this.TreadRaderButtonHandler(e);
		}

		private void TreadRaderButtonHandler(ButtonType e)
		{
			if (this.IsHidden)
			{
				return;
			}

			// Every button needs a connected reader except Next when saving a received single-tire
			// result; if the control has no window handle no warning appears and handling goes on.
			if (((e != ButtonType.Next) || (ScanMode != ScanModes.ScanTire) || (CurrentState != EnumState.ReceivedValues)) && !_treadReaderService.IsConnected)
			{
				if (HwndSource.FromVisual(this) is HwndSource source)
				{
					CALVENIA.WPFUtilities.MessageBox mb = new CALVENIA.WPFUtilities.MessageBox(_languageService.Translate.Warning, _languageService.Translate.TR_Disconnected, _languageService.Translate.Dialog_LoginButtonOK, string.Empty);
					mb.Show(source.Handle);
					return;
				}
			}

			switch (e)
			{
				case ButtonType.None:
					break;

				case ButtonType.Scan:
					if (_treadReaderService.Scanning == false)
					{
						// The Scan button is ignored while the reader is already scanning.
						this.SimulateScanButtonClick(1);
						StartScan();
					}

					break;

				case ButtonType.Next:
					switch (ScanMode)
					{
						case ScanModes.ScanTire:
							if (this._tireInfoModel?.AxleViewModelBase.SelectedTire == null)
							{
								return;
							}

							switch (this.CurrentState)
							{
								case EnumState.StartScan:
									return;
								case EnumState.ReceivedValues:
									this.Dispatcher.Invoke(() =>
									{
										// The side passed to the save is the one read when
										// the scan started.
										this._tireInfoModel.SaveScanResult(this._tempScanResult, _insideOut, this._rightSide == false);
									});

									this.SimulateScanButtonClick(3);
									Abort();
									break;
								case EnumState.Idle:
									// From Idle the tire for the route step at the current
									// position is selected before scanning.
									GetCurrentInstruction();
									SetInfoModelTireFromTireAction(this.CurrentInstruction.TireAction);
									StartScan();
									break;
							}

							break;
						case ScanModes.ScanVehicle:
							if (this._tireInfoModel?.AxleViewModelBase.SelectedTire == null)
							{
								GetCurrentInstruction();
								SetInfoModelTireFromTireAction(this.CurrentInstruction.TireAction);
							}

							switch (this.CurrentState)
							{
								case EnumState.StartScan:
									return;
								case EnumState.ReceivedValues:
									this.Dispatcher.Invoke(() =>
									{
										// In route mode the side passed to the save comes from the
										// route step, not from the side read at scan start.
										this._tireInfoModel.SaveScanResult(this._tempScanResult, _insideOut, IsLeft(this.CurrentInstruction.TireAction));
									});

									// Saving then moves straight on to the next tire of the route.
									TireFlowSequencer();
									break;
								case EnumState.Idle:
									StartScan();
									break;
							}
							break;
					}
					break;

				case ButtonType.Start:
					break;

				case ButtonType.ScanMode:
					break;
				case ButtonType.ScanSetup:
					break;
				case ButtonType.BatteryLow:
					break;
				default:
					break;
			}
		}

		private void SimulateScanButtonClick(int buttonNumber)
		{
			// Clicks a toolbar tile by its position; callers use positions 1 to 4.
			TRControl.TR_ToolBar.Tiles.ElementAt(buttonNumber).SimulateButtonClick();
		}

		private void ShowScanImage()
		{
			// Example: a LeftInner step on a DoubleMounted axle with inside-out off gives
			// "..\Resources\scan_li_f.png"; a right tire on a two-tire axle with inside-out on
			// gives "..\Resources\scan_r.png".
			string scanImagePath = @"..\Resources\scan_";

			switch (this.CurrentInstruction.TireAction)
			{
				case TireAction.LeftInner:
					if (IsDoubleWheel)
					{
						scanImagePath += "li";
					}
					else
					{
						scanImagePath += "l";
					}
					break;
				case TireAction.LeftOuter:
					if (IsDoubleWheel)
					{
						scanImagePath += "lo";
					}
					else
					{
						scanImagePath += "l";
					}
					break;
				case TireAction.RightInner:
					if (IsDoubleWheel)
					{
						scanImagePath += "ri";
					}
					else
					{
						scanImagePath += "r";
					}
					break;
				case TireAction.RightOuter:
					if (IsDoubleWheel)
					{
						scanImagePath += "ro";
					}
					else
					{
						scanImagePath += "r";
					}
					break;
				default:
					break;
			}

			if (!Global.ConfigurationService.HomeBaseConfiguration.InsideOut)
			{
				scanImagePath += "_f";
			}

			scanImagePath += ".png";
			Uri resourceUri = new Uri(scanImagePath, UriKind.Relative);
			try
			{
				this.Dispatcher.Invoke(() =>
				{
					TRControl.ImageBoxScan.Source = new System.Windows.Media.Imaging.BitmapImage(resourceUri);
					TRControl.ImageBoxScan.Visibility = Visibility.Visible;
				});
			}
			catch (Exception)
			{
			}
		}

		private bool IsLeft(TireAction tireAction)
		{
			// NoAction, like both right positions, counts as not left.
			switch (tireAction)
			{
				case TireAction.LeftInner:
					return true;
				case TireAction.LeftOuter:
					return true;

				case TireAction.RightInner:
					return false;

				case TireAction.RightOuter:
					return false;

				default:
					return false;
			}
		}

		private void StartScan()
		{
			try
			{
				// Example: inside-out true and a left tire give flipped true; a tire number with
				// no side makes flipped null, which aborts, and the reader call below then fails
				// on the null value and the catch ends the method without starting the reader.
				this.Dispatcher.Invoke(() =>
				{
					this._tireType = (TireType)this._tireInfoModel.SelectedTire.TireType;
					this._rightSide = this.RightSideOfVehicle();
					this._insideOut = Global.ConfigurationService.HomeBaseConfiguration.InsideOut;
					this._flipped = (this._insideOut ^ this._rightSide);

					if (this._flipped == null)
					{
						this.Abort();
						return;
					}

					this.TreadReaderDialogVisible = true;
					this.NextTileVisibility = false;
					this.TRControl.Reset();

					this.CurrentState = EnumState.StartScan;
					RescanTileVisibility = false;
					CompleteVehicleVisibility = false;
					this.NextTileVisibility = false;
					// Save is cleared after Next, whose setter has just turned it on.
					this.SaveTileVisibility = false;
					this.ShowScanImage();
				});

				_treadReaderService.StartScan(_flipped.Value, _tireType);
			}
			catch (Exception)
			{
			}
		}

		private void TireFlowSequencerDone()
		{
			// The reader buzzes twice at the end of the route before the dialog closes.
			_treadReaderService.Buzz();
			_treadReaderService.Buzz();
			Abort();
		}

		public void HideView()
		{
			// Hiding stops any scan and saves the current tire but keeps the view started;
			// StopView below also detaches the battery control and clears IsStarted.
			StopScan();
			_tireInfoModel.SaveCurrentTire();
			CurrentState = EnumState.Idle;
			TreadReaderDialogVisible = false;
			IsHidden = true;
		}

		public void StopView()
		{
			StopScan();
			_tireInfoModel.SaveCurrentTire();
			CurrentState = EnumState.Idle;
			BatteryControlItems.RemoveEventHandler();
			IsHidden = true;
			IsStarted = false;
		}

		public void UpdateView()
		{
			// Runs asynchronously on the control's thread, refreshing translations, scan
			// availability, thresholds and help bookmark before any firmware prompt.
			_ = this.Dispatcher.InvokeAsync(() =>
			{
				_tireInfoModel.TranslateTT();
				_tireInfoModel.ShowScan = _treadReaderService.SelectedUnit != string.Empty;

				_tireInfoModel.TreadReaderCommand.IsEnabled = _treadReaderService.IsConnected;
				ReadTireSettingsFromConfig();
				Global.HelpService.SetBookmark(TireManagerBookMark.ScanTires);
				this.IsHidden = false;
				_tireInfoModel.AxleViewModelBase.ResetTires();

				//Everything above here is to be done every time we start the plugin
				if (!_treadReaderService.FirmwareUpdateAvailable)
				{
					return;
				}

				//Everything below here only runs when there is a firmware update
				if (!_treadReaderService.IsConnected)
				{
					return;
				}

				System.Windows.Media.Imaging.BitmapImage warningPic = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"../../../Resources/sign_warning.png", UriKind.Relative));

				// The firmware prompt only appears when an update is available and the reader is
				// connected; battery state and connection are checked again after the user
				// accepts.
				if (_InfoBoxWithImage.Show(_languageService.Translate.Updatefirmware_question, _languageService.Translate.Dialog_FirmwareUpdate, InfoBoxButton.OKCancel, warningPic, false, true, false, true))
				{
					if (!_treadReaderService.BatteryLow)
					{
						if (!_treadReaderService.IsConnected)
						{
							return;
						}

						_treadReaderService.UpdateFirmware();
						_InfoBoxWithImage.Close();
						System.Windows.Media.Imaging.BitmapImage inprocess = new System.Windows.Media.Imaging.BitmapImage(new Uri("../../../Images/gearwheel.png", UriKind.Relative));
						_InfoBoxWithImage.Show(_languageService.Translate.Dialog_FirmwareUpdateInProcess, _languageService.Translate.Dialog_FirmwareUpdate, InfoBoxButton.None, inprocess, false, true, true);
					}
					else
					{
						_InfoBoxWithImage.Close();
						System.Windows.Media.Imaging.BitmapImage batteryLow = new System.Windows.Media.Imaging.BitmapImage(new Uri("../../../Images/batt1.png", UriKind.Relative));
						_InfoBoxWithImage.Show(_languageService.Translate.Dialog_FirmwareUpdateBatteryTooLow, _languageService.Translate.Dialog_FirmwareUpdate, InfoBoxButton.OK, batteryLow);
					}
				}
				else
				{
					_InfoBoxWithImage.Close();
				}
			});
		}

		public System.Collections.Generic.List<CalibrationModel> GetCalibrations(params string[] ids)
		{
			// Returns an empty list for any ids.
			return new System.Collections.Generic.List<CalibrationModel>();
		}

		#endregion
		#region Commands

		public Command AbortCommand { get; internal set; }

		public void Abort()
		{
			// Resets the whole scan: stops the reader, clears the mode, returns to Idle and closes
			// the dialog and its tiles; errors are swallowed.
			try
			{
				this.StopScan();
				this.Dispatcher.Invoke(() =>
				{
					this.ScanMode = ScanModes.None;
					this._tireInfoModel.AxleViewModelBase?.OnPropertyChanged("SelectedTire");
					this.CurrentState = EnumState.Idle;
					this.TreadReaderDialogVisible = false;
					RescanTileVisibility = false;
					NextTileVisibility = false;
					CompleteVehicleVisibility = false;
					this.AbortTileEnabled = false;
				});
			}
			catch (Exception)
			{
			}
		}

		public void StopScan()
		{
			// Asks the reader to stop only while it is scanning; errors are swallowed.
			try
			{
				if (_treadReaderService.Scanning == false)
				{
					return;
				}

				_treadReaderService.StopScan();
			}
			catch (Exception)
			{
			}
		}

		private void AxleListWheelGotTireDepthsValues()
		{
			// Clears every wheel colour, then colours each tire position (1 left outer, 2 left
			// inner, 3 right inner, 4 right outer) whose five pattern values are not all -100000.
			foreach (var item in _axleList.Axles)
			{
				item.RemoveAllTireColorValues();
			}

			foreach (var frameViewModel in this.VehicleModel.FrameViewList)
			{
				foreach (var tireOverview in frameViewModel.TireOverviewList)
				{
					if (tireOverview.TireData.TireLeftOuter.PatternInnerMost != -100000 || tireOverview.TireData.TireLeftOuter.PatternInner != -100000 || tireOverview.TireData.TireLeftOuter.PatternCenter != -100000 || tireOverview.TireData.TireLeftOuter.PatternOuter != -100000 || tireOverview.TireData.TireLeftOuter.PatternOuterMost != -100000)
					{
						_axleList.Axles.Where(x => x.FrameNumber == frameViewModel.FrameNumber).Where(x => x.AxleNumber == tireOverview.AxleNumber - 1).FirstOrDefault().SetTireColorBasedOnPos(1);
					}

					if (tireOverview.TireData.TireLeftInner.PatternInnerMost != -100000 || tireOverview.TireData.TireLeftInner.PatternInner != -100000 || tireOverview.TireData.TireLeftInner.PatternCenter != -100000 || tireOverview.TireData.TireLeftInner.PatternOuter != -100000 || tireOverview.TireData.TireLeftInner.PatternOuterMost != -100000)
					{
						_axleList.Axles.Where(x => x.FrameNumber == frameViewModel.FrameNumber).Where(x => x.AxleNumber == tireOverview.AxleNumber - 1).FirstOrDefault().SetTireColorBasedOnPos(2);
					}

					if (tireOverview.TireData.TireRightInner.PatternInnerMost != -100000 || tireOverview.TireData.TireRightInner.PatternInner != -100000 || tireOverview.TireData.TireRightInner.PatternCenter != -100000 || tireOverview.TireData.TireRightInner.PatternOuter != -100000 || tireOverview.TireData.TireRightInner.PatternOuterMost != -100000)
					{
						_axleList.Axles.Where(x => x.FrameNumber == frameViewModel.FrameNumber).Where(x => x.AxleNumber == tireOverview.AxleNumber - 1).FirstOrDefault().SetTireColorBasedOnPos(3);
					}

					if (tireOverview.TireData.TireRightOuter.PatternInnerMost != -100000 || tireOverview.TireData.TireRightOuter.PatternInner != -100000 || tireOverview.TireData.TireRightOuter.PatternCenter != -100000 || tireOverview.TireData.TireRightOuter.PatternOuter != -100000 || tireOverview.TireData.TireRightOuter.PatternOuterMost != -100000)
					{
						_axleList.Axles.Where(x => x.FrameNumber == frameViewModel.FrameNumber).Where(x => x.AxleNumber == tireOverview.AxleNumber - 1).FirstOrDefault().SetTireColorBasedOnPos(4);
					}
				}
			}
		}

		public Command RescanCommand { get; internal set; }

		private void Rescan()
		{
			// Ignored while the reader is scanning; otherwise behaves like the reader's Scan
			// button.
			if (_treadReaderService.Scanning)
			{
				return;
			}

			this.TreadRaderButtonHandler(ButtonType.Scan);
		}

		public Command NextCommand { get; internal set; }

		private void ReadTireSettingsFromConfig()
		{
			// Pushes the configured legal minimum, the diagnostic thresholds and the depth unit to
			// the reader service; UpdateView calls this each time the view is shown.
			IHomeBaseConfiguration homeBaseConfiguration = Global.ConfigurationService.HomeBaseConfiguration;

			LegalTreadDepth legalTreadDepthAmm = homeBaseConfiguration.RoadLegalMinimumTireTreadDepth;
			double wheelAlignmentTTDepth = homeBaseConfiguration.WheelAlignmentWarningTreadDepth;
			double inflationTTDepth = homeBaseConfiguration.InflationWarningTreadDepth;
			LenghtUnit unit = homeBaseConfiguration.UnitTreadDepth;

			_treadReaderService.SetThresholds(legalTreadDepthAmm);
			_treadReaderService.SetDiagnosticTresholds(wheelAlignmentTTDepth, inflationTTDepth);
			_treadReaderService.SetUnit(unit);
		}

		private void Next()
		{
			// Ignored while the reader is scanning; otherwise behaves like the reader's Next
			// button.
			if (_treadReaderService.Scanning)
			{
				return;
			}

			this.TreadRaderButtonHandler(ButtonType.Next);
		}

		private void _treadReaderService_FirmwareUpdateDone(object sender, bool e)
		{
			// Replaces the in-progress firmware box with a success or failure message and icon.
			this.Dispatcher.InvokeAsync(() =>
			{
				string msgResult = (e == true) ? _languageService.Translate.Dialog_FirmwareUpdateSuccessful : _languageService.Translate.Dialog_FirmwareUpdateFailed;
				System.Windows.Media.Imaging.BitmapImage finishIcon = new System.Windows.Media.Imaging.BitmapImage(new Uri((e == true) ? "../../../Images/OkGreen.png" : "../../../Images/ErrorRed.png", UriKind.Relative));
				_InfoBoxWithImage.Update(msgResult, _languageService.Translate.Dialog_FirmwareUpdate, InfoBoxButton.OK, finishIcon);
			});
		}

		#endregion Commands
	}
}
