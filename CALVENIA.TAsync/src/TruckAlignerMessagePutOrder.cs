/*
 * Models the PORD request that sends an order. ToString writes "PORD\r", then the order's text,
 * then character 26 (0x1A) as the terminator. Parse recognizes only the "PORD\r" header and reads
 * no order data back.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;

namespace CALVENIA.TAsync
{
    [Serializable]
    public class TruckAlignerMessagePutOrder : TruckAlignerMessage
    {
        public OrderData OrderData;

        /// <summary>
        /// Pairs the request with tamPutOrderResponse, and sets ResponseTimeOutTime to 15000 and
        /// Repeat to 3.
        /// </summary>
        public TruckAlignerMessagePutOrder() : base(TruckAlignerMessageType.tamPutOrder, TruckAlignerMessageType.tamPutOrderResponse) 
        {
            this.ResponseTimeOutTime = 15000;
            this.Repeat = 3;
        }
        /// <summary>
        /// Sets the same pairing, timeout and repeat count itself instead of chaining to the
        /// parameterless constructor.
        /// </summary>
        public TruckAlignerMessagePutOrder(OrderData orderData)
            : base(TruckAlignerMessageType.tamPutOrder, TruckAlignerMessageType.tamPutOrderResponse)
        {
            this.OrderData = orderData;
            this.ResponseTimeOutTime = 15000;
            this.Repeat = 3;
        }

        #region Parse & ToString
        public static TruckAlignerMessagePutOrder Parse(ref String s)
        {
            TruckAlignerMessagePutOrder msg = null;
            Match m = Regex.Match(s, "PORD\r", RegexOptions.Compiled);

            if (m.Success)
            {
                // OrderData stays null on a parsed message.
                msg = new TruckAlignerMessagePutOrder();
            }

            return msg;
        }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("{0}", "PORD");

            sb.Append("\r");
            // OrderData must be set before ToString is called, since its ToString is called
            // directly here.
            sb.Append(this.OrderData.ToString());
            // Unlike most requests, the message ends with this 0x1A and has no trailing carriage
            // return.
            sb.Append((char)26);

            return sb.ToString();
        }
        #endregion
    }
}
