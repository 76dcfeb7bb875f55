/*
 * Runs the main menu view for the selected vehicle order. UpdateAxleList loads the order detail
 * and builds a clickable axle strip from the criteria frames and axles, falling back to the
 * measured frames when the criteria give none. It keeps the current frame and axle in the plugin
 * data layer and then calls SetCurrentAxle, which leads to ReadValuesFromDb. ReadValuesFromDb
 * chooses the rows shown by axleWithAllValues, sets the tile flags and fills a before pass and an
 * after pass of values. The tile and tab flags raise PropertyChanged so the XAML bindings on this
 * control refresh. Event handlers are attached in Activate and in the visibility handler, and are
 * detached when the control is hidden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.itrack2.Interfaces;
using CALVENIA.itrack2.Persistance;
using CALVENIA.Math;
using CALVENIA.Types;
using VectorAxle;
using VectorAxleList;
using Axle = CALVENIA.HomeBase.cs.Axle;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for MainMenu2.xaml
    /// </summary>
    public partial class MainMenu2 : UserControl, Interfaces.IView, INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by every flag property on this control; the XAML binds to those flags because
        /// DataContext is the control itself.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When no name is passed, CallerMemberName supplies the calling member's name. A blank or
        /// whitespace name raises nothing.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                PropertyChanged?.Invoke(this,
                    new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The axle strip shown in contentAxleList. It is replaced on every UpdateAxleList, and its
        /// entries sit in frame-then-axle order, so AllValuesVehicle_ChangeAxle can address them by
        /// index.
        /// </summary>
        AxleList _axleList = new();
        /// <summary>
        /// Backing fields for the four tile flags. Only SetTiles writes the flags, through their
        /// properties, so each change reaches the bindings.
        /// </summary>
        private bool _SafetyTile = false;
        private bool _AdjustTile = false;
        private bool _TwinSteerTile = false;
        private bool _TurnAngleTile = false;
        /// <summary>
        /// Loaded from CurrentOrderDetail in UpdateAxleList. SetTiles, ReadValuesFromDb,
        /// ShouldShowOffset and SetAxleValues read it without a null check, so UpdateAxleList has
        /// to run before any of them.
        /// </summary>
        private OrderDetail _orderDetail;

        /// <summary>
        /// Bound to the ADAS tile; its rules are in SetTiles.
        /// </summary>
        public bool SafetyTile
        {
            get => _SafetyTile;
            set
            {
                _SafetyTile = value;
                OnPropertyChanged(nameof(SafetyTile));
            }
        }

        /// <summary>
        /// Bound to the adjust tile; true once the selected axle has a total toe reading, except on
        /// a trailer's second frame without the semi-trailer towbar tool.
        /// </summary>
        public bool AdjustTile
        {
            get => _AdjustTile;
            set
            {
                _AdjustTile = value;
                OnPropertyChanged(nameof(AdjustTile));
            }
        }

        /// <summary>
        /// Bound to the twin steer tile; only the twin and bogie steering axle types in SetTiles
        /// can turn it on.
        /// </summary>
        public bool TwinSteerTile
        {
            get => _TwinSteerTile;
            set
            {
                _TwinSteerTile = value;
                OnPropertyChanged(nameof(TwinSteerTile));
            }
        }


        /// <summary>
        /// Bound to the turn angle tile; set together with AdjustTile for the steering types
        /// handled in SetTiles.
        /// </summary>
        public bool TurnAngleTile
        {
            get => _TurnAngleTile;
            set
            {
                _TurnAngleTile = value;
                OnPropertyChanged(nameof(TurnAngleTile));
            }
        }

        /// <summary>
        /// Set once in the constructor from the language service's Translate member, so XAML can
        /// bind translated texts through it.
        /// </summary>
        public object Translation { get; }

        /// <summary>
        /// Passes Global.HomeBaseConfiguration through on every read, so bindings see whichever
        /// configuration object Global currently holds.
        /// </summary>
        public IHomeBaseConfiguration HomeBaseConfiguration
        {
            get { return Global.HomeBaseConfiguration; }
        }


        /// <summary>
        /// Translation and DataContext are in place before InitializeComponent, so the bindings
        /// built from the XAML already find their source. The handler added at the end turns a
        /// selection in the vehicle overview into a frame and axle selection.
        /// </summary>
        public MainMenu2()
        {
            Translation = Global.LanguageService.Translate;
            DataContext = this;
            InitializeComponent();
            AllValuesVehicle.AllValuesVehicle_AxleChanged += AllValuesVehicle_ChangeAxle;

        }

        /// <summary>
        /// Attached only while the control is visible. Show flags depend on configuration options
        /// such as MeasureMaxTurn and MeasureTwinsteerPlay, so every configuration change reloads
        /// the values and rows.
        /// </summary>
        private void HomeBaseConfiguration_ConfigurationChanged(object sender, string e)
        {
            ReadValuesFromDb();
        }

        /// <summary>
        /// Casts the stored vehicle type number to VehicleTypes. Car, Van and Truck return true;
        /// every other value, including Trailer and Unknown, returns false.
        /// </summary>
        private bool AdasFriendlyVehicleType()
        {
            var VehicleType = (VehicleTypes)DbHandler.Instance.GetVehicleType();

            switch (VehicleType)
            {
                case VehicleTypes.Car:
                    return true;

                case VehicleTypes.Van:
                    return true;

                case VehicleTypes.Truck:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Works out the tile flags for the selected axle from its type and from whether total toe
        /// was measured. The measured test is TotalToe greater than DbHandler.NoValue.
        /// </summary>
        private void SetTiles(AxleTypes Type, Axle axle)
        {
            // The ADAS tile needs the FLRFLC or LDWSTorronix equipment. It also needs the frame 1
            // centre line and the first left offset to be measured, and a vehicle type accepted by
            // AdasFriendlyVehicleType. Every other case clears the tile.
            if (Global.HomeBaseConfiguration.Equipment.FLRFLC || Global.HomeBaseConfiguration.Equipment.LDWSTorronix)
            {
                var CenterLine = DbHandler.Instance.GetCenterLine(1);
                // The Count check comes before LeftOffset[0], so an empty offset list clears the
                // tile instead of throwing.
                if (CenterLine != DbHandler.NoValue && Global.LeftOffset.Count > 0 && Global.LeftOffset[0] != DbHandler.NoValue && AdasFriendlyVehicleType())
                {
                    SafetyTile = true;
                }
                else
                {
                    SafetyTile = false;
                }
            }
            else
            {
                SafetyTile = false;
            }


            // Single steering types never show twin steer. Twin and bogie steering types switch
            // all three tiles together. Any other axle type shows only the adjust tile. Example: a
            // TwinSteeringAxle whose TotalToe is still DbHandler.NoValue leaves adjust, twin steer
            // and turn angle all false.
            switch (Type)
            {
                case AxleTypes.SteeringAxle:
                case AxleTypes.NonSplitSingleTyreAxle:
                case AxleTypes.OneSidedSteeringAxle:
                    TwinSteerTile = false;
                    // A value counts as measured only when it is strictly greater than
                    // DbHandler.NoValue, so real readings are treated as lying above that marker.
                    if (axle.TotalToe > DbHandler.NoValue)
                    {
                        AdjustTile = true;
                        TurnAngleTile = true;
                    }
                    else
                    {
                        AdjustTile = false;
                        TurnAngleTile = false;
                    }
                    break;
                case AxleTypes.TwinSteeringAxle:
                case AxleTypes.TwinSingleTyreSteeringAxle:
                    if (axle.TotalToe > DbHandler.NoValue)
                    {
                        AdjustTile = true;
                        TwinSteerTile = true;
                        TurnAngleTile = true;
                    }
                    else
                    {
                        AdjustTile = false;
                        TwinSteerTile = false;
                        TurnAngleTile = false;
                    }
 
                    break;
                case AxleTypes.AdvancedBogieSteeringAxle:
                case AxleTypes.BogieSingleTyreAxle:
                    if (axle.TotalToe > DbHandler.NoValue)
                    {
                        AdjustTile = true;
                        TwinSteerTile = true;
                        TurnAngleTile = true;
                    }
                    else
                    {
                        AdjustTile = false;
                        TwinSteerTile = false;
                        TurnAngleTile = false;
                    }
                    break;
                default:
                    TurnAngleTile = false;
                    TwinSteerTile = false;
                    AdjustTile = axle.TotalToe > DbHandler.NoValue;
                    break;
            }
            // This check must follow the switch: it turns the adjust tile off for a trailer on
            // frame 2 without the semi-trailer towbar tool, and the switch would otherwise
            // overwrite it.
            if((DbHandler.Instance.GetCriteriaVehicleType() == (int)VehicleTypes.Trailer) && (DbHandler.Instance.PluginHost.DataLayer.CurrentFrameNumber == 2) && (!_orderDetail.UseTowbarToolSemiTrailer))
                AdjustTile = false;

        }

        /// <summary>
        /// When the data layer has neither an axle nor a frame selected, picks the last criteria
        /// frame and its last axle. If there are no criteria frames, it picks the last measured
        /// frame and its last axle instead. ReadValuesFromDb then runs in every case, so the
        /// display follows the selection that results.
        /// </summary>
        internal void SetCurrentAxle()
        {
            if (DbHandler.Instance.PluginHost.DataLayer.CurrentAxleNumber < 0 && (DbHandler.Instance.PluginHost.DataLayer.CurrentFrameNumber < 0))
            {
                // no axle or frame selected, select the last available
                var fclist = DbHandler.Instance.GetCriteriaFrames();
                if (fclist != null && fclist.Count > 0)
                {
                    // Index from end: fclist[^1] is the last criteria frame and aclist[^1] is its
                    // last axle.
                    var fc = fclist[^1];
                    var aclist = DbHandler.Instance.GetAxlesCriteria(fc.FrameNumber);
                    if (aclist.Count > 0)
                        DbHandler.Instance.PluginHost.DataLayer.SetFrameAndAxle(fc.FrameNumber, aclist[^1].AxleNumber);
                }
                else
                {
                    // just in case something is wrong with the criteria, select last frame measured if any
                    var flist = DbHandler.Instance.GetFrames(false)?.ToList();
                    if (flist != null && flist.Count > 0)
                    {
                        List<Wheel> wheels = new List<Wheel>();
                        // Both wheel lists come back through out parameters and are not used; only
                        // the axle list decides the selection.
                        var alist = DbHandler.Instance.GetAxlesAndWheels(out wheels, out wheels, false, flist[^1].FrameNumber);
                        if (alist != null && alist.Count > 0)
                            DbHandler.Instance.PluginHost.DataLayer.SetFrameAndAxle(flist[^1].FrameNumber, alist[^1].AxleNumber);

                    }

                }
            }
            ReadValuesFromDb();
        }

        /// <summary>
        /// Loads the vehicle, axle, wheel and frame criteria for the current selection and sets the
        /// axle type and row visibility on axleWithAllValues. It then fills the values in two
        /// passes. The first pass clears the display (before = true) and uses GetCurrentWheel(...,
        /// false). The second pass uses GetCurrentWheel(..., true). The frame and axle are read
        /// with the same arguments in both passes.
        /// </summary>
        private void ReadValuesFromDb()
        {
            var IsRightSteer = DbHandler.Instance.CurrentVehicleCriteria.RightHandDrive;
            var axleCriteria = DbHandler.Instance.GetCurrentAxleCriteria();
            var leftWheelCriteria = DbHandler.Instance.GetCurrentWheelCriteria(false);
            var rightWheelCriteria = DbHandler.Instance.GetCurrentWheelCriteria(true);
            var frameCriteria = DbHandler.Instance.GetCriteriaFrame(axleCriteria.FrameCriteriaId);

            // The axle type, steering side and driven flag go in before the show flags, which turn
            // individual rows on or off for that axle layout.
            axleWithAllValues.SetAxleType((AxleTypes)axleCriteria.AxleType, IsRightSteer, axleCriteria.Driven);
            // Uses the same trailer, frame 2, no-towbar-tool condition as SetTiles to hide out of
            // square and single toe. The else branch shows single toe but leaves the out-of-square
            // setting unchanged.
            if ((DbHandler.Instance.GetCriteriaVehicleType() == (int)VehicleTypes.Trailer) && (DbHandler.Instance.PluginHost.DataLayer.CurrentFrameNumber == 2) && (!_orderDetail.UseTowbarToolSemiTrailer))
            {
                axleWithAllValues.SetShowOutOfSq(false);
                axleWithAllValues.SetShowSingleToe(false);
            }
            else
            {
                axleWithAllValues.SetShowSingleToe(true);
            }
            axleWithAllValues.SetShowSteeringWheel(false);
            axleWithAllValues.SetShowOffset(ShouldShowOffset());
            axleWithAllValues.SetShowMaxTurnAngles(ShouldShowMaxTurnAngles((AxleTypes)axleCriteria.AxleType));
            axleWithAllValues.SetShowParallelism(ShouldShowParallelism((AxleTypes)axleCriteria.AxleType));
            axleWithAllValues.SetShowTwinsteer(ShouldShowTwinSteer((AxleTypes)axleCriteria.AxleType));
            // Twin steer play appears only when the configuration measures it and twin steer
            // itself is shown for this axle type.
            axleWithAllValues.SetShowTwinsteerPlay(HomeBaseConfiguration.MeasureTwinsteerPlay && ShouldShowTwinSteer((AxleTypes)axleCriteria.AxleType));

            var frame = DbHandler.Instance.GetCurrentFrame(false);
            // With no measured frame, the code starts from a new Frame and passes it by ref to
            // NoMeasureFrame instead of passing null. SetAxleValues reads frame.Parallelism.
            if (frame == null)
            {
                frame = new HomeBase.cs.Frame();
                DbHandler.Instance.NoMeasureFrame(ref frame);
            }

            var axle = DbHandler.Instance.GetCurrentAxle(false);
            var leftWheel = DbHandler.Instance.GetCurrentWheel(false, false);
            var rightWheel = DbHandler.Instance.GetCurrentWheel(true, false);

            // SetTiles runs on the first-pass axle, before the values are written.
            // Global.CenterLine is refreshed for the current frame number, so the next SetTiles
            // and other readers of Global see this frame's centre line.
            SetTiles((AxleTypes)axleCriteria.AxleType, axle);
            Global.CenterLine = DbHandler.Instance.GetCenterLine(DbHandler.Instance.PluginHost.DataLayer.CurrentFrameNumber);
            SetAxleValues(true, IsRightSteer, frameCriteria, axleCriteria, leftWheelCriteria, rightWheelCriteria, axle, leftWheel, rightWheel, frame);


            // Second pass: the frame and axle are re-read the same way, and only the wheels switch
            // to the true variant. SetAxleValues(false, ...) then writes without clearing the
            // first pass.
            frame = DbHandler.Instance.GetCurrentFrame(false);
            if (frame == null)
            {
                frame = new HomeBase.cs.Frame();
                DbHandler.Instance.NoMeasureFrame(ref frame);
            }


            axle = DbHandler.Instance.GetCurrentAxle(false);
            leftWheel = DbHandler.Instance.GetCurrentWheel(false, true);
            rightWheel = DbHandler.Instance.GetCurrentWheel(true, true);
            SetAxleValues(false, IsRightSteer, frameCriteria, axleCriteria, leftWheelCriteria, rightWheelCriteria, axle, leftWheel, rightWheel, frame);
        }

        private bool ShouldShowOffset()
        {
            var criteriaVehicle = DbHandler.Instance.GetCriteriaVehicleType();
            // A vehicle of no known type never shows offset. Other types show it when the
            // centre-line tool or the scales are used.
            if (criteriaVehicle == (int)VehicleTypes.Unknown)
            {
                return false;
            }
            // Reads _orderDetail without a null check, so it relies on UpdateAxleList having
            // loaded the order detail.
            return _orderDetail.UseCentreLineTool || _orderDetail.UseScalesOnVehicle;
        }

        /// <summary>
        /// The eight steering axle types listed follow the MeasureMaxTurn configuration option.
        /// Every other axle type hides the max turn rows.
        /// </summary>
        private bool ShouldShowMaxTurnAngles(AxleTypes type)
        {
            switch (type)
            {
                case AxleTypes.SteeringAxle:
                case AxleTypes.TwinSteeringAxle:
                case AxleTypes.AdvancedBogieSteeringAxle:
                case AxleTypes.NonSplitSingleTyreAxle:
                case AxleTypes.TwinSingleTyreSteeringAxle:
                case AxleTypes.BogieSingleTyreAxle:
                case AxleTypes.OneSidedSteeringAxle:
                case AxleTypes.MiddleAxleSteerSIngleTyre:                
                    return Global.HomeBaseConfiguration.MeasureMaxTurn;
                default:
                    return false;
            };
        }

        /// <summary>
        /// For the five secondary steering types listed, twin steer shows only if the current
        /// frame's criteria contain at least one axle that IsPrimarySteeringAxle accepts. The
        /// Count(...) &gt; 0 test is true as soon as one such axle exists.
        /// </summary>
        private bool ShouldShowTwinSteer(AxleTypes type)
        {
            switch (type)
            {
                case AxleTypes.TwinSteeringAxle:
                case AxleTypes.AdvancedBogieSteeringAxle:
                case AxleTypes.TwinSingleTyreSteeringAxle:
                case AxleTypes.BogieSingleTyreAxle:
                case AxleTypes.MiddleAxleSteerSIngleTyre:                    
                    var axlesCriteria = DbHandler.Instance.GetAxlesCriteria(DbHandler.Instance.PluginHost.DataLayer.CurrentFrameNumber);
                    return axlesCriteria.Count(x => AxleTypeCategorization.IsPrimarySteeringAxle((AxleTypes)x.AxleType)) > 0;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The five front steering types listed never show parallelism. Every other type shows it
        /// when FrameHasParallelism is true for the current frame number.
        /// </summary>
        private bool ShouldShowParallelism(AxleTypes type)
        {
            switch (type)
            {
                case AxleTypes.SteeringAxle:
                case AxleTypes.TwinSteeringAxle:
                case AxleTypes.NonSplitSingleTyreAxle:
                case AxleTypes.TwinSingleTyreSteeringAxle:
                case AxleTypes.OneSidedSteeringAxle:
                    return false;
                default:
                    break;
            }
            return DbHandler.Instance.FrameHasParallelism(DbHandler.Instance.PluginHost.DataLayer.CurrentFrameNumber);
        }

        /// <summary>
        /// Loads the order detail, collects one list entry for each criteria axle, and falls back
        /// to the measured frames and axles when there are none. It sorts the entries, rebuilds the
        /// strip with click handlers, and repairs or chooses the selection. List AxleNumber is one
        /// below the data layer's CurrentAxleNumber: entry (frame 1, axle 0) matches
        /// CurrentFrameNumber 1 and CurrentAxleNumber 1.
        /// </summary>
        internal void UpdateAxleList()
        {
            var vaxles = new List<VectorAxle.Axle>();
            var rightsteer = DbHandler.Instance.CurrentVehicleCriteria.RightHandDrive;
            _orderDetail = DbHandler.Instance.CurrentOrderDetail;

            foreach (var frame in DbHandler.Instance.GetCriteriaFrames())
            {
                foreach (var axle in DbHandler.Instance.GetAxlesCriteria(frame.FrameNumber))
                {
                    vaxles.Add(new VectorAxle.Axle
                    {
                        AxleNumber = axle.AxleNumber,
                        FrameNumber = frame.FrameNumber,
                        AxleType = (VectorAxle.Axle.EnumAxleType)axle.AxleType,
                        Driven = axle.Driven,
                        RightSteer = rightsteer
                    });
                }
            }

            // Reached only when no criteria frame has any axle; the measured frames and axles then
            // fill the list with the same fields.
            if (vaxles.Count == 0)
            {
                // in case the criteria is not ok, get the frame data and display that      
                foreach(var frame in DbHandler.Instance.GetFrames(false))
                {
                    foreach(var axle in DbHandler.Instance.GetAxles(false, frame.FrameNumber))
                    {
                        vaxles.Add(new VectorAxle.Axle
                        {
                            AxleNumber = axle.AxleNumber,
                            FrameNumber = frame.FrameNumber,
                            AxleType = (VectorAxle.Axle.EnumAxleType)axle.AxleType,
                            Driven = axle.Driven,
                            RightSteer = rightsteer
                        });

                    }
                }
            }

            // Orders the entries by frame number, then axle number. Example: (frame 2, axle 0),
            // (frame 1, axle 1), (frame 1, axle 0) become (1,0), (1,1), (2,0).
            vaxles.Sort(VectorAxleComparer);

            _axleList = new();
            foreach (var axle in vaxles)
            {
                _axleList.Add(axle.AxleType, axle.Driven, axle.RightSteer, axle.FrameNumber);
                // Each entry's Click handler is detached again in UserControl_IsVisibleChanged
                // when the control is hidden.
                _axleList.Axles[^1].Click += MainMenu2_AxleClick;
            }
            // A current axle number above the list size resets the selection to frame 1, axle 0.
            // Example: with 3 entries and CurrentAxleNumber 5, the reset happens, and the branch
            // below then takes the else path because the numbers are no longer negative.
            if (_axleList.Axles.Count < DbHandler.Instance.PluginHost.DataLayer.CurrentAxleNumber)
            {
                // probably a change in criteria, fix the axle and frame
                DbHandler.Instance.PluginHost.DataLayer.SetFrameAndAxle(1, 0);
            }

            // With nothing selected, the last entry is highlighted and stored as AxleNumber + 1.
            // This branch indexes the last entry, so it needs at least one axle in the list.
            if (DbHandler.Instance.PluginHost.DataLayer.CurrentAxleNumber < 0 && (DbHandler.Instance.PluginHost.DataLayer.CurrentFrameNumber < 0))
            {
                AllValuesVehicle.SetAxleWithFrame(_axleList.Axles.Count - 1);
                _axleList.Axles[^1].ShowBorder(true, true);
                DbHandler.Instance.PluginHost.DataLayer.SetFrameAndAxle(_axleList.Axles[^1].FrameNumber, _axleList.Axles[^1].AxleNumber + 1);
            }
            else
            {
                // Finds the entry whose frame equals CurrentFrameNumber, whose AxleNumber equals
                // CurrentAxleNumber - 1 and whose type is not None. If none matches, no border is
                // drawn, but the vehicle overview still receives the zero-based axle number.
                VectorAxle.Axle selectedAxle = null;
                foreach (var item in _axleList.Axles)
                {
                    if (DbHandler.Instance.PluginHost.DataLayer.CurrentFrameNumber == item.FrameNumber
                        && DbHandler.Instance.PluginHost.DataLayer.CurrentAxleNumber - 1 == item.AxleNumber && item.AxleType != VectorAxle.Axle.EnumAxleType.None)
                    {
                        selectedAxle = item;
                        break;
                    }
                }
                AllValuesVehicle.SetAxlesWithFrames(DbHandler.Instance.PluginHost.DataLayer.CurrentAxleNumber - 1, DbHandler.Instance.PluginHost.DataLayer.CurrentFrameNumber);
                selectedAxle?.ShowBorder(true, true);
            }

            // Runs after the selection has been fixed, so the values loaded through
            // ReadValuesFromDb belong to the highlighted axle.
            SetCurrentAxle();
            // An opaque light grey background for the strip.
            _axleList.BackgroundColorBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0xFF, 0xF5, 0xF5, 0xF5));

            // The strip is placed into the content host only after it is fully built and its
            // selection is set.
            contentAxleList.Content = _axleList;
        }

        /// <summary>
        /// Orders entries by frame number first and then by axle number within a frame.
        /// </summary>
        int VectorAxleComparer(VectorAxle.Axle axle1, VectorAxle.Axle axle2)
        {
            if (axle1.FrameNumber == axle2.FrameNumber)
            {
                if (axle1.AxleNumber < axle2.AxleNumber)
                    return -1;
                else if (axle1.AxleNumber > axle2.AxleNumber)
                    return 1;
                else
                    return -1;
            }
            else if (axle1.FrameNumber < axle2.FrameNumber)
                return -1;
            else if (axle1.FrameNumber > axle2.FrameNumber)
                return 1;

            return -1;
        }

        /// <summary>
        /// Senders other than a list entry are ignored. The data layer stores AxleNumber + 1,
        /// SetCurrentAxle reloads the values, and the vehicle overview gets the zero-based number
        /// with the frame.
        /// </summary>
        private void MainMenu2_AxleClick(object sender, EventArgs e)
        {
            VectorAxle.Axle axle = sender as VectorAxle.Axle;
            if (axle != null)
            {
                DbHandler.Instance.PluginHost.DataLayer.SetFrameAndAxle(axle.FrameNumber, axle.AxleNumber + 1);
                SetCurrentAxle();

                AllValuesVehicle.SetAxlesWithFrames(axle.AxleNumber, axle.FrameNumber);
            }

        }

        /// <summary>
        /// Writes one pass of values into axleWithAllValues; before = true clears the display first
        /// and fills the before column. Each value goes in with its limit class from SetLimitType
        /// and its unit from the configuration. Twinsteer play is always NotLimited, and offset
        /// uses the default LenghtUnit.
        /// </summary>
        private void SetAxleValues(bool before, bool rightSteer, FrameCriteria frameCriteria, AxleCriteria axleCriteria, WheelCriteria leftWheelCriteria, WheelCriteria rightWheelCriteria, Axle axle, Wheel leftWheel, Wheel rightWheel, HomeBase.cs.Frame frame)
        {
            if (before)
            {
                axleWithAllValues.ClearValues();
            }

            // Parallelism
            if ((leftWheel.Toe != DbHandler.NoValue && rightWheel.Toe != DbHandler.NoValue) || frame.Parallelism != DbHandler.NoValue)
            {
                // Reached when both wheel toes are measured or the frame carries its own
                // parallelism value. Otherwise nothing is written for parallelism in this pass.
                axleWithAllValues.SetParallelism(before, frame.Parallelism, SetLimitType(frame.Parallelism, frameCriteria.MinParallelism, frameCriteria.MaxParallelism), Global.HomeBaseConfiguration.UnitTOE);
            }

            // Twinsteer
            axleWithAllValues.SetTwinsteer(before, axle.TwinSteer, SetLimitType(axle.TwinSteer, 
                axleCriteria.MinTwinSteerParallelism, axleCriteria.MaxTwinSteerParallelism), 
                Global.HomeBaseConfiguration.UnitTOE);

            // Twinsteer adjust error
            axleWithAllValues.SetTwinsteerPlay(before, axle.TwinsteerPlay, EnumLimitType.NotLimited, Global.HomeBaseConfiguration.UnitTOE);

            // Offset
            axleWithAllValues.SetOffset(before, axle.AxlePlay, SetLimitType(axle.AxlePlay, 
                axleCriteria.MinAxlePlay, axleCriteria.MaxAxlePlay), 
                default(LenghtUnit));

            // Total toe
            axleWithAllValues.SetTotalToe(before, axle.TotalToe, SetLimitType(axle.TotalToe, axleCriteria.MinTotalToe, axleCriteria.MaxTotalToe), Global.HomeBaseConfiguration.UnitTOE);

            // Outofsquare
            axleWithAllValues.SetOutOfSquare(before, axle.OutOfSquare, SetLimitType(axle.OutOfSquare, axleCriteria.MinOutOfSquare, axleCriteria.MaxOutOfSquare), Global.HomeBaseConfiguration.UnitTOE);

            //*******************left-wheel**************************

            // TOOT left
            axleWithAllValues.SetLeftTOOT(before,
                axle.Toot20Left, SetLimitType(axle.Toot20Left, axleCriteria.MinToot20Left, axleCriteria.MaxToot20Left),
                Global.HomeBaseConfiguration.UnitTOEOutOnTurn);

            // Camber
            axleWithAllValues.SetLeftCamber(before, leftWheel.Camber, SetLimitType(leftWheel.Camber, leftWheelCriteria.MinCamber, leftWheelCriteria.MaxCamber), Global.HomeBaseConfiguration.UnitCamber);

            // Caster
            axleWithAllValues.SetLeftCaster(before, leftWheel.Caster, SetLimitType(leftWheel.Caster, leftWheelCriteria.MinCaster, leftWheelCriteria.MaxCaster),
                Global.HomeBaseConfiguration.UnitCaster);

            // KPI
            axleWithAllValues.SetLeftKPI(before, leftWheel.KPI, SetLimitType(leftWheel.KPI, leftWheelCriteria.MinKPI, leftWheelCriteria.MaxKPI), Global.HomeBaseConfiguration.UnitKPI);

            // Max turn angle
            axleWithAllValues.SetLeftMaxTurn(before, leftWheel.ToeMaxTurn, SetLimitType(leftWheel.ToeMaxTurn, leftWheelCriteria.MinMaxTurnLeft, leftWheelCriteria.MaxMaxTurnLeft),
                Global.HomeBaseConfiguration.UnitMaxWheelTurn);

            //Toe
            axleWithAllValues.SetLeftToe(before, leftWheel.Toe, SetLimitType(leftWheel.Toe, leftWheelCriteria.MinToe, leftWheelCriteria.MaxToe), Global.HomeBaseConfiguration.UnitTOE);


            //*******************right-wheel**************************

            // TOOT right
            axleWithAllValues.SetRightTOOT(before,
                axle.Toot20Right, SetLimitType(axle.Toot20Right, axleCriteria.MinToot20Right, axleCriteria.MaxToot20Right),
                Global.HomeBaseConfiguration.UnitTOEOutOnTurn);


            // Camber
            axleWithAllValues.SetRightCamber(before, rightWheel.Camber, SetLimitType(rightWheel.Camber, rightWheelCriteria.MinCamber, rightWheelCriteria.MaxCamber),
                Global.HomeBaseConfiguration.UnitCamber);

            // Caster
            axleWithAllValues.SetRightCaster(before, rightWheel.Caster, SetLimitType(rightWheel.Caster, rightWheelCriteria.MinCaster, rightWheelCriteria.MaxCaster),
                Global.HomeBaseConfiguration.UnitCaster);

            // KPI
            axleWithAllValues.SetRightKPI(before, rightWheel.KPI, SetLimitType(rightWheel.KPI, rightWheelCriteria.MinKPI, rightWheelCriteria.MaxKPI), Global.HomeBaseConfiguration.UnitKPI);

            // Max turn angle
            axleWithAllValues.SetRightMaxTurn(before, rightWheel.ToeMaxTurn, SetLimitType(rightWheel.ToeMaxTurn, rightWheelCriteria.MinMaxTurnRight, rightWheelCriteria.MaxMaxTurnRight), Global.HomeBaseConfiguration.UnitMaxWheelTurn);

            // Toe
            axleWithAllValues.SetRightToe(before, rightWheel.Toe, SetLimitType(rightWheel.Toe, rightWheelCriteria.MinToe, rightWheelCriteria.MaxToe), Global.HomeBaseConfiguration.UnitTOE);

            // Steering Box
            // Single sided steerbox
            if (_orderDetail.SinglesidedSteerbox)
            {
                // With a single-sided steerbox, the steering box row takes the wheel on the
                // driving side: the right wheel for right-hand drive, the left wheel otherwise.
                // Without it, the left wheel's toe centre point is used.
                if (DbHandler.Instance.IsRightHandDrive())
                {
                    axleWithAllValues.SetSteeringBox(before, rightWheel.Toe, SetLimitType(rightWheel.ToeCentrePoint,
                        axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint), Global.HomeBaseConfiguration.UnitTOE);
                }
                else
                {
                    axleWithAllValues.SetSteeringBox(before, leftWheel.Toe, SetLimitType(leftWheel.ToeCentrePoint,
                        axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint), Global.HomeBaseConfiguration.UnitTOE);
                }
            }
            else
            {
                axleWithAllValues.SetSteeringBox(before, leftWheel.ToeCentrePoint, SetLimitType(leftWheel.ToeCentrePoint,
                    axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint), Global.HomeBaseConfiguration.UnitTOE);
            }

        }

        /// <summary>
        /// Classifies a value against its range. DbHandler.NoValue in the value or in either bound
        /// gives NotLimited. Example with min -0.5 and max 0.5: 0.2 is Approved, -0.8 is
        /// LimitedAfter and 0.9 is LimitedBefore. The last return is reached only when every
        /// comparison is false, as with a NaN value.
        /// </summary>
        private EnumLimitType SetLimitType(double angleValue, double min, double max)
        {
            if (angleValue == DbHandler.NoValue)
                return EnumLimitType.NotLimited;

            else if (min == DbHandler.NoValue || max == DbHandler.NoValue)
                return EnumLimitType.NotLimited;

            else if (angleValue < min)
                return EnumLimitType.LimitedAfter;

            else if (angleValue > max)
                return EnumLimitType.LimitedBefore;

            else if (angleValue >= min && angleValue <= max)
                return EnumLimitType.Approved;

            return EnumLimitType.NotLimited;
        }


        #region IView Members

        /// <summary>
        /// Each call adds an order position handler, which is removed when the control is hidden.
        /// AllValuesAxleSelected is set to true just before the tile handler runs, so the toggle
        /// always opens on the axle value panel. A new order id resets the per-order Global values
        /// for both frames and re-enables the measure setup step before the axle list is rebuilt.
        /// </summary>
        public void Activate()
        {
            DataContext = this;
            DbHandler.Instance.PluginHost.DataLayer.OnOrderPositionChanged += DataLayer_OnOrderPositionChanged;

            Global.BatteryCommandAllowed = true;
            AllValuesAxleSelected = true;
            AllValuesVehicleTile_Click(this, null);
            // Local "Global" data
            if (Global.OrderNumberId != DbHandler.Instance.PluginHost.CurrentOrderId)
            {
                Global.OrderNumberId = DbHandler.Instance.PluginHost.CurrentOrderId;
                Global.CenterLine = 0;
                Global.FrameCenterLineBeforeRoll[0] = 0;
                Global.FrameFrontDistance[0] = 0;
                Global.FrameFrontMiddle[0] = 0;

                Global.FrameCenterLineBeforeRoll[1] = 0;
                Global.FrameFrontDistance[1] = 0;
                Global.FrameFrontMiddle[1] = 0;


                Global.SkipMeasureSetup = false;
            }

            UpdateAxleList();
        }

        /// <summary>
        /// Rebuilds the axle list after an order position change, unless the current order detail
        /// id is -1.
        /// </summary>
        private void DataLayer_OnOrderPositionChanged(object sender, EventArgs e)
        {
            if (DbHandler.Instance.PluginHost.CurrentOrderDetailId != -1)
            {
                UpdateAxleList();
            }
        }

        #endregion

        /// <summary>
        /// Opens the adjust menu only when MenuUtils.CheckConnection passes; the turn angle, ADAS,
        /// LPOS, twin steer and runout tiles are gated the same way.
        /// </summary>
        private void AdjustTile_Click(object sender, EventArgs e)
        {
            if (MenuUtils.CheckConnection(this, false))
            {
                MenuBase.ActivateMenu(MenuBase.MenuEnum.Adjust);
            }
        }

        /// <summary>
        /// The measure setup and setup menus open without a connection check.
        /// </summary>
        private void MeasureTile_Click(object sender, EventArgs e)
        {
            MenuBase.ActivateMenu(MenuBase.MenuEnum.MeasureSetup);
        }

        private void SetupTile_Click(object sender, EventArgs e)
        {
            MenuBase.ActivateMenu(MenuBase.MenuEnum.Setup);
        }

        private void TootTile_Click(object sender, EventArgs e)
        {
            if (MenuUtils.CheckConnection(this, false))
            {
                MenuBase.ActivateMenu(MenuBase.MenuEnum.MeasureTurnAngles);
            }
        }

        private void AdasSelection(object sender, EventArgs e)
        {
            if (MenuUtils.CheckConnection(this, false))
            {
                MenuBase.ActivateMenu(MenuBase.MenuEnum.AdasSelection);
            }
        }

        private void LPOS_FLS_Tile_Click(object sender, EventArgs e)
        {
            if (MenuUtils.CheckConnection(this, false))
            {
                MenuBase.ActivateMenu(MenuBase.MenuEnum.PlaceLposUnitMenu);
            }
        }

        private void TwinTile_Click(object sender, EventArgs e)
        {
            if (MenuUtils.CheckConnection(this, false))
            {
                MenuBase.ActivateMenu(MenuBase.MenuEnum.TwinSteer);
            }
        }

        /// <summary>
        /// The two selection flags are kept opposite to each other by AllValuesVehicleTile_Click
        /// and bound to the two tab tiles.
        /// </summary>
        private bool _allValuesVehicleSelected = true;

        public bool AllValuesVehicleSelected
        {
            get => _allValuesVehicleSelected;
            set
            {
                _allValuesVehicleSelected = value;
                OnPropertyChanged(nameof(AllValuesVehicleSelected));
            }
        }

        private bool _allValuesAxleSelected = false;

        public bool AllValuesAxleSelected
        {
            get => _allValuesAxleSelected;
            set
            {
                _allValuesAxleSelected = value;
                OnPropertyChanged(nameof(AllValuesAxleSelected));
            }
        }

        /// <summary>
        /// Each call flips the view. With AllValuesAxleSelected true, it shows the axle value panel
        /// and the axle strip, hides the vehicle overview and swaps the two flags. With it false,
        /// it does the reverse. The else-if test is always true when reached.
        /// </summary>
        private void AllValuesVehicleTile_Click(object sender, EventArgs e)
        {
            if (AllValuesAxleSelected)
            {
                axleWithAllValues.Visibility = Visibility.Visible;
                contentAxleList.Visibility = Visibility.Visible;
                AllValuesVehicle.Visibility = Visibility.Hidden;
                AllValuesVehicleSelected = true;
                AllValuesAxleSelected = false;
            }
            else if (!AllValuesAxleSelected)
            {
                axleWithAllValues.Visibility = Visibility.Hidden;
                contentAxleList.Visibility = Visibility.Hidden;
                AllValuesVehicle.Visibility = Visibility.Visible;
                AllValuesVehicleSelected = false;
                AllValuesAxleSelected = true;
            }
        }

        /// <summary>
        /// The same index picks the highlighted entry in _axleList and the (frame, axle) pair from
        /// the criteria frames and axles, flattened frame by frame. It must be in range for both
        /// lists. Every border is cleared first, so only the chosen entry stays highlighted.
        /// </summary>
        private void AllValuesVehicle_ChangeAxle(object sender, int SelectedAxleIndex)
        {
            foreach (var axle in _axleList.Axles)
            {
                axle.ShowBorder(false, false);
            }
            _axleList.Axles[SelectedAxleIndex].ShowBorder(true, true);
            var allAxles = new List<(int, int)>();
            var frameList = DbHandler.Instance.GetCriteriaFrames();
            foreach (var frame in frameList)
            {
                var axleList = DbHandler.Instance.GetAxlesCriteria(frame.FrameNumber);
                foreach (var axle in axleList)
                {
                    allAxles.Add((frame.FrameNumber, axle.AxleNumber));
                }
            }
            DbHandler.Instance.PluginHost.DataLayer.SetFrameAndAxle(allAxles[SelectedAxleIndex].Item1, allAxles[SelectedAxleIndex].Item2);
            SetCurrentAxle();
        }
        /// <summary>
        /// Opens the runout measurement menu only when MenuUtils.CheckConnection passes.
        /// </summary>
        private void RunoutTile_Click(object sender, EventArgs e)
        {
            if (MenuUtils.CheckConnection(this, false))
            {
                MenuBase.ActivateMenu(MenuBase.MenuEnum.MeasureRunout);
            }
        }
        /// <summary>
        /// On show, sets the help bookmark and starts listening for configuration changes. On hide,
        /// it stops listening, disallows battery commands, and detaches the axle click handlers and
        /// the order position handler that Activate added.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                Global.HelpSystemService.SetBookmark(ItrackIIBookMark.MainMenu);

                // We listen to Changes of the Homebase Configuration IsChanged event
                Global.HomeBaseConfiguration.ConfigurationChanged += HomeBaseConfiguration_ConfigurationChanged;
            }
            else
            {
                Global.HomeBaseConfiguration.ConfigurationChanged -= HomeBaseConfiguration_ConfigurationChanged;
                Global.BatteryCommandAllowed = false;

                foreach (var item in _axleList.Axles)
                {
                    item.Click -= MainMenu2_AxleClick;
                }
                DbHandler.Instance.PluginHost.DataLayer.OnOrderPositionChanged -= DataLayer_OnOrderPositionChanged;
            }
        }
    }
}
