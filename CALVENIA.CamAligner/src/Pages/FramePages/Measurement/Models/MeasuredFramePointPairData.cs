using CallaRio.CameraController.Adapter.Calculations.Models;

namespace CALVENIA.CamAligner.Pages.FramePages.Measurement.Models
{
    /// <summary>
    /// One measured pair of frame points (left and right rail) and the cross section worked out
    /// from them.
    /// </summary>
    public class MeasuredFramePointPairData
    {
        public MeasuredFramePointPairData(FrameCrossSection crossSection, PointModel leftPoint, PointModel rightPoint)
        {
            CrossSection = crossSection;
            LeftPointModel = leftPoint;
            RightPointModel = rightPoint;
        }

        public FrameCrossSection CrossSection { get; set; }

        public PointModel LeftPointModel { get; }

        public PointModel RightPointModel { get; }
    }
}
