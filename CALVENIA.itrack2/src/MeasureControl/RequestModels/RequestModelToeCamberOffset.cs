/*
 * Asks for toe, camber, distance and offset messages for one side and exposes each reading, with
 * NaN for a missing one, plus an IsValid check across all four.
 */
namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    using System;

    [Serializable]
    public class RequestModelToeCamberOffset : RequestModelBase
    {
        public RequestModelToeCamberOffset(EcSide side) : base(side)
        {
            MessagesToSend(typeof(ToeMessage), typeof(CamberMessage), typeof(DistanceMessage), typeof(OffsetMessage));
        }

        public double Camber
        {
            get
            {
                // Readings are looked up with EcSide.Unknown rather than the side passed to the
                // constructor.
                return GetMeasurement<CamberMessage>(EcSide.Unknown)?.Value ?? double.NaN;
            }
        }
        public double Toe
        {
            get
            {
                return GetMeasurement<ToeMessage>(EcSide.Unknown)?.Value ?? double.NaN;
            }
        }
        public double FrontDistance
        {
            get
            {
                // Front and rear distance come from the same DistanceMessage, so both are NaN
                // together when it is absent.
                return GetMeasurement<DistanceMessage>(EcSide.Unknown)?.FrontDistance ?? double.NaN;
            }
        }
        public double RearDistance
        {
            get
            {
                return GetMeasurement<DistanceMessage>(EcSide.Unknown)?.RearDistance ?? double.NaN;
            }
        }
        public double Offset
        {
            get
            {
                return GetMeasurement<OffsetMessage>(EcSide.Unknown)?.Value ?? double.NaN;
            }
        }

        public bool IsValid
        {
            get
            {
                // True only when all four messages exist and each reports IsValid; a single
                // missing message makes the result false.
                return (GetMeasurement<ToeMessage>(EcSide.Unknown)?.IsValid ?? false)
                    && (GetMeasurement<CamberMessage>(EcSide.Unknown)?.IsValid ?? false)
                    && (GetMeasurement<DistanceMessage>(EcSide.Unknown)?.IsValid ?? false)
                    && (GetMeasurement<OffsetMessage>(EcSide.Unknown)?.IsValid ?? false);
            }
        }
    }
}
