/*
 * Asks one unit, never Both, for camber, its stored vertical calibration term and its serial
 * number; each property reads the latest matching reply, falling back to NaN, -1 or Unknown.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    [Serializable]
    public class RequestModelCalibrationCamber : RequestModelBase
    {
        public RequestModelCalibrationCamber(EcSide side) : base(side)
        {
            if(side == EcSide.Both)
            {
                throw new ArgumentException("Side cant be Both!");
            }
            this.MessagesToSend(new[] { typeof(CamberMessage), typeof(VerticalCalibrationReadMessage), typeof(SerialNumberMessage) });
        }

        public double Camber => this.GetMeasurement<CamberMessage>()?.Value ?? Double.NaN;

        public float OldCalibrationTerm => this.GetMeasurement<VerticalCalibrationReadMessage>()?.CalibrationTerm ?? Single.NaN;

        /// <summary>
        /// Taken from the camber reply, so it stays Unknown until that reply arrives even when the
        /// others have.
        /// </summary>
        public EcSide Side => this.GetMeasurement<CamberMessage>()?.ReceivedSide ?? EcSide.Unknown;

        public int Serial => this.GetMeasurement<SerialNumberMessage>()?.Value ?? -1;

    }
}
