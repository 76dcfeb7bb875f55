/*
 * Collects camera and gyro samples while a wheel is turned, detects when turning starts, and then
 * computes caster and KPI from the collected samples through TCCameraTurn. Init must run first
 * because it creates the yaw start buffer and a fresh GyroTransform. setReferenceData then loads
 * the start reference onto that gyro. NewCamData receives each sample, refits the gyro whenever
 * target tracking is lost, stores the sample and raises Updated with its yaw. CalcTurnAngles
 * repeats the calculation, feeding each pass's turn-joint pitch and roll back as the gyro rotation
 * axis, and writes log files named from the log file name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static CallaRio.CameraController.Adapter.Calculations.ToeCamberCalculator;
using CallaRio.CameraController.Adapter.Utility;
using System.Runtime.InteropServices;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Calculations;
using System.IO;
using CallaRio.CameraController.Adapter.Calculations.Models;
using CallaRio.CameraController.Math.Extensions;

namespace CALVENIA.CamAligner.Pages.TurnCasterKPI
{
    using Math = System.Math;
    public class TurnCasterKPICalculations
    {
        /// <summary>
        /// Option flags read by RecursiveTurnCalc. They default to false and are not assigned in
        /// this class, so the caster/KPI limit is 90° and UseBetaForCasterKpi is false.
        /// </summary>
        private class MaxTurnSettings
        {
            public bool AdjustGyroDataToRotationAxis;
            public bool CenterWeightedGyroOffset;
            public bool OnlyCalibGyroTurningRight;
            public bool DiscreteDriftAnalysis;
            public bool LimitCasterKpiData;
            public bool UseBetaForCasterKpi;
        }

        private MaxTurnSettings Settings = new MaxTurnSettings();
        internal bool IsLeft { get; private set; }
        public event EventHandler<double> Updated;
        private double LastYawValue { get; set; }
        /// <summary>
        /// Serves as the size of the yaw start ring buffer, the second yaw-compensation argument in
        /// Init, and the number of passes in CalcTurnAngles.
        /// </summary>
        private const int _noOfStartSamples = 5;
        private string _logFileName;
        private double _startAlpha;
        private double _startBeta;
        private double _startRelativeYaw;
        private CameraDataMessage _frontData;
        private CameraDataMessage _rearData;
        private List<CameraDataMessage> _turningCameraData;
        private List<WheelMeasurementModel> _rawWheelDataQueue;
        private List<string> _gyroDebugData;

        /// <summary>
        /// Ring buffer of the most recent yaw values, used to detect the start of turning. It is
        /// allocated in Init, so NewCamData fails before Init has run.
        /// </summary>
        private double[] _startSamplesYaw;
        private GyroTransform _gyro;
        private int _samplesIndex;
        private bool _gotNewTargetData;

        private bool _hasStartedTurning = false;
        private bool _startFilterFull;
        /// <summary>
        /// Equals 0.2° in radians, about 0.00349.
        /// </summary>
        private const double _detectTurningLimit = 0.2 * Math.PI / 180;

        public TurnCasterKPICalculations(bool isLeft, string logFileName)
        {
            _logFileName = logFileName;
            IsLeft = isLeft;
            _turningCameraData = new List<CameraDataMessage>();
            _rawWheelDataQueue = new List<WheelMeasurementModel>();
            _gyro = new GyroTransform();

            _gyroDebugData = new List<string>();
        }

        public GyroTransform GetGyro()
        {
            return _gyro;
        }

        /// <summary>
        /// Replaces _gyro with a new instance, so a reference set earlier by setReferenceData is
        /// lost, and a GyroTransform obtained earlier from GetGyro no longer receives updates.
        /// </summary>
        public void Init()
        {
            _gyroDebugData.Clear();

            int noOfStartSamples = _noOfStartSamples;

            _gyro = new GyroTransform();
            _gyro.Init();

            // setReferenceData later replaces the second argument with the rear target's Z.
            _gyro.SetYawCompParams(0.58, (double)noOfStartSamples);

            _turningCameraData.Clear();
            _rawWheelDataQueue.Clear();
            LastYawValue = 0;
            _gotNewTargetData = false;
            _hasStartedTurning = false;
            _startSamplesYaw = new double[_noOfStartSamples];
            _samplesIndex = 0;
            _startFilterFull = false;
        }

        /// <summary>
        /// Returns the result of the last pass. If a pass returns NoTurnData, raw is an empty model
        /// with zero pitch and roll, so every pass repeats the same outcome.
        /// </summary>
        public TurnCalculationResult CalcTurnAngles(out TurnCasterKpiModel raw)
        {
            printGyroDebugStrings();
            raw = new TurnCasterKpiModel();
            _rawWheelDataQueue.Clear();
            TurnCalculationResult res = default;

            // The first pass assumes a rotation axis with zero pitch and roll. Each later pass
            // uses the turn-joint pitch and roll estimated by the pass before it.
            int noOfIterations = _noOfStartSamples;
            double tempJointPitch = 0;
            double tempJointRoll = 0;

            for (int i = 0; i < noOfIterations; i++)
            {
                res = RecursiveTurnCalc(tempJointPitch, tempJointRoll, out raw);
                tempJointPitch = raw.TurnJointPitch;
                tempJointRoll = raw.TurnJointRoll;
            }

            return res;
        }

        /// <summary>
        /// Runs one full pass: it refits the gyro over all collected samples around the given axis,
        /// rebuilds the wheel measurement list from them and hands that list to CalcMaxCasterKPI.
        /// </summary>
        private TurnCalculationResult RecursiveTurnCalc(double rotAxisPitch, double rotAxisRoll, out TurnCasterKpiModel raw)
        {
            var lastWheelMeasurement = new WheelMeasurementModel();
            var starttime0 = long.MinValue;
            var starttime1 = long.MaxValue;

            // Passing long.MinValue and long.MaxValue as start times includes every collected
            // sample in the fit.
            _gyro.Update(_turningCameraData, rotAxisPitch, rotAxisRoll, starttime0, starttime1, Settings.CenterWeightedGyroOffset, false);

            raw = new TurnCasterKpiModel();

            // The log file is overwritten on each pass, so only the last pass of CalcTurnAngles is
            // kept. It is written before the sample-count check, so it exists even when there is
            // too little data.
            using (StreamWriter writer0 = new StreamWriter(_logFileName, false))
            {
                foreach (var c in _turningCameraData)
                {
                    writer0.WriteLine("Time: {0}, GyroAlphaValue: {1}, {2}", c.Misc.ReceivedTime.ToString("HH.mm.ss.ff"), c.Gyro.AlphaAngle, c.Gyro.ToString());
                    if (c.GotTarget == true)
                    {
                        writer0.WriteLine("Time: {0}, Alfa: {1}, RMSError: {2}, Swell: {3}, Flash {4} ", c.Misc.ReceivedTime.ToString("HH.mm.ss.ff"), c.T.Alfa, c.T.RMSError, c.T.Swell, c.Misc.Flash);
                    }

                }
            }
            // With fewer than 40 collected samples, no wheel data is built and the calculation
            // stops here.
            if (_turningCameraData.Count < 40)
                return TurnCalculationResult.NoTurnData;

            _rawWheelDataQueue.Clear();

            using (StreamWriter writer0 = new StreamWriter("RawWheel_" + _logFileName, false))
            {
                foreach (var c in _turningCameraData) //Update wheel turn in underlying coordinate system
                {
                    var yawValue = _gyro.CalcYaw(c, false);
                    // When the inclinometer reports KnobUp, beta and camber change sign so that
                    // pitch and roll share one orientation.
                    double pitchValue = c.Incl.Beta * (c.Incl.KnobUp() ? -1 : 1);
                    double rollValue = c.Incl.Camber * (c.Incl.KnobUp() ? -1 : 1);

                    // lastWheelMeasurement is never updated, so every measurement gets the
                    // Position and Details of a default model.
                    WheelMeasurementModel ms = new WheelMeasurementModel(yawValue, rollValue, pitchValue, lastWheelMeasurement.Position, lastWheelMeasurement.Details, c.Misc.ReceivedTime);
                    _rawWheelDataQueue.Add(ms);

                    writer0.WriteLine("Time: {0}; Yaw: {1}; Pitch: {2}; Roll: {3}", c.Misc.ReceivedTime.ToString("HH.mm.ss.ff"), ms.Yaw, ms.Pitch, ms.Roll);
                }
            }

            TurnCalculationResult res = TurnCalculationResult.Ok;
            try
            {
                // The limit is converted to radians: 20° gives about 0.349 and 90° gives about
                // 1.571.
                res = TCCameraTurn.CalcMaxCasterKPI(_rawWheelDataQueue, out raw, (Settings.LimitCasterKpiData ? 20.0 : 90.0) * Math.PI / 180,
                IsLeft, Settings.UseBetaForCasterKpi);
            }
            catch (Exception e)
            {
                // Any exception from the calculation is logged and reported as InternalError, so
                // the caller always receives a result code.
                Global.Logger.Error("Turn angles measurement failed", e);
                res = TurnCalculationResult.InternalError;
            }

            return res;
        }

        /// <summary>
        /// Writes the gyro state strings that NewCamData collected at each refit. If there are
        /// none, no file is written.
        /// </summary>
        private void printGyroDebugStrings()
        {
            if (_gyroDebugData.Count > 0)
            {
                using (StreamWriter writer0 = new StreamWriter("GyroUpdate_" + _logFileName, false))
                {
                    writer0.WriteLine("Time;Drift;Scale;ScaleError;Offset;Alpha0;Gyro0;_startAlpha;_startReleativeYaw");
                    foreach (var d in _gyroDebugData)
                    {
                        writer0.WriteLine(d);
                    }
                }
            }
        }

        /// <summary>
        /// When useRawData is true, raw must not be null, because its yaw range is read and
        /// converted to degrees.
        /// </summary>
        private void printGyroValues(string description, bool useRawData = false, CallaRio.CameraController.Adapter.Calculations.Models.TurnCasterKpiModel raw = null)
        {
            using (StreamWriter writer0 = new StreamWriter("Gyro_" + description + "_" + _logFileName, false))
            {
                if (useRawData == true)
                {
                    writer0.WriteLine("Time;Drift;Scale;ScaleError;Offset;Alpha0;Gyro0;_startAlpha;_startReleativeYaw;Max B;Min B");
                    writer0.WriteLine("{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10}",
                            _gyro.Time0.ToString(),
                            _gyro.Drift.ToString("f8"),
                            _gyro.Scale.ToString("f7"),
                            _gyro.ScaleError.ToString("f5"),
                            (_gyro.Offset * 180 / Math.PI).ToString("f3"),
                            _gyro.Alpha0.ToString("f5"),
                            _gyro.Gyro0.ToString("f5"),
                            _startAlpha.ToString("f5"),
                            _startRelativeYaw.ToString("f5"),
                            (raw.MaxRelativeYaw * 180 / Math.PI).ToString("f2"),
                            (raw.MinRelativeYaw * 180 / Math.PI).ToString("f2")
                        );
                }
                else
                {
                    writer0.WriteLine("Time;Drift;Scale;ScaleError;Offset;Alpha0;Gyro0;_startAlpha;_startReleativeYaw");
                    writer0.WriteLine(gyroString());
                }
            }
        }

        /// <summary>
        /// Builds one semicolon-separated row of the gyro fit. Offset is converted to degrees, and
        /// the last field shows whether the fit is valid.
        /// </summary>
        private string gyroString()
        {
            return String.Format("{0};{1};{2};{3};{4};{5};{6};{7};{8};{9}",
                                                        _gyro.Time0.ToString(),
                                                        _gyro.Drift.ToString("f8"),
                                                        _gyro.Scale.ToString("f7"),
                                                        _gyro.ScaleError.ToString("f5"),
                                                        ((_gyro.Offset * 180 / Math.PI).ToString("f3")),
                                                        _gyro.Alpha0.ToString("f5"),
                                                        _gyro.Gyro0.ToString("f5"),
                                                        _startAlpha.ToString("f5"),
                                                        _startRelativeYaw.ToString("f5"),
                                                        (_gyro.Valid == true ? "Valid" : "Not Valid")
                                                    );
        }

        /// <summary>
        /// Both messages are stored even when one is null. The start reference is set only when
        /// both are present.
        /// </summary>
        public void setReferenceData(CameraDataMessage dataFront, CameraDataMessage dataRear)
        {
            _rearData = dataRear;
            _frontData = dataFront;

            if (dataFront != null && dataRear != null)
            {
                _startAlpha = _rearData.T.Alfa;
                _startBeta = _rearData.T.Beta;
                var results = CalculateToeCamber(dataFront, dataRear, 0);
                var kpiSide = IsLeft ? -1 : 1;
                // The toe from the front/rear pair becomes the starting relative yaw in radians.
                // Its sign is flipped for the left side.
                _startRelativeYaw = (results.Toe.ToRadFromMmm()) * kpiSide;


                using (StreamWriter writer0 = new StreamWriter("RefData_" + _logFileName, false))
                {
                    if(dataFront!=null)
                    writer0.WriteLine("FrontValues Alfa: {0}, Beta: {1}, Z: {2}", dataFront.T.Alfa, dataFront.T.Beta, dataFront.T.Z);
                    if (dataRear != null)
                        writer0.WriteLine("RearValues Alfa: {0}, Beta: {1}, Z: {2}", dataRear.T.Alfa, dataRear.T.Beta, dataRear.T.Z);
                    writer0.WriteLine("StartRelativeYaw: {0}", _startRelativeYaw);
                }


                // Logs the gyro state before the reference is applied, so it can be compared with
                // the later refits.
                printGyroValues("BeforeStartRef");
                var z = _rearData.T.Z;
                // The rear target's Z replaces the sample count that Init passed as the second
                // yaw-compensation argument.
                _gyro.SetYawCompParams(0.58, z);
                _gyro.SetStartReference(_startAlpha, _startBeta, _startRelativeYaw, z);

            }
        }

        /// <summary>
        /// Call order matters: the refit happens before the new sample is stored, so it only uses
        /// earlier samples.
        /// </summary>
        public void NewCamData(CameraDataMessage c)
        {
            // A sample without a target right after a sample with one marks a loss of tracking.
            // The gyro is then refit over all collected data with a zero-tilt axis, and its state
            // is kept for the debug log.
            if (c.GotTarget == false && _gotNewTargetData == true)
            {
                _gyro.Update(_turningCameraData, 0, 0, long.MinValue, long.MaxValue, false, false);
                _gyroDebugData.Add(gyroString());
            }

            // Samples without a target are dropped until the gyro has a valid fit. Samples with a
            // target are always stored.
            if (_gyro.Valid == true || c.GotTarget == true)
            {
                CollectTurnData(c);
                Updated?.Invoke(this, LastYawValue);
            }
        }

        /// <summary>
        /// Yaw is calculated with the gyro as it stands, before the sample is added to the list.
        /// </summary>
        private void CollectTurnData(CameraDataMessage c)
        {
            double yaw = _gyro.CalcYaw(c, false);

            LastYawValue = yaw;

            _turningCameraData.Add(c);

            // Records whether the most recently stored sample had a target, which is the condition
            // NewCamData checks.
            _gotNewTargetData = c.GotTarget;

            if (_hasStartedTurning == false)
            {
                _hasStartedTurning = evaluateStartValues(yaw, c);
            }
        }

        /// <summary>
        /// Returns true at the first sample whose yaw differs from the mean of the buffered yaws by
        /// more than _detectTurningLimit. Until then, the stored sample list is kept short.
        /// </summary>
        private bool evaluateStartValues(double yaw, CameraDataMessage c)
        {
            bool res = false;
            // The current yaw is written into the buffer before the mean is taken, so diff equals
            // 4/5 of its distance from the other four. For example, with four yaws of 0 and a new
            // yaw of 0.005, the mean is 0.001 and diff is 0.004, which is above 0.00349.
            _startSamplesYaw[_samplesIndex] = yaw;

            if (_startFilterFull == true)
            {
                double mean = _startSamplesYaw.Average();
                double diff = Math.Abs(yaw - mean);

                if (diff > _detectTurningLimit)
                {
                    res = true;
                }
                else
                {
                    // While the wheel is still, each new sample pushes out the oldest stored one,
                    // so only the last five samples before turning remain.
                    _turningCameraData.RemoveAt(0);
                }
            }
            else
            {
                // The first five calls only fill the buffer. Detection starts with the sixth call.
                if (_samplesIndex == (_noOfStartSamples - 1))
                {
                    _startFilterFull = true;
                }
            }

            // Advances the ring index with wraparound, so the next yaw overwrites the oldest
            // entry.
            _samplesIndex++;
            _samplesIndex %= _noOfStartSamples;
            return res;
        }

    }
}
