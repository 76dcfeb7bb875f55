/*
 * Reads and writes the GDID reply, which reports a device id on success, or a device id plus an
 * error code on failure. Parse returns null when neither "GDID,OK,device\r" nor
 * "GDID,ERROR,device,error\r" is found. ToString chooses the form by whether Status is 0.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.TAsync
{
    [Serializable]
    public class TruckAlignerMessageDeviceIDResponse : TruckAlignerMessageResponse
    {
        /// <summary>
        /// This OK pattern needs the trailing carriage return. The error text "GDID,ERROR,..." does
        /// not match it, because "OK" must come right after "GDID,".
        /// </summary>
        private static Regex regexMessageDeviceIDResponse = new Regex(@"GDID,OK,(?<device>\d+)\r", RegexOptions.Compiled);
        /// <summary>
        /// Two numeric fields are needed here, so "GDID,ERROR,7\r" without an error code makes
        /// Parse return null.
        /// </summary>
        private static Regex regexMessageDeviceIDResponseError = new Regex(@"GDID,ERROR,(?<device>\d+),(?<error>\d+)\r", RegexOptions.Compiled);

        #region Constructor
        public TruckAlignerMessageDeviceIDResponse() : base(TruckAlignerMessageType.tamDeviceIDResponse) { }
        #endregion

        #region Parse and ToString
        public static TruckAlignerMessageDeviceIDResponse Parse(ref String s)
        {
            TruckAlignerMessageDeviceIDResponse msg = null;
            Match m = regexMessageDeviceIDResponse.Match(s);

            if (m.Success)
            {
                msg = new TruckAlignerMessageDeviceIDResponse();
                // A device number too large for Int32 makes Convert.ToInt32 throw
                // OverflowException rather than return null.
                msg.DeviceId = Convert.ToInt32(m.Groups["device"].Value);
                msg.Status = 0; //0 is ok code
            }
            else
            {
                // Tried only after the OK pattern has failed on the whole string.
                Match m2 = regexMessageDeviceIDResponseError.Match(s);

                if (m2.Success)
                {
                    msg = new TruckAlignerMessageDeviceIDResponse();
                    msg.DeviceId = Convert.ToInt32(m2.Groups["device"].Value);
                    // Nonzero codes round-trip. A code of 0 reads back as Status 0, which ToString
                    // writes in the OK form.
                    msg.Status = Convert.ToInt32(m2.Groups["error"].Value);
                }
            }

            return msg;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("{0},", "GDID");

            if (this.Status == 0)
            {
                //NO ERROR
                sb.AppendFormat("OK,");
                // Example: DeviceId 7 with Status 0 gives "GDID,OK,7\r".
                sb.AppendFormat("{0}", this.DeviceId.ToString());
            }
            else
            {
                //ERROR
                sb.AppendFormat("ERROR,");
                // Example: DeviceId 7 with Status 3 gives "GDID,ERROR,7,3\r".
                sb.AppendFormat("{0},", this.DeviceId.ToString());
                sb.AppendFormat("{0}", this.Status.ToString());
            }

            sb.Append("\r");

            return sb.ToString();
        }
        #endregion

    }
}
