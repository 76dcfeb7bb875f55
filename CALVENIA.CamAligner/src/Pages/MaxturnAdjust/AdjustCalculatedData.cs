/*
 * Carries one reading from the turn adjustment: the horizontal-plane yaw and whether the camera
 * saw its target in that frame.
 */
using CALVENIA.CamAligner.Pages.TurnCasterKPI;
using CALVENIA.Math;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Utility;
using CallaRio.CameraController.Math;
using CallaRio.CameraController.Adapter.Calculations;
using CallaRio.CameraController.Adapter.Calculations.Models;

namespace CALVENIA.CamAligner.Pages.MaxturnAdjust
{
    public class AdjustCalculatedData
    {
        public double value;
        public bool hasTarget;
    }
}
