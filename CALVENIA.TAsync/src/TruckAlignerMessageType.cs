/*
 * Numbers every TruckAligner message kind: unknown and error first, then the fourteen commands,
 * then their responses in the same order.
 */
namespace CALVENIA.TAsync
{
    public enum TruckAlignerMessageType
    {
        #region incomming / outgoing commands
        tamUnknown          = 0,
        tamError            = 1,
        tamConnect          = 2,  // Connect to the handheld
        tamDisconnect       = 3,  // Exits the sync connection
        tamSoftwareVersion  = 4,  // Get Software version
        tamResetOrder       = 5,
        tamNextOrder        = 6,  // Next Order...
        tamCountOrder       = 7,  // Count Orders
        tamDeviceID         = 8,  // get unitnumber
        tamPutOrder         = 9,
        tamSetCookie        = 10,
        tamOrderInfo        = 11,
        tamDeleteByOrderId  = 12,
        tamGetOrderByOrderId= 13,
        tamAbort            = 14,
        tamSetOrderStatus   = 15,

        /// <summary>
        /// Each response equals its command plus 14. For example, tamConnect 2 gives
        /// tamConnectResponse 16, and tamSetOrderStatus 15 gives 29. Keep both blocks in the same
        /// order when adding a kind.
        /// </summary>
        tamConnectResponse          = 16,  
        tamDisconnectResponse       = 17,  
        tamSoftwareVersionResponse  = 18,  
        tamResetOrderResponse       = 19,  
        tamNextOrderResponse        = 20,  
        tamCountOrderResponse       = 21,  
        tamDeviceIDResponse         = 22,  
        tamPutOrderResponse         = 23,  
        tamSetCookieResponse        = 24,  
        tamOrderInfoResponse        = 25, 
        tamDeleteByOrderIdResponse  = 26, 
        tamGetOrderByOrderIdResponse= 27, 
        tamAbortResponse            = 28, 
        tamSetOrderStatusResponse   = 29,

        /// <summary>
        /// tamAll sits directly after the last response at 30, so adding kinds above it changes its
        /// value.
        /// </summary>
        tamAll = 30
        #endregion incomming / outgoing commands
    }
}
