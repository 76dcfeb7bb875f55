/*
 * Holds an angle typed as text in one of several units, stores it as Radians, and rewrites the
 * text when the unit changes. The AngleUnit setter first converts the text into Radians using the
 * old unit. It then switches the unit and redisplays the value through DisplayAngleValue. The
 * FirstUnit setter stores new text and checks its signs and input before it refreshes Radians and
 * the sister-angle check.
 */
using CALVENIA.HomeBase.Services;
using CALVENIA.Math;
using CALVENIA.WPFUtilities;
using System;
using System.Collections;
using System.Collections.Generic;
using CALVENIA.HomeBase.Interfaces;


namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    internal partial class AngleViewModel : ViewModelBase
    {
        #region Fields
        double _currentAngleValue;
        bool _angleHasErrors;

        AngleUnit _angleUnit = AngleUnit.DecimalDegrees;

        IEnumerable<string> _errors;

        AngleViewModel _sisterAngle;

        /// <summary>
        /// Starts at -100 as a marker for no angle yet; every display branch treats any Radians at
        /// or below -50 as empty.
        /// </summary>
        double _radians = -100;
        #endregion

        #region Properties

        #region First Unit and Second Unit are for angle units dd:mmss and DMS

        string _firstUnit = String.Empty;
        string _secondUnit = String.Empty;

        bool? _isMin = null;


        #endregion

        /// <summary>
        /// The angle unit that the user is using to provide the angle
        /// </summary>
        public AngleUnit AngleUnit
        {
            get
            {
                return _angleUnit;
            }
            set
            {
                if (_angleUnit != value)
                {
                    // This must run before _angleUnit changes, because the conversion reads the
                    // text with the unit it was entered in; swapping the order would misread the
                    // old text.
                    Radians = CurrentAngleValueAndUnitToRadians();
                    ClearErrors();
                    _angleUnit = value;
                    DisplayAngleValue(value);
                    OnPropertyChanged();
                }
            }
        }

        private void DisplayAngleValue(AngleUnit value)
        {
            switch (value)
            {
                case AngleUnit.DMS:
                    // Degrees are rounded to 4 places, and the fractional part becomes minutes:
                    // 30.5° gives "30" and "30".
                    if (Radians > -50)
                    {
                        double first = System.Math.Round(
                            Radians * 180 / System.Math.PI, 4, MidpointRounding.AwayFromZero);
                        double second = first - (int)first;
                        second *= 60;
                        // If the minutes would round up toward 60, the degree is carried instead:
                        // 30.99° gives 59.4 minutes, so the display becomes "31" and "0".
                        if (second > 59)
                        {
                            first = (int)first + 1;
                            second = 0;
                        }
                        int intFirst = (int)first;
                        FirstUnit = intFirst.ToString("d");
                        SecondUnit = second.ToString("f0");
                        // For a negative angle under one degree, the int cast drops the sign:
                        // -0.5° gives "0" and "-30". Here the sign moves onto FirstUnit, giving
                        // "-0" and "30"; if FirstUnit already has a sign, the minus on the minutes
                        // is simply removed.
                        if (SecondUnit.StartsWith("-"))
                        {
                            if (!FirstUnit.StartsWith("-"))
                            {
                                FirstUnit = "-" + FirstUnit;
                                SecondUnit = SecondUnit.Remove(0, 1);
                            }
                            else
                            {
                                SecondUnit = SecondUnit.Remove(0, 1);
                            }
                        }
                    }
                    else
                    {
                        FirstUnit = string.Empty;
                        SecondUnit = string.Empty;
                    }
                    break;
                case AngleUnit.DecimalDegrees:
                    if (Radians > -50)
                    {
                        double dd = System.Math.Round(
                            Radians * 180 / System.Math.PI, 8);
                        // Rounded to 8 places but shown with 2 decimals, so 12.3456° displays as
                        // "12.35".
                        FirstUnit = dd.ToString("f2");
                    }
                    break;
                case AngleUnit.DecimalPercent:
                    if (Radians > -50)
                    {
                        double dp = System.Math.Round(
                            Angle.FromRadians(Radians).MillimetersPerMeter, 8,
                                MidpointRounding.AwayFromZero);
                        FirstUnit = dp.ToString("f1");
                    }
                    break;
                case AngleUnit.DecimalROW:
                    if (Radians > -50)
                    {
                        // Radians are multiplied by 1000 and divided by 25.4 before being
                        // formatted as a fraction ratio.
                        double dr = System.Math.Round(
                            Radians * 1000, 8, MidpointRounding.AwayFromZero) / 25.4;
                        FirstUnit = ToNearestFractionRatio(dr);
                    }
                    break;
                // These three units leave FirstUnit and SecondUnit as they were.
                case AngleUnit.Dwayne:
                    break;

                case AngleUnit.Percent:
                    break;

                case AngleUnit.Radians:
                    break;
                case AngleUnit.NearestFractionRatio:
                    if (Radians > -50)
                    {
                        double nf = System.Math.Round(
                                            Radians * 180 / System.Math.PI, 8);
                        // This unit formats degrees, not radians, as a fraction ratio.
                        FirstUnit = ToNearestFractionRatio(nf);
                    }
                    break;
            }
        }

        /// <summary>
        /// The first unit is based on the angle unit. The first unit is
        /// usually the chief unit for the angle unit.
        /// </summary>
        public string FirstUnit
        {
            get { return _firstUnit; }
            set
            {
                if (_firstUnit != value)
                {
                    _firstUnit = value;
                    // Radians is updated only when both checks pass, so invalid text keeps the
                    // last good value.
                    if (ValidateSigns())
                    {
                        if (ValidateFirstUnitInput(_firstUnit.Trim()))
                        {

                            Radians = CurrentAngleValueAndUnitToRadians();

                            #region Validate Sister Angle (dd:mmss and DMS)
                            ValidateSisterAngle(_firstUnit);
                            #endregion
                        }
                    }

                    // Raised even when validation fails, so the binding still shows the typed
                    // text.
                    OnPropertyChanged();
                }
            }
        }
        #endregion
    }
}
