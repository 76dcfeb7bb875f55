/*
 * Computes camera and inclinometer calibration factors for one connected camera from four captured
 * target poses, checks them against fixed thresholds, and writes them to the camera's EEPROM.
 * CalibrateCameraAsync is the entry point: it resolves the camera, sanity-checks the targets,
 * computes the factors, validates alfa and camber, then writes and polls until the camera
 * confirms. Validation state lives in static fields shared by all instances, so a rejected run
 * records its error and a later run with a similar error can be accepted. A
 * DeviceCalibrationException is turned into a CameraCalibrationResult rather than thrown to the
 * caller.
 */
using NORVEDEX.Logging.Core;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CallaRio.CameraController.Adapter.Calibration;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Interfaces;
using CallaRio.CameraController.Adapter.Modules;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Controller.Enums;
using CallaRio.CameraController.Controller.Models;
using System.Diagnostics;

namespace CallaRio.CameraController.Controller
{
    using Math = System.Math;

    public class CalibrationController
    {
        private readonly IDictionary<int, ITCCamera> _cameras;
        private readonly CameraCalibrationDTO _calibrationData;
        private readonly ILogger _logger;
        private InclinometerCalibrationFactor _inclinometerCalibration;
        private CameraCalibrationFactor _cameraCalibration;

        /// <summary>
        /// Errors recorded by the most recent run that reset the comparison; static, so they
        /// persist across instances and are compared against the next run's errors.
        /// </summary>
        private static double s_alfaError;
        private static double s_camberError;

        /// <summary>
        /// Set when a run was rejected for a large alfa error, so the next validation compares its
        /// error against s_alfaError instead of rejecting outright.
        /// </summary>
        public static bool AlfaHasComparableDeviation = false;
        public static bool CamberHasComparableDeviation = false;

        /// <summary>
        /// Once both flags are set, CalibrateCameraAsync skips validation for the next run only
        /// and then clears them.
        /// </summary>
        public static bool IsAlfaDeviationSameAsPrevious = false;
        public static bool IsCamberDeviationSameAsPrevious = false;

        /// <summary>
        /// Both thresholds are compared against absolute differences and absolute errors, using
        /// strict less-than or greater-than.
        /// </summary>
        private const double AlfaThreshold = 0.002;
        private const double CamberThreshold = 0.0029;
        /// <summary>
        /// Used for both EEPROM waits, each polled every 100 ms.
        /// </summary>
        private const long EepromWriteTimeoutMs = 10000;

        internal CalibrationController(
            IDictionary<int, ITCCamera> cameras,
            CameraCalibrationDTO calibrationData,
            ILogger logger)
        {
            _cameras = cameras;
            _calibrationData = calibrationData;
            _logger = logger;
        }

        /// <summary>
        /// Accepts only when the horizontal pose's first target IsUnder matches the upside-down
        /// pose's first target IsOver; reads index 0, so both target lists must be non-empty.
        /// </summary>
        private void SanityCheckCalibrationData()
        {
            if (_calibrationData.TurnedHorizontal.Targets[0].Target.IsUnder() != _calibrationData.TurnedUpSideDown.Targets[0].Target.IsOver())
            {
                throw new DeviceCalibrationException("InputTargets not valid for calibration", DeviceCalibrationResultType.IncorrectHandling);
            }
        }

        /// <summary>
        /// Throws if the Id has no entry, or if the entry is not a CameraRemoteDevice.
        /// </summary>
        private CameraRemoteDevice GetCamera()
        {
            if (!_cameras.ContainsKey(_calibrationData.Id))
            {
                throw new DeviceCalibrationException("Id not recognized as a connected camera", DeviceCalibrationResultType.IncorrectHandling);
            }

            if (_cameras[_calibrationData.Id] is not CameraRemoteDevice camera)
            {
                throw new DeviceCalibrationException("Camera does not support calibration", DeviceCalibrationResultType.IncorrectHandling);
            }
            return camera;
        }

        /// <summary>
        /// Accepts at once when the new DeltaAlfa is within 0.002 of the stored one. Otherwise,
        /// e.g. a first run with AlfaError 0.005 records it, sets the flag and rejects; a second
        /// run with 0.006 differs by 0.001, so it sets IsAlfaDeviationSameAsPrevious and returns
        /// true; a third run with 0.009 differs by 0.004, which clears the flag, records 0.009 and
        /// rejects again.
        /// </summary>
        private bool ValidateAlfaValue()
        {
            if (Math.Abs(_calibrationData.CurrentCamCalibration.DeltaAlfa - _cameraCalibration.DeltaAlfa) < AlfaThreshold)
            {
                return true;
            }

            if (AlfaHasComparableDeviation && Math.Abs(_cameraCalibration.AlfaError) > AlfaThreshold)
            {
                if (Math.Abs(Math.Abs(_cameraCalibration.AlfaError - s_alfaError)) < AlfaThreshold)
                {
                    IsAlfaDeviationSameAsPrevious = true;
                }
                else
                {
                    AlfaHasComparableDeviation = false;
                }
            }
            else if (AlfaHasComparableDeviation && Math.Abs(_cameraCalibration.AlfaError) < AlfaThreshold)
            {
                AlfaHasComparableDeviation = false;
            }

            if (!AlfaHasComparableDeviation)
            {
                s_alfaError = _cameraCalibration.AlfaError;
                if (Math.Abs(_cameraCalibration.AlfaError) > AlfaThreshold)
                {
                    AlfaHasComparableDeviation = true;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same scheme as ValidateAlfaValue, but the reference is the average of the stored
        /// ZeroUp.X and ZeroDown.X, e.g. (0.010 + 0.012) / 2 = 0.011 against a Delta of 0.012 gives
        /// 0.001 and is accepted. The comparison branch is also entered when the alfa check of this
        /// run set IsAlfaDeviationSameAsPrevious, which is why alfa is validated first.
        /// </summary>
        private bool ValidateCamberValue()
        {
            if (Math.Abs((_calibrationData.CurrentInclCalibration.ZeroUp.X + _calibrationData.CurrentInclCalibration.ZeroDown.X) / 2 - _inclinometerCalibration.Delta) < CamberThreshold)
            {
                return true;
            }

            if ((CamberHasComparableDeviation && Math.Abs(_inclinometerCalibration.Delta) > CamberThreshold) || IsAlfaDeviationSameAsPrevious)
            {
                if (Math.Abs(Math.Abs(_inclinometerCalibration.Delta - s_camberError)) < CamberThreshold)
                {
                    IsCamberDeviationSameAsPrevious = true;
                }
                else
                {
                    CamberHasComparableDeviation = false;
                }
            }
            else if (CamberHasComparableDeviation && Math.Abs(_inclinometerCalibration.Delta) < CamberThreshold)
            {
                CamberHasComparableDeviation = false;
            }

            if (!CamberHasComparableDeviation)
            {
                s_camberError = _inclinometerCalibration.Delta;
                if (Math.Abs(_inclinometerCalibration.Delta) > CamberThreshold)
                {
                    CamberHasComparableDeviation = true;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns without touching the camera on a dry run. The same inclinometer Delta is written
        /// as both the up and down factor.
        /// </summary>
        private async Task WriteCalibrationToEEPROMAsync(
            CameraRemoteDevice camera,
            CameraCalibrationFactor cameraCalibrationFactor,
            InclinometerCalibrationFactor inclinometerCalibrationFactor)
        {
            if (_calibrationData.DryRun) return;

            // The counter is cleared before writing so the wait below reflects only these writes.
            camera.ClearEEPROMCounter();
            camera.SetCameraCalibrationfactors(cameraCalibrationFactor.DeltaAlfa, cameraCalibrationFactor.DeltaRotation, true);
            camera.SetInclinmeterUpCalibrationfactors(inclinometerCalibrationFactor.Delta, true);
            camera.SetInclinmeterDownCalibrationfactors(inclinometerCalibrationFactor.Delta, true);

            // The writes count as finished when EEPROMCounter reads 0 again within the timeout.
            if (!await WaitForCondition(() => camera.EEPROMCounter == 0,100, EepromWriteTimeoutMs))
            {
                throw new DeviceCalibrationException("Camera Calibration Error, EEPROM Timeout", DeviceCalibrationResultType.Failed);
            }

            // The read time is captured before the read request so a change proves a fresh read
            // has completed.
            var beforeEEPROMReadTime = camera.EEPROMReadTime;
            camera.SendReadEEPROM();

            if (!await WaitForCondition(() => beforeEEPROMReadTime != camera.EEPROMReadTime, 100, EepromWriteTimeoutMs))
            {
                throw new DeviceCalibrationException("Camera Read Calibration Error, EEPROM Timeout", DeviceCalibrationResultType.Failed);
            }
        }

        /// <summary>
        /// Simulated cameras, whose description starts with "simulated", return Success with null
        /// factors and no computation. Only DeviceCalibrationException is caught; other exceptions
        /// propagate.
        /// </summary>
        public async Task<CameraCalibrationResult> CalibrateCameraAsync()
        {
            _logger.Debug(GetType(), $"Starting Calibration for Camera with id: {_calibrationData.Id}");

            try
            {
                var camera = GetCamera();
                SanityCheckCalibrationData();

                if (camera.Description.StartsWith("simulated"))
                {
                    _logger.Debug(GetType(), $"Camera is simulated, no calibration will be performed for cam with id {_calibrationData.Id}");
                    return new CameraCalibrationResult(DeviceCalibrationResultType.Success, "Calibration simulated successfully", null, null);
                }

                _cameraCalibration = camera.CalcCamCalibrationFactor(
                    _calibrationData.TurnedUp,
                    _calibrationData.TurnedHorizontal,
                    _calibrationData.TurnedDown,
                    _calibrationData.TurnedUpSideDown
                );

                _inclinometerCalibration = camera.CalcInclinometerCamberFactor(
                    _calibrationData.TurnedUp,
                    _calibrationData.TurnedUpSideDown
                );

                // Validation is skipped only when both same-as-previous flags are set, and they
                // are cleared so the following run is validated again.
                if (!IsAlfaDeviationSameAsPrevious || !IsCamberDeviationSameAsPrevious)
                {
                    // Both checks run before either result is tested, so both update their static
                    // state even when alfa fails.
                    var isValidAlfaValue = ValidateAlfaValue();
                    var isValidCamberValue = ValidateCamberValue();

                    if (!isValidAlfaValue)
                    {
                        throw new DeviceCalibrationException($"AlfaError can not be above {AlfaThreshold}", DeviceCalibrationResultType.Failed);
                    }

                    if (!isValidCamberValue)
                    {
                        throw new DeviceCalibrationException($"CamberError can not be above {CamberThreshold}", DeviceCalibrationResultType.Failed);
                    }
                }
                else
                {
                    IsAlfaDeviationSameAsPrevious = false;
                    IsCamberDeviationSameAsPrevious = false;
                }

                await WriteCalibrationToEEPROMAsync(camera, _cameraCalibration, _inclinometerCalibration);

                _logger.Debug(GetType(), $"Camera calibration completed for cam with id {_calibrationData.Id}");
                return new CameraCalibrationResult(DeviceCalibrationResultType.Success, "Calibration completed successfully", _cameraCalibration, _inclinometerCalibration);
            }
            catch (DeviceCalibrationException ex)
            {
                _logger.Debug(GetType(), $"Camera calibration failed for cam with id {_calibrationData.Id}", null, ex);
                // The factors are null if the failure happened before they were computed on this
                // instance.
                return new CameraCalibrationResult(ex.Result, ex.Message, _cameraCalibration, _inclinometerCalibration);
            }
        }

        /// <summary>
        /// Tests the condition before checking the clock, so a condition already true returns at
        /// once; on timeout it returns false rather than throwing, and the wait can exceed
        /// maxWaitTime by up to one interval.
        /// </summary>
        private async Task<bool> WaitForCondition(Func<bool> condition, int checkInterval = 100, long maxWaitTime = 10_000)
        {
            Stopwatch stopWatch = Stopwatch.StartNew();

            while (!condition())
            {
                if (stopWatch.ElapsedMilliseconds > maxWaitTime)
                {
                    return false;
                }
                await Task.Delay(checkInterval);
            }
            stopWatch.Stop();
            return true;
        }

        /// <summary>
        /// Every throw site is reached from inside the try block of CalibrateCameraAsync, where
        /// Result becomes the returned result type.
        /// </summary>
        private class DeviceCalibrationException : Exception
        {
            public DeviceCalibrationResultType Result { get; }
            public DeviceCalibrationException(string message, DeviceCalibrationResultType result) : base(message)
            {
                Result = result;
            }
        }
    }
}
