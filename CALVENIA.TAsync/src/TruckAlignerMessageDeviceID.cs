/*
 * Models the GDID request, which carries no fields. ToString always gives "GDID\r", and Parse
 * returns a new message whenever that text appears anywhere in s, otherwise null.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.TAsync
{
    [Serializable]
    public class TruckAlignerMessageDeviceID : TruckAlignerMessage
    {
        #region Constructor
        public TruckAlignerMessageDeviceID() : base(TruckAlignerMessageType.tamDeviceID) { }
        #endregion

        #region Parse and ToString
        public static TruckAlignerMessageDeviceID Parse(ref String s)
        {
            TruckAlignerMessageDeviceID msg = null;
            // The pattern is not anchored, so leading text such as "XGDID\r" still matches.
            // "GDID,OK,..." does not match, because the carriage return must follow GDID directly.
            Match m = Regex.Match(s, "GDID\r", RegexOptions.Compiled);

            if (m.Success)
            {
                msg = new TruckAlignerMessageDeviceID();
            }

            return msg;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("{0}", "GDID");
            
            sb.Append("\r");

            return sb.ToString();
        }
        #endregion

    }
}
