/*
 * Queues one PowerOffMessage for the given side and exposes no reply values.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    [Serializable]
    public class RequestModelPowerOff : RequestModelBase
    {
        public RequestModelPowerOff(EcSide side) : base(side)
        {
            this.MessagesToSend(typeof(PowerOffMessage));
        }
    }
}
