namespace CallaRio.CameraController.Adapter.CameraPackages.Enums
{
    /// <summary>
    /// The op byte a request starts with, which is also the op of the reply it waits for.
    /// </summary>
    public enum PackageType : byte
    {
        IdlePackage = 29,
        ReadCamStatusPackage = 21,
        ReadE2Package = 24,
        TargetPackage = 73
    }
}
