using System;
using System.Timers;

namespace CallaRio.CameraController.Adapter.Utility
{
    /// <summary>
    /// Defines a time unit
    /// </summary>
    public enum TimeType
    {
        /// <summary>
        /// The Time Type is in Milliseconds
        /// </summary>
        Milliseconds,
        /// <summary>
        /// The Time type is in seconds
        /// </summary>
        Seconds,
        /// <summary>
        /// The Time type is in Minutes
        /// </summary>
        Minutes,
        /// <summary>
        /// The Time type is in Hours;
        /// </summary>
        Hours
    }
}
