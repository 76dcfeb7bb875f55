using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TreadManager
{
    /// <remarks/>
    public enum DeviceType
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("HANDHELD")]
        [EnumMember(Value = "HANDHELD")]
        HANDHELD,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DRIVEOVER")]
        [EnumMember(Value = "DRIVEOVER")]
        DRIVEOVER
    }

    /// <remarks/>
    public enum ImageType
    {
        /// <remarks/>
        Raw,

        /// <remarks/>
        Image
    }

    /// <remarks/>
    public enum MeasurementUnits
    {
        /// <remarks/>
        METRIC,

        /// <remarks/>
        IMPERIAL
    }

    /// <remarks/>
    public enum ReportResult
    {
        /// <remarks/>
        Pass,

        /// <remarks/>
        Advisory,

        /// <remarks/>
        Fail
    }

    /// <remarks/>
    public enum State
    {
        /// <remarks/>
        INVITED,

        /// <remarks/>
        DISABLED,

        /// <remarks/>
        ACTIVE
    }

    /// <remarks/>
    public enum TyreHub
    {
        /// <remarks/>
        Center,

        /// <remarks/>
        Left,

        /// <remarks/>
        Right
    }

    /// <remarks/>
    public enum TyreIndex
    {
        /// <remarks/>
        Outter,

        /// <remarks/>
        Inner
    }

    /// <remarks/>
    public enum TyreSeason
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("summer")]
        [EnumMember(Value = "summer")]
        summer,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("winter")]
        [EnumMember(Value = "winter")]
        winter
    }

    /// <remarks/>
    public enum VehicleQuadrant
    {
        /// <remarks/>
        FrontLeft,

        /// <remarks/>
        RearLeft,

        /// <remarks/>
        RearRight,

        /// <remarks/>
        FrontRight
    }
}
