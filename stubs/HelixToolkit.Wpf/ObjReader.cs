// A plain stand-in for HelixToolkit.Wpf (3D renderer), which is not served: reads the vertices and
// faces of an OBJ file into one mesh (no normals, textures or material files).
using System;
using System.Globalization;
using System.IO;
using System.Windows.Media.Media3D;
using System.Windows.Threading;

namespace HelixToolkit.Wpf
{
    public class ObjReader
    {
        public Model3DGroup Read(string path)
        {
            using (var s = File.OpenRead(path))
            {
                return Read(s);
            }
        }

        public Model3DGroup Read(Stream s)
        {
            var mesh = new MeshGeometry3D();
            var reader = new StreamReader(s);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                var parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length >= 4 && parts[0] == "v")
                {
                    mesh.Positions.Add(new Point3D(Num(parts[1]), Num(parts[2]), Num(parts[3])));
                }
                else if (parts.Length >= 4 && parts[0] == "f")
                {
                    // Polygons are split into a fan of triangles; negative indices count back from the last vertex.
                    int Index(string p)
                    {
                        int i = int.Parse(p.Split('/')[0], CultureInfo.InvariantCulture);
                        return i < 0 ? mesh.Positions.Count + i : i - 1;
                    }
                    for (int k = 2; k < parts.Length - 1; k++)
                    {
                        mesh.TriangleIndices.Add(Index(parts[1]));
                        mesh.TriangleIndices.Add(Index(parts[k]));
                        mesh.TriangleIndices.Add(Index(parts[k + 1]));
                    }
                }
            }

            // The mesh gets a null material, so WPF draws nothing for it; HelixToolkit's reader
            // gives faces without a material its default material.
            return new Model3DGroup { Children = { new GeometryModel3D(mesh, null) } };
        }

        private static double Num(string s) => double.Parse(s, CultureInfo.InvariantCulture);
    }

    public class ModelImporter
    {
        public Model3DGroup Load(string path, Dispatcher dispatcher = null, bool freeze = false)
        {
            // Only .obj is read here; HelixToolkit's ModelImporter also loads other formats, such
            // as .stl and .3ds.
            if (!string.Equals(Path.GetExtension(path), ".obj", StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("File format not supported.");
            }

            var model = new ObjReader().Read(path);
            if (freeze)
            {
                model.Freeze();
            }

            return model;
        }
    }
}
