/*
 * Describes a one-byte request, the ASCII character r, sent without awaiting a reply; of the
 * messages here only this one has NoReply true, which makes RequestModelBase.NoReply true for any
 * model queuing it.
 */
using System;
using System.Text;

using CALVENIA.Communication.BluetoothCommunication;

namespace CALVENIA.itrack2.MeasureControl
{
    [Serializable]
    internal class RepeatMessage : IEcMessage
    {
        public EcSide ReceivedSide { get; set; }
        public bool Random => false;
        public bool IsValid { get; set; }
        public int UnitId { get; set; }
        public bool NoReply => true;

        public int Timeout => 5000;

        public float CalibrationTerm { get; set; }
        public byte[] BytesToSend => new byte[] { Encoding.ASCII.GetBytes("r")[0] };

        public int StatusCode { get; set; }
    }
}
