// A plain stand-in for HelixToolkit.Wpf (3D renderer), which is not served: these visuals hold the
// properties callers set and draw nothing.
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace HelixToolkit.Wpf
{
    /// <summary>
    /// These visuals use plain CLR properties, where HelixToolkit uses dependency properties, so
    /// bindings and styles cannot set them and a change rebuilds no geometry.
    /// </summary>
    public class LinesVisual3D : ModelVisual3D
    {
        public Color Color { get; set; } = Colors.Black;
        public double Thickness { get; set; } = 1.0;
        public Point3DCollection Points { get; set; }
    }

    public class PieSliceVisual3D : ModelVisual3D
    {
        public Point3D Center { get; set; }
        public Vector3D Normal { get; set; } = new Vector3D(0, 0, 1);
        public double StartAngle { get; set; }
        public double EndAngle { get; set; } = 90;
        public double InnerRadius { get; set; } = 0.5;
        public double OuterRadius { get; set; } = 1.0;
        public Brush Fill { get; set; }
    }

    public class TextVisual3D : ModelVisual3D
    {
        public string Text { get; set; }
        public Point3D Position { get; set; }
        public double Height { get; set; } = 11;
        public FontWeight FontWeight { get; set; } = FontWeights.Normal;
        public Vector3D TextDirection { get; set; } = new Vector3D(1, 0, 0);
        public Vector3D UpDirection { get; set; } = new Vector3D(0, 0, 1);
        public Brush Foreground { get; set; } = Brushes.Black;
    }

    public class BillboardTextVisual3D : ModelVisual3D
    {
        public string Text { get; set; }
        public Point3D Position { get; set; }
        public double FontSize { get; set; }
        public Brush Foreground { get; set; } = Brushes.Black;
        public Brush Background { get; set; }
        public Brush BorderBrush { get; set; }
        public Thickness BorderThickness { get; set; }
        public Thickness Padding { get; set; }
        public double DepthOffset { get; set; }
    }

    /// <summary>
    /// Content is a model with an empty mesh, so callers can collect it into groups; it draws nothing.
    /// </summary>
    public class BoxVisual3D : ModelVisual3D
    {
        private readonly GeometryModel3D _model = new GeometryModel3D(new MeshGeometry3D(), null);

        public BoxVisual3D()
        {
            Content = _model;
        }

        public Point3D Center { get; set; }
        public double Length { get; set; } = 1;
        public double Width { get; set; } = 1;
        public double Height { get; set; } = 1;

        public Material Material
        {
            get => _model.Material;
            set => _model.Material = value;
        }
    }
}
