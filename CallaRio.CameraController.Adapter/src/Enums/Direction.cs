namespace CallaRio.CameraController.Adapter.Enums
{
    /// <summary>
    /// Which way a target faces: towards the front or the rear of the vehicle. The flows name the
    /// same two ways in several forms.
    /// </summary>
    public enum Direction
    {
        Unknown,
        Front,
        Rear,
        Port,
        Forwards = Front,
        Back = Rear,
        Backwards = Rear
    }
}
