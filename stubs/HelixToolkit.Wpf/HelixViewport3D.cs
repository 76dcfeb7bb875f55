// A plain stand-in for HelixToolkit.Wpf (3D renderer), which is not served: the viewport holds its
// visuals and camera and draws nothing.
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Media3D;

[assembly: XmlnsDefinition("http://helix-toolkit.org/wpf", "HelixToolkit.Wpf")]

namespace HelixToolkit.Wpf
{
    [ContentProperty("Children")]
    public class HelixViewport3D : Control
    {
        public ObservableCollection<Visual3D> Children { get; } = new ObservableCollection<Visual3D>();

        public ProjectionCamera Camera { get; set; } = new PerspectiveCamera();

        public bool ShowCoordinateSystem { get; set; }

        public void SetView(Point3D newPosition, Vector3D newDirection, Vector3D newUpDirection, double animationTime = 0)
        {
            Camera.Position = newPosition;
            Camera.LookDirection = newDirection;
            Camera.UpDirection = newUpDirection;
        }

        // Nothing is drawn, so there are no extents to fit the camera to.
        public void ZoomExtents(double animationTime = 0)
        {
        }
    }
}
