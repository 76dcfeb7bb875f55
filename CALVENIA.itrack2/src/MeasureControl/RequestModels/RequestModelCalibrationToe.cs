/*
 * Asks one unit, never Both, for toe, front and rear distance, its stored horizontal calibration
 * term and its serial number; a missing reply reads as NaN, or -1 for the serial.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    [Serializable]
    public class RequestModelCalibrationToe : RequestModelBase
    {
        public RequestModelCalibrationToe(EcSide side) : base(side)
        {
            if (side == EcSide.Both)
            {
                throw new ArgumentException("Side cant be Both!");
            }
            this.MessagesToSend(new[] { typeof(ToeMessage), typeof(DistanceMessage), typeof(HorizontalCalibrationReadMessage),
                typeof(SerialNumberMessage) });
        }

        public double Toe => this.GetMeasurement<ToeMessage>()?.Value ?? double.NaN;

        public double FrontDistance => this.GetMeasurement<DistanceMessage>()?.FrontDistance ?? Double.NaN;

        public double RearDistance => this.GetMeasurement<DistanceMessage>()?.RearDistance ?? Double.NaN;

        /// <summary>
        /// NaN when either distance is missing; for example, front 1.2 and rear 0.8 give 2.0.
        /// </summary>
        public double TotalDistance => this.FrontDistance + this.RearDistance;

        public float OldCalibrationTerm => this.GetMeasurement<HorizontalCalibrationReadMessage>()?.CalibrationTerm ?? Single.NaN;

        /// <summary>
        /// Taken from the toe reply, so it stays Unknown until that reply arrives.
        /// </summary>
        public EcSide Side => this.GetMeasurement<ToeMessage>()?.ReceivedSide ?? EcSide.Unknown;

        public int Serial => this.GetMeasurement<SerialNumberMessage>()?.Value ?? -1;
    }
}
