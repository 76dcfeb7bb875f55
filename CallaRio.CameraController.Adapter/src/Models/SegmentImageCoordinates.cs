/*
 * Immutable pair of 2D points marking the top and bottom ends of one segment line, set once by the
 * constructor.
 */
using CallaRio.CameraController.Math.Core.Structs;

namespace CallaRio.CameraController.Adapter.Models
{
    public class SegmentImageCoordinates
    {
        public Vector2D TopPosition { get; }
        public Vector2D BottomPosition { get; }

        public SegmentImageCoordinates(Vector2D topPosition, Vector2D bottomPosition)
        {
            TopPosition = topPosition;
            BottomPosition = bottomPosition;
        }
    }
}
