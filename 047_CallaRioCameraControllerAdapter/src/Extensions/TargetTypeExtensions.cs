using CallaRio.CameraController.Adapter.Enums;

namespace CallaRio.CameraController.Adapter.Extensions
{
    /// <summary>
    /// A value with several bits set answers true for each position any of them has.
    /// </summary>
    public static class TargetTypeExtensions
    {
        private const TargetType Front = TargetType.FRONT_LEFT_OVER | TargetType.FRONT_LEFT_UNDER | TargetType.FRONT_RIGHT_OVER | TargetType.FRONT_RIGHT_UNDER;
        private const TargetType Left = TargetType.FRONT_LEFT_OVER | TargetType.FRONT_LEFT_UNDER | TargetType.REAR_LEFT_OVER | TargetType.REAR_LEFT_UNDER;
        private const TargetType Over = TargetType.FRONT_LEFT_OVER | TargetType.FRONT_RIGHT_OVER | TargetType.REAR_LEFT_OVER | TargetType.REAR_RIGHT_OVER;

        public static bool IsFront(this TargetType t) => (t & Front) != 0;
        public static bool IsRear(this TargetType t) => (t & ~Front) != 0;
        public static bool IsLeft(this TargetType t) => (t & Left) != 0;
        public static bool IsRight(this TargetType t) => (t & ~Left) != 0;
        public static bool IsOver(this TargetType t) => (t & Over) != 0;
        public static bool IsUnder(this TargetType t) => (t & ~Over) != 0;
    }
}
