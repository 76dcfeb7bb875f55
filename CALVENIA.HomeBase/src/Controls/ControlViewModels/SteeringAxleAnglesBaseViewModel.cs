/*
 * Holds the limit pairs shared by all steering axles: caster, KPI, toe-out on turn and maximum
 * turn, each for the left and the right wheel. That makes eight Min/Max pairs, sixteen angles in
 * all. Each pair's Max is linked to its Min at construction. SetAxleTypeAngleValues copies all
 * sixteen limits from the current AxleType, and SetAxleTypeAngleUnits assigns one configured unit
 * per angle group. Both call the base implementation first, and the derived steering view models
 * call these methods before setting their own pairs, so each level builds on the one below.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    internal class SteeringAxleAnglesBaseViewModel : AxleAnglesBaseViewModel
    {
        /// <summary>
        /// Every Min angle starts in degrees and every Max angle in percent. These units only hold
        /// until SetAxleTypeAngleUnits finds a configuration service.
        /// </summary>
        public AngleViewModel CasterLeftMin { get; set; } = new AngleViewModel { AngleUnit = Math.AngleUnit.Degree, IsMin = true };
        public AngleViewModel CasterLeftMax { get; set; } = new AngleViewModel { AngleUnit = Math.AngleUnit.Percent, IsMin = false };

        public AngleViewModel KPILeftMin { get; set; } = new AngleViewModel { AngleUnit = Math.AngleUnit.Degree, IsMin = true };
        public AngleViewModel KPILeftMax { get; set; } = new AngleViewModel { AngleUnit = Math.AngleUnit.Percent, IsMin = false };

        public AngleViewModel TOOTLeftMin { get; set; } = new AngleViewModel { AngleUnit = Math.AngleUnit.Degree, IsMin = true };
        public AngleViewModel TOOTLeftMax { get; set; } = new AngleViewModel { AngleUnit = Math.AngleUnit.Percent, IsMin = false };

        public AngleViewModel MaxTurnLeftMin { get; set; } = new AngleViewModel { AngleUnit = Math.AngleUnit.Degree, IsMin = true };
        public AngleViewModel MaxTurnLeftMax { get; set; } = new AngleViewModel { AngleUnit = Math.AngleUnit.Percent, IsMin = false };

        public AngleViewModel CasterRightMin { get; set; } = new AngleViewModel { AngleUnit = Math.AngleUnit.Degree, IsMin = true };
        public AngleViewModel CasterRightMax { get; set; } = new AngleViewModel { AngleUnit = Math.AngleUnit.Percent, IsMin = false };

        public AngleViewModel KPIRightMin { get; set; } = new AngleViewModel { AngleUnit = Math.AngleUnit.Degree, IsMin = true };
        public AngleViewModel KPIRightMax { get; set; } = new AngleViewModel { AngleUnit = Math.AngleUnit.Percent, IsMin = false };

        public AngleViewModel TOOTRightMin { get; set; } = new AngleViewModel { AngleUnit = Math.AngleUnit.Degree, IsMin = true };
        public AngleViewModel TOOTRightMax { get; set; } = new AngleViewModel { AngleUnit = Math.AngleUnit.Percent, IsMin = false };

        public AngleViewModel MaxTurnRightMin { get; set; } = new AngleViewModel { AngleUnit = Math.AngleUnit.Degree, IsMin = true };
        public AngleViewModel MaxTurnRightMax { get; set; } = new AngleViewModel { AngleUnit = Math.AngleUnit.Percent, IsMin = false };

        /// <summary>
        /// Only the Max side of each pair gets a SisterAngle reference, pointing at the Min of the
        /// same quantity and wheel side.
        /// </summary>
        public SteeringAxleAnglesBaseViewModel() : base()
        {
            CasterLeftMax.SisterAngle = CasterLeftMin;
            KPILeftMax.SisterAngle = KPILeftMin;
            TOOTLeftMax.SisterAngle = TOOTLeftMin;
            MaxTurnLeftMax.SisterAngle = MaxTurnLeftMin;

            CasterRightMax.SisterAngle = CasterRightMin;
            KPIRightMax.SisterAngle = KPIRightMin;
            TOOTRightMax.SisterAngle = TOOTRightMin;
            MaxTurnRightMax.SisterAngle = MaxTurnRightMin;
        }

        protected override void SetAxleTypeAngleValues()
        {
            base.SetAxleTypeAngleValues();

            CasterLeftMax.AngleValue = AxleType.CasterLeftMax;
            CasterLeftMin.AngleValue = AxleType.CasterLeftMin;
            CasterRightMax.AngleValue = AxleType.CasterRightMax;
            CasterRightMin.AngleValue = AxleType.CasterRightMin;

            KPILeftMax.AngleValue = AxleType.KPILeftMax;
            KPILeftMin.AngleValue = AxleType.KPILeftMin;
            KPIRightMax.AngleValue = AxleType.KPIRightMax;
            KPIRightMin.AngleValue = AxleType.KPIRightMin;

            // The toe-out-on-turn limits come from the axle type's TOOT...20 fields.
            TOOTLeftMax.AngleValue = AxleType.TOOTLeft20Max;
            TOOTLeftMin.AngleValue = AxleType.TOOTLeft20Min;
            TOOTRightMax.AngleValue = AxleType.TOOTRight20Max;
            TOOTRightMin.AngleValue = AxleType.TOOTRight20Min;

            MaxTurnLeftMax.AngleValue = AxleType.MaxTurnLeftMax;
            MaxTurnLeftMin.AngleValue = AxleType.MaxTurnLeftMin;
            MaxTurnRightMax.AngleValue = AxleType.MaxTurnRightMax;
            MaxTurnRightMin.AngleValue = AxleType.MaxTurnRightMin;
        }

        /// <summary>
        /// Caster, KPI, toe-out on turn and maximum turn each use their own configured unit. Left
        /// and right, and Min and Max, always share the unit of their group.
        /// </summary>
        protected override void SetAxleTypeAngleUnits()
        {
            base.SetAxleTypeAngleUnits();
            if (ConfServ != null)
            {
                CasterLeftMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitCaster;
                CasterLeftMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitCaster;
                CasterRightMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitCaster;
                CasterRightMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitCaster;

                KPILeftMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitKPI;
                KPILeftMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitKPI;
                KPIRightMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitKPI;
                KPIRightMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitKPI;

                TOOTLeftMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOEOutOnTurn;
                TOOTLeftMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOEOutOnTurn;
                TOOTRightMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOEOutOnTurn;
                TOOTRightMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOEOutOnTurn;

                MaxTurnLeftMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitMaxWheelTurn;
                MaxTurnLeftMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitMaxWheelTurn;
                MaxTurnRightMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitMaxWheelTurn;
                MaxTurnRightMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitMaxWheelTurn;
            }
        }
    }
}
