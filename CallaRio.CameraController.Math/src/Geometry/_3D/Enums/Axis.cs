namespace CallaRio.CameraController.Math.Geometry._3D.Enums {
    /// <summary>
    /// The values follow declaration order: X is 0, Y is 1 and Z is 2.
    /// </summary>
    public enum Axis {
        X,
        Y,
        Z
    }
}
