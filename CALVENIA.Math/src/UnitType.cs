using System;

namespace CALVENIA.Math
{
    /// <summary>
    /// Kinds of physical quantity; numeric values depend on member order, so add new kinds only at
    /// the end.
    /// </summary>
    public enum UnitType
    {
        /// <summary>
        /// Measures angle size
        /// </summary>
        Angle,
        /// <summary>
        /// Measures area
        /// </summary>
        Area,
        /// <summary>
        /// Measures distance means lenght
        /// </summary>
        Distance,
        /// <summary>
        /// Measures Force
        /// </summary>
        Force,
        /// <summary>
        /// Measures Energy
        /// </summary>
        Energy,
        /// <summary>
        /// Mass
        /// </summary>
        Mass,
        /// <summary>
        /// Power
        /// </summary>
        Power,
        /// <summary>
        /// Presure
        /// </summary>
        Pressure,
        /// <summary>
        /// Temperature
        /// </summary>
        Temperature,
        /// <summary>
        /// Time
        /// </summary>
        Time,
        /// <summary>
        /// Measures Torque
        /// </summary>
        Torque,

        /// <summary>
        /// Measures Volume
        /// </summary>
        Volume,
    }
}
