/*
 * Inclinometer operating modes; SteerWheel is another name for INCLINOMETER.
 */
namespace CallaRio.CameraController.Adapter.Enums
{
    public enum InclinometerMode
    {
        NONE,
        IDLE,
        INCLINOMETER,

        SteerWheel = INCLINOMETER
    }
}
