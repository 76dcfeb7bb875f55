namespace CALVENIA.TAsync
{
    /// <summary>
    /// Error codes reported by the device; numbers must match the device's, so never renumber.
    /// </summary>
    public enum TruckAlignerErrorTypes
    {
        OK = 0x00,               // no error
        NoUnitNumber = 0x01,      // unit number not configured
        NoValidString = 0x02,     // parsing an invalid string
        Busy = 0x03,              // Device is busy
        ErrorInData = 0x04,       // An error occurred in the data
        WrongChecksum = 0x05,     // invalid checksum
        NoMoreOrders = 0x06,
        OrderNotFound = 0x07,
        CoockieAlreadyExists = 0x08
    }
}
