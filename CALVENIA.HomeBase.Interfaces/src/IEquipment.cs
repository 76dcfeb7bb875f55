using System;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Optional workshop equipment. Each flag turns a tool or sensor on or off, and
    /// EquipmentChanged reports the name of the setting that changed.
    /// </summary>
    public interface IEquipment
    {
        event EventHandler<string> EquipmentChanged;
        /// <summary>
        /// Gets or sets a value indicating whether or not
        /// Fixed Scales are available during caster measuring.
        /// </summary>
        bool FixedScales { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether or not
        /// Adas are available during measuring.
        /// </summary>
        bool ADAS { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not
        /// Mobile Scales are available during caster measuring.
        /// </summary>
        bool MobileScales { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not
        /// the centreline tool is available.
        /// </summary>
        bool CentreLineTool { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not
        /// "Invisable" scales are avalible as an option
        /// to measure vehicle.
        /// </summary>
        bool FrameScales { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or "Invisable" scales are
        /// avalible and used to measure a 1 axle trailer.
        /// </summary>
        bool TrailerMarkers { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not
        /// Turntables are avalible.
        /// </summary>
        bool Turntables { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not
        /// BusTool is avalible.
        /// </summary>
        bool BusTool { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not
        /// TrailBar is avalible.correct alignment
        /// </summary>
        bool TrailerBar { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not
        /// Inclinometer are avalible for correct camber readings.
        /// </summary>
        bool Inclinometer { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not
        /// LDWSTorronix is avalible.
        /// </summary>
        bool LDWSTorronix { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not
        /// a Acc Radar are avalible.
        /// </summary>
        bool ACCRadar { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not
        /// ManMFC is avalible.
        /// </summary>
        bool ManMFC { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not
        /// Braritia avalible..
        /// </summary>
        bool ACCBraritia { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not
        /// Indicator for FLRFLC is available.
        /// </summary>
        bool FLRFLC { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not
        /// adjustable wheel adapter (Trailer-II ) is available.
        /// </summary>
        bool AdjustableWheelAdapter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not
        /// tow bar is attached to a full trailer.
        /// </summary>
        bool TowbarToolFullTrailer { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not
        /// tow bar is attached to a semi trailer.
        /// </summary>
        bool TowbarToolSemiTrailer { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not
        /// side radar is avalible.
        /// </summary>
        bool SideRadar { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not MAN radar is avalible
        /// </summary>
        bool MANRadar { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not
        /// Steering wheel sensor is avalible.
        /// </summary>
        bool SteeringWheelSensor { get; set; }
    }
}
