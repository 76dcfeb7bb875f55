/*
 * Copies a sequence into a new list and drops leading items while the predicate holds, without
 * modifying the source.
 */
using System;
using System.Collections.Generic;

namespace CallaRio.CameraController.Adapter.Extensions
{
	public static class EnumerableExtensions
	{
		public static List<T> RemoveWhile<T>(this IEnumerable<T> enumerable, Predicate<T> predicate)
		{
			var stack = new List<T>( enumerable );
			while( stack.Count > 0 && predicate( stack[ 0 ] ) )
				stack.RemoveAt( 0 );
			return stack;
		}
	}
}
