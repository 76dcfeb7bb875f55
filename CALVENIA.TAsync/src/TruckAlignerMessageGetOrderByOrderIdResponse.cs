/*
 * Reads and writes the GORD reply. On success it carries a device id and an order payload ended by
 * character 0x1A; on failure it carries a device id and an error code ended by a carriage return.
 * One regex holds both forms. Parse tells them apart by the error group, and ToString picks the
 * form from Status.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;

namespace CALVENIA.TAsync
{
    [Serializable]
    public class TruckAlignerMessageGetOrderByOrderIdResponse : TruckAlignerMessageResponse
    {
        public OrderData OrderData;
        /// <summary>
        /// Singleline lets .* span line breaks inside the payload. Because .* is greedy, the
        /// payload runs to the last 0x1A in the string.
        /// </summary>
        private static Regex regOrderByOrderIdResponse = new Regex("(GORD,OK,(?<device>\\d+),(?<xmldata>.*)\\x1A)|(GORD,ERROR,(?<device>\\d+),(?<error>\\d+)\\r)", RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);
        #region Constructor
        public TruckAlignerMessageGetOrderByOrderIdResponse() : base(TruckAlignerMessageType.tamGetOrderByOrderIdResponse) { }
        #endregion

        #region Parse and ToString
        public static TruckAlignerMessageGetOrderByOrderIdResponse Parse(ref String s)
        {
            TruckAlignerMessageGetOrderByOrderIdResponse msg = null;

            // This check, unlike the regex, is tied to the start of s and is case-sensitive.
            // Lowercase or prefixed text is rejected before IgnoreCase can accept it.
            if (s.StartsWith("GORD,"))
            {
                Match m = regOrderByOrderIdResponse.Match(s);

                if (m.Success)
                {
                    msg = new TruckAlignerMessageGetOrderByOrderIdResponse();
                    // The error group succeeds only when the ERROR branch matched. The shared
                    // device group is filled in either branch.
                    if (m.Groups["error"].Success)
                    {
                        msg.DeviceId = Convert.ToInt32(m.Groups["device"].Value);
                        msg.Status = Convert.ToInt32(m.Groups["error"].Value);
                    }
                    else
                    {
                        msg.DeviceId = Convert.ToInt32(m.Groups["device"].Value);
                        // The OK branch ends at 0x1A and needs no carriage return after it, so the
                        // \r that ToString adds is not part of the match.
                        msg.OrderData = OrderData.FromString(m.Groups["xmldata"].Value.ToString());
                        msg.Status = 0; //0 is ok code
                    }
                }
                
            }
            
            return msg;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("{0},", "GORD");

            if (this.Status == 0)
            {
                //NO ERROR
                sb.AppendFormat("OK,");
                sb.AppendFormat("{0},", this.DeviceId.ToString());
                // Append(object) writes OrderData through its ToString, and writes nothing when
                // OrderData is null.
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

            // Both forms end here with a carriage return, so the OK form ends with 0x1A followed
            // by \r.
            sb.Append("\r");

            return sb.ToString();
        }
        #endregion
    }
}
