/*
 * Maps a server device to a ServerDeviceType by testing its runtime class, and falls back to
 * Invalid when none of the tests match.
 */
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Interfaces;
using CallaRio.CameraController.Adapter.Modules;

namespace CallaRio.CameraController.Adapter.Extensions
{
    public static class ServerDeviceExtensions
	{
		public static ServerDeviceType GetDeviceType( this IServerDevice serverDevice)
		{
			// The tests run in order, so a class that derives from more than one listed type gets
			// the earliest match; a null device matches none and gives Invalid.
			if( serverDevice is DNTServerDevice )
				return ServerDeviceType.DNT;

            if( serverDevice is WITServerDevice )
				return ServerDeviceType.WIT;

            if( serverDevice is UdpServerDevice)
                return ServerDeviceType.Simulator;

			if( serverDevice is NordicUartServerDevice )
				return ServerDeviceType.BLE;

            return ServerDeviceType.Invalid;
		}
	}
}
