namespace CallaRio.CameraController.Adapter.Enums
{
    /// <summary>
    /// One bit per target position (front/rear, left/right, over/under), as the camera sends it in
    /// one byte. The second set of names is the one the newer callers use for the same values.
    /// </summary>
    [System.Flags]
    public enum TargetType
    {
        NONE = 0,
        FRONT_LEFT_OVER = 0x01,
        FRONT_LEFT_UNDER = 0x02,
        FRONT_RIGHT_OVER = 0x04,
        FRONT_RIGHT_UNDER = 0x08,
        REAR_LEFT_OVER = 0x10,
        REAR_LEFT_UNDER = 0x20,
        REAR_RIGHT_OVER = 0x40,
        REAR_RIGHT_UNDER = 0x80,
        ALL = 0xFF,

        None = NONE,
        Unknown = NONE,
        Empty = NONE,
        LeftFront = FRONT_LEFT_OVER | FRONT_LEFT_UNDER,
        RightFront = FRONT_RIGHT_OVER | FRONT_RIGHT_UNDER,
        LeftRear = REAR_LEFT_OVER | REAR_LEFT_UNDER,
        RightRear = REAR_RIGHT_OVER | REAR_RIGHT_UNDER,
        AllFour = ALL,
        All = ALL,
        NoTarget = NONE,
        // The ADAS flows name the front targets near and the rear ones far, and the single
        // over/under target of a side by its height.
        LeftNear = LeftFront,
        LeftFar = LeftRear,
        RightNear = RightFront,
        RightFar = RightRear,
        LeftUpFront = FRONT_LEFT_OVER,
        RightUpFront = FRONT_RIGHT_OVER,
        LeftDownRear = REAR_LEFT_UNDER,
        RightDownRear = REAR_RIGHT_UNDER,

        // The ACC target holder on the radar stand: a type of its own, outside the camera's byte.
        TargetHolder = 0x100
    }
}
