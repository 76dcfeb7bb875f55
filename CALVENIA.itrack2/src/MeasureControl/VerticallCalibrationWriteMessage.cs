/*
 * Builds a five-byte request that awaits a reply within 5000: the ASCII character Y followed by
 * the four bytes of the float passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

using CALVENIA.Communication.BluetoothCommunication;

namespace CALVENIA.itrack2.MeasureControl
{
    [Serializable]
    internal class VerticallCalibrationWriteMessage : IEcMessage
    {
        readonly List<byte> valueBytes = new List<byte>();

        public VerticallCalibrationWriteMessage(float value)
        {
            this.valueBytes.Add(Encoding.ASCII.GetBytes("Y")[0]);
            // BitConverter writes the float in the host's byte order, so on a little-endian
            // machine 1.0f appends 00 00 80 3F.
            this.valueBytes.AddRange(BitConverter.GetBytes(value));
        }

        public EcSide ReceivedSide { get; set; }
        public bool Random => false;
        public bool IsValid { get; set; }
        public int UnitId { get; set; }
        public bool NoReply => false;
        public int Timeout => 5000;

        public float CalibrationTerm { get; set; }
        /// <summary>
        /// ToArray returns a copy on each read, so a caller changing it cannot alter valueBytes.
        /// </summary>
        public byte[] BytesToSend => this.valueBytes.ToArray();

        public int StatusCode { get; set; }
    }
}
