/*
 * Builds the main page's list of axles from the current order's frames, tracks which axle is
 * selected, and derives from the order's measurements, the configuration and the connected devices
 * which tiles and actions the page shows. Each activation deactivates the cameras, subscribes to
 * device connect and disconnect events, rebuilds the axle list when it is empty or the order id
 * has changed, and recomputes the visibility flags; deactivation removes the device handlers
 * again. Choosing an axle goes through the CurrentAxleInList setter, which stores the choice
 * through Global.DbHandler, replaces AxleControlData with the new before/after pair and reruns
 * UpdateTileVisibility. Most checks read Global.DbHandler.CurrentOrder,
 * Global.HomeBaseConfiguration and Global.TCDeviceService directly, so a current order must exist
 * before the page activates. While the page is visible, configuration changes refresh only the
 * inclinometer, steering wheel and ADAS flags.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CALVENIA.CamAligner.Controls;
using CALVENIA.CamAligner.Persistence;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Plugins.Enums;
using CALVENIA.WPFUtilities.MVVMBase;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Controller.Enums;

namespace CALVENIA.CamAligner.Pages.MainPage
{
    internal class MainPage_ViewModel : ViewModelBasePage
    {
        /// <summary>
        /// Taken from Global.TCDeviceService once, in the constructor, and used for camera
        /// deactivation, applying configurations and the connect/disconnect events; the Should…
        /// checks query Global.TCDeviceService directly instead.
        /// </summary>
        private readonly ITCDeviceService          _deviceService;
        /// <summary>
        /// Both default configurations are built once and applied again on every activation, so any
        /// camera or inclinometer settings changed elsewhere are replaced by these defaults when
        /// this page becomes active.
        /// </summary>
        private readonly CameraConfiguration       _defaultCameraConfiguration;
        private readonly InclinometerConfiguration _defaultInclinometerConfiguration;

        private bool                               _isTwinSteerVisible;
        private bool                               _isArticulatedVisible;
        private bool                               _hasSessionDataForCurrentAxle;
        private bool                               _isAlignCasterVisible;
        private bool                               _isMaxTurnVisible;
        private bool                               _isAdjustMaxTurnVisible;
        private bool                               _isRunoutClassicVisible;
        private bool                               _isRunoutNormalVisible;
        private bool                               _isAdjustEnabled;
        private bool                               _isOneAxleVisible;
        private bool                               _isAllAxlesVisible;
        private bool                               _isFloorReferenceVisible;
        private bool                               _showOffset;
        private bool                               _showTwinSteerValues;
        private bool                               _showSteeringBox;
        private bool                               _isAdasVisible;
        private bool                               _isSteeringWheelSensorVisible;
        private bool                               _hasMultiRoll;
        private bool                               _isToeCamberAfterRunOutVisible;
        private bool                               _isToeCamberRollVisible;
        private bool                               _isInclinometerConnected;
        private bool                               _showCrossCamber;
        /// <summary>
        /// Order id recorded at the last activation; it starts at 0 and IsCurrentOrderChanged
        /// compares it with the database's current id to decide whether the axle list must be
        /// rebuilt.
        /// </summary>
        private int                                _currentOrderId;

        private bool                               _steeringWheelInc;

        /// <summary>
        /// Replaced with a new instance rather than changed in place whenever the selection changes
        /// or the page activates, so bindings receive a change notification.
        /// </summary>
        private MainPageAxleControlData            _axleControlData;
        /// <summary>
        /// Rebuilt only when the all-axles view is switched on; see the IsAllAxlesVisible setter.
        /// </summary>
        private AxleListWithValuesCAData           _vehicleControlData;

        public MainPage_ViewModel()
        {
            _defaultCameraConfiguration = new CameraConfiguration.Builder().WithDefault().Build();
            _defaultInclinometerConfiguration = new InclinometerConfiguration.Builder().WithDefault().Build();

            _deviceService = Global.TCDeviceService;

            // The two string commands switch menu and axle view; the nullable int command picks an
            // axle by its position among entries with declared axle types.
            MenuNavigateCommand = new AsyncCommand<string>(UpdateMenu);
            SetAxleViewCommand = new AsyncCommand<string>(SetAxleView);
            AllAxlesControlChangeAxleCommand = new AsyncCommand<int?>(AllAxlesControlChangeAxle);
        }

        /// <summary>
        /// Selects an axle by position among the AxleList entries whose Type is a declared
        /// AxleTypes member, so entries built from cast values outside the enum do not count toward
        /// the index. commandParam must be non-null and below the filtered count, otherwise Value
        /// or the list indexer throws; for example, if only two entries have declared types, 1
        /// selects the second of them.
        /// </summary>
        public void AllAxlesControlChangeAxle(int? commandParam)
        {
            AxleTypes[]        validAxleTypes = (AxleTypes[])Enum.GetValues(typeof(AxleTypes));
            List<AxleListItem> filteredList   = AxleList.Where(x => validAxleTypes.Contains(x.Type)).ToList();
            // Goes through the CurrentAxleInList setter, so under floor reference the selection
            // may still be redirected to the reference axle.
            CurrentAxleInList = filteredList[commandParam.Value];
        }

        public ObservableCollection<AxleListItem> AxleList { get; set; } = new ObservableCollection<AxleListItem>();

        /// <summary>
        /// InMainMenu and InAdjustMenu have private setters that raise no notification; UpdateMenu
        /// raises both change events itself after setting them.
        /// </summary>
        public bool InMainMenu { get; private set; } = true;

        public bool InAdjustMenu { get; private set; }

        public ICommand MenuNavigateCommand { get; }

        public ICommand SetAxleViewCommand { get; }

        public ICommand AllAxlesControlChangeAxleCommand { get; }

        /// <summary>
        /// This and most of the flags below store the value and notify unconditionally, even when
        /// the value did not change; IsAllAxlesVisible additionally rebuilds data when set to true.
        /// </summary>
        public bool ShowCrossCamber
        {
            get { return _showCrossCamber; }
            set
            {
                _showCrossCamber = value;
                NotifyPropertyChanged();
            }
        }

        public bool HasMultiRoll
        {
            get { return _hasMultiRoll; }
            private set
            {
                _hasMultiRoll = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsAdasVisible
        {
            get { return _isAdasVisible; }
            set
            {
                _isAdasVisible = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsSteeringWheelSensorVisible
        {
            get { return _isSteeringWheelSensorVisible; }
            set
            {
                _isSteeringWheelSensorVisible = value;
                NotifyPropertyChanged();
            }
        }

        public bool SteeringWheelInc
        {
            get { return _steeringWheelInc; }
            set
            {
                _steeringWheelInc = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsToeCamberAfterRunOutVisible
        {
            get { return _isToeCamberAfterRunOutVisible; }
            set
            {
                _isToeCamberAfterRunOutVisible = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsToeCamberRollVisible
        {
            get { return _isToeCamberRollVisible; }
            set
            {
                _isToeCamberRollVisible = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsInclinometerConnected
        {
            get { return _isInclinometerConnected; }
            set
            {
                _isInclinometerConnected = value;
                NotifyPropertyChanged();
            }
        }

        public bool ShowOffset
        {
            get { return _showOffset; }
            set
            {
                _showOffset = value;
                NotifyPropertyChanged();
            }
        }

        public bool ShowTwinSteerValues
        {
            get { return _showTwinSteerValues; }
            set
            {
                _showTwinSteerValues = value;
                NotifyPropertyChanged();
            }
        }

        public bool ShowSteeringBox
        {
            get { return _showSteeringBox; }
            set
            {
                _showSteeringBox = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsAdjustEnabled
        {
            get { return _isAdjustEnabled; }
            set
            {
                _isAdjustEnabled = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsArticulatedVisible
        {
            get { return _isArticulatedVisible; }
            set
            {
                _isArticulatedVisible = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Starts as true and keeps that value until UpdateTileVisibility first computes it through
        /// CanMeasureAlignTwinSteer.
        /// </summary>
        private bool _isAlignTwinSteerEnabled = true;

        public bool IsAlignTwinSteerEnabled
        {
            get { return _isAlignTwinSteerEnabled; }
            set
            {
                _isAlignTwinSteerEnabled = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsTwinSteerVisible
        {
            get { return _isTwinSteerVisible; }
            set
            {
                _isTwinSteerVisible = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsFloorReferenceVisible
        {
            get { return _isFloorReferenceVisible; }
            set
            {
                _isFloorReferenceVisible = value;
                NotifyPropertyChanged();
            }
        }

        public bool HasSessionDataForCurrentAxle
        {
            get { return _hasSessionDataForCurrentAxle; }
            set
            {
                _hasSessionDataForCurrentAxle = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsAlignCasterVisible
        {
            get { return _isAlignCasterVisible; }
            set
            {
                _isAlignCasterVisible = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsMaxTurnVisible
        {
            get { return _isMaxTurnVisible; }
            set
            {
                _isMaxTurnVisible = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsAdjustMaxTurnVisible
        {
            get { return _isAdjustMaxTurnVisible; }
            set
            {
                _isAdjustMaxTurnVisible = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsRunoutClassicVisible
        {
            get { return _isRunoutClassicVisible; }
            set
            {
                _isRunoutClassicVisible = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsRunoutNormalVisible
        {
            get { return _isRunoutNormalVisible; }
            set
            {
                _isRunoutNormalVisible = value;
                NotifyPropertyChanged();
            }
        }


        public bool IsAllAxlesVisible
        {
            get { return _isAllAxlesVisible; }
            set
            {
                // Turning the all-axles view on builds a fresh VehicleControlData from the current
                // order's vehicle and the selected axle's index before the flag changes, so
                // _currentAxle must already be set; turning it off keeps the last
                // VehicleControlData.
                if (value == true)
                {
                    VehicleControlData = new AxleListWithValuesCAData()
                    {
                        Vehicle           = Global.DbHandler.CurrentOrder?.Vehicle,
                        SelectedAxleIndex = _currentAxle.AxleIndex
                    };
                }

                _isAllAxlesVisible = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsOneAxleVisible
        {
            get { return _isOneAxleVisible; }
            set
            {
                _isOneAxleVisible = value;
                NotifyPropertyChanged();
            }
        }

        public MainPageAxleControlData AxleControlData
        {
            get { return _axleControlData; }
            set
            {
                _axleControlData = value;
                NotifyPropertyChanged();
            }
        }

        public AxleListWithValuesCAData VehicleControlData
        {
            get { return _vehicleControlData; }
            set
            {
                _vehicleControlData = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Set only by UpdateAxleList when the order uses floor reference, and read by the
        /// CurrentAxleInList setter to redirect selection; it raises no change notification.
        /// </summary>
        public AxleListItem ReferenceAxisObject
        {
            get { return _referenceAxisObject; }
            set { _referenceAxisObject = value; }
        }

        /// <summary>
        /// Any parameter other than "adjust", including null, returns to the main menu, so the two
        /// flags are never both true.
        /// </summary>
        private void UpdateMenu(string commandParam)
        {
            if (commandParam == "adjust")
            {
                InMainMenu = false;
                InAdjustMenu = true;
            }
            else
            {
                InMainMenu = true;
                InAdjustMenu = false;
            }

            NotifyPropertyChanged("InAdjustMenu");
            NotifyPropertyChanged("InMainMenu");
        }

        internal void Reset()
        {
            // Any value other than "adjust" would do; "main" is passed to select the main menu.
            UpdateMenu("main");
        }

        /// <summary>
        /// Parameters other than "AllAxles" and "OneAxle" leave both view flags unchanged.
        /// </summary>
        public void SetAxleView(string commandParam)
        {
            if (commandParam == "AllAxles")
            {
                IsAllAxlesVisible = true;
                IsOneAxleVisible  = false;
            }
            else if (commandParam == "OneAxle")
            {
                IsAllAxlesVisible = false;
                IsOneAxleVisible  = true;
            }
        }

        public override Task ActivateAsync()
        {
            // Cameras are switched off before the default configurations are applied later in this
            // method.
            _deviceService.DeactivateCameras();

            // Paired with the removal in DeActivateAsync; an activation without a matching
            // deactivation would attach the handlers a second time.
            _deviceService.DeviceConnected += DeviceServiceOnDeviceConnected;
            _deviceService.DeviceDisconnected += DeviceServiceOnDeviceDisconnected;

            ShowOffset = Global.HomeBaseConfiguration.ShowOffset;
            // The twin-steer values and the steering box are hidden for trailers; this reads
            // CurrentOrder without a null check, so a current order is required here.
            ShowTwinSteerValues = !IsTrailer();
            ShowSteeringBox = !IsTrailer();

            // The check runs before _currentOrderId is updated below, so it compares against the
            // id from the previous activation; on first use the list is empty and is built anyway.
            if (AxleList.Count == 0 || IsCurrentOrderChanged())
            {
                UpdateAxleList();
            }

            _currentOrderId = DbHandler.CurrentOrderNumberId;

            // Built after the axle list so the database's current axle reflects any selection made
            // while rebuilding the list.
            AxleControlData = new MainPageAxleControlData(
                Global.DbHandler.CurrentOrder?.Vehicle.CurrentFrameBefore.CurrentAxle,
                Global.DbHandler.CurrentOrder?.Vehicle.CurrentFrameAfter.CurrentAxle,
                IsTrailer(),
                DoesCurrentFrameHaveParallelism());

            // Must follow the assignment above, because ShouldShowAdjustMaxTurn reads
            // AxleControlData and several checks read _currentAxle.
            UpdateTileVisibility();

            _deviceService.ApplyCameraConfiguration(_defaultCameraConfiguration);
            _deviceService.ApplyInclinometerConfiguration(_defaultInclinometerConfiguration);

            // Setting false first avoids rebuilding VehicleControlData; each activation starts in
            // the one-axle view.
            IsAllAxlesVisible = false;
            IsOneAxleVisible = true;

            Global.HelpSystemService.SetBookmark(CamAlignerBookMark.AlignMainView);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns true when the database's current order id differs from the id recorded at the
        /// last activation, including on first activation if that id is not 0.
        /// </summary>
        public bool IsCurrentOrderChanged()
        {
            //check if order was changed
            if (_currentOrderId != DbHandler.CurrentOrderNumberId)
                return true;

            return false;
        }

        public override Task DeActivateAsync()
        {
            // Removes the handlers added in ActivateAsync so an inactive page does not react to
            // device changes.
            _deviceService.DeviceConnected -= DeviceServiceOnDeviceConnected;
            _deviceService.DeviceDisconnected -= DeviceServiceOnDeviceDisconnected;

            return Task.CompletedTask;
        }

        private AxleListItem _currentAxle;
        private AxleListItem _referenceAxisObject;

        public AxleListItem CurrentAxleInList
        {
            get { return _currentAxle; }
            set
            {
                // Accepts the requested axle unless the order uses floor reference, a reference
                // axle entry is known and that reference axle lacks toe and camber values; in that
                // case the selection is forced back to the reference axle. Example: with floor
                // reference and NaN toe on the reference axle, clicking another axle still leaves
                // the reference axle selected. The resulting axle must be non-null, since its
                // FrameIndex and AxleIndex are sent to the database.
                if (DoesReferenceAxleHaveToeAndCamberValues() == true || ReferenceAxisObject == null ||
                    Global.DbHandler.CurrentOrder.ReferenceType != ReferenceType.Floor)
                {
                    _currentAxle = value;
                }
                else
                {
                    _currentAxle = ReferenceAxisObject;
                }

                // Mark only the current axle as selected.
                foreach (var axle in AxleList)
                    axle.Selected = (axle == _currentAxle);

                // Setting current axle in database.
                Global.DbHandler.SetCurrent(_currentAxle.FrameIndex, _currentAxle.AxleIndex);

                // Update values
                AxleControlData = new MainPageAxleControlData(Global.DbHandler.CurrentOrder?.Vehicle.CurrentFrameBefore.CurrentAxle,
                    Global.DbHandler.CurrentOrder?.Vehicle.CurrentFrameAfter.CurrentAxle, IsTrailer(), DoesCurrentFrameHaveParallelism());
                // Runs after the database's current axle was changed, so every tile check sees the
                // new selection.
                UpdateTileVisibility();
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        ///     Update visibility of axle tiles.
        /// </summary>
        private void UpdateTileVisibility()
        {
            // Computes all tile flags from the current order and _currentAxle; both must be set.
            // IsTwinSteerVisible is assigned before IsAlignTwinSteerEnabled because
            // CanMeasureAlignTwinSteer reads it. HasMultiRoll is true when the MultiRoll plugin
            // functionality is enabled or the vehicle is a van.
            HasSessionDataForCurrentAxle = HasSessionDataForAdjustments();
            HasMultiRoll = Global.PluginService.IsFunctionalityEnabled(Global.Plugin, PluginFunctionality.MultiRoll) || Global.DbHandler.CurrentOrder.Vehicle.IsVan;

            IsArticulatedVisible = ShouldShowArticulated();

            IsAdasVisible = DoesReferenceAxleHaveToeAndCamberValues() && HasAdasEquipment();
            IsSteeringWheelSensorVisible = ShouldShowSteeringWheel();

            IsAdjustEnabled = DoesCurrentAxleHaveToeAndCamberValues();

            IsAlignCasterVisible = ShouldShowAlignCaster();
            IsMaxTurnVisible = ShouldShowMaxTurn();
            IsToeCamberAfterRunOutVisible = ShouldShowToeCamberAfterRunOut();
            IsToeCamberRollVisible = ShouldShowToeCamberRoll();

            IsTwinSteerVisible = ShouldShowTwinSteer();
            IsAlignTwinSteerEnabled = CanMeasureAlignTwinSteer();

            IsAdjustMaxTurnVisible = ShouldShowAdjustMaxTurn();
            IsFloorReferenceVisible = ShouldShowFloorReference();

            IsRunoutClassicVisible = ShouldShowRunoutClassicVisible();
            IsRunoutNormalVisible = ShouldShowRunoutNormalVisible();

            ShowCrossCamber = ShouldShowCrossCamber();

            // Recomputes the configuration and device-dependent flags last, so they override the
            // ADAS and steering wheel values set above.
            UpdateConfigSettings();
        }

        /// <summary>
        /// Also called on every configuration change while the page is visible; only these three
        /// flags are refreshed then, while runout, cross camber and toe/camber options update on
        /// the next UpdateTileVisibility.
        /// </summary>
        private void UpdateConfigSettings()
        {
            IsInclinometerConnected = ShouldShowInclinometer();
            IsSteeringWheelSensorVisible = ShouldShowSteeringWheel();
            IsAdasVisible = DoesReferenceAxleHaveToeAndCamberValues() && HasAdasEquipment();
        }

        /// <summary>
        /// True only when more than one axle in the current before-frame has parallelism: two such
        /// axles give true, one gives false; no current order gives false.
        /// </summary>
        private bool DoesCurrentFrameHaveParallelism()
        {
            var currentOrder = Global.DbHandler.CurrentOrder;
            if (currentOrder == null)
                return false;

            return currentOrder.Vehicle.CurrentFrameBefore.Axles.Count(x => x.HasParallelism) > 1;
        }

        /// <summary>
        /// Needs the twin-steer tile to be visible already, plus toe and camber both on the axle
        /// found by GetAlignReferenceAxleByPredicate and on a primary steered axle.
        /// </summary>
        private bool CanMeasureAlignTwinSteer()
        {
            if (IsTwinSteerVisible == false)
                return false;

            return DoesCurrentAxleHaveToeAndCamberValues() && DoesPrimaryAxleHaveToeAndCamberValues();
        }

        /// <summary>
        /// True when GetAlignReferenceAxleByPredicate finds an axle with a number, not NaN, as
        /// caster on both wheels.
        /// </summary>
        private bool DoesCurrentAxleHaveCasterData()
        {
            return Global.DbHandler.CurrentOrder.GetAlignReferenceAxleByPredicate(x =>
                       !double.IsNaN(x.LeftWheel.Caster) && !double.IsNaN(x.RightWheel.Caster)) != null;
        }

        /// <summary>
        /// The null-conditional chain makes a missing handler or order yield null, and null != null
        /// is false, so the result is false in that case.
        /// </summary>
        private bool DoesCurrentAxleHaveToeAndCamberValues()
        {
            return Global.DbHandler?.CurrentOrder?.GetAlignReferenceAxleByPredicate(DoesAxleHaveToeCamberValues) !=
                   null;
        }

        /// <summary>
        /// Searches the after-frame first and then the before-frame; a primary steered axle with
        /// complete toe and camber in either frame is enough.
        /// </summary>
        private bool DoesPrimaryAxleHaveToeAndCamberValues()
        {
            if (Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.Axles.FirstOrDefault(x =>
                    x.PrimarySteered && DoesAxleHaveToeCamberValues(x)) != null)
                return true;

            return Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.Axles.FirstOrDefault(
                       x => x.PrimarySteered && DoesAxleHaveToeCamberValues(x)) !=
                   null;
        }

        /// <summary>
        /// Same two-frame search as DoesPrimaryAxleHaveToeAndCamberValues, but for axles flagged as
        /// reference axle.
        /// </summary>
        private bool DoesReferenceAxleHaveToeAndCamberValues()
        {
            if (Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.Axles.FirstOrDefault(x =>
                    x.ReferenceAxle && DoesAxleHaveToeCamberValues(x)) != null)
                return true;

            return Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.Axles.FirstOrDefault(
                       x => x.ReferenceAxle && DoesAxleHaveToeCamberValues(x)) !=
                   null;
        }

        private bool HasSteeringWheelSensorEquipment()
        {
            if (Global.HomeBaseConfiguration.Equipment.SteeringWheelSensor)
                return true;

            return false;
        }

        /// <summary>
        /// Any one of the listed equipment flags being set counts as ADAS equipment.
        /// </summary>
        private bool HasAdasEquipment()
        {
            var equipment = Global.HomeBaseConfiguration.Equipment;

            if (equipment.ACCBraritia || equipment.ACCRadar || equipment.FLRFLC || equipment.FLRFLC || equipment.LDWSTorronix ||
                equipment.ManMFC || equipment.SideRadar)
                return true;

            return false;
        }

        /// <summary>
        /// NaN marks a missing measurement; all four values must be numbers, so a NaN left toe
        /// alone makes the result false.
        /// </summary>
        private bool DoesAxleHaveToeCamberValues(IMeasureAxle axle)
        {
            return !double.IsNaN(axle.LeftWheel.Toe) && !double.IsNaN(axle.RightWheel.Toe) &&
                   !double.IsNaN(axle.LeftWheel.Camber) && !double.IsNaN(axle.RightWheel.Camber);
        }

        /// <summary>
        /// Only trucks, buses and vans get the articulated tile; any other vehicle type hides it.
        /// </summary>
        private bool ShouldShowArticulated()
        {
            var type = Global.DbHandler.CurrentOrder.Vehicle.Criteria.VehicleType;

            if (type == VehicleTypes.Truck ||
                type == VehicleTypes.Bus ||
                type == VehicleTypes.Van)
                return true;

            return false;
        }

        /// <summary>
        /// Hidden for trailers; otherwise the selected axle must be steered and of neither the
        /// RanForce500 nor the CenterAxle type.
        /// </summary>
        private bool ShouldShowTwinSteer()
        {
            if (IsTrailer())
                return false;

            return _currentAxle.Axle.Steered && _currentAxle.Axle.AxleType != AxleTypes.RanForce500 && _currentAxle.Axle.AxleType != AxleTypes.CenterAxle;
        }

        private bool IsTrailer()
        {
            return Global.DbHandler.CurrentOrder.Vehicle.IsTrailer;
        }

        /// <summary>
        /// Requires toe and camber values and a steered selected axle, then uses the same caster
        /// test as DoesCurrentAxleHaveCasterData.
        /// </summary>
        private bool ShouldShowAlignCaster()
        {
            if (DoesCurrentAxleHaveToeAndCamberValues() && _currentAxle.Axle.Steered)
                return Global.DbHandler.CurrentOrder.GetAlignReferenceAxleByPredicate(x =>
                           !double.IsNaN(x.LeftWheel.Caster) && !double.IsNaN(x.RightWheel.Caster)) != null;

            return false;
        }

        /// <summary>
        /// All four conditions must hold: the sensor is configured, a primary steered axle has toe
        /// and camber, an inclinometer is connected, and the selected axle is primary steered.
        /// </summary>
        private bool ShouldShowSteeringWheel()
        {
            if (HasSteeringWheelSensorEquipment() && DoesPrimaryAxleHaveToeAndCamberValues() &&
                ShouldShowInclinometer() && _currentAxle.Axle.PrimarySteered)
                return true;

            return false;
        }

        private bool ShouldShowMaxTurn()
        {
            if (IsTrailer())
                return false;

            return _currentAxle.Axle.Steered;
        }

        public bool ShouldShowCrossCamber()
        {
            return Global.HomeBaseConfiguration.CrossCC;
        }

        /// <summary>
        /// Needs an AxleControlData instance; shown when the before-axle exists and both of its
        /// wheels carry SessionTurnCalculations.
        /// </summary>
        private bool ShouldShowAdjustMaxTurn()
        {
            if (AxleControlData.AxleBefore != null &&
                AxleControlData.AxleBefore.LeftWheel.SessionTurnCalculations != null &&
                AxleControlData.AxleBefore.RightWheel.SessionTurnCalculations != null)
                return true;

            return false;
        }

        private bool ShouldShowToeCamberAfterRunOut()
        {
            return Global.HomeBaseConfiguration.ToeCamberAfterRunOut;
        }

        private bool ShouldShowToeCamberRoll()
        {
            return Global.HomeBaseConfiguration.ToeCamberRoll;
        }

        /// <summary>
        /// Paired with ShouldShowRunoutClassicVisible, so exactly one of the two runout tiles is
        /// visible for any configuration value.
        /// </summary>
        private bool ShouldShowRunoutNormalVisible()
        {
            return !Global.HomeBaseConfiguration.RunoutClassic;
        }

        private bool ShouldShowRunoutClassicVisible()
        {
            return Global.HomeBaseConfiguration.RunoutClassic;
        }

        /// <summary>
        /// A selected axle that is not steered hides the tile; if Axle is null the comparison null
        /// == false is false, so the check falls through to the inclinometer test.
        /// </summary>
        private bool ShouldShowFloorReference()
        {
            if (_currentAxle.Axle?.Steered == false)
                return false;

            return Global.TCDeviceService.GetConnectedRemoteDevices()
                .Where(x => x.Value == DeviceType.Inclinometer)
                .ToList().Count > 0;
        }

        /// <summary>
        /// True when at least one connected remote device reports the Inclinometer type.
        /// </summary>
        private bool ShouldShowInclinometer()
        {
            return Global.TCDeviceService.GetConnectedRemoteDevices()
                .Where(x => x.Value == DeviceType.Inclinometer)
                .ToList().Count > 0;
        }

        /// <summary>
        /// The ?. operators make a missing wheel count as having no session data, so both wheels
        /// must exist and hold TempSessionData.
        /// </summary>
        private bool HasSessionDataForAdjustments()
        {
            return Global.DbHandler.CurrentOrder.GetAlignReferenceAxleByPredicate(x =>
                       x.LeftWheel?.TempSessionData != null && x.RightWheel?.TempSessionData != null) != null;
        }

        /// <summary>
        /// Connect and disconnect rerun the same three checks, which query the device service for
        /// the current set of devices instead of reading the event arguments.
        /// </summary>
        private void DeviceServiceOnDeviceConnected(object sender, OnDeviceConnectedEventArgs e)
        {
            IsFloorReferenceVisible = ShouldShowFloorReference();
            IsInclinometerConnected = ShouldShowInclinometer();
            IsSteeringWheelSensorVisible = ShouldShowSteeringWheel();
        }

        private void DeviceServiceOnDeviceDisconnected(object sender, int e)
        {
            IsFloorReferenceVisible = ShouldShowFloorReference();
            IsInclinometerConnected = ShouldShowInclinometer();
            IsSteeringWheelSensorVisible = ShouldShowSteeringWheel();
        }

        /// <summary>
        /// Rebuilds AxleList from the before-frames: each frame gets a leading entry of type value
        /// 100 for the first frame or 101 for later frames, then one entry per axle, then a
        /// trailing entry of type value 102. Example: one frame with two axles gives [100, axle0,
        /// axle1, 102].
        /// </summary>
        internal void UpdateAxleList()
        {
            AxleList.Clear();
            // Cleared so the fallback at the end can tell whether a selection was made while the
            // list was built.
            _currentAxle = null;

            int frameIndex = 0;
            foreach (var frame in Global.DbHandler.CurrentOrder.Vehicle.FramesBefore)
            {
                if (frameIndex == 0)
                    AxleList.Add(new AxleListItem { Type = (AxleTypes)100 });
                else
                    AxleList.Add(new AxleListItem { Type = (AxleTypes)101 });

                int axleIndex = 0;
                foreach (var axle in frame.Axles)
                {
                    AxleTypes axleType = axle.AxleType;

                    // Si es un Cam y tiene motriz, poner el tipo en Driven
                    if (axleType == AxleTypes.Cam && axle.Driven)
                    {
                        // Driven axles of type Cam or Dual are both listed with type value 9; only
                        // one branch can match, since the second one tests the possibly changed
                        // type.
                        axleType = (AxleTypes)9;
                    }

                    // Si es un Dual y tiene motriz, poner el tipo en Driven
                    if (axleType == AxleTypes.Dual && axle.Driven)
                    {
                        axleType = (AxleTypes)9;
                    }


                    var axleListItem = new AxleListItem
                    {
                        Click = o =>
                        {
                            CurrentAxleInList = (AxleListItem)o;
                        },

                        Axle = axle,
                        AxleIndex = axleIndex++,
                        FrameIndex = frameIndex,
                        Type = axleType,
                        RightSteered = Global.DbHandler.CurrentOrder.Vehicle.RightHandDrive,
                        Reference = axle.ReferenceAxle
                    };

                    AxleList.Add(axleListItem);

                    // Without floor reference, the database's current before-frame axle becomes
                    // the selection; the setter runs while the list is only partly built.
                    if (Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore?.CurrentAxle == axle &&
                        Global.DbHandler.CurrentOrder.ReferenceType != ReferenceType.Floor)
                    {
                        CurrentAxleInList = axleListItem;
                    }

                    // With floor reference, the reference axle is stored first and then selected,
                    // so the setter's redirect target is this same entry.
                    if (axle.ReferenceAxle == true && Global.DbHandler.CurrentOrder.ReferenceType == ReferenceType.Floor)
                    {
                        ReferenceAxisObject = axleListItem;
                        CurrentAxleInList = axleListItem;
                    }
                }

                // The frame index increases only after the trailing entry, so every axle in a
                // frame shares one FrameIndex while AxleIndex restarts at 0 for each frame.
                AxleList.Add(new AxleListItem { Type = (AxleTypes)102 });
                frameIndex++;
            }

            // Default current selection to the second axle.
            if (CurrentAxleInList == null && AxleList.Count > 1)
                CurrentAxleInList = AxleList[1];
        }

        /// <summary>
        /// Calls must alternate true and false; two calls with true attach the configuration
        /// handler twice.
        /// </summary>
        internal void VisibilityChanged(bool newValue)
        {
            if (newValue)
            {
                Global.HomeBaseConfiguration.ConfigurationChanged += HomeBaseConfiguration_ConfigurationChanged;
            }
            else
            {
                Global.HomeBaseConfiguration.ConfigurationChanged -= HomeBaseConfiguration_ConfigurationChanged;
            }
        }

        /// <summary>
        /// The string argument is not read; the flags are recomputed from the current
        /// configuration.
        /// </summary>
        private void HomeBaseConfiguration_ConfigurationChanged(object sender, string e)
        {
            UpdateConfigSettings();
        }
    }
}
