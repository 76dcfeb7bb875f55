/*
 * Declares an event handler delegate that takes a sender and plain EventArgs.
 */
using System;

namespace CALVENIA.HomeBase.Interfaces
{
    public delegate void FrameOrAxleChangedEventHandler(object sender, EventArgs e);
}
