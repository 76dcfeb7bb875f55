/*
 * Declares the side identifiers and the device message contract: bytes to send, reply and timeout
 * settings, and settable side, unit, validity and status values.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl
{
    public enum EcSide
    {
        Left,
        Right,
        Unknown,
        Both,
        Unit0,
        Unit1,
        DistanceLaser
    }

    public interface IEcMessage
    {
        EcSide ReceivedSide { get; set; }

        bool IsValid { get; set; }

        int UnitId { get; set; }

        bool NoReply { get; }

        bool Random { get; }

        byte[] BytesToSend { get; }

        int Timeout { get; }

        int StatusCode { get; set; }
    }
}
