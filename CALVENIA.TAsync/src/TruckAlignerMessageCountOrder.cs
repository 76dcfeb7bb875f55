/*
 * Builds and reads the ORDC request, which is "ORDC," followed by one status number and a carriage
 * return. Parse is the inverse of ToString and returns null when no such text is found in s.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.TAsync
{
    [Serializable]
    public class TruckAlignerMessageCountOrder : TruckAlignerMessage
    {
        /// <summary>
        /// Defaults to All when the parameterless constructor is used, and Parse overwrites it.
        /// </summary>
        public SyncAutoTransferStatusType TransferStatusType = SyncAutoTransferStatusType.All;

        #region Constructor
        public TruckAlignerMessageCountOrder() : base(TruckAlignerMessageType.tamCountOrder) { }
        public TruckAlignerMessageCountOrder(SyncAutoTransferStatusType transferStatusType)
            : this()
        {
            this.TransferStatusType = transferStatusType;
        }
        #endregion

        #region Parse & ToString
        public static TruckAlignerMessageCountOrder Parse(ref String s)
        {
            TruckAlignerMessageCountOrder msg = null;
            // The pattern is not anchored, so it matches anywhere in s. A reply such as
            // "ORDC,OK,..." does not match, because OK is not digits.
            Match m = Regex.Match(s, "ORDC,(?<type>\\d+)\r", RegexOptions.Compiled);

            if (m.Success)
            {
                msg = new TruckAlignerMessageCountOrder();
                // Any integer is cast without checking that it is a defined member of the enum. A
                // digit run too large for Int32 makes Convert.ToInt32 throw OverflowException.
                msg.TransferStatusType = (SyncAutoTransferStatusType)Convert.ToInt32(m.Groups["type"].Value);
            }

            return msg;
        }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // The enum is written as its integer value, so a status whose value is 2 gives
            // "ORDC,2\r".
            sb.AppendFormat("{0},{1}", "ORDC", Convert.ToInt32(this.TransferStatusType));

            sb.Append("\r");

            return sb.ToString();
        }
        #endregion
    }
}
