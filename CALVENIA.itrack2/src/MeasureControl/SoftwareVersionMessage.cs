/*
 * Describes a one-byte request, the ASCII character V, that awaits a reply within a timeout of
 * 5000 and gates its stored version behind IsValid.
 */
using System;
using System.Text;

using CALVENIA.Communication.BluetoothCommunication;

namespace CALVENIA.itrack2.MeasureControl
{
    [Serializable]
    internal class SoftwareVersionMessage : IEcMessage
    {
        private double _value;

        public EcSide ReceivedSide { get; set; }
        public double Value
        {
            get
            {
                // Returns NaN while IsValid is false, whatever was set, so invalid and missing
                // replies look the same to callers.
                return this.IsValid ? _value : double.NaN;
            }
            set
            {
                _value = value;
            }
        }

        public bool Random => false;
        public bool IsValid { get; set; }
        public int UnitId { get; set; }
        public bool NoReply => false;

        public int Timeout => 5000;

        public byte[] BytesToSend => new byte[] { Encoding.ASCII.GetBytes("V")[0] };

        public int StatusCode { get; set; }
    }
}
