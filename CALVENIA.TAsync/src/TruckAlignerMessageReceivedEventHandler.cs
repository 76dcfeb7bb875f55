/*
 * Declares the handler delegate for received TruckAligner messages, taking sender and arguments.
 */
using System;

namespace CALVENIA.TAsync
{
    public delegate void TruckAlignerMessageReceivedEventHandler(Object sender,
                                              TruckAlignerMessageReceivedEventArgs e);
}
