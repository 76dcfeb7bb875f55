/*
 * Log categories, each pinned to an explicit integer value.
 */
namespace TreadReader.Events
{
    public enum LogType
    {
        External = 0,
        General = 1,
        Debug = 2,
        TriggerBox = 3,
        Middleware = 4,
        DataUploader = 5,
        Camera = 6,
        DeviceLayer = 7
    }
}
