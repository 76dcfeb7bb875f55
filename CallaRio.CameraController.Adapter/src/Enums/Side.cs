namespace CallaRio.CameraController.Adapter.Enums
{
    /// <summary>
    /// The side of the vehicle a wheel unit or target is on.
    /// </summary>
    public enum Side
    {
        Left,
        Right,
        Unknown
    }
}
