using Newtonsoft.Json.Converters;

namespace TreadManager.Helpers
{
    /// <summary>
    /// Writes and reads DeviceType by its EnumMember names ("HANDHELD", "DRIVEOVER").
    /// </summary>
    public class DeviceTypeConverter : StringEnumConverter
    {
    }
}
