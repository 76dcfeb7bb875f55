/*
 * Same members as Pages.Align.AlignState, but a distinct type, so values need a cast between them.
 */
namespace CALVENIA.CamAligner.Pages.SteeringWheelSensor
{
    public enum AlignState
    {
        Relative,
        Absolute,
        None
    }
}
