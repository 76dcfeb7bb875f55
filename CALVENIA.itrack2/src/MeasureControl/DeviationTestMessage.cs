/*
 * Describes one fixed three-byte request that awaits a reply, with a timeout of 60000, twelve
 * times the 5000 of the calibration messages; Deviation, IsValid and StatusCode stay unset until
 * other code fills them.
 */
using System;

using CALVENIA.Communication.BluetoothCommunication;

namespace CALVENIA.itrack2.MeasureControl
{
    [Serializable]
    internal class DeviationTestMessage : IEcMessage
    {
        public EcSide ReceivedSide { get; set; }

        public bool Random => false;
        public bool IsValid { get; set; }
        public int UnitId { get; set; }
        public bool NoReply => false;
        public int Timeout => 60000;

        public double Deviation { get; set; }

        public byte[] BytesToSend => new byte[] {70, 84, 83};

        public int StatusCode { get; set; }
    }
}
