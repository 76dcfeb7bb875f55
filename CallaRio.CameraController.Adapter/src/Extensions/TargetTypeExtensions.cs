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

        public static bool HasFront(this TargetType t) => t.IsFront();
        public static bool HasRear(this TargetType t) => t.IsRear();
        public static bool HasLeft(this TargetType t) => t.IsLeft();
        public static bool HasRight(this TargetType t) => t.IsRight();

        /// <summary>Left or Right when the targets are all on one side, else Unknown.</summary>
        public static Side Side(this TargetType t) =>
            t.IsLeft() && !t.IsRight() ? Enums.Side.Left : t.IsRight() && !t.IsLeft() ? Enums.Side.Right : Enums.Side.Unknown;

        /// <summary>Front or Rear when the targets all face one way, else Unknown.</summary>
        public static Direction Direction(this TargetType t) =>
            t.IsFront() && !t.IsRear() ? Enums.Direction.Front : t.IsRear() && !t.IsFront() ? Enums.Direction.Rear : Enums.Direction.Unknown;

        /// <summary>
        /// The target a head sees once turned upside down: left and right, and over and under, swap;
        /// front and rear stay.
        /// </summary>
        public static TargetType GetFlipped(this TargetType t)
        {
            var bits = (int)t & 0xFF;
            // Bit i: rear = bit 2, right = bit 1, under = bit 0 of i.
            int flipped = 0;
            for (int i = 0; i < 8; i++)
            {
                if ((bits & (1 << i)) != 0)
                {
                    flipped |= 1 << (i ^ 0b011);
                }
            }
            return (TargetType)(((int)t & ~0xFF) | flipped);
        }
    }
}
