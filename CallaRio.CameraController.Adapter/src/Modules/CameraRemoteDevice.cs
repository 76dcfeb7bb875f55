/*
 * Drives one remote camera unit. HandleRunningMode sends, for most modes, an idle, picture or
 * target request carrying LED, flash and mode settings, and HandleNewPackage turns each reply into
 * calibrated targets, inclinometer, gyro and device-state data. Picture replies go through the
 * target finder, calibration, an optional front/rear swap, reflection removal, the inclinometer
 * and camera rules and flash feedback; target replies skip target finding and flash feedback.
 * After each reply, gyro drift compensation and device data (green LED, buttons) are refreshed and
 * NewCameraMessage publishes the result. Calibration read in ParseEEPackage feeds every later
 * conversion, and helper methods derive correction factors from captured messages and write them
 * to EEPROM.
 */
using NORVEDEX.Logging.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using CallaRio.CameraController.Adapter.CameraPackages;
using CallaRio.CameraController.Adapter.CameraPackages.Enums;
using CallaRio.CameraController.Adapter.CameraPackages.Models;
using CallaRio.CameraController.Adapter.Calibration;
using CallaRio.CameraController.Adapter.Connectors;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.EventArguments;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Interfaces;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Adapter.Models.Structs;
using CallaRio.CameraController.Adapter.Modules.Controllers;
using CallaRio.CameraController.Adapter.Rules;
using CallaRio.CameraController.Adapter.Utility;
using CallaRio.CameraController.Math.Core.Structs;
using CallaRio.CameraController.Math.Geometry._3D;
using static CallaRio.CameraController.Adapter.Models.CameraDeviceData;
using static CallaRio.CameraController.Adapter.Models.GyroData;
using static CallaRio.CameraController.Adapter.Models.TargetData;
using static CallaRio.CameraController.Adapter.Models.InclinomterCalib;
using CameraCalibrationFactor = CallaRio.CameraController.Adapter.Calibration.CameraCalibrationFactor;
using InclinometerCalibrationFactor = CallaRio.CameraController.Adapter.Calibration.InclinometerCalibrationFactor;
using Vector3D = CallaRio.CameraController.Math.Core.Structs.Vector3D;
using Vector4D = CallaRio.CameraController.Math.Core.Structs.Vector4D;

namespace CallaRio.CameraController.Adapter.Modules
{
    public class CameraRemoteDevice : RemoteDevice, ITCCamera, IConnectedDevice
    {
        #region Private members

        private int _lastAlphaSyncCameraTime;
        private double _lastDriftSyncGyroAngle;
        private double _lastDriftSyncAlphaAngle;
        /// <summary>
        /// True when the previous target package reported a button down; the next target package
        /// uses it to detect a release.
        /// </summary>
        private bool _wasLastMessageClick;
        /// <summary>
        /// Recent messages that had at least one accepted target, all for the same target type,
        /// used to fit _gyroTransform. CompensateGyroDrift keeps it at no more than 51 entries.
        /// </summary>
        private readonly List<CameraDataMessage> _gyroAlfaArray;
        private readonly GyroTransform _gyroTransform;
        /// <summary>
        /// Set when a message is added to _gyroAlfaArray and cleared after _gyroTransform is
        /// refitted, so a refit happens only when new samples exist.
        /// </summary>
        private bool _gyroAlfaArrayUpdated;
        /// <summary>
        /// Segments decoded from the last picture package; marker packages and the CCD-off path
        /// leave it empty, and it is sent with each picture event.
        /// </summary>
        private SegmentInt[] _pictureData;
        #endregion

        /// <summary>
        /// True when the last package left at least one accepted target, or when the CCD is off;
        /// together with InclinometerRuleOk it drives the green LED unless the override is active.
        /// </summary>
        protected bool _cameraRuleOK;
        /// <summary>
        /// Target type of the first accepted target at the last gyro sync; a different type
        /// restarts the gyro history.
        /// </summary>
        private TargetType _lastTarget;
        private readonly TargetFinderClass _targetFinder;
        private readonly FlashController _flashController;
        protected CameraDeviceData _deviceData;
        protected CameraModeType _actualMode;
        /// <summary>
        /// Targets accepted by the camera rule, used in events, gyro sync and LastAcceptedTarget;
        /// after picture packages it is sorted by ascending absolute Beta.
        /// </summary>
        protected TargetData[] _targets;
        /// <summary>
        /// All detected targets after calibration and reflection removal; when the rule rejects
        /// some, it is narrowed to those rejected targets that pass the swell and RMS filter.
        /// </summary>
        protected TargetData[] _allTargets;
        private RedLedBehaviour _redLedState;
        /// <summary>
        /// Remaining on-phases of a red LED flash; a negative value keeps flashing without end and
        /// zero leaves the LEDs off.
        /// </summary>
        private int _redLedCounter;
        /// <summary>
        /// Found lazily from ModuleVersion on the first mode change, then kept for the life of the
        /// object.
        /// </summary>
        protected CameraType _cameraType;

        public CameraRemoteDevice(IRemoteDeviceConnector connector, int id, string desc, ILogger logger)
          : base(connector, desc, logger)
        {
            _actualMode = CameraModeType.NONE;
            // SetDefault below calls into the flash controller, so it must exist before that call;
            // the gain 0.7 matches the one SetDefault sets.
            _flashController = new FlashController(80, 0.7);
            _deviceData = new CameraDeviceDataBuilder().Build();
            GyroData = new GyroDataBuilder().Build();
            Type = "tc_l_camera";
            Description = desc;
            Id = id;
            _targetFinder = new TargetFinderClass(logger);
            _gyroTransform = new GyroTransform();
            CameraLensOffset = new Vector3D(0.0, 0.045, 0.0);
            WantedMode = CameraModeType.IDLE;
            _cameraType = CameraType.NONE;
            _gyroAlfaArray = new List<CameraDataMessage>();
            // Runs last because it touches the flash controller and the LED properties set up
            // above.
            SetDefault();
            Logger?.Debug(GetType(), string.Format("{0} Initialized", this), null);
        }

        #region Public properties

        public IRemoteDeviceStatisticsHandler DeviceStatisticsHandler => ConnectorAdapter.StatisticsHandler;
        public TargetType LastAcceptedTarget { get; private set; }
        /// <summary>
        /// Write-only shortcut that sets both left LEDs at once; RedRight works the same way for
        /// the right pair.
        /// </summary>
        public bool RedLeft { set => RedLeftTop = RedLeftBottom = value; }
        public bool RedLeftTop { get; set; }
        public bool RedLeftBottom { get; set; }
        public bool RedRight { set => RedRightTop = RedRightBottom = value; }
        public bool RedRightTop { get; set; }
        /// <summary>
        /// When active, GreenLedOverrideValue replaces the rule-based green LED in every request
        /// and in the reported device data.
        /// </summary>
        public bool GreenLedOverrideActive { get; set; }
        public bool GreenLedOverrideValue { get; set; }
        public bool RedRightBottom { get; set; }
        public bool CCDOff { get; set; }
        /// <summary>
        /// Read by HandleRunningMode; a value that differs from the current mode triggers a reset
        /// of the rule flags and, for IDLE, a return to defaults.
        /// </summary>
        public CameraModeType WantedMode { get; set; }
        public CameraOKButtonState OkButtonState { get; protected set; }
        public bool Clicked { get; protected set; }
        public CameraRule CameraRule { get; set; }
        public Vector3D CameraLensOffset { get; protected set; }
        public bool ReverseMode { get; set; }
        #endregion

        /// <summary>
        /// Raised once per handled picture or target package with the combined inclinometer,
        /// target, gyro and device data.
        /// </summary>
        public event EventHandler<NewRawCameraDataEventArgs> NewCameraMessage;

        #region Public methods
        /// <summary>
        /// Off, AllOn, LeftOn and RightOn set the LEDs at once; Flashing only stores the count, and
        /// UpdateRedLeds toggles the LEDs on later CAM_ACTIVE polls. The default of -1 flashes
        /// without end.
        /// </summary>
        public void SetRedLedState(RedLedBehaviour state, int flashCount = -1)
        {
            _redLedState = state;
            switch (state)
            {
                case RedLedBehaviour.Off:
                    RedLeft = false;
                    RedRight = false;
                    break;
                case RedLedBehaviour.AllOn:
                    RedLeft = true;
                    RedRight = true;
                    break;
                case RedLedBehaviour.LeftOn:
                    RedLeft = true;
                    RedRight = false;
                    break;
                case RedLedBehaviour.RightOn:
                    RedLeft = false;
                    RedRight = true;
                    break;
                case RedLedBehaviour.Flashing:
                    _redLedCounter = flashCount;
                    break;
            }
        }

        /// <summary>
        /// Restores the LED, flash, rule and inclinometer settings to their start values;
        /// HandleRunningMode also calls it on entering IDLE.
        /// </summary>
        public void SetDefault()
        {
            GreenLedOverrideActive = false;
            GreenLedOverrideValue = false;
            InclinometerFilterSize = 5;
            CCDOff = false;
            SetRedLedState(RedLedBehaviour.Off);
            LastAcceptedTarget = TargetType.NONE;
            CameraRule = new CameraRule();
            ReleaseFixedFlash();
            SetFlashGain(0.7);
            ReverseMode = false;
            InclRule = new InclinometerRule[0];
            InclinometerStabilityLimit = 0.01;
        }

        public void SetFlashGain(double gain)
        {
            _flashController.SetFlashGain(gain);
        }

        public void SetFixedFlash()
        {
            _flashController.SetFixedFlash();
        }

        public void SetFixedFlash(int flash, byte density)
        {
            _flashController.SetFixedFlash(flash, density);
        }

        public void ReleaseFixedFlash()
        {
            _flashController.ReleaseFixedFlash();
        }

        public SegmentInt[] GetPictureData()
        {
            return _pictureData;
        }
        /// <summary>
        /// Rebuilds the inclinometer calibration with only the ZeroDown X value replaced, then
        /// writes that same value to EEPROM when store is true.
        /// </summary>
        public void SetInclinmeterDownCalibrationfactors(double deltaIncCamberDown, bool store = true)
        {
            InclCalib = new InclinomterCalibBuilder().FromInstance(InclCalib).WithZeroDownX(deltaIncCamberDown).Build();

            if (store)
            {
                WriteEEPROM(deltaIncCamberDown, (int)EepromAdressType.Incl_ZeroDownX);
            }

        }

        public void SetInclinmeterUpCalibrationfactors(double deltaIncCamberUp, bool store = true)
        {
            InclCalib = new InclinomterCalibBuilder().FromInstance(InclCalib).WithZeroUpX(deltaIncCamberUp).Build();

            if (store)
            {
                WriteEEPROM(deltaIncCamberUp, (int)EepromAdressType.Incl_ZeroUpX);
            }
        }
        /// <summary>
        /// Only writes the two deltas to EEPROM; the in-memory CamCalib is left as it is, and with
        /// store false the call does nothing.
        /// </summary>
        public void SetCameraCalibrationfactors(double deltaAlfa, double deltaRotation, bool store = true)
        {
            if (!store)
                return;

            WriteEEPROM(deltaAlfa, (int)EepromAdressType.Camera_AlfaDelta);
            WriteEEPROM(deltaRotation, (int)EepromAdressType.Camera_CamberDelta);
        }
        public void SendReadEEPROM()
        {
            ReadEEPROM();
        }

        /// <summary>
        /// Builds a new CamCalib from the current lens data and the three correction values.
        /// </summary>
        public CamCalib GetCurrentCameraCalibration()
        {
            return new CamCalib(CamCalib.LensCalibration, CamCalib.AlfaCorr, CamCalib.BetaCorr, CamCalib.GammaCorr);
        }

        public InclinomterCalib GetCurrentCameraInclCalibration()
        {
            return new InclinomterCalib(InclCalib.Sprim, InclCalib.Bprim, InclCalib.ZeroUp, InclCalib.ZeroDown, InclCalib.RotateX);
        }

        /// <summary>
        /// Uses the first target of four captures to derive the gamma (rotation) and alpha
        /// corrections. Example: leftAlfa 0.01, leftBeta 0.2, rightAlfa -0.01, rightBeta -0.2 gives
        /// gammaFactor (-0.02)/(-0.4) = 0.05; with middleAlfa 0.03, endTurnedAlfa 0.01 and both
        /// betas 0 the positive branch gives alphaFactor (0.03 - 0.01)/2 = 0.01.
        /// </summary>
        public CameraCalibrationFactor CalcCamCalibrationFactor(CameraDataMessage left, CameraDataMessage middle, CameraDataMessage right, CameraDataMessage endTurned)
        {
            double leftAlfa = left.Targets[0].RawAlfa;
            double leftBeta = left.Targets[0].RawBeta;
            double middleAlfa = middle.Targets[0].RawAlfa;
            double middleBeta = middle.Targets[0].RawBeta;
            double rightAlfa = right.Targets[0].RawAlfa;
            double rightBeta = right.Targets[0].RawBeta;
            double endTurnedAlfa = endTurned.Targets[0].RawAlfa;
            double endTurnedBeta = endTurned.Targets[0].RawBeta;
            double gammaFactor;
            double alphaFactor;
            // Both branches give the same gammaFactor, since swapping both differences keeps the
            // ratio; the branches differ only in the sign with which endTurnedAlfa enters
            // alphaFactor.
            if (leftBeta > 0.0)
            {
                gammaFactor = (rightAlfa - leftAlfa) / (rightBeta - leftBeta);
                alphaFactor = (gammaFactor * (-middleBeta - endTurnedBeta) + middleAlfa - endTurnedAlfa) / 2.0;
            }
            else
            {
                gammaFactor = (leftAlfa - rightAlfa) / (leftBeta - rightBeta);
                alphaFactor = (gammaFactor * (-middleBeta - endTurnedBeta) + middleAlfa + endTurnedAlfa) / 2.0;
            }
            // Lateral values are the differences between the stored corrections and the new
            // factors.
            double alphaLateral = CamCalib.AlfaCorr - alphaFactor;
            double gammaLateral = CamCalib.GammaCorr - gammaFactor;
            return new CameraCalibrationFactor(gammaFactor, alphaFactor, alphaLateral, gammaLateral);
        }

        /// <summary>
        /// Averages the raw camber of the normal and the end-turned capture, then expresses it
        /// relative to the stored up and down zero points. Example: 0.12 and 0.08 average to 0.10;
        /// with ZeroUp.X 0.03 the up delta is 0.07.
        /// </summary>
        public InclinometerCalibrationFactor CalcInclinometerCamberFactor(CameraDataMessage normal, CameraDataMessage endTurnd)
        {
            double averageCamber = (normal.Incl.RawCamber + endTurnd.Incl.RawCamber) / 2.0;
            double deltaIncCamberUp = averageCamber - InclCalib.ZeroUp.X;
            double incCamberDown = averageCamber - InclCalib.ZeroDown.X;
            return new InclinometerCalibrationFactor(averageCamber, deltaIncCamberUp, incCamberDown);
        }
        /// <summary>
        /// Takes half of the sum of four angles from the two captures and their first targets; the
        /// result is only returned through delta and is not stored here.
        /// </summary>
        public void CalcInclinometerBetaFactor(CameraDataMessage normal, CameraDataMessage upSideDown, out double delta)
        {
            delta = (normal.Incl.Beta + normal.Targets[0].Beta + upSideDown.Incl.Camber + upSideDown.Targets[0].Beta) / 2.0;
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Inclinometer data must come first, because HandleNewMarkerData reads InclinometerRuleOk
        /// and InclData.KnobUp(); target packages carry no picture, so the segment data is emptied.
        /// </summary>
        internal void HandleNewMarkerPackage(TargetMessagePackageReceiveModel message)
        {
            this.HandleNewInclinometerData(message);
            this.HandleNewGyroData(message);
            _pictureData = new SegmentInt[0];
            this.HandleNewMarkerData(message);
        }

        /// <summary>
        /// Handles targets already found by the camera: builds TargetData from the raw values,
        /// calibrates, removes reflections, then filters through the inclinometer and camera rules.
        /// There is no flash feedback or front/rear swap on this path.
        /// </summary>
        internal void HandleNewMarkerData(TargetMessagePackageReceiveModel message)
        {
            if (message == null) return;

            _cameraRuleOK = false;

            // Both arrays first refer to the same uncalibrated objects; only _allTargets is
            // replaced with calibrated copies in the next loop.
            _allTargets = new TargetData[message.Targets.Count];
            _targets = new TargetData[message.Targets.Count];
            for (int i = 0; i < _allTargets.Length; i++)
            {
                _allTargets[i] = new TargetDataBuilder()
                    .WithRawAlfa(message.Targets[i].Alpha)
                    .WithRawBeta(message.Targets[i].Beta)
                    .WithRawGamma(message.Targets[i].Gamma)
                    .WithRawZ(message.Targets[i].Zeta)
                    .WithTargetType(message.Targets[i].TargetType)
                    .WithRmsError(message.Targets[i].FitQuality)
                    .Build();
                _targets[i] = _allTargets[i];
            }

            for (int i = 0; i < _allTargets.Length; i++)
                _allTargets[i] = ApplyCalibrationFactors(_allTargets[i]);
            if (this.CameraRule.ReflectionSupression)
                this.RemoveReflections();

            if (_allTargets == null || _allTargets.Length == 0)
                return;

            // With the inclinometer out of its rule no target is accepted, and _cameraRuleOK stays
            // false from above.
            if (!InclinometerRuleOk)
            {
                _targets = new TargetData[0];
                return;
            }

            CameraRule cameraRule = this.CameraRule ?? new CameraRule();
            TargetData[] approvedTargets;
            TargetData[] targetsOutsideLimits;
            // Splits the targets into approved ones and ones outside the limits, with the knob-up
            // state of the inclinometer as an input.
            int numAcceptedTargets = cameraRule.Evaluate(_allTargets, InclData.KnobUp(), out approvedTargets, out targetsOutsideLimits);
            this._targets = new TargetData[0];
            if (numAcceptedTargets > 0)
            {
                // Targets with an RMS error of 2.0 or more are dropped, unless the rule accepted
                // only one target.
                List<TargetData> targetDataList = approvedTargets.Where(target => target.RMSError < 2.0 || numAcceptedTargets == 1).ToList();
                this._targets = targetDataList.ToArray();
            }
            this._cameraRuleOK = this._targets.Length != 0;
            // When nothing was rejected, _allTargets keeps every calibrated target.
            if (targetsOutsideLimits.Length < 1)
                return;
            // Otherwise it keeps only rejected targets whose swell lies within 80 of the swell the
            // flash controller aims for and that fit well enough, or the single rejected one.
            _allTargets = targetsOutsideLimits.Where(target => System.Math.Abs(target.Swell - _flashController.GetWantedSwell()) < 80 &&
                (target.RMSError < 2.0 || targetsOutsideLimits.Length == 1)).ToList().ToArray();
        }

        /// <summary>
        /// Reads the inclinometer and gyro parts first, so the rule checks in HandleNewPictureData
        /// see fresh values.
        /// </summary>
        internal void HandleNewPicturePackage(PictureMessagePackageReceiveModel message)
        {
            RawInclinometerData rawInclinometerData = new RawInclinometerData(message.InclinometerData);
            this.HandleNewInclinometerData(rawInclinometerData);
            this.HandleNewGyroData(message);
            _pictureData = new SegmentInt[0];

            // Camera is Off
            if (this.CCDOff)
            {
                // MarkerSearch clears the targets and sets _cameraRuleOK to false, so it must run
                // before the flag is forced true; with the CCD off, the green LED then depends
                // only on the inclinometer rule.
                this.MarkerSearch();
                _cameraRuleOK = true;
            }
            else
                this.HandleNewPictureData(message);

        }

        /// <summary>
        /// Finds targets in the picture, then calibrates, optionally swaps them, removes
        /// reflections and applies the rules. It also feeds the flash controller from one target so
        /// that later pictures are exposed better. Any path without usable targets falls back to
        /// MarkerSearch.
        /// </summary>
        internal void HandleNewPictureData(PictureMessagePackageReceiveModel message)
        {
            if (message.PictureData == null)
            {
                MarkerSearch();
                return;
            }
            _targets = new TargetData[0];
            _allTargets = null;
            double swellSum = 0.0;
            double zSum = 0.0;
            int count = 0;
            int minSegments = 300;
            // Decoded segments are kept for the event even when no target is found below.
            _pictureData = _targetFinder.DecodeSegments(message.PictureData);

            // Lens distortion and density must be set before TargetFinder runs, because it works
            // from these settings.
            _targetFinder.SetLensDistortion(CamCalib.LensCalibration);
            _targetFinder.Density = _flashController.GetDensity();
            _allTargets = _targetFinder.TargetFinder(message);
            if (_allTargets == null || _allTargets.Length == 0)
            {
                MarkerSearch();
                return;
            }
            for (int i = 0; i < _allTargets.Length; i++)
                _allTargets[i] = ApplyCalibrationFactors(_allTargets[i]);
            // Reverse mode swaps front/rear and left/right on each target before the rules see
            // them.
            if (ReverseMode)
            {
                for (int i = 0; i < _allTargets.Length; i++)
                    _allTargets[i] = ReverseTarget(_allTargets[i]);
            }
            if (CameraRule.ReflectionSupression)
                RemoveReflections();

            // Returning here leaves _targets empty but _allTargets filled, and the flash
            // controller is not updated for this picture.
            if (!InclinometerRuleOk)
            {
                _targets = new TargetData[0];
                return;
            }

            CameraRule cameraRule = CameraRule ?? new CameraRule();
            TargetData[] approvedTargets;
            TargetData[] rejectedTargets;
            int numAcceptedTargets = cameraRule.Evaluate(_allTargets, InclData.KnobUp(), out approvedTargets, out rejectedTargets);
            // The count guard lets only the first approved target in the list contribute, so the
            // flash feedback uses one target. Example: a target with swell 500, RawZ 2.1 and 120
            // segments gives averages 500 and 2.1, with minSegments min(300, 120) = 120.
            if (numAcceptedTargets > 0)
            {
                foreach (TargetData targetData in approvedTargets)
                {
                    if (count == 0)
                    {
                        swellSum += targetData.Swell;
                        zSum += targetData.RawZ;
                        ++count;
                        if (targetData.Segments < minSegments)
                            minSegments = targetData.Segments;
                    }
                }
            }
            else if (rejectedTargets.Length != 0)
            {
                foreach (TargetData targetData in rejectedTargets)
                {
                    if (count == 0)
                    {
                        swellSum += targetData.Swell;
                        zSum += targetData.RawZ;
                        ++count;
                        if (targetData.Segments < minSegments)
                            minSegments = targetData.Segments;
                    }
                }
            }

            // Neither approved nor rejected targets were found, so the flash controller is put
            // back into search mode.
            if (count < 1)
            {
                MarkerSearch();
                return;
            }
            // The flash feedback runs before the swell filter below, so that filter compares
            // against the newly wanted swell.
            _flashController.CalcNewFlash(swellSum / count, zSum / count, minSegments);

            _targets = new TargetData[0];

            // Approved targets must lie within 80 of the wanted swell and, unless only one was
            // accepted, have an RMS error below 2.0.
            if (numAcceptedTargets > 0)
            {
                List<TargetData> targetDataList = approvedTargets.Where(target => System.Math.Abs(target.Swell - _flashController.GetWantedSwell()) < 80.0 && (target.RMSError < 2.0 || numAcceptedTargets == 1)).ToList();
                // Sorting by absolute Beta puts the target nearest beta zero first; _targets[0]
                // then feeds LastAcceptedTarget and the gyro sync.
                targetDataList.Sort((first, second) => System.Math.Abs(first.Beta).CompareTo(System.Math.Abs(second.Beta)));
                _targets = targetDataList.ToArray();
            }
            _cameraRuleOK = _targets.Length != 0;
            if (_cameraRuleOK)
                LastAcceptedTarget = _targets[0].Target;
            
            // If nothing was rejected, _allTargets keeps all calibrated targets found in the
            // picture.
            if (rejectedTargets.Length == 0)
                return;
            
            
            // Rejected targets go through the same swell and RMS filter as in the marker path.
            var tempDataList = rejectedTargets
                .Where(target => System.Math.Abs(target.Swell - _flashController.GetWantedSwell()) < 80 &&
                (target.RMSError < 2.0 || rejectedTargets.Length == 1)).ToList();
            _allTargets = tempDataList.ToArray();
        }

        /// <summary>
        /// Mirrors the target position: front-left swaps with rear-right and front-right with
        /// rear-left, with over/under unchanged. Other types are copied unchanged.
        /// </summary>
        private TargetData ReverseTarget(TargetData targetData)
        {
            switch (targetData.Target)
            {
                case TargetType.FRONT_LEFT_OVER:
                    return new TargetDataBuilder().FromInstance(targetData).WithTargetType(TargetType.REAR_RIGHT_OVER).Build();
                case TargetType.REAR_RIGHT_OVER:
                    return new TargetDataBuilder().FromInstance(targetData).WithTargetType(TargetType.FRONT_LEFT_OVER).Build();
                case TargetType.FRONT_RIGHT_OVER:
                    return new TargetDataBuilder().FromInstance(targetData).WithTargetType(TargetType.REAR_LEFT_OVER).Build();
                case TargetType.REAR_LEFT_OVER:
                    return new TargetDataBuilder().FromInstance(targetData).WithTargetType(TargetType.FRONT_RIGHT_OVER).Build();
                case TargetType.FRONT_LEFT_UNDER:
                    return new TargetDataBuilder().FromInstance(targetData).WithTargetType(TargetType.REAR_RIGHT_UNDER).Build();
                case TargetType.REAR_RIGHT_UNDER:
                    return new TargetDataBuilder().FromInstance(targetData).WithTargetType(TargetType.FRONT_LEFT_UNDER).Build();
                case TargetType.FRONT_RIGHT_UNDER:
                    return new TargetDataBuilder().FromInstance(targetData).WithTargetType(TargetType.REAR_LEFT_UNDER).Build();
                case TargetType.REAR_LEFT_UNDER:
                    return new TargetDataBuilder().FromInstance(targetData).WithTargetType(TargetType.FRONT_RIGHT_UNDER).Build();
                default:
                    return new TargetDataBuilder().FromInstance(targetData).Build();
            }
        }

        /// <summary>
        /// Reads four fields from the gyro bytes: bytes 0-3 up count, 4-7 down count, 8-9 AD value,
        /// 10-11 temperature.
        /// </summary>
        internal void HandleNewGyroData(PictureMessagePackageReceiveModel message)
        {
            byte[] upBytes = new byte[4];
            Array.Copy(message.GyroData, upBytes, 4);
            int gyroUp = CreateInt(upBytes);
            byte[] dnBytes = new byte[4];
            Array.Copy(message.GyroData, 4, dnBytes, 0, 4);
            int gyroDn = CreateInt(dnBytes);
            byte[] adBytes = new byte[4];
            // The two-byte fields go into positions 2 and 3 of a four-byte buffer, with positions
            // 0 and 1 left zero, before CreateInt turns them into an int.
            Array.Copy(message.GyroData, 8, adBytes, 2, 2);
            int gyroAd = CreateInt(adBytes);
            byte[] tempBytes = new byte[4];
            Array.Copy(message.GyroData, 10, tempBytes, 2, 2);
            int gyroTemp = CreateInt(tempBytes);
            // The gyro value is built up from changes: it drops by the up and down count changes
            // times their calibration factors and rises by the AD change. Example: up from 100 to
            // 110 with Sup 0.5 takes 5 off the value.
            GyroData = new GyroDataBuilder()
                .FromInstance(GyroData)
                .WithGyroValue(GyroData.GyroValue - (gyroUp - GyroData.GyroUp) * GyroCalib.Sup - (gyroDn - GyroData.GyroDn) * GyroCalib.Sdn + (gyroAd - GyroData.GyroAD))
                .WithGyroUp(gyroUp)
                .WithGyroDn(gyroDn)
                .WithGyroAd(gyroAd)
                .WithGyroTemp(gyroTemp)
                .Build();
        }

        /// <summary>
        /// Target packages carry a roll value, which replaces the gyro value directly instead of
        /// being built up from counters.
        /// </summary>
        internal void HandleNewGyroData(TargetMessagePackageReceiveModel message)
        {
            GyroData = new GyroDataBuilder().FromInstance(GyroData).WithGyroValue(message.GyroRoll).Build();
        }

        /// <summary>
        /// Produces corrected angles: alfa = RawAlfa - GammaCorr*RawBeta - AlfaCorr, gamma =
        /// RawGamma + GammaCorr, while beta and Z keep their raw values. Example: RawAlfa 0.10,
        /// RawBeta 0.20, GammaCorr 0.05, AlfaCorr 0.01 gives 0.10 - 0.01 - 0.01 = 0.08.
        /// </summary>
        internal TargetData ApplyCalibrationFactors(TargetData rawData)
        {
            return new TargetDataBuilder().FromInstance(rawData)
                .WithAlfa(rawData.RawAlfa - CamCalib.GammaCorr * rawData.RawBeta - CamCalib.AlfaCorr)
                .WithBeta(rawData.RawBeta)
                .WithGamma(rawData.RawGamma + CamCalib.GammaCorr)
                .WithZ(rawData.RawZ).Build();
        }

        protected void UpdateDeviceData(PictureMessagePackageReceiveModel message)
        {
            UpdateDeviceData((IDeviceMessage)message);
        }

        protected void UpdateDeviceData(TargetMessagePackageReceiveModel message)
        {
            UpdateDeviceData((IDeviceMessage)message);
        }

        /// <summary>
        /// Must run after the package has been handled, because the green LED uses _cameraRuleOK
        /// and InclinometerRuleOk and the timestamp must already be updated.
        /// </summary>
        private void UpdateDeviceData(IDeviceMessage package)
        {
            CameraDeviceDataBuilder builder = new CameraDeviceDataBuilder()
                .FromInstance(_deviceData).WithReceivedTime(DateTime.Now)
                .WithGreenLed(GreenLedOverrideActive ? GreenLedOverrideValue : _cameraRuleOK && InclinometerRuleOk)
                .WithTimeStamp(TimeStamp);
            if (package is TargetMessagePackageReceiveModel targetModel)
            {
                builder.WithBattery(targetModel.Battery).WithRoundTrip(targetModel.GetRoundTrip());
            }
            else if (package is PictureMessagePackageReceiveModel pictureModel)
            {
                builder.WithBattery(pictureModel.Battery).WithDensity(pictureModel.Density).WithFlash(pictureModel.Flash).WithRoundTrip(pictureModel.GetRoundTrip());
            }
            // Both buttons down gives the combined flag value; clickedBoth is true only for that
            // value.
            CameraOKButtonState buttonState = GetButtonState(package);
            bool clicked = buttonState != CameraOKButtonState.NONE;
            bool clickedBoth = buttonState == (CameraOKButtonState.OK_BOTTOM | CameraOKButtonState.OK_TOP);
            // ButtonStateChanged compares with OkButtonState before it is overwritten on the next
            // line; swapping the two steps would always report no change.
            _deviceData = builder
                .WithOkButtonState(buttonState)
                .WithButtonStateChanged(OkButtonState != buttonState)
                .WithClicked(clicked)
                .WithClickedBoth(clickedBoth)
                .Build();
            OkButtonState = buttonState;
        }

        /// <summary>
        /// Top is checked before bottom only for the single-button cases; both buttons down always
        /// gives the combined value.
        /// </summary>
        private static CameraOKButtonState GetButtonState(IDeviceMessage message)
        {
            if (message.IsBottomButtonDown && message.IsTopButtonDown)
                return CameraOKButtonState.OK_BOTTOM | CameraOKButtonState.OK_TOP;
            if (message.IsTopButtonDown)
                return CameraOKButtonState.OK_TOP;
            return !message.IsBottomButtonDown ? CameraOKButtonState.NONE : CameraOKButtonState.OK_BOTTOM;
        }

        #endregion

        #region Protected overridden methods

        /// <summary>
        /// Unpacks 57 five-byte values starting at byte 100 into doubles, then builds camera, gyro
        /// and inclinometer calibration from fixed positions in that list.
        /// </summary>
        protected override void ParseEEPackage(ReadE2PackageReceiveModel model)
        {
            double[] eeValues = new double[58];
            byte[] valueBytes = new byte[5];
            int srcIndex = 100;
            for (int index = 0; index < 57; ++index)
            {
                Array.Copy(model.EEData, srcIndex, valueBytes, 0, 5);
                eeValues[index] = CreateDouble(valueBytes);
                srcIndex += 5;
            }

            // The first 19 values are the lens calibration passed to the target finder.
            var lensCalibration = new double[19];
            Array.Copy(eeValues, lensCalibration, 19);

            //better to fetch type AFTER initialization...
            if (State == ModuleStateType.INIT_WAIT_EE)
            {
                var camSerial = new byte[15];
                Array.Copy(model.EEData, 195, camSerial, 0, 15);
                DetectDeviceType(eeValues[19], eeValues[20], eeValues[21], camSerial);
            }

            // CamCalib is stored in the order alfa [19], beta [21], gamma [20]; it must be set
            // before CreateCameraCalibrationVector below, which may fall back to the new BetaCorr.
            CamCalib = new CamCalib(lensCalibration, eeValues[19], eeValues[21], eeValues[20]);
            GyroCalib = new GyroCalib(eeValues[51], eeValues[52], eeValues[53], eeValues[54], eeValues[55], eeValues[56], eeValues[57]);
            // A 3x4 inclinometer matrix from values 22-33 with a zero bottom row; offsets come
            // from 34-36 and the camera vector from 37-39.
            Matrix4D inclMatrix = new Matrix4D(eeValues[22], eeValues[23], eeValues[24], eeValues[25], eeValues[26], eeValues[27], eeValues[28], eeValues[29], eeValues[30], eeValues[31], eeValues[32], eeValues[33], 0.0, 0.0, 0.0, 0.0);
            Matrix4D rotationX = TransformationD.RotateX(eeValues[40]);
            Matrix4D rotationY = TransformationD.RotateY(eeValues[41]);
            Matrix4D rotationZ = TransformationD.RotateZ(eeValues[42]);
            RotateX = eeValues[40];
            Vector4D inclOffset = new Vector4D(eeValues[34], eeValues[35], eeValues[36], 0.0);
            Vector4D cameraCalibrationVector = CreateCameraCalibrationVector(eeValues[37], eeValues[38], eeValues[39]);
            // Transposing each rotation matrix gives its inverse, and the product is applied to
            // both the inclinometer matrix and its offset.
            rotationX.Transpose();
            rotationY.Transpose();
            rotationZ.Transpose();
            Matrix4D rotation = rotationX * rotationY * rotationZ;
            // ZeroUp takes the odd values 43, 45 and 47, and ZeroDown takes the even values 44, 46
            // and 48.
            InclCalib = new InclinomterCalib(rotation * inclMatrix, rotation * inclOffset + cameraCalibrationVector, new Vector3D(eeValues[43], eeValues[45], eeValues[47]), new Vector3D(eeValues[44], eeValues[46], eeValues[48]), RotateX);
        }

        /// <summary>
        /// Applies the calibration matrix and offset to the raw reading, then reorders the result
        /// so that element 1 becomes X, element 2 becomes Y and element 0 becomes Z.
        /// </summary>
        protected override void HandleNewInclinometerData(RawInclinometerData rawInclinometerData)
        {
            var incDataResult = (InclCalib.Sprim * rawInclinometerData.Data) + InclCalib.Bprim;
            var inclData = new Vector3D(incDataResult[1], incDataResult[2], incDataResult[0]);
            HandleNewInclinometerData(inclData, rawInclinometerData.Samples, rawInclinometerData.Temperature);
        }

        /// <summary>
        /// Picture and target replies follow the same order: handle the data, update the timestamp,
        /// compensate gyro drift, rebuild device data, then raise the event. Other op codes are
        /// ignored here.
        /// </summary>
        protected override void HandleNewPackage(IPackageReceiveModel package)
        {
            switch (package.Op)
            {
                case 23:
                case 151:
                    if (!(package is PictureMessagePackageReceiveModel pictureModel))
                    {
                        Logger?.Warning(string.Format("{0}: Received package is not of expected type ({1})", this, "PictureMessagePackageReceiveModel"));
                        break;
                    }
                    HandleNewPicturePackage(pictureModel);
                    UpdateTimeStamp(pictureModel.TimeStamp);
                    CompensateGyroDrift();
                    UpdateDeviceData(pictureModel);
                    // Picture events carry the decoded segments as their extra payload.
                    NewCameraMessage?.Invoke(this, new NewRawCameraDataEventArgs(new CameraDataMessage(this, InclData, _targets, GyroData, _deviceData, _allTargets), _pictureData));
                    break;
                case (int)PackageType.TargetPackage:
                    if (!(package is TargetMessagePackageReceiveModel targetModel))
                    {
                        Logger?.Warning(string.Format("{0}: Received package is not of expected type ({1})", this, "TargetMessagePackageReceiveModel"));
                        break;
                    }
                    HandleNewMarkerPackage(targetModel);
                    UpdateTimeStamp(targetModel.TimeStamp);
                    CompensateGyroDrift();
                    UpdateDeviceData(targetModel);
                    // A click is reported on the message after a button was down, unless a
                    // button is still down now, so it fires on release.
                    Clicked = _wasLastMessageClick && !(targetModel.IsBottomButtonDown || targetModel.IsTopButtonDown);
                    _wasLastMessageClick = targetModel.IsBottomButtonDown || targetModel.IsTopButtonDown;
                    // Target events carry the package's first target, or the default value when it
                    // has none.
                    NewCameraMessage?.Invoke(this, new NewRawCameraDataEventArgs(new CameraDataMessage(this, InclData, _targets, GyroData, _deviceData, _allTargets), targetModel.Targets.FirstOrDefault()));
                    break;
            }
        }

        /// <summary>
        /// Resetting the actual mode makes the next HandleRunningMode see a mode change whenever
        /// WantedMode is not NONE, so the device gets set up again after a reconnect.
        /// </summary>
        protected override void HandleConnect(object sender, EventArgs e)
        {
            _actualMode = CameraModeType.NONE;
            base.HandleConnect(this, e);
            Logger?.Debug(GetType(), string.Format("{0} {1}", this, "HandleConnect"), null);
        }

        protected override void HandleDisconnect(object sender, EventArgs e)
        {
            Logger?.Debug(GetType(), string.Format("{0} {1}", this, "HandleDisconnect"), null);
            _actualMode = CameraModeType.NONE;
            base.HandleDisconnect(sender, e);
        }

        /// <summary>
        /// Runs on each polling step. It applies a pending mode change first, then sends the
        /// request for the current mode; an unknown camera type in CAM_ACTIVE sends nothing.
        /// </summary>
        protected override void HandleRunningMode()
        {
            if (_actualMode != WantedMode)
            {
                // Both rule flags start false in a new mode, so the green LED stays off until
                // fresh data passes the rules.
                _cameraRuleOK = InclinometerRuleOk = false;
                _actualMode = WantedMode;
                // The type comes from ModuleVersion substrings. A simulator gives CMOS, a MIDENTRY
                // version gives one of the two mid-entry types, and any other version gives SONY
                // or TEXAS; the MIDENTRY check runs after the simulator check and overrides it.
                if (_cameraType == CameraType.NONE)
                {
                    if (ModuleVersion.Contains("Simulator"))
                        _cameraType = CameraType.CMOS;
                    if (ModuleVersion.Contains("MIDENTRY"))
                        _cameraType = ModuleVersion.Contains("16775") ? CameraType.SONY_MIDENTRY : CameraType.TEXAS_MIDENTRY;
                    if (_cameraType == CameraType.NONE)
                        _cameraType = ModuleVersion.Contains("16775") ? CameraType.SONY : CameraType.TEXAS;
                }
                // On entering IDLE, one picture request is built from the current LED and flash
                // state before SetDefault resets them, then sent; the switch below then also sends
                // an idle package.
                if (WantedMode == CameraModeType.IDLE)
                {
                    bool greenLed = GreenLedOverrideActive && GreenLedOverrideValue;
                    bool isMidEntry = _cameraType == CameraType.SONY_MIDENTRY || _cameraType == CameraType.TEXAS_MIDENTRY;
                    PictureMessagePackageSendModel packageSendModel = new PictureMessagePackageSendModel(_flashController.GetDensity(), _flashController.GetFlash(), greenLed, RedLeftTop, RedLeftBottom, RedRightTop, RedRightBottom, false, true, false, false, isMidEntry);
                    SetDefault();
                    ConnectorAdapter.Send(new PictureMessageHandler(packageSendModel));
                }
            }
            switch (_actualMode)
            {
                case CameraModeType.NONE:
                case CameraModeType.IDLE:
                    // NONE and IDLE send an idle package on every poll.
                    IdlePackageSendModel idleSendModel = new IdlePackageSendModel(false, false);
                    ConnectorAdapter.Send(new IdlePackageHandler(idleSendModel));
                    break;
                case CameraModeType.CAM_ACTIVE:
                    // Advances any red LED flashing before the LED state is copied into the
                    // request.
                    UpdateRedLeds();
                    switch (_cameraType)
                    {
                        case CameraType.NONE:
                            break;
                        case CameraType.TEXAS:
                        case CameraType.SONY:
                        case CameraType.TEXAS_MIDENTRY:
                        case CameraType.SONY_MIDENTRY:
                            bool greenLed = GreenLedOverrideActive ? GreenLedOverrideValue : _cameraRuleOK && InclinometerRuleOk;
                            bool isMidEntry = _cameraType == CameraType.SONY_MIDENTRY || _cameraType == CameraType.TEXAS_MIDENTRY;
                            PictureMessagePackageSendModel pictureMessagePackageSendModel = new PictureMessagePackageSendModel(_flashController.GetDensity(), _flashController.GetFlash(), greenLed, RedLeftTop, RedLeftBottom, RedRightTop, RedRightBottom, CCDOff, true, false, false, isMidEntry);
                            if (!ConnectorAdapter.Send(new PictureMessageHandler(pictureMessagePackageSendModel)))
                            {
                                Logger?.Warning(string.Format("{0} Failed to send package of type {1}", this, "PictureMessagePackageSendModel"));
                                break;
                            }
                            break;
                        case CameraType.CMOS:
                            // CMOS cameras get a target request listing the wanted target types,
                            // so they report targets instead of a picture.
                            TargetMessagePackageSendModel targetSendModel = new TargetMessagePackageSendModel(GreenLedOverrideActive ? GreenLedOverrideValue : _cameraRuleOK && InclinometerRuleOk, RedLeftTop, RedLeftBottom, RedRightTop, RedRightBottom, GetWantedTargets(), 2, 2, _flashController.GetFlash());
                            if (!ConnectorAdapter.Send(new TargetMessageHandler(targetSendModel)))
                                Logger?.Warning(string.Format("{0} Failed to send package of type {1}", this, "TargetMessagePackageSendModel"));
                            break;
                    }
                    break;
                case CameraModeType.ONLY_INCLINOMETER:
                    bool inclinometerGreenLed = GreenLedOverrideActive ? GreenLedOverrideValue : _cameraRuleOK && InclinometerRuleOk;
                    // The request passes true where CAM_ACTIVE passes CCDOff, so in this mode the
                    // camera is always off and only inclinometer data is used.
                    PictureMessagePackageSendModel inclinometerSendModel = new PictureMessagePackageSendModel(_flashController.GetDensity(), _flashController.GetFlash(), inclinometerGreenLed, RedLeftTop, RedLeftBottom, RedRightTop, RedRightBottom, true, true, false, false, false);
                    ConnectorAdapter.Send(new PictureMessageHandler(inclinometerSendModel));
                    break;
            }
        }

        /// <summary>
        /// Toggles the red LEDs on each poll while Flashing: if both top LEDs are on, all four turn
        /// off; otherwise they turn on while the counter is not zero. Example: a count of 2 gives
        /// on, off, on, off, then stays off.
        /// </summary>
        private void UpdateRedLeds()
        {
            if (_redLedState != RedLedBehaviour.Flashing)
                return;
            if (RedLeftTop && RedRightTop)
            {
                RedLeft = false;
                RedRight = false;
                return;
            }
            if (_redLedCounter != 0)
            {
                RedLeft = true;
                RedRight = true;
                if (_redLedCounter > 0)
                    _redLedCounter--;
            }
        }

        /// <summary>
        /// Drops the target, rule and picture references once, then lets the base class finish
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (Disposed)
                return;
            _targets = null;
            _allTargets = null;
            CameraRule = null;
            _pictureData = null;
            base.Dispose(disposing);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Keeps only the eight position flags from the rule's accepted types; other bits are not
        /// passed on. Without a rule, all targets are requested.
        /// </summary>
        private TargetType GetWantedTargets()
        {
            if (CameraRule == null)
                return TargetType.ALL;
            TargetType wantedTargets = TargetType.NONE;
            if (this.CameraRule.AcceptedTargetTypes.HasFlag(TargetType.FRONT_LEFT_OVER))
                wantedTargets |= TargetType.FRONT_LEFT_OVER;
            if (this.CameraRule.AcceptedTargetTypes.HasFlag(TargetType.FRONT_LEFT_UNDER))
                wantedTargets |= TargetType.FRONT_LEFT_UNDER;
            if (this.CameraRule.AcceptedTargetTypes.HasFlag(TargetType.FRONT_RIGHT_OVER))
                wantedTargets |= TargetType.FRONT_RIGHT_OVER;
            if (this.CameraRule.AcceptedTargetTypes.HasFlag(TargetType.FRONT_RIGHT_UNDER))
                wantedTargets |= TargetType.FRONT_RIGHT_UNDER;
            if (this.CameraRule.AcceptedTargetTypes.HasFlag(TargetType.REAR_LEFT_OVER))
                wantedTargets |= TargetType.REAR_LEFT_OVER;
            if (this.CameraRule.AcceptedTargetTypes.HasFlag(TargetType.REAR_LEFT_UNDER))
                wantedTargets |= TargetType.REAR_LEFT_UNDER;
            if (this.CameraRule.AcceptedTargetTypes.HasFlag(TargetType.REAR_RIGHT_OVER))
                wantedTargets |= TargetType.REAR_RIGHT_OVER;
            if (this.CameraRule.AcceptedTargetTypes.HasFlag(TargetType.REAR_RIGHT_UNDER))
                wantedTargets |= TargetType.REAR_RIGHT_UNDER;
            return wantedTargets;
        }

        /// <summary>
        /// While targets are visible, it records each message and takes the alpha angle from the
        /// first target. When none are visible, it estimates the angle from a transform fitted to
        /// that history, or reports NaN when no fit is available.
        /// </summary>
        private void CompensateGyroDrift()
        {
            // Built before the new GyroData, so the recorded message holds the gyro values of this
            // package with the previous alpha angle.
            CameraDataMessage cameraDataMessage = new CameraDataMessage(this.Id, this.InclData, this._targets, this.GyroData, this._deviceData, null);
            GyroDataBuilder gyroDataBuilder = new GyroDataBuilder().FromInstance(this.GyroData);
            if (this._targets != null && this._targets.Length != 0)
            {
                // The history is kept only while the same target type stays first and the last
                // sync is under 15 seconds old; otherwise it restarts and the fitted transform is
                // dropped.
                if (this._lastTarget == this._targets[0].Target)
                {
                    if ((DateTime.Now - this.GyroData.LastSync).TotalSeconds < 15)
                    {
                        // Removing the oldest entry before adding keeps at most 51 entries: 51
                        // becomes 50, then 51 again after the add.
                        if (this._gyroAlfaArray.Count > 50)
                            this._gyroAlfaArray.RemoveAt(0);
                    }
                    else
                    {
                        this._gyroAlfaArray.Clear();
                        this._gyroTransform.Expire();
                    }
                }
                else
                {
                    this._gyroAlfaArray.Clear();
                    this._gyroTransform.Expire();
                }
                this._gyroAlfaArray.Add(cameraDataMessage);
                gyroDataBuilder.WithAlphaAngle(this._targets[0].Alfa);
                this._lastTarget = this._targets[0].Target;
                this._lastDriftSyncGyroAngle = this.GyroData.GyroValue;
                this._lastDriftSyncAlphaAngle = this._targets[0].Alfa;
                gyroDataBuilder.WithLastSync(DateTime.Now);
                this._lastAlphaSyncCameraTime = this.TimeStamp;
                this._gyroAlfaArrayUpdated = true;
            }
            else
            {
                // The transform is refitted when it has expired or new samples were added, and
                // only once there are at least 10 samples.
                if (!this._gyroTransform.UpToDate || this._gyroAlfaArrayUpdated)
                {
                    if (this._gyroAlfaArray.Count >= 10)
                    {
                        this._gyroTransform.Update(this._gyroAlfaArray, this.GyroData.AlphaAngle);
                        this._gyroAlfaArrayUpdated = false;
                    }
                }
                if (this._gyroTransform.UpToDate)
                {
                    gyroDataBuilder.WithStatus(GyroStatus.DriftCompensated);
                    gyroDataBuilder.WithAlphaAngle(this._gyroTransform.CalcYaw(cameraDataMessage, false));
                }
                else
                    gyroDataBuilder.WithAlphaAngle(double.NaN);
            }
            this.GyroData = gyroDataBuilder.Build();
        }

        /// <summary>
        /// Clears both target arrays to null and switches the flash controller to search mode; the
        /// camera rule is reported as failed.
        /// </summary>
        private void MarkerSearch()
        {
            _allTargets = null;
            _targets = null;
            _flashController.MarkerSearch();
            _cameraRuleOK = false;
        }
        /// <summary>
        /// Compares every pair of targets; for each pair found to be a real target and its
        /// reflection, the reflection is dropped. Fewer than two targets are left as they are.
        /// </summary>
        private void RemoveReflections()
        {
            List<int> reflectionIndexes = new List<int>();
            List<int> realTargets = new List<int>();
            if (this._allTargets != null && this._allTargets.Length >= 2)
            {
                int length = this._allTargets.Length;
                for (int first = 0; first < length - 1; ++first)
                {
                    for (int second = first + 1; second < length; ++second)
                    {
                        int real;
                        int reflection;
                        if (this.IdentifyReflection(this._allTargets, first, second, out real, out reflection))
                        {
                            reflectionIndexes.Add(reflection);
                            realTargets.Add(real);
                        }
                    }
                }
                // An index marked both as a reflection and as a real target shows the pairwise
                // results disagree; this is only logged, and such an index is still removed.
                if (reflectionIndexes.FindAll((i => realTargets.Contains(i))).Count > 0)
                    Logger?.Debug(GetType(), string.Format("{0} Uncertain reflection analysis.", this), null);
                List<TargetData> targetDataList = new List<TargetData>();
                for (int index = 0; index < length; ++index)
                {
                    if (!reflectionIndexes.Contains(index))
                        targetDataList.Add(this._allTargets[index]);
                }
                this._allTargets = targetDataList.ToArray();
            }
        }

        /// <summary>
        /// A pair counts as a reflection pair only when they differ in both front/rear and
        /// left/right, share over/under, have Z values within 35 percent (|1 - Z1/Z2| &lt; 0.35)
        /// and betas within 0.15.
        /// </summary>
        private bool IdentifyReflection(TargetData[] targets, int first, int second, out int real, out int reflection)
        {
            reflection = -1;
            real = -1;
            if (targets[first].Target.IsFront() == targets[second].Target.IsFront() || targets[first].Target.IsLeft() == targets[second].Target.IsLeft() ||
                !(System.Math.Abs(1.0 - (targets[first].Z / targets[second].Z)) < 0.35) || !(System.Math.Abs(targets[first].Beta - targets[second].Beta) < 0.15) ||
                targets[first].Target.IsOver() != targets[second].Target.IsOver())
                return false;
            // The XOR of the alfa order and the first target's over, left and front flags decides
            // which one is real. Example: a front-left-over first target with the larger RawAlfa
            // gives true^true^true^true = false, so it is the reflection.
            bool firstIsReal = targets[first].RawAlfa > targets[second].RawAlfa ^ targets[first].Target.IsOver() ^ targets[first].Target.IsLeft() ^ targets[first].Target.IsFront();
            reflection = firstIsReal ? second : first;
            real = firstIsReal ? first : second;
            return true;
        }

        /// <summary>
        /// Detaches every event subscriber before the base class closes the connection.
        /// </summary>
        public override void Close()
        {
            this.NewCameraMessage = null;
            base.Close();
        }

        /// <summary>
        /// Id is shown as eight hex digits, so Id 255 gives "[CameraRemoteDevice Id:000000ff]".
        /// </summary>
        public override string ToString()
        {
            return string.Format("[{0} Id:{1:x8}]", nameof(CameraRemoteDevice), this.Id);
        }

        /// <summary>
        /// A stored Z of zero is replaced by the beta correction; ParseEEPackage sets CamCalib
        /// before calling this, so the fallback uses the value just read.
        /// </summary>
        protected override Vector4D CreateCameraCalibrationVector(double x, double y, double z)
        {
            Vector4D vector4D = new Vector4D(x, y, z, 0.0);
            if (vector4D.Z == 0.0)
                vector4D.Z = CamCalib.BetaCorr;
            return vector4D;
        }
        #endregion
    }
}
