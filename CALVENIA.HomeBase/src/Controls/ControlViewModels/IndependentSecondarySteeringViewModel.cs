/*
 * Adds a twin-steer min/max pair to the steering-axle editor: after the base steps, both take
 * their values from the axle type and, when a configuration service exists, its toe unit.
 */
using CALVENIA.Math;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
	internal class IndependentSecondarySteeringViewModel : SteeringAxleAnglesBaseViewModel
	{
		protected override void SetAxleTypeAngleValues()
		{
			base.SetAxleTypeAngleValues();
			TwinsteerMax.AngleValue = AxleType.TwinSteerMax;
			TwinsteerMin.AngleValue = AxleType.TwinSteerMin;
		}

		protected override void SetAxleTypeAngleUnits()
		{
			base.SetAxleTypeAngleUnits();
			// With no service, both keep the degrees set in their initializers.
			if (ConfServ != null)
			{
				TwinsteerMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
				TwinsteerMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
			}
		}

		public AngleViewModel TwinsteerMin { get; set; } = new AngleViewModel
		{
			AngleUnit = AngleUnit.Degrees,
			IsMin = true
		};

		public AngleViewModel TwinsteerMax { get; set; } = new AngleViewModel
		{
			AngleUnit = AngleUnit.Degrees,
			IsMin = false
		};

	}
}
