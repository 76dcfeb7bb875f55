using System;

namespace CallaRio.CameraController.Adapter.Extensions
{
	public static class DoubleExtensions
	{
		/// <summary>
		/// Reads a big-endian fixed-point Qm.n number: m + n must be 16 or 32, otherwise it throws
		/// NotImplementedException.
		/// </summary>
		public static Double ToDoubleQ(this byte[] theBytes, int index, int m, int n)
		{
            //This is binary arithmetics
            //ex. data.CamberFromBytes( 31, 0, 11 ); // Q5.11
			int value;
			switch (m + n)
			{
				case 16:
					// The 16-bit value is sign-extended, so it can be negative. For example,
					// 0x0800 with n = 11 gives 1.0.
					value = unchecked( (short)((theBytes[ index ] << 8) + theBytes[ index + 1 ]) );
					break;
				case 32:
					value = (theBytes[ index ] << 24) + (theBytes[ index + 1 ] << 16) + (theBytes[ index + 2 ] << 8) + theBytes[ index + 3 ];
					break;
				default:
					throw new NotImplementedException( "ToDoubleQ not implemented format" );
			}

			// The scaling by 2^-n keeps the fraction; with n = 11 the step is 1/2048.
			return (Double)value * System.Math.Pow( 2, -n );
		}
	}
}
