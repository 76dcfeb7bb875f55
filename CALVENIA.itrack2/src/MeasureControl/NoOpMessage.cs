/*
 * Describes a one-byte request, the ASCII character N, that awaits a reply within a timeout of
 * 10000; its parameterless constructor lets the type-based MessagesToSend create it.
 */
using System;
using System.Text;

using CALVENIA.Communication.BluetoothCommunication;

namespace CALVENIA.itrack2.MeasureControl
{
    [Serializable]
    internal class NoOpMessage : IEcMessage
    {
        public EcSide ReceivedSide { get; set; }
        public bool Random => false;
        public bool IsValid { get; set; }
        public int UnitId { get; set; }
        public bool NoReply => false;
        public int Timeout => 10000;

        public float CalibrationTerm { get; set; }
        public byte[] BytesToSend => new byte[] { Encoding.ASCII.GetBytes("N")[0] };
        public int StatusCode { get; set; }
    }
}
