/*
 * Reads and writes the SETC reply: "SETC,OK,device\r" on success and "SETC,ERROR,device,error\r"
 * on failure. Parse tries the OK pattern, then the error pattern, and returns null if neither
 * appears in s. ToString chooses the form by whether Status is 0.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;

namespace CALVENIA.TAsync
{
    [Serializable]
    public class TruckAlignerMessageSetCookieResponse : TruckAlignerMessageResponse
    {
        private static Regex regexSetCookieResponse = new Regex(@"SETC,OK,(?<device>\d+)\r", RegexOptions.Compiled);
        /// <summary>
        /// Both the device and error fields are required, so "SETC,ERROR,3\r" is not recognized.
        /// </summary>
        private static Regex regexSetCookieResponseError = new Regex(@"SETC,ERROR,(?<device>\d+),(?<error>\d+)\r", RegexOptions.Compiled);

        #region Constructor
        public TruckAlignerMessageSetCookieResponse() : base(TruckAlignerMessageType.tamSetCookieResponse) { }
        #endregion

        #region Parse and ToString
        public static TruckAlignerMessageSetCookieResponse Parse(ref String s)
        {
            TruckAlignerMessageSetCookieResponse msg = null;
            // Neither pattern is anchored, so the reply may sit anywhere in s.
            Match m = regexSetCookieResponse.Match(s);

            if (m.Success)
            {
                msg = new TruckAlignerMessageSetCookieResponse();
                msg.DeviceId = Convert.ToInt32(m.Groups["device"].Value);
                msg.Status = 0; //0 is ok code
            }
            else
            {
                // Tried only after the OK pattern failed on the whole string.
                Match m2 = regexSetCookieResponseError.Match(s);

                if (m2.Success)
                {
                    msg = new TruckAlignerMessageSetCookieResponse();
                    msg.DeviceId = Convert.ToInt32(m2.Groups["device"].Value);
                    // An error code of 0 reads back as Status 0, which ToString writes in the OK
                    // form.
                    msg.Status = Convert.ToInt32(m2.Groups["error"].Value);
                }
            }



            return msg;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("{0},", "SETC");

            if (this.Status == 0)
            {
                //NO ERROR
                sb.AppendFormat("OK,");
                // Example: DeviceId 3 with Status 0 gives "SETC,OK,3\r".
                sb.AppendFormat("{0}", this.DeviceId.ToString());
            }
            else
            {
                //ERROR
                sb.AppendFormat("ERROR,");
                // Example: DeviceId 3 with Status 9 gives "SETC,ERROR,3,9\r".
                sb.AppendFormat("{0},", this.DeviceId.ToString());
                sb.AppendFormat("{0}", this.Status.ToString());
            }

            sb.Append("\r");

            return sb.ToString();
        }
        #endregion
    }
}
