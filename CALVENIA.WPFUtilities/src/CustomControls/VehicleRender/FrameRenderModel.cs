using System.Collections.Generic;
using CALVENIA.HomeBase.cs;
using CallaRio.CameraController.Adapter.Calculations.Models;

namespace CALVENIA.WPFUtilities.CustomControls.VehicleRender
{
    /// <summary>
    /// What the frame drawing is made from: the measured frame points, the frame length (NaN: worked
    /// out from the points), the frame data, the distance between the scales and whether the true
    /// vertical bend is shown.
    /// </summary>
    public class FrameRenderModel
    {
        public FrameRenderModel(IList<FramePoint> framePoints, double frameLength, FrameDataModel frameData, double scalesDistance, string title, bool showTrueVerticalBend = false, bool effectsOff = false)
        {
            FramePoints = framePoints as List<FramePoint> ?? new List<FramePoint>(framePoints);
            FrameLength = frameLength;
            FrameData = frameData;
            ScalesDistance = scalesDistance;
            Title = title;
            ShowTrueVerticalBend = showTrueVerticalBend;
            EffectsOff = effectsOff;
        }

        public List<FramePoint> FramePoints { get; }

        public double FrameLength { get; }

        public FrameDataModel FrameData { get; }

        public double ScalesDistance { get; }

        public string Title { get; }

        public bool ShowTrueVerticalBend { get; set; }

        /// <summary>Draw without lighting effects.</summary>
        public bool EffectsOff { get; }
    }
}
