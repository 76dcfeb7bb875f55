using System.Collections.Generic;
using CallaRio.CameraController.Math.Analysis;
using CallaRio.CameraController.Math.Core.Structs;
using CallaRio.CameraController.Math.Extensions;
using CallaRio.CameraController.Math.Geometry._3D;
using CallaRio.CameraController.Math.Geometry._3D.Enums;
using Xunit;

namespace CALVENIA.Tests.CameraMath
{
    public class GeometryTests
    {
        private const double H = System.Math.PI / 2;

        private static void Near(double x, double y, double z, Vector4D v)
        {
            Assert.Equal(x, v.X, 9);
            Assert.Equal(y, v.Y, 9);
            Assert.Equal(z, v.Z, 9);
        }

        [Fact]
        public void Rotations_AreRightHandedQuarterTurns()
        {
            Near(0, 1, 0, TransformationD.RotateZ(H) * new Vector4D(1, 0, 0, 1));
            Near(0, 0, 1, TransformationD.RotateX(H) * new Vector4D(0, 1, 0, 1));
            Near(1, 0, 0, TransformationD.RotateY(H) * new Vector4D(0, 0, 1, 1));
            // About the diagonal a third of a turn cycles the axes: X -> Y.
            Near(0, 1, 0, TransformationD.RotationAxis(new Vector3D(1, 1, 1), 2 * System.Math.PI / 3) * new Vector4D(1, 0, 0, 0));
            // Matrix product applies the right-hand matrix first; a transposed rotation undoes it.
            var m = TransformationD.RotateX(0.3) * TransformationD.RotateZ(H);
            Near(0, System.Math.Cos(0.3), System.Math.Sin(0.3), m * new Vector4D(1, 0, 0, 1));
            var back = TransformationD.RotateZ(0.7);
            back.Transpose();
            Near(1, 0, 0, back * (TransformationD.RotateZ(0.7) * new Vector4D(1, 0, 0, 1)));
        }

        [Fact]
        public void AngularDirection_MeasuresTheProjectionAboutEachAxis()
        {
            Assert.Equal(System.Math.PI / 4, LinAlgOperations.AngularDirectionProjectedOnBasePlane(new Vector3D(1, 1, 5), Axis.Z), 9);
            Assert.Equal(H, LinAlgOperations.AngularDirectionProjectedOnBasePlane(new Vector3D(3, 0, 2), Axis.X), 9);
            Assert.Equal(H, LinAlgOperations.AngularDirectionProjectedOnBasePlane(new Vector3D(2, 7, 0), Axis.Y), 9);
        }

        [Fact]
        public void LinearFit_FindsSlopeAndReportsResidual()
        {
            var line = new List<Vector2D> { new Vector2D(0, 1), new Vector2D(1, 3), new Vector2D(2, 5) };
            Assert.Equal(0, LinearFit.FindLinearLeastSquaresFit(line, out double m, out double b), 9);
            Assert.Equal(2, m, 9);
            Assert.Equal(1, b, 9);
            var scattered = new List<Vector2D> { new Vector2D(0, 0), new Vector2D(1, 1), new Vector2D(2, 0), new Vector2D(3, 1) };
            Assert.True(LinearFit.FindLinearLeastSquaresFit(scattered, out _, out _) > 0.4);
            Assert.True(double.IsNaN(LinearFit.FindLinearLeastSquaresFit(new List<Vector2D> { new Vector2D(1, 1) }, out _, out _)));
        }

        [Fact]
        public void Vector3D_NormalizesInPlaceAndCrosses()
        {
            var v = new Vector3D(3, 0, 4);
            v.Normalize();
            Assert.Equal(0.6, v.X, 9);
            var z = Vector3D.CrossProduct(new Vector3D(1, 0, 0), new Vector3D(0, 1, 0));
            Assert.Equal(1, Vector3D.DotProduct(z, Vector3D.ZAxis), 9);
        }

        [Fact]
        public void DegreesToArcMinutes()
        {
            Assert.Equal(90, 1.5.ToMinuteFromDegree(), 9);
        }
    }
}
