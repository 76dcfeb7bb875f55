/*
 * Values 1 to 5 pair a corner with camera one or two; no member has the value 0.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils.FrameMeasure
{
    public enum MeasureFrameHtmlAction
    {
        MeasureRearLeftCameraOne = 1,
        MeasureRearLeftCameraTwo = 2,
        MeasureFrontLeftCameraTwo = 3,
        MeasureRearRightCameraOne = 4,
        MeasureFrontRightCameraOne = 5,
    }
}
