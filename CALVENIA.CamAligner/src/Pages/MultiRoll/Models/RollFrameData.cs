using System;

namespace CALVENIA.CamAligner.Pages.MultiRoll.Models
{
    using CallaRio.CameraController.Math.Core.Structs;

    /// <summary>
    /// Yaw of the roller frame about the vertical, in radians; the default constructor gives 0.
    /// </summary>
    public class RollFrameData
    {
        public double FrameYawRadians { get; }

        /// <summary>Initializes a new instance of the <see cref="RollFrameData" /> class.</summary>
        /// <param name="frontCenterPostRoll">The front center.</param>
        /// <param name="rearCenterPostRoll">The rear center post roll.</param>
        public RollFrameData(Vector3D frontCenterPostRoll,
                             Vector3D rearCenterPostRoll)
        {
            // Angle of the line through the front and rear centre points against the Y axis,
            // negated. Example: X differs by 0.01 and Y by 2.0, so yaw is -atan(0.005), about
            // -0.005 rad. Equal Y values divide by zero, giving ±π/2 or NaN when X is also equal.
            this.FrameYawRadians = -System.Math.Atan((frontCenterPostRoll.X - rearCenterPostRoll.X)
                                        / (frontCenterPostRoll.Y - rearCenterPostRoll.Y));
        }


        public RollFrameData(double frameYawRadians)
        {
            this.FrameYawRadians = frameYawRadians;
        }

        public RollFrameData()
        {
            this.FrameYawRadians = 0;
        }
    }
}
