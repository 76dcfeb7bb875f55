/*
 * Models the ORDN request for the next order with a given transfer status, written as
 * "Command,status\r". Parse reads the status back and returns null when "ORDN," plus digits and a
 * carriage return is not found.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.TAsync
{
    [Serializable]
    public class TruckAlignerMessageNextOrder : TruckAlignerMessage
    {
        /// <summary>
        /// A public field, so a caller can change the command word that ToString writes. Parse
        /// matches only the literal ORDN and leaves this at its default.
        /// </summary>
        public string Command = "ORDN";
        /// <summary>
        /// Defaults to Closed when no status is set.
        /// </summary>
        public SyncAutoTransferStatusType TransferStatusType = SyncAutoTransferStatusType.Closed;

        #region Constructor
        public TruckAlignerMessageNextOrder() : base(TruckAlignerMessageType.tamNextOrder) { }
        #endregion

        #region Parse and ToString
        public static TruckAlignerMessageNextOrder Parse(ref String s)
        {
            TruckAlignerMessageNextOrder msg = null;
            Match m = Regex.Match(s, "ORDN,(?<status>\\d+)\r", RegexOptions.Compiled);

            if (m.Success)
            {
                msg = new TruckAlignerMessageNextOrder();
                // Any integer is cast to the enum without a range check.
                msg.TransferStatusType = (SyncAutoTransferStatusType)Convert.ToInt32(m.Groups["status"].Value);
            }

            return msg;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // The enum is written as its integer value, so a status whose value is 1 gives
            // "ORDN,1\r".
            sb.AppendFormat("{0},{1}", Command, Convert.ToInt32(TransferStatusType));

            sb.Append("\r");

            return sb.ToString();
        }
        #endregion
        
    }
}
