/*
 * Holds the angle limits edited for a tag axle: out-of-square, parallelism and twin-steer ranges,
 * each a minimum and maximum AngleViewModel, plus a parallel flag, on top of the steering-axle
 * base view model. The constructor links each maximum to its minimum through SisterAngle.
 * SetAxleTypeAngleValues copies the limits and the parallel flag from AxleType after the base sets
 * its own values, and SetAxleTypeAngleUnits then switches units to the configured toe unit.
 */
using CALVENIA.HomeBase.Controls.ControlInterfaces;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;
using System;
using System.Windows;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    internal class TagAxleAnglesViewModel : SteeringAxleAnglesBaseViewModel, IParallellAxle
    {
        private bool _isParallell = false;
        /// <summary>
        /// Units start as Pro, with TwinsteerMax as Degree, and stay so until SetAxleTypeAngleUnits
        /// finds a configuration service.
        /// </summary>
        public AngleViewModel OutOfSquareMin { get; set; } = new AngleViewModel()
        {
            AngleUnit = CALVENIA.Math.AngleUnit.Pro,
            IsMin = true
        };
        public AngleViewModel OutOfSquareMax { get; set; } = new AngleViewModel()
        {
            AngleUnit = CALVENIA.Math.AngleUnit.Pro,
            IsMin = false
        };
        public AngleViewModel ParallellismMin { get; set; } = new AngleViewModel()
        {
            AngleUnit = CALVENIA.Math.AngleUnit.Pro,
            IsMin = true
        };
        public AngleViewModel ParallellismMax { get; set; } = new AngleViewModel()
        {
            AngleUnit = CALVENIA.Math.AngleUnit.Pro,
            IsMin = false
        };
        public AngleViewModel TwinsteerMin { get; set; } = new AngleViewModel()
        {
            AngleUnit = CALVENIA.Math.AngleUnit.Pro,
            IsMin = true
        };
        public AngleViewModel TwinsteerMax { get; set; } = new AngleViewModel()
        {
            AngleUnit = CALVENIA.Math.AngleUnit.Degree,
            IsMin = false
        };

        public bool IsParallell
        {
            get => _isParallell;
            set
            {
                _isParallell = value;
                OnPropertyChanged("IsParallell");
            }
        }

        public TagAxleAnglesViewModel()
        {
            // Each maximum is given its minimum as sister; the minimums get no link back.
            OutOfSquareMax.SisterAngle = OutOfSquareMin;
            ParallellismMax.SisterAngle = ParallellismMin;
            TwinsteerMax.SisterAngle = TwinsteerMin;
        }

        protected override void SetAxleTypeAngleValues()
        {
            base.SetAxleTypeAngleValues();
            OutOfSquareMin.AngleValue = AxleType.OutOfSquareMin;
            OutOfSquareMax.AngleValue = AxleType.OutOfSquareMax;
            // The parallelism limits are loaded for every axle type, and IsParallell follows the
            // axle type.
            ParallellismMin.AngleValue = AxleType.ParallelismMin;
            ParallellismMax.AngleValue = AxleType.ParallelismMax;
            // Raises a change notification on every load, even when the value is the same.
            IsParallell = AxleType.IsParallel;
            TwinsteerMax.AngleValue = AxleType.TwinSteerMax;
            TwinsteerMin.AngleValue = AxleType.TwinSteerMin;
        }
        protected override void SetAxleTypeAngleUnits()
        {
            base.SetAxleTypeAngleUnits();
            // Without a configuration service the method stops after the base call, leaving all
            // six units at their initial values.
            if (ConfServ == null) return;
            OutOfSquareMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
            OutOfSquareMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
            // Parallelism units switch only for parallel axles; otherwise they keep their current
            // unit, Pro at first.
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
