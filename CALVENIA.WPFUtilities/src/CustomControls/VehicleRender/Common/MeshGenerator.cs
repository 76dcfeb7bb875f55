/*
 * Static helpers that build simple 3D content: coloured axis lines added straight into a
 * Viewport3D, and flat rectangles made of two triangles. CreatePlane calls CreateTriangle for each
 * half. CreateTriangle uses CalcNormal to give all three vertices of a triangle the same normal,
 * so each triangle is flat-shaded with a single diffuse colour.
 */
using HelixToolkit.Wpf;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace CALVENIA.WPFUtilities.CustomControls.VehicleRender.Common
{
	internal class MeshGenerator
	{
		public static void AddAxisGuide(Viewport3D viewport, double size = 1.0)
        {
			// Each axis is one line of length size starting at the origin: X is blue, Y green and
			// Z yellow.
			LinesVisual3D xDirection = new LinesVisual3D
			{
				Color = Colors.Blue,
				Thickness = 3.0,
				Points = new Point3DCollection { new(0,0,0), new(size, 0,0) }
			};

			LinesVisual3D yDirection = new LinesVisual3D
			{
				Color = Colors.Green,
				Thickness = 3.0,
				Points = new Point3DCollection { new(0,0,0), new(0, size,0) }
			};

			LinesVisual3D zDirection = new LinesVisual3D
			{
				Color = Colors.Yellow,
				Thickness = 3.0,
				Points = new Point3DCollection { new(0,0,0), new(0, 0,size) }
			};

			viewport.Children.Add(xDirection);
			viewport.Children.Add(yDirection);
			viewport.Children.Add(zDirection);
		}

		public static ModelVisual3D CreatePlane(double x, double y, double z, double height, double length, Color color)
        {
			Model3DGroup plane = new();

			// The rectangle lies at constant z and spans x to x+length and y to y+height, with B
			// at its origin corner.
			Point3D A = new Point3D(length + x, 0 + y, z);
			Point3D B = new Point3D(0 + x, 0 + y, z);
			Point3D C = new Point3D(length + x, height + y, z);
			Point3D D = new Point3D(0 + x, height + y, z);

			// Both triangles wind counter-clockwise when seen from +Z, so with positive height and
			// length CalcNormal points along +Z. A negative size reverses both the winding and the
			// normal.
			plane.Children.Add(CreateTriangle(B, A, C, color));
			plane.Children.Add(CreateTriangle(B, C, D, color));

			return new ModelVisual3D { Content = plane };
		}

		public static Model3DGroup CreateTriangle(Point3D p0, Point3D p1, Point3D p2, Color color)
        {
			MeshGeometry3D mesh = new MeshGeometry3D
			{
				Positions = { p0, p1, p2 },
				TriangleIndices = { 0, 1, 2 }
			};

			Vector3D vector = CalcNormal(p0, p1, p2);

			mesh.Normals.Add(vector);
			mesh.Normals.Add(vector);
			mesh.Normals.Add(vector);

			DiffuseMaterial material = new DiffuseMaterial(new SolidColorBrush(color));
			GeometryModel3D model = new GeometryModel3D(mesh, material);

			return new Model3DGroup
			{
				Children = { model }
			};
		}

		/// <summary>
		/// Takes the cross product of edge p0→p1 with edge p1→p2 and does not normalise it. For
		/// B(0,0,0), A(1,0,0), C(1,1,0) this is (1,0,0)×(0,1,0) = (0,0,1).
		/// </summary>
		public static Vector3D CalcNormal(Point3D p0, Point3D p1, Point3D p2)
		{
			Vector3D v0 = new Vector3D(p1.X - p0.X, p1.Y - p0.Y, p1.Z - p0.Z);
			Vector3D v1 = new Vector3D(p2.X - p1.X, p2.Y - p1.Y, p2.Z - p1.Z);

			return Vector3D.CrossProduct(v0, v1);
		}
	}
}
