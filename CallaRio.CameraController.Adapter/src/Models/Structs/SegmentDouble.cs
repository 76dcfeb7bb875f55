/*
 * Mutable value type holding a segment's start and stop points as doubles, with a text form
 * listing all four values.
 */
namespace CallaRio.CameraController.Adapter.Models.Structs
{
    public struct SegmentDouble
    {
        public double xStart;
        public double yStart;
        public double xStop;
        public double yStop;

        public override string ToString()
        {
            return "Seg xStart: " + xStart + " yStart:" + yStart + " xStop:" + xStop + " yStop:" + yStop;
        }
    }
}
