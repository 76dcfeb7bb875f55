/*
 * A message that reports whether the top and bottom buttons are down.
 */
namespace CallaRio.CameraController.Adapter.Interfaces
{
    public interface IDeviceMessage
    {
        bool IsTopButtonDown { get; }
        bool IsBottomButtonDown { get; }
    }
}
