/*
 * Queues one PowerOnMessage for the given side and exposes no reply values.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    [Serializable]
    public class RequestModelPowerOn : RequestModelBase
    {
        public RequestModelPowerOn(EcSide side) : base(side)
        {
            this.MessagesToSend(typeof(PowerOnMessage));
        }
    }
}
