/*
 * Decodes a raw inclinometer byte packet into four big-endian 16-bit channels, a temperature and a
 * sample count.
 */
using System;

using CallaRio.CameraController.Math.Core.Structs;

namespace CallaRio.CameraController.Adapter.Models
{
	public class RawInclinometerData
	{
		public RawInclinometerData( Byte[] data )
		{
			SetData( data );
		}

		public Vector4D Data { get; private set; }

		public double Temperature { get; private set; }

		public int Samples { get; private set; }

		private void SetData( Byte[] data )
		{
			// Byte 6 sits between the third and fourth channel and holds the sample count, so the
			// input needs at least 9 bytes.
			Data = new Vector4D(
				(data[ 0 ] << 8) + data[ 1 ],
				(data[ 2 ] << 8) + data[ 3 ],
				(data[ 4 ] << 8) + data[ 5 ],
				(data[ 7 ] << 8) + data[ 8 ]
				);
			// Example: a fourth channel of 700 gives 700 × -0.09 + 71.6 = 8.6.
			Temperature = Data[ 3 ] * -0.09 + 71.6;

			Samples = data[ 6 ];
		}
	}
}
