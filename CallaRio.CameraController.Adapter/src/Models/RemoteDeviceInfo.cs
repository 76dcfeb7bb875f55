/*
 * Pairs a remote device connector with the server device it is reached through, and rejects null
 * for either one. Two instances are equal when their connector ids, server config ids and server
 * ids match.
 */
using System;

using CallaRio.CameraController.Adapter.Connectors;
using CallaRio.CameraController.Adapter.Interfaces;
using CallaRio.CameraController.Adapter.Models;

namespace CallaRio.CameraController.Adapter.Models
{
	public class RemoteDeviceInfo : IEquatable<RemoteDeviceInfo>
	{
		public RemoteDeviceInfo( IRemoteDeviceConnector remoteDeviceConnector, IServerDevice serverDevice )
		{
			RemoteDeviceConnector = remoteDeviceConnector;
			Server = serverDevice;
			if( Server == null )
			{
				throw new ArgumentNullException( "serverDevice" );
			}
			if( RemoteDeviceConnector == null )
			{
				throw new ArgumentNullException( "remoteDeviceConnector" );
			}
		}

		public IRemoteDeviceConnector RemoteDeviceConnector { get; }

		public IServerDevice Server { get; }

		public int Id { get { return RemoteDeviceConnector.Id; } }

		/// <summary>
		/// A null other returns false; otherwise every id comparison must hold.
		/// </summary>
		public bool Equals(RemoteDeviceInfo other)
		{
			if( other == null )
			{
				return false;
			}
			return
				RemoteDeviceConnector.Id == other.RemoteDeviceConnector.Id &&
				Id == other.Id &&
				Server.GetConfigId() == other.Server.GetConfigId() &&
				Server.Id.Equals( other.Server.Id );
		}


		/// <summary>
		/// Prints both ids as 8-digit hex; a null server id prints as empty text.
		/// </summary>
		public override string ToString()
			=> $"[{nameof( RemoteDeviceInfo )} Id:{Id:x8} on server:{Server.Id?.Id:x8}]";



	}
}
