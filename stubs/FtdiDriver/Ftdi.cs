// Stand-in for the FTDI D2XX driver (device, plain): it finds no FTDI device, except the ones a
// test lists in Devices; opening a device always fails, as no USB hardware is present.
using System.Collections.Generic;
using CallaRio.CameraController.Adapter.Driver.Enums;

namespace CallaRio.CameraController.Adapter.Driver
{
    public static class Ftdi
    {
        public static bool HasDriverErrors => false;

        /// <summary>Description, serial number and location id of each device the driver lists.</summary>
        public static List<(string Description, string SerialNumber, int Id)> Devices { get; } =
            new List<(string Description, string SerialNumber, int Id)>();

        public static FT_STATUS Open(string serialNumber) => FT_STATUS.FT_DEVICE_NOT_OPENED;
    }
}
