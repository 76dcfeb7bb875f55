/*
 * Declares the limits exposed by an axle with parallelism, and implements them for a tag axle on
 * top of the steering-axle base view model, together with out-of-square and twin-steer limits.
 * Each limit is a min/max pair of AngleViewModel objects, and the constructor makes every Max's
 * SisterAngle its Min. SetAxleTypeAngleValues copies the limits from AxleType after the base has
 * loaded its own values. SetAxleTypeAngleUnits then switches the pairs to the configured toe unit.
 * Parallelism values and units are only applied when AxleType.IsParallel is true.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Services;
using CALVENIA.Math;
using CALVENIA.WPFUtilities;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    /// <summary>
    /// Identifies that the implementer has an axle which has parallellism.
    /// </summary>
    interface IParallellAxle
    {
        AngleViewModel OutOfSquareMin { get; set; }
        AngleViewModel OutOfSquareMax { get; set; }
        AngleViewModel ParallellismMin { get; set; }
        AngleViewModel ParallellismMax { get; set; }
        bool IsParallell { get; set; }
    }

    /// <summary>
    /// Tag Axle Angles Implementation of a steering axle.
    /// </summary>
    class TagAxleAnglesViewModel : SteeringAxleAnglesBaseViewModel, IParallellAxle
    {
        #region OutOfSquare
        public AngleViewModel OutOfSquareMin { get; set; } = new AngleViewModel()
        {
            AngleUnit = AngleUnit.Degrees,
            IsMin = true
        };
        public AngleViewModel OutOfSquareMax { get; set; } = new AngleViewModel()
        {
            AngleUnit = AngleUnit.Degrees,
            IsMin = false
        };
        #endregion OutOfSquare

        #region Parallellism
        bool _isParallell = false;
        /// <summary>
        /// Identifies whether the tag axle is parallell or not.
        /// </summary>
        public bool IsParallell
        {
            get { return _isParallell; }
            set
            {
                _isParallell = value;
                OnPropertyChanged(nameof(IsParallell));
            }
        }

        public AngleViewModel ParallellismMin { get; set; } = new AngleViewModel()
        {
            AngleUnit = AngleUnit.Degrees,
            IsMin = true
        };
        public AngleViewModel ParallellismMax { get; set; } = new AngleViewModel()
        {
            AngleUnit = AngleUnit.Degrees,
            IsMin = false
        };
        #endregion Parallellism

        #region TwinSteer
        /// <summary>
        /// These starting units, including Minutes on TwinsteerMax, last only until
        /// SetAxleTypeAngleUnits runs with a configuration service present.
        /// </summary>
        public AngleViewModel TwinsteerMin { get; set; } = new AngleViewModel()
        {
            AngleUnit = AngleUnit.Degrees,
            IsMin = true
        };
        public AngleViewModel TwinsteerMax { get; set; } = new AngleViewModel()
        {
            AngleUnit = AngleUnit.Minutes,
            IsMin = false
        };
        #endregion TwinSteer

        /// <summary>
        /// Constructs the object. Links each Max angle to its Min angle.
        /// </summary>
        public TagAxleAnglesViewModel() : base()
        {
            OutOfSquareMax.SisterAngle = OutOfSquareMin;
            ParallellismMax.SisterAngle = ParallellismMin;
            TwinsteerMax.SisterAngle = TwinsteerMin;
        }

        protected override void SetAxleTypeAngleValues()
        {
            // Base values load first, so the tag-specific limits below are set after the steering
            // ones.
            base.SetAxleTypeAngleValues();

            #region OutOfSquare
            OutOfSquareMin.AngleValue = AxleType.OutOfSquareMin;
            OutOfSquareMax.AngleValue = AxleType.OutOfSquareMax;
            #endregion OutOfSquare

            #region Parallellism
            // Parallelism limits are loaded only for parallel axles. IsParallell is set back
            // to false for an axle without parallelism.
            if (AxleType.IsParallel)
            {
                ParallellismMin.AngleValue = AxleType.ParallelismMin;
                ParallellismMax.AngleValue = AxleType.ParallelismMax;
                IsParallell = true;
            }
            else
            {
                // Only the flag changes here; ParallellismMin and ParallellismMax keep the values
                // they already held.
                IsParallell = false;
            }
            #endregion Parallellism

            #region TwinSteer
            TwinsteerMax.AngleValue = AxleType.TwinSteerMax;
            TwinsteerMin.AngleValue = AxleType.TwinSteerMin;
            #endregion TwinSteer
        }

        protected override void SetAxleTypeAngleUnits()
        {
            base.SetAxleTypeAngleUnits();

            // Without a configuration service only the base units are applied, and every limit
            // here keeps its current unit.
            if (ConfServ == null) return;

            // Out-of-square, parallelism and twin-steer limits all take the toe unit from the
            // HomeBase configuration.
            OutOfSquareMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
            OutOfSquareMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;

            // As with the values, parallelism units are only updated for parallel axles; otherwise
            // the pair keeps its previous unit.
            if (AxleType.IsParallel)
            {
                ParallellismMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
                ParallellismMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
            }
            TwinsteerMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
            TwinsteerMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
        }
    }
}
