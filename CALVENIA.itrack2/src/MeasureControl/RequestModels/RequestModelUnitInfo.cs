/*
 * Requests serial number and software version from one unit, refusing Both, and returns both as
 * strings.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    [Serializable]
    public class RequestModelUnitInfo : RequestModelBase
    {
        public RequestModelUnitInfo(EcSide side) : base(side)
        {
            if (side == EcSide.Both)
            {
                throw new ArgumentException("Side cant be Both!");
            }
            this.MessagesToSend(new[] { typeof(SerialNumberMessage), typeof(SoftwareVersionMessage) });
        }

        public string Serial
        {
            get 
            {
                var serial = this.GetMeasurement<SerialNumberMessage>()?.Value ?? -1;
                // Zero, negative and missing serials give an empty string; a serial of 1234 gives
                // "1234".
                return serial > 0 ? serial.ToString() : String.Empty;
            }
        }
        public string Version
        {
            get
            {
                var version = this.GetMeasurement<SoftwareVersionMessage>()?.Value ?? Double.NaN;
                // NaN, from a missing or invalid reply, gives an empty string; other values are
                // formatted with the current culture.
                return !Double.IsNaN(version) ? version.ToString() : String.Empty;
            }
        }
    }
}
