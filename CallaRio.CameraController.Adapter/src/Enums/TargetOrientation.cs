namespace CallaRio.CameraController.Adapter.Enums
{
    /// <summary>
    /// Which way the head's knob must point for a target to be accepted.
    /// </summary>
    public enum TargetOrientation
    {
        ANY,
        KNOB_UP,
        KNOB_DOWN
    }
}
