/*
 * Two commands with no data fields that differ only in the last of their four bytes; both wait up
 * to 5000 ms for a reply.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl
{
    [Serializable]
	internal class SetScaleSizeSmall : IEcMessage
	{
        public EcSide ReceivedSide { get; set; }
        public bool IsValid { get; set; }
        public int UnitId { get; set; }
        public bool NoReply => false;
        public bool Random => false;
        public int Timeout => 5000;
        /// <summary>
        /// The first three bytes match SetScaleSizeNormal; only the final byte picks this variant.
        /// </summary>
        public byte[] BytesToSend => new byte[] { 0x46, 0x53, 0x53, 0x53 };
        public int StatusCode { get; set; }
    }


    [Serializable]
	internal class SetScaleSizeNormal : IEcMessage
	{
        public EcSide ReceivedSide { get; set; }
        public bool IsValid { get; set; }
        public int UnitId { get; set; }
        public bool NoReply => false;
        public bool Random => false;
        public int Timeout => 5000;
        /// <summary>
        /// Identical to SetScaleSizeSmall apart from the final byte.
        /// </summary>
        public byte[] BytesToSend => new byte[] { 0x46, 0x53, 0x53, 0x4C };
        public int StatusCode { get; set; }
    }
}
