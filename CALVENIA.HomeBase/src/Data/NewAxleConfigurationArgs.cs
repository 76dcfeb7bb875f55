/*
 * Event data carrying the name chosen for a new axle configuration.
 */
using System;

namespace CALVENIA.HomeBase.Data;

public class NewAxleConfigurationArgs(string newConfigurationName) : EventArgs
{
    public string NewConfigurationName { get; } = newConfigurationName;
}
