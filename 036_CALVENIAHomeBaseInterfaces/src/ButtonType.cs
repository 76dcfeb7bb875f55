namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Button events from a unit. The Long variants are separate values from the short presses of
    /// the same button.
    /// </summary>
    public enum ButtonType
    {
        None,
        Power,
        Battery,
        Wifi,
        LongPower,
        LongBattery,
        LongWifi,
        True,
    }
}
