namespace CallaRio.CameraController.Controller.Enums
{
    /// <summary>
    /// The default value of this type is Camera, not Unknown.
    /// </summary>
    public enum DeviceType
    {
        Camera,
        Inclinometer,
        Unknown,
        Server,
        // The frame measurement camera and the radar adapter keep calibrations of their own.
        FishEyeCamera,
        RadarAdapter
    }
}
