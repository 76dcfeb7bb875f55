/*
 * Shows one axle's toe and camber limits as six AngleViewModel instances, each a minimum or a
 * maximum, and keeps them in step with an AxleType. Assigning a non-null AxleType first sets the
 * angle units from the configuration service, then copies the six limits into the angle values,
 * then takes the axle number from it. AxleNumber writes back into the AxleType, so number edits
 * reach the data object directly. The two loading methods are virtual, so a subclass can change
 * which values or units are loaded.
 */
using System;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.cs;
using CALVENIA.Math;
using CALVENIA.WPFUtilities;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    internal class AxleAnglesBaseViewModel : ViewModelBase
    {

        #region Fields

        #region axleType

        private AxleType _axleType;

        public dynamic Language => LanguageService.Translate;

        /// <summary>
        /// Resolved once when the instance is built; Language reads its translations through it.
        /// </summary>
        private ILanguageService LanguageService = ServiceManager.Services.Service<ILanguageService>();

        protected IConfigurationService ConfServ;

        /// <summary>
        /// All six angles start in degrees, and they stay in degrees if no configuration service is
        /// found.
        /// </summary>
        public AngleViewModel ToeMin { get; set; } = new AngleViewModel()
        {
            AngleUnit = CALVENIA.Math.AngleUnit.Degrees,
            IsMin = true
        };

        public AngleViewModel ToeMax { get; set; } = new AngleViewModel()
        {
            AngleUnit = CALVENIA.Math.AngleUnit.Degrees,
            IsMin = false
        };

        public AngleViewModel CamberLeftMin { get; set; } = new AngleViewModel()
        {
            AngleUnit = CALVENIA.Math.AngleUnit.Degrees,
            IsMin = true
        };

        public AngleViewModel CamberLeftMax { get; set; } = new AngleViewModel()
        {
            AngleUnit = CALVENIA.Math.AngleUnit.Degrees,
            IsMin = false
        };

        public AngleViewModel CamberRightMin { get; set; } = new AngleViewModel()
        {
            AngleUnit = CALVENIA.Math.AngleUnit.Degrees,
            IsMin = true
        };

        public AngleViewModel CamberRightMax { get; set; } = new AngleViewModel()
        {
            AngleUnit = CALVENIA.Math.AngleUnit.Degrees,
            IsMin = false
        };

        private int _axleNumber;


        #endregion axleType

        #endregion //Fields

        #region Constructors

        public AxleAnglesBaseViewModel()
        {

            //Make a mapping of each AngleViewModel property to another one. 
            ToeMin.SisterAngle = ToeMax;
            // Right camber is linked from its maximum to its minimum, the other way round from the
            // toe and left camber pairs.
            CamberLeftMin.SisterAngle = CamberLeftMax;
            CamberRightMax.SisterAngle = CamberRightMin;

        }

        #endregion //Constructors

        #region Properties

        #region AxleType

        public AxleType AxleType
        {
            get => _axleType;
            set
            {
                _axleType = value;

                // A null assignment clears the field but leaves the six angles and the axle number
                // at their last values.
                if (_axleType != null)
                {
                    SetAxleTypeAngleUnits();
                    SetAxleTypeAngleValues();
                    AxleNumber = _axleType.AxleNo;
                }

            }
        }

        protected virtual void SetAxleTypeAngleValues()
        {
            ToeMax.AngleValue = _axleType.TotalToeMax;
            ToeMin.AngleValue = _axleType.TotalToeMin;
            CamberLeftMax.AngleValue = _axleType.CamberLeftMax;
            CamberLeftMin.AngleValue = _axleType.CamberLeftMin;
            CamberRightMax.AngleValue = _axleType.CamberRightMax;
            CamberRightMin.AngleValue = _axleType.CamberRightMin;

        }

        /// <summary>
        /// The service is looked up again on each call and kept in ConfServ for subclasses; both
        /// toe angles take UnitTOE and all four camber angles take UnitCamber.
        /// </summary>
        protected virtual void SetAxleTypeAngleUnits()
        {
            ConfServ = ServiceManager.Services.Service<IConfigurationService>();

            if (ConfServ != null)
            {
                ToeMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
                ToeMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitTOE;
                CamberLeftMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitCamber;
                CamberLeftMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitCamber;
                CamberRightMax.AngleUnit = ConfServ.HomeBaseConfiguration.UnitCamber;
                CamberRightMin.AngleUnit = ConfServ.HomeBaseConfiguration.UnitCamber;
            }
        }


        #endregion //AxleType

        #region AxleNumber

        public int AxleNumber
        {
            get => _axleNumber;
            set
            {
                // Only a real change is stored and announced, so loading an axle whose AxleNo
                // equals the current number, for example 0 on a fresh instance, raises no
                // notification.
                if (_axleNumber != value)
                {
                    _axleNumber = value;
                    // Needs an AxleType to be assigned first, since the number is written straight
                    // into it.
                    _axleType.AxleNo = _axleNumber;
                    OnPropertyChanged("AxleNumber");
                }
            }
        }

        #endregion //AxleNumber


        #endregion //Properties

    }
}
