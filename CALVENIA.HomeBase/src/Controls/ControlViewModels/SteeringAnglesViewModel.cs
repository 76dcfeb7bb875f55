/*
 * Adds the steering-box limit pair to the steering-axle angles. Its values come from the axle
 * type's toe centre-point limits, and both ends take the configured toe unit when a configuration
 * service exists.
 */
namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    internal class SteeringAnglesViewModel : SteeringAxleAnglesBaseViewModel
    {
        public AngleViewModel SteeringBoxMin { get; set; } = new AngleViewModel { AngleUnit = Math.AngleUnit.Degree, IsMin = true };
        public AngleViewModel SteeringBoxMax { get; set; } = new AngleViewModel { AngleUnit = Math.AngleUnit.Percent, IsMin = false };

        public SteeringAnglesViewModel() : base()
        {
            SteeringBoxMax.SisterAngle = SteeringBoxMin;
        }

        protected override void SetAxleTypeAngleValues()
        {
            base.SetAxleTypeAngleValues();

            SteeringBoxMax.AngleValue = AxleType.ToeCenterPointMax;
            SteeringBoxMin.AngleValue = AxleType.ToeCenterPointMin;
        }

        protected override void SetAxleTypeAngleUnits()
        {
            base.SetAxleTypeAngleUnits();
            // Without a configuration service, the pair keeps its initial degree and percent
            // units.
            if (ConfServ == null) return;
            SteeringBoxMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
            SteeringBoxMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
        }
    }
}
