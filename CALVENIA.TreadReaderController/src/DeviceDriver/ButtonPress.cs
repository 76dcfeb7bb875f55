namespace TreadReader.HandHeld.DeviceDriver
{
    /// <summary>
    /// A button pressed on the hand-held, as its control frames report it.
    /// </summary>
    public enum ButtonPress
    {
        Power,
        Battery
    }
}
