/*
 * Reads and writes the PORD reply: "PORD,OK,device\r" on success and "PORD,ERROR,device,error\r"
 * on failure. A single regex covers both forms. Parse tells them apart by whether the error group
 * matched and returns null when neither form appears. ToString writes the form selected by Status.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.TAsync
{
    [Serializable]
    public class TruckAlignerMessagePutOrderResponse : TruckAlignerMessageResponse
    {
        /// <summary>
        /// Both alternatives name a group "device", and the .NET engine lets them share that group.
        /// </summary>
        private static Regex regexPutOrderResponse = new Regex(@"(PORD,OK,(?<device>\d+)\r)|(PORD,ERROR,(?<device>\d+),(?<error>\d+)\r)", RegexOptions.Compiled);
        #region Constructor
        public TruckAlignerMessagePutOrderResponse() : base(TruckAlignerMessageType.tamPutOrderResponse) { }
        #endregion

        #region Parse & ToString
        public static TruckAlignerMessagePutOrderResponse Parse(ref String s)
        {
            TruckAlignerMessagePutOrderResponse msg = null;
            // Whichever alternative occurs first in s is the one matched.
            Match m = regexPutOrderResponse.Match(s);

            if (m.Success)
            {
                msg = new TruckAlignerMessagePutOrderResponse();
                // The error group succeeds only in the ERROR branch, so its Success flag is what
                // separates failure from success here.
                if (m.Groups["error"].Success)
                {
                    msg.DeviceId = Convert.ToInt32(m.Groups["device"].Value);
                    // An error code of 0 is stored as Status 0, which ToString then writes in the
                    // OK form.
                    msg.Status = Convert.ToInt32(m.Groups["error"].Value);
                }
                else
                {
                    msg.DeviceId = Convert.ToInt32(m.Groups["device"].Value);
                    // Success is recorded as Status 0, the value ToString tests to choose the OK
                    // form.
                    msg.Status = 0;
                }
            }

            return msg;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0},", "PORD");

            if (this.Status == 0)
            {
                //NO ERROR
                sb.AppendFormat("OK,");
                // Example: DeviceId 2 with Status 0 gives "PORD,OK,2\r".
                sb.AppendFormat("{0}", this.DeviceId.ToString());
            }
            else
            {
                //ERROR
                sb.AppendFormat("ERROR,");
                // Example: DeviceId 2 with Status 5 gives "PORD,ERROR,2,5\r".
                sb.AppendFormat("{0},", this.DeviceId.ToString());
                sb.AppendFormat("{0}", this.Status.ToString());
            }
            
            sb.Append("\r");

            return sb.ToString();
        }
        #endregion
    }
}
