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

        // The tyre manager's scan flow (039 Menu): the gauge's power button press is its Next (a press
        // while idle starts a scan, the next one saves the result); the rest come from its tiles.
        Next = Power,
        Scan,
        Start,
        ScanMode,
        ScanSetup,
        BatteryLow,
    }
}
