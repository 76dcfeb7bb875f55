/*
 * Bundles the values used to compensate one wheel during a multi-roll measurement: the toe and
 * camber model, the measured wheel, and the toe and camber run-out values. All four are set once
 * in the constructor and are read-only afterwards.
 */
namespace CALVENIA.CamAligner.Pages.MultiRoll.Models
{
    using CallaRio.CameraController.Adapter.Calculations.Models;

    public class MultiRollCompensationModel
    {
        public ToeCamberModel Model { get; }
        public WheelMeasurementModel Wheel { get; }
        /// <summary>
        /// The run-outs are stored exactly as passed in; the constructor does no range check or
        /// conversion.
        /// </summary>
        public double ToeRunOut { get; }
        public double CamberRunOut { get; }

        /// <summary>Initializes a new instance of the <see cref="MultiRollCompensationModel" /> class.</summary>
        /// <param name="model">The measurement model.</param>
        /// <param name="wheel">The wheel.</param>
        public MultiRollCompensationModel(ToeCamberModel model,
                                     WheelMeasurementModel wheel,
                                     double toeRunOut,
                                     double camberRunOut)
        {
            this.Model = model;
            this.Wheel = wheel;
            this.ToeRunOut = toeRunOut;
            this.CamberRunOut = camberRunOut;
        }
    }
}
