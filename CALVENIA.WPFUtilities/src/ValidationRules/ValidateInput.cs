/*
 * Parses a text entry as a whole number and returns a translated warning, or an empty string when
 * it parses and lies within 0 to 400 inclusive.
 */
using System.Windows.Controls;
using CALVENIA.LaserAMFrame.Translations;

namespace CALVENIA.WPFUtilities.ValidationRules
{
    public class ValidateInput
    {
        /// <summary>
        /// Defaults to 0; min and max only fill the warning text, not the range checks.
        /// </summary>
        private int min;
        private int max = 400;
        
        public string ValidatePermanentValue(string inputValue)
        {
            int valueCheck = 0;
            string returnValue = string.Empty;

            if (int.TryParse(inputValue, out valueCheck))
            {
                if (valueCheck < 0)
                {
                    returnValue = string.Format(Strings.WarningValueMin, min);
                }

                // For example, -5 gets the minimum warning, 401 the maximum, and 400 passes.
                if (valueCheck > 400)
                {
                    returnValue = string.Format(Strings.WarningValueMax, max);
                }
            }
            else
            {
                returnValue = Strings.WarningValueInvalid;
            }

            return returnValue;
        }
    }

}
