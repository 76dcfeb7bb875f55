/*
 * Carries one inclinometer calibration step as a sequence index from 0 to 3 through named
 * factories. IsValid tells whether the page should be switched; among the factory values it is
 * false only for NotSet's 0.
 */
using CALVENIA.WPFUtilities.Annotations;

namespace CALVENIA.CamAligner.HtmlContainerUtils.InclinometerFieldCalibration
{
    public class InclinometerCalibrationHtmlAction

    {
        public bool IsValid { get; }

        public int SequenceIndex { get; }

        /// <summary>
        /// The range attribute checks nothing at run time; IsValid applies the 1-to-4 test itself.
        /// </summary>
        private InclinometerCalibrationHtmlAction([ValueRange(minValue: 0, maxValue: 4)]int index)
        {
            SequenceIndex = index;
            IsValid = index > 0 && index <= 4;
        }

        public static InclinometerCalibrationHtmlAction NotSet()
        {
            return new InclinometerCalibrationHtmlAction(0);
        }

        public static InclinometerCalibrationHtmlAction AimCameraUp()
        {
            return new InclinometerCalibrationHtmlAction(1);
        }

        public static InclinometerCalibrationHtmlAction AimCameraDown()
        {
            return new InclinometerCalibrationHtmlAction(2);
        }

        public static InclinometerCalibrationHtmlAction AimCameraHorizontally()
        {
            return new InclinometerCalibrationHtmlAction(3);
        }
    }
}
