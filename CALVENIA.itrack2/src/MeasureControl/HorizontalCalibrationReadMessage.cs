/*
 * Describes a one-byte request, the ASCII character x, that awaits a reply within a timeout of
 * 5000 and carries the returned CalibrationTerm once other code sets it.
 */
using System;
using System.Text;

using CALVENIA.Communication.BluetoothCommunication;

namespace CALVENIA.itrack2.MeasureControl
{
    [Serializable]
    internal class HorizontalCalibrationReadMessage : IEcMessage
    {
        public EcSide ReceivedSide { get; set; }
        public bool Random => false;
        public bool IsValid { get; set; }
        public int UnitId { get; set; }
        public bool NoReply => false;

        public int Timeout => 5000;

        public float CalibrationTerm { get; set; }
        public byte[] BytesToSend => new byte[] { Encoding.ASCII.GetBytes("x")[0] };
        public int StatusCode { get; set; }
    }
}
