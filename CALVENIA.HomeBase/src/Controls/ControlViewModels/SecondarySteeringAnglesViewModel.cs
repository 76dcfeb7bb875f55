/*
 * Adds the twin-steer limit pair to the steering-axle angles, filling its values from the axle
 * type after the base steering values. Its units come from the configured toe unit after the base
 * units have been set.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.Math;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    internal class SecondarySteeringAnglesViewModel : SteeringAxleAnglesBaseViewModel
    {
        protected override void SetAxleTypeAngleValues()
        {
            base.SetAxleTypeAngleValues();

            TwinsteerMax.AngleValue                         = AxleType.TwinSteerMax;
            TwinsteerMin.AngleValue                         = AxleType.TwinSteerMin;
        }

        protected override void SetAxleTypeAngleUnits()
        {
            base.SetAxleTypeAngleUnits();
            if (ConfServ != null)
            {
                TwinsteerMax.AngleUnit                      = ConfServ.HomeBaseConfiguration.UnitTOE;
                TwinsteerMin.AngleUnit                      = ConfServ.HomeBaseConfiguration.UnitTOE;
            }
        }

        public AngleViewModel TwinsteerMin { get; set; } = new AngleViewModel { AngleUnit = AngleUnit.Degree, IsMin = true };
        /// <summary>
        /// Min starts in degrees and Max in percent. Both switch to the toe unit once a
        /// configuration service is available.
        /// </summary>
        public AngleViewModel TwinsteerMax { get; set; } = new AngleViewModel { AngleUnit = AngleUnit.Percent, IsMin = false };

        public SecondarySteeringAnglesViewModel(): base()
        {
            TwinsteerMax.SisterAngle = TwinsteerMin;
        }
    }
}
