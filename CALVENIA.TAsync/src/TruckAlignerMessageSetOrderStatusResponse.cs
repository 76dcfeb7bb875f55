/*
 * Reads and writes the ORDS reply. On success it carries the device id, order id and order status;
 * on failure it carries a device id and an error code. Parse tries the OK pattern, then the error
 * pattern, and returns null if neither is found. ToString writes the form chosen by Status.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;

namespace CALVENIA.TAsync
{
    [Serializable]
    public class TruckAlignerMessageSetOrderStatusResponse : TruckAlignerMessageResponse
    {
        /// <summary>
        /// Filled only from an OK reply. An error reply leaves OrderId and OrderStatus at 0.
        /// </summary>
        public int OrderId;
        public int OrderStatus;

        /// <summary>
        /// Needs three numbers after "ORDS,OK,", so a reply with fewer falls through to the error
        /// pattern and then to null.
        /// </summary>
        private static Regex regexSetOrderStatusResponse = new Regex(@"ORDS,OK,(?<device>\d+),(?<orderid>\d+),(?<orderstatus>\d+)\r", RegexOptions.Compiled);
        private static Regex regexSetOrderStatusResponseError = new Regex(@"ORDS,ERROR,(?<device>\d+),(?<error>\d+)\r", RegexOptions.Compiled);

        #region Constructor
        public TruckAlignerMessageSetOrderStatusResponse() : base(TruckAlignerMessageType.tamSetOrderStatusResponse) { }
        #endregion

        #region Parse and ToString
        public static TruckAlignerMessageSetOrderStatusResponse Parse(ref String s)
        {
            TruckAlignerMessageSetOrderStatusResponse msg = null;
            Match m = regexSetOrderStatusResponse.Match(s);

            if (m.Success)
            {
                msg = new TruckAlignerMessageSetOrderStatusResponse();
                msg.DeviceId = Convert.ToInt32(m.Groups["device"].Value);
                msg.Status = 0; //0 is ok code
                // OrderId and OrderStatus are read from the OK reply itself, not from the request
                // that was sent.
                msg.OrderId = Convert.ToInt32(m.Groups["orderid"].Value);
                msg.OrderStatus = Convert.ToInt32(m.Groups["orderstatus"].Value);
            }
            else
            {
                // Reached only when no OK form was found anywhere in s.
                Match m2 = regexSetOrderStatusResponseError.Match(s);

                if (m2.Success)
                {
                    msg = new TruckAlignerMessageSetOrderStatusResponse();
                    msg.DeviceId = Convert.ToInt32(m2.Groups["device"].Value);
                    // An error code of 0 reads back as Status 0, which ToString then writes in the
                    // OK form with OrderId and OrderStatus 0.
                    msg.Status = Convert.ToInt32(m2.Groups["error"].Value);
                }
            }

            return msg;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("{0},", "ORDS");

            if (this.Status == 0)
            {
                //NO ERROR
                sb.AppendFormat("OK,");
                // Example: DeviceId 1, OrderId 40 and OrderStatus 2 with Status 0 give
                // "ORDS,OK,1,40,2\r".
                sb.AppendFormat("{0},{1},{2}", this.DeviceId.ToString(), this.OrderId, this.OrderStatus);
            }
            else
            {
                //ERROR
                sb.AppendFormat("ERROR,");
                // Example: DeviceId 1 with Status 6 gives "ORDS,ERROR,1,6\r", and the order fields
                // are not written.
                sb.AppendFormat("{0},", this.DeviceId.ToString());
                sb.AppendFormat("{0}", this.Status.ToString());
            }

            sb.Append("\r");

            return sb.ToString();
        }
        #endregion
    }
}
