/*
 * Models the GORD request that asks for one order by id, written as "GORD,id\r". Parse reads the
 * same text back into OrderId and returns null when it is absent.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.TAsync
{
    [Serializable]
    public class TruckAlignerMessageGetOrderByOrderId : TruckAlignerMessage
    {
        public int OrderId;

        #region Constructor
        /// <summary>
        /// The second base argument names tamGetOrderByOrderIdResponse as the message type paired
        /// with this request.
        /// </summary>
        public TruckAlignerMessageGetOrderByOrderId() : base(TruckAlignerMessageType.tamGetOrderByOrderId, TruckAlignerMessageType.tamGetOrderByOrderIdResponse) 
        {
            // Raised to 40000 for this request. The int constructor chains here, so it keeps this
            // value as well as the paired response type.
            this.ResponseTimeOutTime = 40000;
        }
        public TruckAlignerMessageGetOrderByOrderId(int orderid)
            : this()
        {
            this.OrderId = orderid;
        }

        #endregion

        #region Parse and ToString
        public static TruckAlignerMessageGetOrderByOrderId Parse(ref String s)
        {
            TruckAlignerMessageGetOrderByOrderId msg = null;
            // Digits must follow "GORD," directly, so replies such as "GORD,OK,..." do not match
            // this request pattern.
            Match m = Regex.Match(s, "GORD,(?<orderid>\\d+)\r", RegexOptions.Compiled);

            if (m.Success)
            {
                msg = new TruckAlignerMessageGetOrderByOrderId();
                msg.OrderId = Convert.ToInt32(m.Groups["orderid"].Value);
            }
            return msg;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // Example: OrderId 58 gives "GORD,58\r".
            sb.AppendFormat("{0},{1}", "GORD", Convert.ToInt32(this.OrderId));

            sb.Append("\r");

            return sb.ToString();
        }
        #endregion

    }
}
