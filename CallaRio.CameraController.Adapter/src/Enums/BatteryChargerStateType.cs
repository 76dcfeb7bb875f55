namespace CallaRio.CameraController.Adapter.Enums
{
    /// <summary>
    /// The charger state byte of the status reply.
    /// </summary>
    public enum BatteryChargerStateType : byte
    {
        NOT_CHARGING,
        CHARGING,
        CHARGED
    }
}
