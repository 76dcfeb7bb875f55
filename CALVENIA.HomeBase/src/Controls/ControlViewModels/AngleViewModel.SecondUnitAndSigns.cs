/*
 * Handles the second component of an angle entry and checks that it agrees in sign with the first
 * component. Setting SecondUnit stores the text, runs the sign check, then validates the input.
 * Radians is recomputed only when both checks pass. Sign errors are recorded against FirstUnit.
 */
using CALVENIA.Utilities;
using CALVENIA.WPFUtilities;
using CALVENIA.Math;
using System;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    partial class AngleViewModel : ViewModelBase
    {
        public string SecondUnit { get 
            {
                return _secondUnit;
            }
            set
            {
                // The value is stored before ValidateSigns runs because that method reads
                // SecondUnit through the getter.
                _secondUnit = value;
                if (ValidateSigns())
                {
                    if (ValidateSecondUnitInput(_secondUnit))
                    {
                        // If either check fails, Radians keeps its previous value.
                        this.Radians = CurrentAngleValueAndUnitToRadians();
                        ValidateSisterAngle(this.FirstUnit);
                    }
                }
                // The change is raised even after a failed check, so the bound text still reflects
                // what was typed.
                OnPropertyChanged("SecondUnit");
            }
        }

        private bool ValidateSigns()
        {
            bool preValidationCheck = true;
            // Only DegreeMinuteSecond compares signs; every other unit leaves preValidationCheck
            // true.
            switch (this.AngleUnit)
            {
                case AngleUnit.DegreeMinuteSecond:
                    {
                        // The check runs only when both parts parse as numbers; otherwise the
                        // method returns true and any earlier sign error stays.
                        if (
                           double.TryParse(this.FirstUnit, out double firstUnit) &&
                           double.TryParse(this.SecondUnit, out double secondUnit) &&
                           !string.IsNullOrWhiteSpace(this.FirstUnit) &&
                           !string.IsNullOrWhiteSpace(this.SecondUnit)
                           )
                        {
                            // For example, FirstUnit "-10" with SecondUnit "+30" fails, while
                            // "-10" with "30" passes because an unsigned part is not treated as
                            // conflicting.
                            if (this.FirstUnit.StartsWith("-"))
                            {
                                if (this.SecondUnit.StartsWith("+"))
                                {
                                    this.AddError("FirstUnit", Language.ValidationError_DegreeMinutePositiveNegative);
                                    return false;
                                }
                            }
                            if (this.SecondUnit.StartsWith("-"))
                            {
                                if (this.FirstUnit.StartsWith("+"))
                                {
                                    this.AddError("FirstUnit", Language.ValidationError_DegreeMinutePositiveNegative);
                                    return false;
                                }
                            }
                            // The error is cleared only after both parts have parsed with no
                            // explicit sign conflict.
                            this.RemoveError("FirstUnit", Language.ValidationError_DegreeMinutePositiveNegative);
                        }
                        break;
                    }
                case AngleUnit.MilithOfDegrees:
                    break;
                case AngleUnit.SexodecimalAngle:
                    break;
                case AngleUnit.Percent:
                    break;
                case AngleUnit.Grad:
                    break;
                case AngleUnit.Radian:
                    break;
                default:
                    break;
            }
            return preValidationCheck;
        }
    }
}
