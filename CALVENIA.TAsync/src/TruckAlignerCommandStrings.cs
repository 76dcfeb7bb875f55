/*
 * Holds the four-letter command codes of the TruckAligner protocol as constants, each exactly four
 * characters. Their order matches TruckAlignerMessageType from tamConnect (2) to tamSetOrderStatus
 * (15), so Connect "CONN" pairs with tamConnect.
 */
namespace CALVENIA.TAsync
{
    public struct TruckAlignerCommandStrings
    {
        public const string Connect = "CONN";
        public const string Disconnect = "EXIT";
        public const string SoftwareVersion = "SVER";
        public const string ResetOrder = "ORDR";
        public const string NextOrder = "ORDN";
        public const string CountOrder = "ORDC";
        public const string DeviceID = "GDID";
        public const string PutOrder = "PORD";
        public const string SetCookie = "SETC";
        public const string OrderInfo = "ORDI";
        public const string DeleteByOrderId = "ORDD";
        public const string GetOrderByOrderId = "GORD";
        public const string Abort = "ABRT";
        public const string SetOrderStatus = "ORDS";
    }
}
