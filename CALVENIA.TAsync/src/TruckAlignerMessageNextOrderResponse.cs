/*
 * Reads and writes the ORDN reply. On success it carries a device id and an order payload ended by
 * 0x1A; on failure it carries a device id and an error code ended by a carriage return. Parse
 * first requires the text to start with "ORDN,", then tries the OK regex and falls back to the
 * error regex, returning null if neither matches. ToString picks the form from Status.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;

namespace CALVENIA.TAsync
{
    [Serializable]
    public class TruckAlignerMessageNextOrderResponse : TruckAlignerMessageResponse
    {
        public OrderData OrderData;

        #region Constructor
        public TruckAlignerMessageNextOrderResponse() : base(TruckAlignerMessageType.tamNextOrderResponse) { }
        #endregion

        #region Parse and ToString
        public static TruckAlignerMessageNextOrderResponse Parse(ref String s)
        {
            TruckAlignerMessageNextOrderResponse msg = null;

            // This check is tied to the start of s, unlike the two patterns, so a reply with
            // leading text is rejected.
            if (s.StartsWith("ORDN,"))
            {
                Match m = regOrderResponse.Match(s);

                if (m.Success)
                {
                    msg = new TruckAlignerMessageNextOrderResponse();
                    msg.DeviceId = Convert.ToInt32(m.Groups["device"].Value);
                    // Singleline lets the payload span line breaks, and the greedy .* takes
                    // everything up to the last 0x1A in s.
                    msg.OrderData = OrderData.FromString(m.Groups["xmldata"].Value.ToString());
                    msg.Status = 0; //0 is ok code
                }
                else
                {
                    // Reached only when no 0x1A-terminated OK form was found.
                    Match m2 = regOrderResponseError.Match(s);

                    if (m2.Success)
                    {
                        msg = new TruckAlignerMessageNextOrderResponse();
                        msg.DeviceId = Convert.ToInt32(m2.Groups["device"].Value);
                        // An error code of 0 reads back as Status 0, which ToString writes in the
                        // OK form with an empty payload.
                        msg.Status = Convert.ToInt32(m2.Groups["error"].Value);
                    }
                }
            }

            return msg;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("{0},", "ORDN");

            if (this.Status == 0)
            {
                //NO ERROR
                sb.AppendFormat("OK,");
                sb.AppendFormat("{0},", this.DeviceId.ToString());
                sb.Append(this.OrderData);
                sb.Append((char)0x1A);
            }
            else
            {
                //ERROR
                sb.AppendFormat("ERROR,");
                sb.AppendFormat("{0},", this.DeviceId.ToString());
                sb.AppendFormat("{0}", this.Status.ToString());
            }

            // Both forms end with a carriage return, so the OK form ends with 0x1A followed by \r.
            // The OK regex stops at 0x1A and does not need it.
            sb.Append("\r");

            return sb.ToString();
        }
        #endregion

        /// <summary>
        /// IgnoreCase lets this regex accept lowercase, but the case-sensitive StartsWith check in
        /// Parse runs first.
        /// </summary>
        private static Regex regOrderResponse = new Regex(@"ORDN,OK,(?<device>\d+),(?<xmldata>.*)\x1A", RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);
        /// <summary>
        /// Declared after the methods; static field initializers still run before Parse first uses
        /// them.
        /// </summary>
        private static Regex regOrderResponseError = new Regex(@"ORDN,ERROR,(?<device>\d+),(?<error>\d+)\r", RegexOptions.Compiled);

    }
}
