/*
 * Requests toe and camber from one side; IsValid is true only when both latest replies exist and
 * are each valid.
 */
using System;

using CALVENIA.Communication.BluetoothCommunication;

namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    [Serializable]
    public class RequestModelToeCamber : RequestModelBase
    {
        public RequestModelToeCamber(EcSide side) : base(side)
        {
            this.MessagesToSend(new[] { typeof(ToeMessage), typeof(CamberMessage) });
        }

        public double Camber => this.GetMeasurement<CamberMessage>()?.Value ?? double.NaN;
        public double Toe => this.GetMeasurement<ToeMessage>()?.Value ?? double.NaN;
        public bool IsValid => (this.GetMeasurement<ToeMessage>()?.IsValid ?? false) && (this.GetMeasurement<CamberMessage>()?.IsValid ?? false);

        /// <summary>
        /// StatusCode is cut to its low byte before the cast, so for example 258 becomes 2.
        /// </summary>
        public JBC_Statuscode CamberStatus => (JBC_Statuscode)(byte)this.GetMeasurement<CamberMessage>()?.StatusCode;
        public JBC_Statuscode ToeStatus => (JBC_Statuscode)(byte)this.GetMeasurement<ToeMessage>()?.StatusCode;
    }
}
