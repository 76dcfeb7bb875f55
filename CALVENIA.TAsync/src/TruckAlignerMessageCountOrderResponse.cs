/*
 * Reads and writes the ORDC reply in two forms: "ORDC,OK,device,count\r" on success and
 * "ORDC,ERROR,device,error\r" on failure. Parse tries the OK pattern first and falls back to the
 * error pattern, returning null if neither is found. ToString picks the form from Status, where 0
 * means OK.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.TAsync
{
    [Serializable]
    public class TruckAlignerMessageCountOrderResponse : TruckAlignerMessageResponse
    {
        /// <summary>
        /// Filled only from an OK reply; an error reply leaves it at 0.
        /// </summary>
        public int OrderCount;

        private static Regex regexCountOrderResponse = new Regex(@"ORDC,OK,(?<device>\d+),(?<count>\d+)\r", RegexOptions.Compiled);
        /// <summary>
        /// Needs both a device number and an error code, so "ORDC,ERROR,4\r" yields null from
        /// Parse.
        /// </summary>
        private static Regex regexCountOrderResponseError = new Regex(@"ORDC,ERROR,(?<device>\d+),(?<error>\d+)\r", RegexOptions.Compiled);

        #region Constructor
        public TruckAlignerMessageCountOrderResponse() : base(TruckAlignerMessageType.tamCountOrderResponse) { }
        #endregion

        #region Parse and ToString
        public static TruckAlignerMessageCountOrderResponse Parse(ref String s)
        {
            TruckAlignerMessageCountOrderResponse msg = null;
            Match m = regexCountOrderResponse.Match(s);

            if (m.Success)
            {
                msg = new TruckAlignerMessageCountOrderResponse();
                msg.DeviceId = Convert.ToInt32(m.Groups["device"].Value);
                msg.OrderCount = Convert.ToInt32(m.Groups["count"].Value);
                msg.Status = 0; //0 is ok code
            }
            else
            {
                // Reached only when no OK form was found anywhere in s.
                Match m2 = regexCountOrderResponseError.Match(s);

                if (m2.Success)
                {
                    msg = new TruckAlignerMessageCountOrderResponse();
                    msg.DeviceId = Convert.ToInt32(m2.Groups["device"].Value);
                    // The error code lands in Status. An error reply carrying code 0 therefore
                    // reads back as Status 0, and ToString would then write it in the OK form with
                    // OrderCount 0.
                    msg.Status = Convert.ToInt32(m2.Groups["error"].Value);
                }
            }

            return msg;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("{0},", "ORDC");

            if (this.Status == 0)
            {
                //NO ERROR
                sb.AppendFormat("OK,");
                // Example: DeviceId 4, OrderCount 12 and Status 0 give "ORDC,OK,4,12\r".
                sb.AppendFormat("{0},{1}", this.DeviceId.ToString(), this.OrderCount);
            }
            else
            {
                //ERROR
                sb.AppendFormat("ERROR,");
                // Example: DeviceId 4 and Status 3 give "ORDC,ERROR,4,3\r", and OrderCount is not
                // written.
                sb.AppendFormat("{0},", this.DeviceId.ToString());
                sb.AppendFormat("{0}", this.Status.ToString());
            }

            sb.Append("\r");

            return sb.ToString();
        }
        #endregion

    }
}
