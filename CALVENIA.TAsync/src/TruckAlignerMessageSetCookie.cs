/*
 * Models the SETC request that sends an order id and a cookie number, written as
 * "SETC,orderid,cookie\r". Parse reads both numbers back and returns null when that text is
 * absent.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;

namespace CALVENIA.TAsync
{
    [Serializable]
    public class TruckAlignerMessageSetCookie : TruckAlignerMessage
    {
        public int Cookie;
        public int OrderId;

        #region Constructor
        public TruckAlignerMessageSetCookie() : base(TruckAlignerMessageType.tamSetCookie) { }
        /// <summary>
        /// Calls the base constructor directly rather than the parameterless one. That constructor
        /// has an empty body, so the result is the same.
        /// </summary>
        public TruckAlignerMessageSetCookie(int orderid, int cookie)
            : base(TruckAlignerMessageType.tamSetCookie)
        {
            this.OrderId = orderid;
            this.Cookie = cookie;
        }

        #endregion

        #region Parse & ToString
        public static TruckAlignerMessageSetCookie Parse(ref String s)
        {
            TruckAlignerMessageSetCookie msg = null;
            // The group name coockie must stay the same here and where it is read below.
            Match m = Regex.Match(s, "SETC,(?<orderid>\\d+),(?<coockie>\\d+)\r", RegexOptions.Compiled);

            if (m.Success)
            {
                msg = new TruckAlignerMessageSetCookie();
                msg.OrderId = Convert.ToInt32(m.Groups["orderid"].Value);
                // Digit runs too large for Int32 make Convert.ToInt32 throw OverflowException
                // rather than return null.
                msg.Cookie = Convert.ToInt32(m.Groups["coockie"].Value);
            }

            return msg;
        }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // Example: OrderId 15 and Cookie 3 give "SETC,15,3\r".
            sb.AppendFormat("{0},{1},{2}", "SETC", this.OrderId, this.Cookie);

            sb.Append("\r");

            return sb.ToString();
        }
        #endregion

    }
}
