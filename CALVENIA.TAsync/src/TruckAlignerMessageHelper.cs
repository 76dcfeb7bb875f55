/*
 * Turns messages into wire text and back. Serialize defers to the message's own ToString.
 * Deserialize offers the text to one response parser after another and returns the first result
 * that is not null. Most of the shown parsers search anywhere in the string rather than at its
 * start, so the order of the calls decides which type wins when text could satisfy more than one
 * pattern.
 */
using System;

namespace CALVENIA.TAsync
{
    public class TruckAlignerMessageHelper
    {
        public static String Serialize(TruckAlignerMessage msg)
        {
            return msg.ToString();
        }

        /// <summary>
        /// s is passed by ref to each parser, and none of the parsers in this document assigns it.
        /// Returns null when no parser recognizes the text.
        /// </summary>
        public static TruckAlignerMessage Deserialize(ref String s)
        {
            TruckAlignerMessage msg=null;

            // GORD is tried first. Its check that s starts with "GORD," keeps it from claiming
            // other replies.
            msg = TruckAlignerMessageGetOrderByOrderIdResponse.Parse(ref s);
            if (msg != null)
                return msg;

            msg = TruckAlignerMessageOrderInfoResponse.Parse(ref s);
            if (msg != null)
                return msg;

            msg = TruckAlignerMessageDeleteByOrderIdResponse.Parse(ref s);
            if (msg != null)
                return msg;

            msg = TruckAlignerMessagePutOrderResponse.Parse(ref s);
            if (msg != null)
                return msg;

            msg = TruckAlignerMessageConnectResponse.Parse(ref s);
            if (msg != null)
                return msg;

            msg = TruckAlignerMessageDisconnectResponse.Parse(ref s);
            if (msg != null)
                return msg;

            msg = TruckAlignerMessageSoftwareVersionResponse.Parse(ref s);
            if (msg != null)
                return msg;

            msg = TruckAlignerMessageAbortResponse.Parse(ref s);
            if (msg != null)
                return msg;

            msg = TruckAlignerMessageResetOrderResponse.Parse(ref s);
            if (msg != null)
                return msg;

            msg = TruckAlignerMessageNextOrderResponse.Parse(ref s);
            if (msg != null)
                return msg;

            // ORDC, GDID and SETC replies each start with their own command word, so their
            // relative order here does not change which one matches a single reply.
            msg = TruckAlignerMessageCountOrderResponse.Parse(ref s);
            if (msg != null)
                return msg;

            msg = TruckAlignerMessageDeviceIDResponse.Parse(ref s);
            if (msg != null)
                return msg;

            msg = TruckAlignerMessageSetCookieResponse.Parse(ref s);
            if (msg != null)
                return msg;

            // This parser's result is returned as is, so text that no parser recognizes ends as
            // null.
            msg = TruckAlignerMessageSetOrderStatusResponse.Parse(ref s);
            return msg;

        }
    }
}
