/*
 * Reads OBJ models with HelixToolkit's ObjReader, from either a file path or a stream. Both
 * overloads hand the resulting group to PrepModel, which overrides its materials and wraps it in a
 * ModelVisual3D.
 */
using HelixToolkit.Wpf;
using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace CALVENIA.WPFUtilities.CustomControls.VehicleRender.Common
{
	internal class MeshLoader
	{
		private static readonly Material DefaultMaterial = new DiffuseMaterial(new SolidColorBrush(Colors.White));

		public static ModelVisual3D Load(string path, Material material)
		{
			// Blank paths and paths to missing files throw ArgumentException before any read is
			// attempted.
			if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
			{
				throw new ArgumentException("No such file");
			}

			var reader = new ObjReader();
			Model3DGroup model = reader.Read(path);

			return PrepModel(model, material);
		}

		public static ModelVisual3D Load(Stream modelStream, Material material)
		{
			if (modelStream == null || !modelStream.CanRead)
			{
				throw new ArgumentException("Can't read stream");
			}

			var reader = new ObjReader();
			Model3DGroup model = reader.Read(modelStream);

			return PrepModel(model, material);
		}

		/// <summary>
		/// Only direct GeometryModel3D children receive the material; nested groups keep whatever
		/// the reader assigned. A null material falls back to one white DiffuseMaterial instance
		/// shared by every loaded model.
		/// </summary>
		private static ModelVisual3D PrepModel(Model3DGroup model3DGroup, Material material)
		{
			foreach (Model3D child in model3DGroup.Children)
			{
				if (child is GeometryModel3D g)
				{
					g.Material = material ?? DefaultMaterial;
				}
			}

			return new ModelVisual3D
			{
				Content = model3DGroup
			};
		}
	}
}
