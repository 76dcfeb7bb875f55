/*
 * Holds the out-of-square and parallelism limit pairs for a non-steering axle, on top of the
 * values kept by the axle base class. Both methods first call the base implementation and then
 * copy limits and display units from the current AxleType and configuration. Parallelism values
 * and units are only touched when the axle type is parallel, and IsParallell reports which case
 * applied.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    internal class NonSteeringAnglesViewModel : AxleAnglesBaseViewModel, IParallellAxle
    {
        private bool _isParallell = false;

        /// <summary>
        /// Each pair starts in degrees until SetAxleTypeAngleUnits applies the configured toe unit.
        /// </summary>
        public AngleViewModel OutOfSquareMin { get; set; } = new AngleViewModel { AngleUnit = CALVENIA.Math.AngleUnit.Degree, IsMin = true };
        public AngleViewModel OutOfSquareMax { get; set; } = new AngleViewModel { AngleUnit = CALVENIA.Math.AngleUnit.Degree, IsMin = false };

        public AngleViewModel ParallellismMin { get; set; } = new AngleViewModel { AngleUnit = CALVENIA.Math.AngleUnit.Degree, IsMin = true };
        public AngleViewModel ParallellismMax { get; set; } = new AngleViewModel { AngleUnit = CALVENIA.Math.AngleUnit.Degree, IsMin = false };
        
        /// <summary>
        /// Each Max angle is linked to its Min partner through SisterAngle.
        /// </summary>
        public NonSteeringAnglesViewModel() : base()
        {
            OutOfSquareMax.SisterAngle = OutOfSquareMin;

            ParallellismMax.SisterAngle = ParallellismMin;
        }

        protected override void SetAxleTypeAngleValues()
        {
            base.SetAxleTypeAngleValues();

            OutOfSquareMin.AngleValue = AxleType.OutOfSquareMin;
            OutOfSquareMax.AngleValue = AxleType.OutOfSquareMax;

            // A non-parallel axle type leaves the parallelism values as they were, and sets
            // IsParallell back to false.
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

        /// <summary>
        /// Without a configuration service, every angle keeps the degree unit it was created with.
        /// A non-parallel axle type also leaves the parallelism units unchanged.
        /// </summary>
        protected override void SetAxleTypeAngleUnits()
        {
            base.SetAxleTypeAngleUnits();
            if (ConfServ != null)
            {
                OutOfSquareMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
                OutOfSquareMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;

                if (AxleType.IsParallel)
                {
                    ParallellismMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
                    ParallellismMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
                }
            }
        }

        public bool IsParallell
        {
            get
            {
                return _isParallell;
            }
            // Unlike EditRegNo elsewhere, this setter raises the change notification even when the
            // value is unchanged.
            set
            {
                _isParallell = value; OnPropertyChanged(nameof(IsParallell));

            }
        }
    }
}
