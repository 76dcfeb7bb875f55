/*
 * Sends one distance-laser measure request and reads the reply filtered to the DistanceLaser side,
 * giving NaN and false until it arrives.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    [Serializable]
    public class RequestModelDistanceLaserMeasure : RequestModelBase
    {
        public RequestModelDistanceLaserMeasure() : base(EcSide.DistanceLaser)
        {
            MessagesToSend(typeof(DistanceLaserMeasureMessage));
        }

        public double Distance => this.GetMeasurement<DistanceLaserMeasureMessage>(EcSide.DistanceLaser)?.Value ?? double.NaN;

        public bool IsValid => this.GetMeasurement<DistanceLaserMeasureMessage>(EcSide.DistanceLaser)?.IsValid ?? false;
    }
}
