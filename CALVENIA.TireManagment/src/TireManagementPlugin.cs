/*
 * WinForms control that hosts a WPF Menu view in an ElementHost and keeps an order's frames,
 * axles, wheels and tires in step with that view. The host is assigned through Host. Setting State
 * to Created or Running initialises Global, subscribes to order-position changes, builds the frame
 * and axle view models in LoadAxles, and then runs CreateVehicleIfNotExists to add any missing
 * frame, axle, wheel and tire records for every axle shown. The creation helpers pass ids to each
 * other through the _frameId, _axleId, _leftWheelId and _rightWheelId fields, so they must run in
 * the order frame, axle, wheels, tires for the axle currently selected in the menu.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.Integration;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.cs;
using CALVENIA.Plugins.Enums;
using CALVENIA.TireManagment.Properties;
using CALVENIA.Utilities;
using NORVEDEX.Logging.Core;

namespace CALVENIA.TireManagment
{
    internal class TireManagementPlugin : System.Windows.Forms.UserControl, IPluginClient, ILicensedPlugin, IPluginHomeBase, CALVENIA.Interfaces.IPlugin, IPluginGraphics
    {
        /// <summary>
        /// Placeholder passed for every numeric column of a new frame, axle or wheel record that
        /// has no value yet.
        /// </summary>
        private const int NoValue = -100000;

        private readonly Menu _menu = new Menu();
        private IPluginHost _pluginHost;
        private readonly LicenseCriteria _licenseCriteria;
        private readonly System.Collections.ArrayList _licenseList;
        /// <summary>
        /// These ids belong to whichever axle was handled last. LoadAxles, the Create helpers and
        /// LoadTires all overwrite and read them, so any call depends on the one before it.
        /// </summary>
        private int _frameId;
        private int _axleId;
        private int _leftWheelId;
        private int _rightWheelId;
        /// <summary>
        /// Frame sets fetched with kind 0 and kind 1. SetFrames loads each set only once per
        /// instance unless the selected frame id is 0.
        /// </summary>
        private Frame[] _measuredFrames;
        private Frame[] _adjustedFrames;
        private ElementHost _elementHost1;
        private ILogger _logger;

        #region Properties

        public System.Drawing.Bitmap Image => Properties.Resources.wheel;

        public System.Drawing.Bitmap Image64 => Properties.Resources.wheel;

        public System.Drawing.Color TileColor => Windows8Color.GetColor(Windows8Color.Windows8Colors.WetAsphalt);

        public void SetLogger(ILogger logger)
        {
            // The plugin owns the logger it receives. It disposes the previous one on replacement
            // and the current one when the control is disposed.
            _logger?.Dispose();
            _logger = logger;
        }

        public void SetView(IPluginView view)
        {
        }

        private PluginState _pluginState;

        public PluginState State
        {
            get => _pluginState;
            set
            {
                // Assigning the current state again does nothing, so a branch runs only when the
                // state actually changes.
                if (_pluginState == value)
                    return;

                switch (value)
                {
                    case PluginState.Created:
                    case PluginState.Running:
                        // The order of these steps matters. The data layer can only be used after
                        // Global is initialised. LoadAxles fills _menu.VehicleModel, which
                        // CreateVehicleIfNotExists walks, and only after that is the view started.
                        Global.Initialize(_pluginHost);
                        Global.PluginHost.DataLayer.OnOrderPositionChanged += DataLayer_OnOrderPositionChanged;
                        LoadAxles();
                        CreateVehicleIfNotExists();
                        _menu.StartView();
                        break;
                    case PluginState.Closing:
                    case PluginState.Paused:
                        _menu.StopView();
                        // Removes the handler added on Created or Running, so a paused or closing
                        // plugin no longer reloads axles when the order position changes.
                        Global.PluginHost.DataLayer.OnOrderPositionChanged -= DataLayer_OnOrderPositionChanged;
                        break;
                    case PluginState.OrderDetailChanged:
                    case PluginState.Debugging:
                        // Only refreshes the view; axles are not reloaded from the data layer.
                        _menu?.UpdateView();
                        break;
                    case PluginState.Closed:
                    case PluginState.Loaded:
                        _menu.HideView();
                        break;
                }

                // The state is stored only after its branch has run. If a branch throws, the old
                // state stays, and setting the same value again retries the branch.
                _pluginState = value;
            }
        }

        public System.Collections.Generic.IList<IPluginView> PluginViews { get; }

        public IPluginGraphics Graphic => this;

        public System.Windows.Forms.MainMenu PluginMenu => null;

        public int ClientHeight => 600;

        public int ClientWidth => 800;

        public System.Windows.Forms.Control PluginControl => this;

        public LicenseCriteria GetLicenseCriteria()
        {
            return _licenseCriteria;
        }

        /// <summary>
        /// Copies the untyped list into a typed array. The list holds only the criteria added in
        /// the constructor.
        /// </summary>
        public LicenseCriteria[] Licenses => (LicenseCriteria[])_licenseList.ToArray(typeof(LicenseCriteria));

        public PluginFunctionality MainFunctionality => PluginFunctionality.TireManagement;

        public System.Collections.Generic.IList<string> RequiredCriteriaNames { get; }

        public string Description => "Tyre manager";

        public string Author => "Brivirel AB";

        public string Caption => "Tyre manager";

        public string Version
        {
            get
            {
                // Returns the full assembly version, whereas the license criteria keep only
                // major.minor.
                System.Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                return $"{version}";
            }
        }

        public IPluginHost Host
        {
            get => _pluginHost;
            set
            {
                _pluginHost = value;
                _menu.PluginHost = value;
            }
        }

        #endregion

        public bool Initialize()
        {
            return true;
        }

        public TireManagementPlugin()
        {
            InitializeComponent();
            Disposed += OnDisposed;
            // The same criteria object is returned by GetLicenseCriteria, is the only entry in
            // Licenses, and supplies the only required criteria name.
            _licenseCriteria = new LicenseCriteria();
            _licenseList = new System.Collections.ArrayList();
            // This replaces the "TireManagementPlugin" name set by InitializeComponent just above.
            // IPluginHomeBase.Name reports this value.
            Name = "TireManagement";
            System.Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            _licenseCriteria.ProductName = "HomeBase";
            _licenseCriteria.ProductVersion = version.Major + "." + version.Minor;
            _licenseCriteria.ProductIdentifier = "TireManagement";
            _licenseCriteria.Caption = "Tire Management";
            _licenseCriteria.MachineIdPrefix = "j7-";
            _licenseCriteria.TrialLength = 99999;
            _licenseCriteria.PrenumerationMaxLength = -1;
            _licenseCriteria.IntroNewRegistration = "Please register the Tire Management plugin.";
            _licenseCriteria.IntroLockUpCode = "Please unlock the Tire Management plugin.";
            _licenseCriteria.RegistrationFile = "";
            _licenseCriteria.RegURL = "http://registration.example/vision/kc/register.jsp?producttype=CALVENIA&bitval=8192&";
            _licenseCriteria.UnlocksFunctionality = PluginFunctionality.TireManagement;
            _licenseList.Add(_licenseCriteria);
            RequiredCriteriaNames = new System.Collections.Generic.List<string>
                {_licenseCriteria.ProductIdentifier};
            // _menu is the only plugin view. LoadAxles later places it into _elementHost1.
            PluginViews = new System.Collections.Generic.List<IPluginView> {_menu};
        }

        private void OnDisposed(object sender, EventArgs e)
        {
            // Stops the menu and disposes the owned logger, then detaches this handler so it runs
            // only once.
            _menu.Abort();
            _logger?.Dispose();
            Disposed -= OnDisposed;
        }

        /// <summary>
        /// The element host fills the control. Its Child stays null until LoadAxles assigns _menu.
        /// </summary>
        private void InitializeComponent()
        {
            _elementHost1 = new ElementHost();
            SuspendLayout();
            // 
            // elementHost1
            // 
            _elementHost1.BackColor = SystemColors.ControlLightLight;
            _elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            _elementHost1.Location = new System.Drawing.Point(0, 0);
            _elementHost1.Name = "_elementHost1";
            _elementHost1.Size = new Size(700, 600);
            _elementHost1.TabIndex = 0;
            _elementHost1.Text = "elementHost1";
            _elementHost1.Child = null;
            // 
            // TireManagementPlugin
            // 
            Controls.Add(_elementHost1);
            Name = "TireManagementPlugin";
            Size = new Size(700, 600);
            ResumeLayout(false);

        }

        private void DataLayer_OnOrderPositionChanged(object sender, EventArgs e)
        {
            // An order detail id of -1 means no order detail is selected, so nothing is reloaded.
            if (Global.PluginHost.CurrentOrderDetailId != -1)
                LoadAxles();
        }

        /// <summary>
        /// Selects each axle of each frame view built by LoadAxles, then makes sure the frame, axle
        /// and both wheel records exist before saving its tires. A tire with a positive TireId is
        /// updated; any other tire is added, and the returned id is stored on it. Inner tires are
        /// handled only for double-mounted axle types. At the end, the selection returns to the
        /// data layer's current frame and axle.
        /// </summary>
        private void CreateVehicleIfNotExists()
        {
            // Frames are added first, so SetFrames can find a stored frame id for each frame view.
            CreateFramesIfNotExist();

            foreach (var frameView in _menu.VehicleModel.FrameViewList)
            {
                foreach (var overView in frameView.TireOverviewList)
                {
                    _menu.SetFrameAndAxle(frameView.FrameNumber, overView.AxleNumber);

                    // Axles the menu cannot resolve into a selected frame and overview are
                    // skipped.
                    if (_menu.SelectedOverViewModel != null && _menu.SelectedFrameViewModel != null)
                    {
                        // Axles.Add needs _frameId, the wheels need _axleId, and the tires below
                        // need the wheel ids, so these calls must stay in this order.
                        SetFrames();

                        CreateAxleIfNotExists();
                        CreateLeftWheelIfNotExists();
                        CreateRightWheelIfNotExists();
                        
                        if (_menu.SelectedOverViewModel.TireData.TireLeftOuter.TireId > 0)
                        {
                            // Outer and inner tires on a side share that side's single wheel
                            // record.
                            _menu.SelectedOverViewModel.TireData.TireLeftOuter.WheelId = _leftWheelId;
                            _pluginHost.DataLayer.Tires.Update(_menu.SelectedOverViewModel.TireData.TireLeftOuter);
                        }
                        else
                        {
                            _menu.SelectedOverViewModel.TireData.TireLeftOuter.WheelId = _leftWheelId;
                            _menu.SelectedOverViewModel.TireData.TireLeftOuter.TireId = _pluginHost.DataLayer.Tires.Add(_menu.SelectedOverViewModel.TireData.TireLeftOuter);
                        }
                        if (AxleTypeCategorization.IsDoubleMounted(_menu.SelectedOverViewModel.AxleType))
                        {
                            if (_menu.SelectedOverViewModel.TireData.TireLeftInner.TireId > 0)
                            {
                                _menu.SelectedOverViewModel.TireData.TireLeftInner.WheelId = _leftWheelId;
                                _pluginHost.DataLayer.Tires.Update(_menu.SelectedOverViewModel.TireData.TireLeftInner);
                            }
                            else
                            {
                                _menu.SelectedOverViewModel.TireData.TireLeftInner.WheelId = _leftWheelId;
                                _menu.SelectedOverViewModel.TireData.TireLeftInner.TireId = _pluginHost.DataLayer.Tires.Add(_menu.SelectedOverViewModel.TireData.TireLeftInner);
                            }
                        }
                        if (AxleTypeCategorization.IsDoubleMounted(_menu.SelectedOverViewModel.AxleType))
                        {
                            if (_menu.SelectedOverViewModel.TireData.TireRightInner.TireId > 0)
                            {
                                _menu.SelectedOverViewModel.TireData.TireRightInner.WheelId = _rightWheelId;
                                _pluginHost.DataLayer.Tires.Update(_menu.SelectedOverViewModel.TireData.TireRightInner);
                            }
                            else
                            {
                                _menu.SelectedOverViewModel.TireData.TireRightInner.WheelId = _rightWheelId;
                                _menu.SelectedOverViewModel.TireData.TireRightInner.TireId = _pluginHost.DataLayer.Tires.Add(_menu.SelectedOverViewModel.TireData.TireRightInner);
                            }
                        }
                        if (_menu.SelectedOverViewModel.TireData.TireRightOuter.TireId > 0)
                        {
                            _menu.SelectedOverViewModel.TireData.TireRightOuter.WheelId = _rightWheelId;
                            _pluginHost.DataLayer.Tires.Update(_menu.SelectedOverViewModel.TireData.TireRightOuter);
                        }
                        else
                        {
                            _menu.SelectedOverViewModel.TireData.TireRightOuter.WheelId = _rightWheelId;
                            _menu.SelectedOverViewModel.TireData.TireRightOuter.TireId = _pluginHost.DataLayer.Tires.Add(_menu.SelectedOverViewModel.TireData.TireRightOuter);
                        }
                    }
                }
            }

            // Restores the selection that the loop above changed axle by axle.
            _menu.SetFrameAndAxle(_pluginHost.DataLayer.CurrentFrameNumber, _pluginHost.DataLayer.CurrentAxleNumber);
        }

        /// <summary>
        /// Reuses the wheel id already stored on the right outer tire. Only when that id is 0 does
        /// it add a wheel on _axleId, with side flag true (the flag LoadAxles uses to find right
        /// wheels) and NoValue for all measurements. The new id is kept only in _rightWheelId;
        /// CreateVehicleIfNotExists writes it onto the tires.
        /// </summary>
        private void CreateRightWheelIfNotExists()
        {
            if (_axleId == 0)
                CreateAxleIfNotExists();

            _rightWheelId = _menu.SelectedOverViewModel.TireData.TireRightOuter.WheelId;

            if (_rightWheelId == 0)
            {
                _rightWheelId = _pluginHost.DataLayer.Wheels.Add(_axleId,
                    NoValue, NoValue, NoValue, NoValue,
                    true, NoValue, NoValue, NoValue,
                    NoValue, NoValue, NoValue, NoValue,
                    NoValue, NoValue, NoValue, NoValue,
                    NoValue, NoValue, NoValue, NoValue,
                    NoValue, NoValue, NoValue, NoValue,
                    NoValue, NoValue, NoValue,
                    NoValue, NoValue, NoValue);
            }
        }

        /// <summary>
        /// Mirror of CreateRightWheelIfNotExists for the left side. It starts from the left outer
        /// tire's wheel id and uses side flag false when a wheel has to be added.
        /// </summary>
        private void CreateLeftWheelIfNotExists()
        {
            if (_axleId == 0)
                CreateAxleIfNotExists();

            _leftWheelId = _menu.SelectedOverViewModel.TireData.TireLeftOuter.WheelId;

            if (_leftWheelId == 0)
            {
                _leftWheelId = _pluginHost.DataLayer.Wheels.Add(_axleId,
                    NoValue, NoValue, NoValue, NoValue,
                    false, NoValue, NoValue, NoValue,
                    NoValue, NoValue, NoValue, NoValue,
                    NoValue, NoValue, NoValue, NoValue,
                    NoValue, NoValue, NoValue, NoValue,
                    NoValue, NoValue, NoValue, NoValue,
                    NoValue, NoValue, NoValue,
                    NoValue, NoValue, NoValue);
            }
        }

        /// <summary>
        /// Takes the axle id from the selected overview. When it is 0, adds an axle record on
        /// _frameId with the overview's number, type (stored as int) and driven flag. The new id is
        /// written back to the overview so that later calls for the same axle reuse it instead of
        /// adding another record, and then the Do.AxleListReadNewData command is run.
        /// </summary>
        private void CreateAxleIfNotExists()
        {
            if (_frameId == 0)
                SetFrames();

            _axleId = _menu.SelectedOverViewModel.AxleId;

            if (_axleId == 0)
            {
                _axleId = _pluginHost.DataLayer.Axles.Add(_frameId, _menu.SelectedOverViewModel.AxleNumber, (int)_menu.SelectedOverViewModel.AxleType, NoValue, NoValue, NoValue, NoValue, NoValue, NoValue, NoValue, NoValue, NoValue, NoValue, NoValue, _menu.SelectedOverViewModel.Driven, NoValue, NoValue);
                _menu.SelectedOverViewModel.AxleId = _axleId;
                Global.CommandService.Execute("Do.AxleListReadNewData");
            }
        }

        /// <summary>
        /// Adds frames only when the current order detail has none. It adds two records for each
        /// criteria frame of the order's vehicle, one with kind 0 and one with kind 1, numbered by
        /// a running count. For example, two criteria frames produce numbers 1, 1, 2, 2. An order
        /// detail that already has any frames is left unchanged.
        /// </summary>
        private void CreateFramesIfNotExist()
        {
            if (!_pluginHost.DataLayer.Frames.FindFrames(_pluginHost.CurrentOrderDetailId).Any())
            {
                int framecount = 1;
                var frameIds = _pluginHost.DataLayer.FramesCriteria.FindByVehicle(_pluginHost.DataLayer.VehiclesCriteria.Find(_pluginHost.DataLayer.OrderDetails.Find(_pluginHost.CurrentOrderDetailId).VehicleCriteriaId).VehicleCriteriaId).ToList();

                foreach (var frame in frameIds)
                {
                    _pluginHost.DataLayer.Frames.Add(Host.CurrentOrderDetailId, 0, framecount, 0, NoValue, NoValue, 0, NoValue, 0, 0, 0, 0, 0, 0, false, false);
                    _pluginHost.DataLayer.Frames.Add(Host.CurrentOrderDetailId, 1, framecount, 0, NoValue, NoValue, 0, NoValue, 0, 0, 0, 0, 0, 0, false, false);
                    framecount++;
                }
            }
        }

        /// <summary>
        /// Takes the frame id from the selected frame view. When that id is 0, both frame sets are
        /// reread, and the id is taken from the kind-0 frame at index FrameNumber - 1, provided
        /// some frame with that number exists. For example, frame number 2 reads
        /// _measuredFrames[1]. This expects the kind-0 frames to be ordered by number starting at
        /// 1. If no frame matches, _frameId stays 0.
        /// </summary>
        private void SetFrames()
        {
            _frameId = _menu.SelectedFrameViewModel.FrameId;

            if (_measuredFrames == null)
                _measuredFrames = _pluginHost.DataLayer.Frames.FindFrames(_pluginHost.CurrentOrderDetailId, 0);

            if (_adjustedFrames == null)
                _adjustedFrames = _pluginHost.DataLayer.Frames.FindFrames(_pluginHost.CurrentOrderDetailId, 1);

            if (_frameId == 0)
            {
                _measuredFrames = _pluginHost.DataLayer.Frames.FindFrames(_pluginHost.CurrentOrderDetailId, 0);
                _adjustedFrames = _pluginHost.DataLayer.Frames.FindFrames(_pluginHost.CurrentOrderDetailId, 1);

                foreach (var item in _measuredFrames)
                {
                    if (item.FrameNumber == _menu.SelectedFrameViewModel.FrameNumber)
                    {
                        _frameId = _measuredFrames[_menu.SelectedFrameViewModel.FrameNumber - 1].FrameId;
                        _menu.SelectedFrameViewModel.FrameId = _frameId;
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when there is no current order (id 0 or below); otherwise it reads the
        /// flag from the order's vehicle.
        /// </summary>
        public bool IsRightHandDrive()
        {
            if (_pluginHost.CurrentOrderId > 0)
            {
                var order = _pluginHost.DataLayer.Orders.Find(_pluginHost.CurrentOrderId);
                return _pluginHost.DataLayer.Vehicles.Find(order.VehicleId).RightHandDrive;
            }
            return false;
        }

        /// <summary>
        /// Builds the frame views in two passes. First, each criteria frame gets a view with
        /// default tires from LoadCriteria for each axle, using axle id 0. Next, each stored kind-0
        /// frame is matched to a view by frame number and gives it its FrameId, and each stored
        /// axle adds or replaces an overview whose tires come from LoadTires. Stored frames without
        /// a matching criteria frame get a new view appended. Finally it selects frame 1, axle 1
        /// and hosts the menu.
        /// </summary>
        private void LoadAxles()
        {
            // A negative frame or axle number means nothing is selected, so the selection falls
            // back to frame 1, axle 1 before any data is read.
            if (_pluginHost.DataLayer.CurrentAxleNumber < 0 || _pluginHost.DataLayer.CurrentFrameNumber < 0)
                _pluginHost.DataLayer.SetFrameAndAxle(1, 1);

            var frames = _pluginHost.DataLayer.Frames.FindFrames(_pluginHost.CurrentOrderDetailId, 0);

            var axleNumersCreated = new System.Collections.Generic.List<int>();
            var criteriaVehicle = _pluginHost.DataLayer.VehiclesCriteria.Find(_pluginHost.DataLayer.OrderDetails.Find(_pluginHost.CurrentOrderDetailId).VehicleCriteriaId);
            var frameCriterias = _pluginHost.DataLayer.FramesCriteria.FindByVehicle(criteriaVehicle.VehicleCriteriaId);
            var orderDetail = _pluginHost.DataLayer.OrderDetails.Find(_pluginHost.CurrentOrderDetailId);
            var frameViewList = new System.Collections.Generic.List<FrameViewModel>();
            if (frameCriterias != null)
            {
                foreach (var frameCriteria in frameCriterias)
                {
                    var axleCriterias = _pluginHost.DataLayer.AxlesCriteria.FindByFrame(frameCriteria.FrameCriteriaId);
                    // Frame views are appended in criteria order.
                    frameViewList.Add(new FrameViewModel(){FrameNumber = frameCriteria.FrameNumber});

                    foreach (var axleCriteria in axleCriterias)
                    {
                        if (!axleNumersCreated.Contains(axleCriteria.AxleNumber))
                        {
                            // Each overview goes into the last view in the list, which is the one
                            // just added for this criteria frame.
                            frameViewList[frameViewList.Count - 1].AddTireOverviewModel(new TireOverview(LoadCriteria(axleCriteria.AxleType, orderDetail.TireDesignation), CheckAxleTypeDoubleMounted(axleCriteria.AxleType),
                                axleCriteria.AxleNumber, (AxleTypes)axleCriteria.AxleType, 0, axleCriteria.Driven));
                        }
                    }
                }
            }
            if (frames != null)
            {
                foreach (var frame in frames)
                {
                    var axles = _pluginHost.DataLayer.Axles.FindAxles(frame.FrameId);
                    FrameViewModel currentFrameView = null;
                    foreach (var frameView in frameViewList)
                    {
                        // If more than one view has this frame number, the last one in the list
                        // receives the id.
                        if (frame.FrameNumber == frameView.FrameNumber)
                        {
                            currentFrameView = frameView;
                            currentFrameView.FrameId = frame.FrameId;
                        }
                    }
                    if (currentFrameView == null)
                    {
                        currentFrameView = new FrameViewModel(){FrameNumber = frame.FrameNumber, FrameId = frame.FrameId};
                        frameViewList.Add(currentFrameView);
                    }

                    foreach (var axle in axles)
                    {
                        TireOverview newtireOverviewModel = null;
                        // Finds the overview for this axle number; if more than one matches, the
                        // last one wins.
                        foreach (var item in currentFrameView.TireOverviewList)
                        {
                            if (axle.AxleNumber == item.AxleNumber)
                                newtireOverviewModel = item;
                        }

                        // Side flag false finds the left wheel and true the right. Both ids are
                        // reset for every axle, so a missing wheel leaves 0 and LoadTires skips
                        // that side.
                        Wheel leftWheel = _pluginHost.DataLayer.Wheels.FindWheelByAxleAndSide(axle.AxleId, false);
                        Wheel rightWheel = _pluginHost.DataLayer.Wheels.FindWheelByAxleAndSide(axle.AxleId, true);
                        _leftWheelId = 0;
                        _rightWheelId = 0;

                        if (!axleNumersCreated.Contains(axle.AxleNumber))
                            axleNumersCreated.Add(axle.AxleNumber);

                        if (leftWheel != null)
                            _leftWheelId = leftWheel.WheelId;

                        if (rightWheel != null)
                            _rightWheelId = rightWheel.WheelId;

                        // The overview built first carries only the criteria defaults. LoadTires
                        // uses it only to read the double-mounted flag, and the overview actually
                        // added holds the stored tires.
                        if (newtireOverviewModel == null)
                        {
                            newtireOverviewModel = new TireOverview(LoadCriteria(axle.AxleType, orderDetail.TireDesignation), CheckAxleTypeDoubleMounted(axle.AxleType),
                                axle.AxleNumber, (AxleTypes)axle.AxleType, axle.AxleId, axle.Driven);
                            currentFrameView .AddTireOverviewModel(new TireOverview(LoadTires(newtireOverviewModel), CheckAxleTypeDoubleMounted(axle.AxleType),
                                axle.AxleNumber, (AxleTypes)axle.AxleType, axle.AxleId, axle.Driven));
                        }
                        else
                        {
                            // Replacement goes by position AxleNumber - 1, so axle 3 replaces
                            // index 2. This expects the frame's overviews to be in axle-number
                            // order starting at 1.
                            currentFrameView.ReplaceTireOverviewModel(axle.AxleNumber - 1, new TireOverview(LoadTires(newtireOverviewModel), CheckAxleTypeDoubleMounted(axle.AxleType),
                                    axle.AxleNumber, (AxleTypes)axle.AxleType, axle.AxleId, axle.Driven));
                        }
                    }
                }
            }


            // Each call replaces the whole vehicle model, so view models built on an earlier call
            // are dropped.
            _menu.VehicleModel = new VehicleModel
            {
                FrameViewList = frameViewList,
                RightHandDrive = IsRightHandDrive(),
            };

            _menu.SetFrameAndAxle(1, 1);
            _pluginHost.DataLayer.SetFrameAndAxle(1, 1);

            _elementHost1.Child = _menu;
        }

        /// <summary>
        /// Ladda default tire criterier till tireoverview
        /// </summary>
        private CALVENIA.WpfUtilities.TireManagement.TireData LoadCriteria(int axleType, string tireDesignation)
        {
            // Every tire gets the configured default tire type and the order detail's tire
            // designation. A single axle numbers its tires 1 (left outer) and 2 (right outer). For
            // Dual or Tridem, the inner tires become 2 (left) and 3 (right) and the right outer
            // becomes 4, so the numbers run 1 to 4 from left to right.
            var tireTypeId = Global.ConfigurationService.HomeBaseConfiguration.DefaultTireType;

            CALVENIA.WpfUtilities.TireManagement.TireData td = new CALVENIA.WpfUtilities.TireManagement.TireData()
            {
                TireLeftOuter = new Tire()
                {
                    TireType = (int)tireTypeId
                }
            };
            td.TireLeftOuter.TireNumber = 1;

            td.ApplyTireDesignation(td.TireLeftOuter, tireDesignation);

            td.TireRightOuter = new Tire()
            {
                TireNumber = 2,
                TireType = (int)tireTypeId,
            };

            td.ApplyTireDesignation(td.TireRightOuter, tireDesignation);

            if (axleType == (int)AxleTypes.Dual || axleType == (int)AxleTypes.Tridem)
            {
                td.TireLeftInner = new Tire()
                {
                    TireNumber = 2,
                    TireType = (int)tireTypeId
                };
                td.ApplyTireDesignation(td.TireLeftInner, tireDesignation);

                td.TireRightInner = new Tire()
                {
                    TireNumber = 3,
                    TireType = (int)tireTypeId,
                };
                td.ApplyTireDesignation(td.TireRightInner, tireDesignation);
                td.TireRightOuter.TireNumber = 4;
            }

            return td;
        }

        /// <summary>
        /// Visible for Dual or Tridem and Hidden for every other type. LoadTires uses this value as
        /// the double-mounted flag.
        /// </summary>
        private System.Windows.Visibility CheckAxleTypeDoubleMounted(int axleType)
        {
            if (axleType == (int)AxleTypes.Dual || axleType == (int)AxleTypes.Tridem)
                return System.Windows.Visibility.Visible;
            return System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Reads the tires on the current left and right wheel ids. A wheel with no tires first
        /// gets one blank tire, or two on a double-mounted axle, and is then reread. On the left,
        /// tire [0] is outer #1 and tire [1] is inner #2. A side whose wheel id is 0 keeps
        /// TireData's initial values.
        /// </summary>
        private CALVENIA.WpfUtilities.TireManagement.TireData LoadTires(TireOverview tireOverViewModel)
        {
            CALVENIA.WpfUtilities.TireManagement.TireData localTireData = new CALVENIA.WpfUtilities.TireManagement.TireData();

            if (_leftWheelId > 0)
            {
                var tires = _pluginHost.DataLayer.Tires.FindTires(_leftWheelId);
                if (tires.Length == 0)
                {
                    var newtire = new Tire()
                    {
                        WheelId = _leftWheelId,
                    };

                    if (tireOverViewModel.IsDoubleMountedAxle == System.Windows.Visibility.Visible)
                    {
                        _pluginHost.DataLayer.Tires.Add(newtire);
                        _pluginHost.DataLayer.Tires.Add(newtire);
                    }
                    else
                        _pluginHost.DataLayer.Tires.Add(newtire);

                    tires = _pluginHost.DataLayer.Tires.FindTires(_leftWheelId);
                }

                if (tires.Length > 0)
                {
                    localTireData.TireLeftOuter = tires[0];
                    localTireData.TireLeftOuter.TireNumber = 1;
                    
                    if (tires.Length > 1)
                    {
                        localTireData.TireLeftInner = tires[1];
                        localTireData.TireLeftInner.TireNumber = 2;
                    }
                }
            }

            if (_rightWheelId > 0)
            {
                var tires = _pluginHost.DataLayer.Tires.FindTires(_rightWheelId);
                if (tires.Length == 0)
                {
                    var newtire = new Tire()
                    {
                        WheelId = _rightWheelId,
                    };

                    if (tireOverViewModel.IsDoubleMountedAxle == System.Windows.Visibility.Visible)
                    {
                        _pluginHost.DataLayer.Tires.Add(newtire);
                        _pluginHost.DataLayer.Tires.Add(newtire);
                    }
                    else
                        _pluginHost.DataLayer.Tires.Add(newtire);

                    tires = _pluginHost.DataLayer.Tires.FindTires(_rightWheelId);
                }

                // The right side is reversed compared with the left. Tires [a, b] give inner a as
                // #3 and outer b as #4. A single tire is outer #2, matching the single-axle
                // numbering in LoadCriteria.
                if (tires.Length > 1)
                {
                    localTireData.TireRightOuter = tires[1];
                    localTireData.TireRightOuter.TireNumber = 4;
                    localTireData.TireRightInner = tires[0];
                    localTireData.TireRightInner.TireNumber = 3;
                }
                else if (tires.Length > 0)
                {
                    localTireData.TireRightOuter = tires[0];
                    localTireData.TireRightOuter.TireNumber = 2;
                }
            }

            return localTireData;
        }

        /// <summary>
        /// Reports the control's Name, which the constructor sets to "TireManagement".
        /// </summary>
        string IPluginHomeBase.Name => Name;
    }
}
