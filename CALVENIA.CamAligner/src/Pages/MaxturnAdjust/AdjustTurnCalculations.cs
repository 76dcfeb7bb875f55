/*
 * Turns each camera message from the max-turn adjustment into a horizontal-plane yaw reading and
 * raises Updated with it. Frames with a target are gathered in a 25-slot FloatingBuffer. When the
 * target is lost after such frames, the buffered copy updates the GyroTransform and resets its
 * reference. Init must run before data arrives so that AdjustDataCollected fires when the buffer
 * first fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CALVENIA.CamAligner.Pages.TurnCasterKPI;
using CALVENIA.Math;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Utility;
using CallaRio.CameraController.Math;
using CallaRio.CameraController.Adapter.Calculations;
using CallaRio.CameraController.Adapter.Calculations.Models;

namespace CALVENIA.CamAligner.Pages.MaxturnAdjust
{
    internal class AdjustTurnCalculations
    {
        private bool _gotNewTargetDataAdjust;
        private List<CameraDataMessage> _turningCameraDataAdjust;
        private FloatingBuffer _adjustCameraData;
        GyroTransform _gyro;

        public List<string> _debugData;

        public event EventHandler AdjustDataCollected;
        public event EventHandler<AdjustCalculatedData> Updated;

        /// <summary>
        /// Largest gap, in yaw units, between a reading and the five-value average for the reading
        /// to be replaced by that average.
        /// </summary>
        private const double Threshold = 0.0009;

        Queue<double> YawValues = new Queue<double>();

        public AdjustTurnCalculations(GyroTransform gyro)
        {
            _gyro = gyro;
            _adjustCameraData = new FloatingBuffer(25);

            Init();

            _debugData = new List<string>();
        }

        public void NewCamData(CameraDataMessage c)
        {
                AdjustingTurn(c);
        }

        private void AdjustingTurn(CameraDataMessage c)
        {
            if (!c.GotTarget)
            {
                if (_gotNewTargetDataAdjust)
                {
                    if (_adjustCameraData.GetBufferCopy(out _turningCameraDataAdjust))
                    {
                        _gyro.Update(_turningCameraDataAdjust);
                        _gyro.RefreshReference(_turningCameraDataAdjust[0]);
                    }
                }
            }
            else
            {
                CollectTurnDataAdjust(c);
            }

            double yawOnAxle = _gyro.CalcYaw(c, false);
            // Inclination and camber change sign when the knob points up.
            double INC = c.Incl.Beta * (c.Incl.KnobUp() ? -1 : 1);
            double CAM = c.Incl.Camber * (c.Incl.KnobUp() ? -1 : 1);

            var kpi = new TurnCasterKpiModel(yawOnAxle, yawOnAxle, yawOnAxle, CAM, INC);
            double yawOnHorizontalPlane = MaxturnConversions.GetYawOnHorizontalPlane(kpi.MaxRelativeYaw, kpi);

            double result = 0;

            YawValues.Enqueue(yawOnHorizontalPlane);
            // The average exists only once five values are queued, after which the oldest is
            // dropped to keep a sliding window; before then result stays 0.
            if (YawValues.Count == 5)
            {
                result = YawValues.Average();
                YawValues.Dequeue();
            }

            bool GotTarget = true;

            var delta = (yawOnHorizontalPlane - result);
            if (delta > Threshold || delta < -Threshold)
            {
                GotTarget = false;
            }

            // Within the threshold the reading snaps to the average: values 1.0, 1.0, 1.0, 1.0,
            // 1.0004 average to 1.00008, delta 0.00032, so 1.00008 is reported.
            if (GotTarget)
            {
                yawOnHorizontalPlane -= delta;
            }

            // hasTarget follows the camera message, not the local threshold flag.
            AdjustCalculatedData data = new AdjustCalculatedData()
            {
                value = yawOnHorizontalPlane,
                hasTarget = c.GotTarget
            };
            Updated?.Invoke(this, data);
        }

        private void CollectTurnDataAdjust(CameraDataMessage c)
        {
            _adjustCameraData.Add(c);
            _gotNewTargetDataAdjust = c.GotTarget;
        }

        public void Init()
        {
            _adjustCameraData.Reset();
            _adjustCameraData.BufferFull += AdjustBufferDataFull;
        }

        /// <summary>
        /// Unsubscribes itself so AdjustDataCollected is raised once per Init.
        /// </summary>
        private void AdjustBufferDataFull(object sender, EventArgs e)
        {
            _adjustCameraData.BufferFull -= AdjustBufferDataFull;
            AdjustDataCollected?.Invoke(this, e);
        }
    }
}
