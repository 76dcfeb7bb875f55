/*
 * Fills the out-of-square and parallelism angle editors from the current axle type and sets their
 * units from the configuration service. Both overrides call the base first, then set the
 * out-of-square pair. Parallelism values and units are loaded only for parallel axle types, and
 * IsParallell is set to match.
 */
using CALVENIA.Math;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
	internal class IndependentNonSteeringViewModel : AxleAnglesBaseViewModel, IParallellAxle
	{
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

		private bool isParallell = false;

		/// <summary>
		/// Each Max editor gets its Min as SisterAngle; the Min editors get none.
		/// </summary>
		public IndependentNonSteeringViewModel()
		{
			OutOfSquareMax.SisterAngle = OutOfSquareMin;
			ParallellismMax.SisterAngle = ParallellismMin;
		}

		protected override void SetAxleTypeAngleValues()
		{
			base.SetAxleTypeAngleValues();
			OutOfSquareMin.AngleValue = AxleType.OutOfSquareMin;
			OutOfSquareMax.AngleValue = AxleType.OutOfSquareMax;
			// Parallelism values are loaded only for parallel axle types. IsParallell follows
			// the axle type.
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
			// Without a configuration service, the editors keep the degrees unit from their
			// initializers.
			if (ConfServ != null)
			{
				OutOfSquareMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
				OutOfSquareMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
				// For a non-parallel type, the parallelism editors keep whatever unit they had.
				if (AxleType.IsParallel)
				{
					ParallellismMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
					ParallellismMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
				}
			}
		}

		/// <summary>
		/// Raises a change on every set, even when the value is unchanged.
		/// </summary>
		public bool IsParallell
		{
			get => isParallell;
			set
			{
				isParallell = value;
				OnPropertyChanged();
			}
		}
	}
}
