/*
 * Drives an axle's out-of-square and parallelism angle editors from its axle type. Each override
 * runs the base step, then sets the out-of-square pair, and touches the parallelism pair only when
 * the type is parallel. IsParallell is updated to match, and units follow the configuration
 * service's toe unit when that service exists.
 */
using CALVENIA.Math;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
	internal class NonSteeringSingleWheelAnglesViewModel : AxleAnglesBaseViewModel, IParallellAxle
	{
		private bool _isParallell = false;

		public AngleViewModel OutOfSquareMin { get; set; } = new AngleViewModel
		{
			AngleUnit = AngleUnit.Degrees,
			IsMin = true
		};

		public AngleViewModel OutOfSquareMax { get; set; } = new AngleViewModel
		{
			AngleUnit = AngleUnit.Degrees,
			IsMin = false
		};

		public AngleViewModel ParallellismMin { get; set; } = new AngleViewModel
		{
			AngleUnit = AngleUnit.Degrees,
			IsMin = true
		};

		public AngleViewModel ParallellismMax { get; set; } = new AngleViewModel
		{
			AngleUnit = AngleUnit.Degrees,
			IsMin = false
		};

		/// <summary>
		/// Links each Max editor to its Min through SisterAngle; the link is set on the Max side
		/// only.
		/// </summary>
		public NonSteeringSingleWheelAnglesViewModel()
		{
			OutOfSquareMax.SisterAngle = OutOfSquareMin;
			ParallellismMax.SisterAngle = ParallellismMin;
		}

		protected override void SetAxleTypeAngleValues()
		{
			base.SetAxleTypeAngleValues();
			OutOfSquareMin.AngleValue = AxleType.OutOfSquareMin;
			OutOfSquareMax.AngleValue = AxleType.OutOfSquareMax;
			// Parallelism values come from the axle type only if it is parallel. IsParallell
			// follows the axle type.
			if (AxleType.IsParallel)
			{
				ParallellismMin.AngleValue = AxleType.ParallelismMin;
				ParallellismMax.AngleValue = AxleType.ParallelismMax;
				IsParallell = true;
			}
			else
			{
				IsParallell = false;
			}
		}

		protected override void SetAxleTypeAngleUnits()
		{
			base.SetAxleTypeAngleUnits();
			// A null service leaves the units as they were, which is degrees unless they were set
			// before.
			if (ConfServ != null)
			{
				OutOfSquareMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
				OutOfSquareMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
				// Non-parallel types leave the parallelism units untouched.
				if (AxleType.IsParallel)
				{
					ParallellismMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
					ParallellismMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
				}
			}
		}

		/// <summary>
		/// Raises a change on every set, even when the value is the same.
		/// </summary>
		public bool IsParallell
		{
			get => _isParallell;
			set
			{
				_isParallell = value;
				OnPropertyChanged();
			}
		}
	}
}
