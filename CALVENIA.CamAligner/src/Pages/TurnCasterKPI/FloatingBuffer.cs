/*
 * Keeps the latest bufferLength valid camera samples in a ring buffer. Add drops null samples and
 * samples with no target or a NaN gyro value. It appends until the list holds bufferLength
 * entries, raises BufferFull once, and from then on overwrites the oldest slot. GetBufferCopy only
 * returns data once the buffer is full, and Reset empties it so that filling and the event start
 * over.
 */
using System;
using System.Collections.Generic;
using CallaRio.CameraController.Adapter;
using CallaRio.CameraController.Adapter.Calculations.Models;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Math.Core.Structs;
using CallaRio.CameraController.Math.Geometry._3D;
using NORVEDEX.Logging.Core;

namespace CALVENIA.CamAligner.Pages.TurnCasterKPI
{
    public class FloatingBuffer
    {

        public event EventHandler BufferFull;
        List<CameraDataMessage> _data;
        /// <summary>
        /// Next slot to write; it wraps to 0 after bufferLength - 1. bufferLength must be positive,
        /// because the modulo by zero throws.
        /// </summary>
        int _samplesIndex;
        int _bufferLength;
        bool _bufferFull;

        public FloatingBuffer(int bufferLength)
        {

            _bufferLength = bufferLength;
            _data = new List<CameraDataMessage>();
            Reset();
        }
        public void Add(CameraDataMessage data)
        {
            if (IsDataOk(data))
            {
                if (_bufferFull)
                {
                    _data[_samplesIndex] = data;
                }
                else
                {
                    _data.Add(data);
                }
                // Example with length 3: the third valid sample goes into slot 2, the event fires,
                // the index wraps to 0, and the fourth sample replaces slot 0.
                if (_samplesIndex == (_bufferLength - 1) && !_bufferFull)
                {
                    _bufferFull = true;
                    // Raised before the index advances, on the thread that calls Add.
                    BufferFull?.Invoke(this, EventArgs.Empty);

                }
                _samplesIndex++;
                _samplesIndex %= _bufferLength;
            }
        }

        private bool IsDataOk(CameraDataMessage data)
        {
            if (data == null) return false;
            if (data.GotTarget && !double.IsNaN(data.Gyro.GyroValue)) 
            {
                return true;
            }
            return false;
        }

        public bool GetBufferCopy(out List<CameraDataMessage> dataList)
        {
            if (_bufferFull)
            {
                dataList = new List<CameraDataMessage>();
                // Copies in slot order, so after wrapping the oldest sample is not necessarily
                // first.
                foreach (CameraDataMessage m in _data)
                {
                    dataList.Add(m);
                }
                return true;
            }
            else
            {
                dataList = null;
                return false;
            }
        }

        public void Reset()
        {
            _data.Clear();
            _bufferFull = false;
            _samplesIndex = 0;
        }

    }
}
