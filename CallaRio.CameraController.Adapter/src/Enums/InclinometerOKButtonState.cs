/*
 * State of an inclinometer's buttons; Pressed and Pushed are both other names for OK.
 */
namespace CallaRio.CameraController.Adapter.Enums
{
    public enum InclinometerOKButtonState
    {
        NONE,
        OK,
        BUTTON_1,
        BUTTON_2,
        BUTTON_GREEN,
        BUTTON_RED,

        Pressed = OK,
        Pushed = OK
    }
}
