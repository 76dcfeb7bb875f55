using System;

using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Adapter.Modules;
using CallaRio.CameraController.Math.Geometry._3D.Enums;
using CallaRio.CameraController.Math.Core.Structs;
using CallaRio.CameraController.Math.Geometry._3D;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Extensions;

namespace CallaRio.CameraController.Adapter.Messages
{
	/// <summary>
	/// One camera frame: inclinometer, gyro, accepted and rejected targets, and device data.
	/// </summary>
	public class CameraDataMessage
	{
		/// <summary>
		/// The camera lens offset compared to the unit center.
		/// </summary>
		internal const double CAMERA_LENS_OFFSET = 0.045;
		/// <summary>
		/// The camera sender industry indentification code
		/// <seealso cref="ReceivePackageArgs.SenderId"/>
		/// </summary>

		public readonly int SenderId;
		public readonly InclinometerData Incl;
		public readonly GyroData Gyro;
		public readonly TargetData[] Targets; //This is the accepted targets
		/// <summary>
		/// Gets the unwanted targets seen on the picture.
		/// </summary>
		/// <value>
		/// The unwanted targets on the picture.
		/// </value>
		public readonly TargetData[] UnwantedTargets; //This is the rejected targets, to eg. display the indicators on the image
		public readonly CameraDeviceData Misc;
		protected readonly Vector3D CameraLensOffset;


		public CameraDataMessage(Int32 senderId, InclinometerData i, TargetData[] acceptedTargets, GyroData g, CameraDeviceData d, TargetData[] unwantedTargets = null)
		{
			SenderId = senderId;
			Incl = i;
			// Null target arrays become empty arrays, so Targets and UnwantedTargets are never
			// null.
			Targets = acceptedTargets ?? new TargetData[0];
			Gyro = g;
			Misc = d;
			UnwantedTargets = unwantedTargets ?? new TargetData[0];
			// Without a device, a fixed offset of 0.045 along Y is used; the other constructor
			// takes the offset from the device.
			CameraLensOffset = new Vector3D( 0, CAMERA_LENS_OFFSET, 0 );
            ClickHandled = false;
        }

		public CameraDataMessage(CameraRemoteDevice cameraRemoteDevice, InclinometerData i, TargetData[] acceptedTargets, GyroData g, CameraDeviceData d, TargetData[] unwantedTargets = null)
		{
			SenderId = cameraRemoteDevice.Id;
			Incl = i;
			Targets = acceptedTargets ?? new TargetData[0];
			Gyro = g;
			Misc = d;
			UnwantedTargets = unwantedTargets ?? new TargetData[0];
			CameraLensOffset = cameraRemoteDevice.CameraLensOffset;
            ClickHandled = false;
        }

		/// <summary>
		/// First accepted target, or NoTarget when there are none.
		/// </summary>
		public TargetData T { get { return Targets == null || Targets.Length == 0 ? TargetData.NoTarget : Targets[0]; } }

		public bool GotTarget { get { return T.Target != TargetType.NONE; } }
        /// <summary>
        /// Gets or sets a value indicating whether click handled by TBT.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [click handled]; otherwise, <c>false</c>.
        /// </value>
        public Boolean ClickHandled { get; set; }

        /// <summary>
        /// Determines weather the current measurement should be reverted or not.
        /// </summary>
        /// <param name="inc">The inc.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <returns></returns>
        public static Boolean TargetIsFlipped(InclinometerData inc, TargetType targetType) =>
			inc.KnobUp() ^ targetType.IsOver();

        /// <summary>
        /// Gets the target vectors.
        /// </summary>
        /// <param name="scale">Multiplikator af target vektor.</param>
        /// <returns></returns>
        public Vector3D[] GetTargetVectors( Double scale = 1.0)
		{
			// Every vector gets the same two rotations as the zenith, in the same order, so all of
			// them end up in the zenith's frame.
			Vector3D[] Vectors = new Vector3D[Targets.Length];
			Vector4D top;
			Vector4D zenith = new Vector4D( Incl.Inc, 1 );  // Prepare to transform 


			// Generate result vector in space, first rotate to zero axis according to transformation from calibration

			double zeroOffset = LinAlgOperations.AngularDirectionProjectedOnBasePlane( zenith.Vector3D, Axis.X ) - System.Math.PI / 2;
			// Then find z-camber
			zenith = TransformationD.RotateX( -zeroOffset ) * zenith;

			double zeroCamber = Incl.Camber;
			// Then find x-camber. Subtract Zero Offset and Zero Camber.
			zenith = TransformationD.RotateY( zeroCamber ) * zenith;

			for( Int32 i = 0; i < Vectors.Length; i++ )
			{
				// The lens offset is added after scaling, so scale stretches only the target
				// vector and not the offset.
				top = new Vector4D( ((Targets[ i ].TargetVector * scale) + CameraLensOffset), 1 );
				// Then find z-angle of vector
				top = TransformationD.RotateX( -zeroOffset ) * top;
				// Then find x-angle of vector.
				top = TransformationD.RotateY( zeroCamber ) * top;

				Vectors[ i ] = top.Vector3D;
			}

			return Vectors;
		}
	}
}
