/*
 * Describes one triangle by three vertex indices, plus colour, height and a normal that starts at
 * zero; the indexer maps 0, 1 and 2 to A, B and C so corners can be walked in a loop.
 */
using System;
using System.Numerics;

using TreadReader.Geometry;

namespace TreadReader.Render
{
	public struct Face
	{
		public int A;
		public int B;
		public int C;
		public Vector3 Normal;
		public float Color;
		public float Height;

		public Face(int a, int b, int c, float color, float depth)
		{
			A = a;
			B = b;
			C = c;
			Color = color;
			// The constructor's depth argument is stored as Height.
			Height = depth;
			Normal = Vector3.Zero;
		}

		public int this [int index]   // Indexer declaration
		{
			get
			{
				if (index == 0) return A;
				if (index == 1) return B;
				if (index == 2) return C;
				throw new ArgumentOutOfRangeException("index", "Indices for Vector3 run from 0 to 2, inclusive.");
			}
			set
			{
				if (index == 0) A = value;
				else
				if (index == 1) B = value;
				else
				if (index == 2) C = value;
				else
					throw new ArgumentOutOfRangeException("index", "Indices for Vector3 run from 0 to 2, inclusive.");
			}
		}
	}
}
