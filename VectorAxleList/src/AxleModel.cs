/*
 * Holds one axle's type, drive, steer side, frame and index as public fields.
 */
using VectorAxle;

namespace VectorAxleList
{
    public class AxleModel
    {
        public VectorAxle.Axle.EnumAxleType AxleType;
        public bool IsDriven;
        public bool IsRightSteer;
        public int FrameNumber;
        public int AxleIndex;
    }
}
