/*
 * Queues a single DistanceLaserPointMessage for the DistanceLaser side and exposes no reply
 * values.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    [Serializable]
    public class RequestModelDistanceLaserPoint : RequestModelBase
    {
        public RequestModelDistanceLaserPoint() : base(EcSide.DistanceLaser)
        {
            this.MessagesToSend(typeof(DistanceLaserPointMessage));
        }
    }
}
