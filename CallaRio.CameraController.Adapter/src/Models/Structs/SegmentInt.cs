/*
 * Mutable value type for one integer segment: a low and high X at a single Y.
 */
namespace CallaRio.CameraController.Adapter.Models.Structs
{
    public struct SegmentInt
    {
        public int xl;
        public int xh;
        public int y;

        public override string ToString()
        {
            return "Seg Y: " + y + " XL:" + xl + " XH:" + xh;
        }
    }
}
