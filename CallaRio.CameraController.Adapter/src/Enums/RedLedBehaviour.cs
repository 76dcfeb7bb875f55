namespace CallaRio.CameraController.Adapter.Enums
{
    /// <summary>
    /// The camera head acts on Off, AllOn, LeftOn, RightOn and Flashing; the other values leave its
    /// red LEDs as they are.
    /// </summary>
    public enum RedLedBehaviour
    {
        Off,
        AllOn,
        LeftOn,
        RightOn,
        Flashing,
        On,
        AlwaysOn,
        AlwaysOff,
        ForcedOff,
        HeartBeat,
        StartStop,
        SlowBlink,
        FastBlink,
        BrightOnly,
        DarkOnly,
        DarkAndNotLighted,
        CalveNiaCydaroBeam,
        InvertedCalveNiaCydaroBeam
    }
}
