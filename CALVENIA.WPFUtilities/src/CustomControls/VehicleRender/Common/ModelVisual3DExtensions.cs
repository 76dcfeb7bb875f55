/*
 * Captures the axis-aligned bounds of a ModelVisual3D's Content once, at construction, as
 * start/end/length tuples per axis, a centre point and four pairs of corners. The extension method
 * only wraps the constructor, and later changes to the visual are not reflected.
 */
using System.Windows.Media.Media3D;

namespace CALVENIA.WPFUtilities.CustomControls.VehicleRender.Common
{
    public class ModelVisual3dBounds
    {
        public ModelVisual3dBounds(ModelVisual3D visual)
        {
            Rect3D rect = visual.Content.Bounds;
            // Each axis tuple is (Start, Start+Size, Size). For example, X=-2 with SizeX=4 gives
            // (-2, 2, 4) and a centre x of 0.
            X = (rect.X, rect.X + rect.SizeX, rect.SizeX);
            Y = (rect.Y, rect.Y + rect.SizeY, rect.SizeY);
            Z = (rect.Z, rect.Z + rect.SizeZ, rect.SizeZ);

            Center = new Point3D((X.Start + X.End) / 2, (Y.Start + Y.End) / 2, (Z.Start + Z.End) / 2);

            // Front corners sit at Z.End and back corners at Z.Start; left corners are at X.Start
            // and right at X.End. In each pair, Point1 is at Y.End and Point2 at Y.Start.
            FrontLeftCorners = (new Point3D(X.Start, Y.End, Z.End), new Point3D(X.Start, Y.Start, Z.End));
            FrontRightCorners = (new Point3D(X.End, Y.End, Z.End), new Point3D(X.End, Y.Start, Z.End));

            BackLeftCorners = (new Point3D(X.Start, Y.End, Z.Start), new Point3D(X.Start, Y.Start, Z.Start));
            BackRightCorners = (new Point3D(X.End, Y.End, Z.Start), new Point3D(X.End, Y.Start, Z.Start));
        }

        public (double Start, double End, double Length) X { get; }
        public (double Start, double End, double Length) Y { get; }
        public (double Start, double End, double Length) Z { get; }
        public Point3D Center { get; }
        public (Point3D Point1, Point3D Point2) FrontLeftCorners { get; }
        public (Point3D Point1, Point3D Point2) FrontRightCorners { get; }
        public (Point3D Point1, Point3D Point2) BackLeftCorners { get; }
        public (Point3D Point1, Point3D Point2) BackRightCorners { get; }
    }

    public static class ModelVisual3DExtensions
    {
        public static ModelVisual3dBounds ToModelVisual3dBounds(this ModelVisual3D visual)
        {
            return new ModelVisual3dBounds(visual);
        }
    }
}
