/*
 * Holds mesh vertex and face arrays sized by the constructor; only Faces can be reassigned.
 */
using TreadReader.Geometry;


namespace TreadReader.Render
{
	public class Mesh
	{
		public Vertex[] Vertices { get; private set; }

		public Face[] Faces { get; set; }

		public Mesh(int verticesCount, int facesCount)
		{
			Vertices = new Vertex[verticesCount];
			Faces = new Face[facesCount];
		}
	}
}
