/*
 * Validates the minutes part of an angle entry, and only for degrees-and-minutes input. It first
 * clears every error and re-runs the degrees check. It then parses the minutes and range-checks
 * them, adding or removing errors. The result is true when no error of any property remains.
 */
using CALVENIA.Utilities;
using CALVENIA.WPFUtilities;
using System.Windows;
using CALVENIA.Math;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    /// <seealso cref="CALVENIA.WPFUtilities.ViewModelBase" />
    internal partial class AngleViewModel : ViewModelBase
    {
        private bool ValidateSecondUnitInput(string secondUnit)
        {
            ClearErrors();
            // The degrees are checked again, so an error in them is not lost by the clearing.
            ValidateFirstUnitInput(_firstUnit.Trim());

            switch (AngleUnit)
            {
                case AngleUnit.DegreesAndMinutes:
                    // Empty minutes count as valid, so every SecondUnit error is removed and no
                    // value is filled in.
                    if (string.IsNullOrWhiteSpace(secondUnit))
                    {
                        foreach (CustomErrorType value in GetErrors("SecondUnit"))
                        {
                            RemoveError("SecondUnit", value.ErrorMessage);
                        }
                    }
                    else
                    {
                        // The number is read from the SecondUnit property, while emptiness above
                        // was judged on the argument.
                        if (double.TryParse(SecondUnit, out var parsedValue))
                        {
                            RemoveError("SecondUnit", Language.ValidationError_MinuteNotValid);
                            RemoveError("FirstUnit", Language.ValidationError_MinMoreThanMax);
                            // Allowed minutes run from -59 to 59 inclusive, and fractions count.
                            // For example, 59.5 or 60 adds MinuteMoreThan, and -60 adds
                            // MinuteLessThan. Each bound is handled on its own, so a value holds
                            // at most one of these two errors.
                            if (parsedValue > 59)
                            {
                                AddError("SecondUnit", Language.ValidationError_MinuteMoreThan);
                            }
                            else
                            {
                                RemoveError("SecondUnit", Language.ValidationError_MinuteMoreThan);
                            }

                            if (parsedValue < -59)
                            {
                                AddError("SecondUnit", Language.ValidationError_MinuteLessThan);
                            }
                            else
                            {
                                RemoveError("SecondUnit", Language.ValidationError_MinuteLessThan);
                            }

                            // Minutes given without degrees make the degrees "0", so minutes "30"
                            // with empty degrees read as 0 degrees 30 minutes.
                            if (string.IsNullOrWhiteSpace(_firstUnit))
                            {
                                FirstUnit = "0";
                            }
                        }
                        else
                        {
                            AddError("SecondUnit", Language.ValidationError_MinuteNotValid);
                        }
                    }
                    break;
                // The other units have no minutes part, so only the degrees check above applies to
                // them.
                case AngleUnit.Quarters:
                    break;
                case AngleUnit.Degrees:
                    break;
                case AngleUnit.DecimalMilliradians:
                    break;
                case AngleUnit.NATOMils:
                    break;
                case AngleUnit.ArchitecturalMils:
                    break;
                default:
                    break;
            }

            // The result reflects the degrees errors too, not just the minutes errors.
            return !HasErrors;
        }
    }
}
