/*
 * Event data carrying one settable flag for the automatic screen switch.
 */
using System;

namespace CALVENIA.HomeBase.Data;

public class AutoScreenSwitchEnabledEventArgs(bool enabled) : EventArgs
{
    public bool Enabled { get; set; } = enabled;
}
