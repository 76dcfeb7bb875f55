/*
 * Tests whether a byte list lacks a value, the negation of Contains.
 */
using System.Collections.Generic;

namespace CallaRio.CameraController.Adapter.Extensions
{
	public static class ListExtensions
	{
		public static bool IsMissing( this IList<byte> list, byte value ) => !list.Contains( value );
	}
}
