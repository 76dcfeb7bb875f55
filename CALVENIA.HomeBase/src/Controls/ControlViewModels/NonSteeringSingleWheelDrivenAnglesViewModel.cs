/*
 * Loads out-of-square and parallelism limits from the axle type into min/max angle editors and
 * applies the configured toe unit. Both overrides start with the base step. The parallelism pair
 * gets values and units only for a parallel axle type, and IsParallell records which case applied
 * so the view can react.
 */
using CALVENIA.Math;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
	internal class NonSteeringSingleWheelDrivenAnglesViewModel : AxleAnglesBaseViewModel, IParallellAxle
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
		/// Each Max editor receives its Min as SisterAngle; no link is set from Min back to Max.
		/// </summary>
		public NonSteeringSingleWheelDrivenAnglesViewModel()
		{
			OutOfSquareMax.SisterAngle = OutOfSquareMin;
			ParallellismMax.SisterAngle = ParallellismMin;
		}

		protected override void SetAxleTypeAngleValues()
		{
			base.SetAxleTypeAngleValues();
			OutOfSquareMin.AngleValue = AxleType.OutOfSquareMin;
			OutOfSquareMax.AngleValue = AxleType.OutOfSquareMax;
			// Parallelism values are loaded only when the axle type is parallel. IsParallell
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
			// When no configuration service is present, the units stay as they were, which is
			// degrees from the initializers if never changed.
			if (ConfServ != null)
			{
				OutOfSquareMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
				OutOfSquareMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
				// A non-parallel type skips the parallelism pair, so its units stay unchanged.
				if (AxleType.IsParallel)
				{
					ParallellismMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
					ParallellismMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
				}
			}
		}

		/// <summary>
		/// Every assignment raises PropertyChanged, including one that repeats the current value.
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
