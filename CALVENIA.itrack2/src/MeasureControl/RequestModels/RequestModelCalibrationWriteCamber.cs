/*
 * Sends one unit, never Both, a new vertical calibration term narrowed from double to float;
 * Success reads the reply's IsValid and is false until a reply arrives.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    [Serializable]
    public class RequestModelCalibrationWriteCamber : RequestModelBase
    {
        public RequestModelCalibrationWriteCamber(EcSide side, double term) : base(side)
        {
            if (side == EcSide.Both)
            {
                throw new ArgumentException("Side cant be Both!");
            }
            this.MessagesToSend(new VerticallCalibrationWriteMessage(Convert.ToSingle(term)));
        }

        public bool Success => this.GetMeasurement<VerticallCalibrationWriteMessage>()?.IsValid ?? false;
    }
}
