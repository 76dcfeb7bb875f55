/*
 * Flag set of the two OK buttons; both pressed gives 3.
 */
namespace CallaRio.CameraController.Adapter.Enums
{
    [System.Flags]
    public enum CameraOKButtonState
    {
        NONE = 0,
        OK_TOP = 1,
        OK_BOTTOM = 2
    }
}
