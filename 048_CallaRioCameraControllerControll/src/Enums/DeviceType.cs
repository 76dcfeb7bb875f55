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
        Server
    }
}
