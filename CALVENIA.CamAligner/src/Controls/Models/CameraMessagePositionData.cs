/*
 * Holds a camera id plus a target, and stores the side and direction derived from that target.
 * Equality and hashing use only the id, side and direction, so two different targets that map to
 * the same side and direction count as equal.
 */
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Extensions;

namespace CALVENIA.CamAligner.Controls.Models
{
    public class CameraMessagePositionData
    {
        public int CameraId { get; }
        public TargetType Target { get; }
        public Side TargetSide { get; }
        public Direction TargetDirection { get; }

        /// <summary>
        /// Side and direction come from the adapter's extension methods on the target, so this is
        /// the only place they are derived.
        /// </summary>
        public CameraMessagePositionData(int cameraId, TargetType target)
        {
            this.CameraId = cameraId;
            this.TargetSide = target.Side();
            this.TargetDirection = target.Direction();
            this.Target = target;
        }

        /// <summary>
        /// The parameterless form marks "no position" with camera id -1 and zeroed enum values.
        /// </summary>
        public CameraMessagePositionData()
        {
            this.CameraId = -1;
            this.Target = 0;
            this.TargetSide = 0;
            this.TargetDirection = 0;
        }

        protected bool Equals(CameraMessagePositionData other)
        {
            return CameraId == other.CameraId && TargetSide == other.TargetSide && TargetDirection == other.TargetDirection;
        }

        public override bool Equals(object? obj)
        {
            if (obj is null) return false;
            if ((object)this == obj) return true;
            return obj.GetType() == GetType() && Equals((CameraMessagePositionData)obj);
        }

        /// <summary>
        /// Example: id 2, side 1, direction 3 gives (794 ^ 1) * 397 ^ 3 = 315615 ^ 3 = 315612.
        /// </summary>
        public override int GetHashCode()
        {
            return ((CameraId * 397) ^ (int)TargetSide) * 397 ^ (int)TargetDirection;
        }

        /// <summary>
        /// Matches Equals on the same three values, but makes no runtime type check, so a derived
        /// instance can be == to a base one.
        /// </summary>
        public static bool operator ==(CameraMessagePositionData? left, CameraMessagePositionData? right)
        {
            if (left is null) return right is null;
            if (right is null) return false;
            return
                left.CameraId == right.CameraId
                && left.TargetSide == right.TargetSide
                && left.TargetDirection == right.TargetDirection;
        }

        public static bool operator !=(CameraMessagePositionData? left, CameraMessagePositionData? right)
        {
            return !(left == right);
        }
    }
}
