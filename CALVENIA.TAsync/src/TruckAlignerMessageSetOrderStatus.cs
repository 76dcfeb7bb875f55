/*
 * Models the ORDS request that sets the status number of one order, written as
 * "ORDS,orderid,status\r". Parse reads both numbers back and returns null when that text is not
 * found anywhere in s.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.TAsync
{
    [Serializable]
    public class TruckAlignerMessageSetOrderStatus : TruckAlignerMessage    {
        public int OrderId;
        /// <summary>
        /// A plain int with no range check; any value is written and read as is.
        /// </summary>
        public int OrderStatus;

        #region Constructor
        public TruckAlignerMessageSetOrderStatus() : base(TruckAlignerMessageType.tamSetOrderStatus) { }
        #endregion

        #region Parse and ToString
        public static TruckAlignerMessageSetOrderStatus Parse(ref String s)
        {
            TruckAlignerMessageSetOrderStatus msg = null;
            // Two digit groups are required, so reply text "ORDS,OK,..." does not match this
            // request pattern.
            Match m = Regex.Match(s, "ORDS,(?<orderid>\\d+),(?<orderstatus>\\d+)\r", RegexOptions.Compiled);

            if (m.Success)
            {
                msg = new TruckAlignerMessageSetOrderStatus();
                msg.OrderId = Convert.ToInt32(m.Groups["orderid"].Value);
                // Digit runs too large for Int32 make Convert.ToInt32 throw OverflowException.
                msg.OrderStatus = Convert.ToInt32(m.Groups["orderstatus"].Value);
            }

            return msg;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // Example: OrderId 40 and OrderStatus 2 give "ORDS,40,2\r".
            sb.AppendFormat("{0},{1},{2}", "ORDS", Convert.ToInt32(this.OrderId), Convert.ToInt32(OrderStatus));

            sb.Append("\r");

            return sb.ToString();
        }
        #endregion

    }
}
