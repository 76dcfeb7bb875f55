/*
 * Range checks for alignment measurements return true when a value is acceptable, and a modal
 * Yes/No warning lets the user decide whether to go on when one is not; the checks share no state.
 */
namespace CALVENIA.itrack2
{
    using System;
    using System.Windows;
    using System.Windows.Media;
    using Math = System.Math;
    using CALVENIA.WPFUtilities;

    public class SanityCheck
    {
        /// <summary>
        /// Checks that the camber lies within the accepted range.
        /// </summary>
        /// <param name="camber">
        /// The camber value to check.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool CheckSanityCamber(double camber)
        {
            // Both bounds are exclusive, so a camber of exactly plus or minus 349.06585693359375
            // still passes.
            if (camber > 349.06585693359375 || camber < -349.06585693359375)
            {
                return false;
            }

            return true;
        }

        public static bool CheckSanityToe(double toe)
        {
            // Accepts -50 through 50 inclusive: 50 passes and 50.1 fails.
            if (toe > 50 || toe < -50)
            {
                return false;
            }

            return true;
        }

        public static bool CheckSanityOffset(double offsetBefore, double offsetAfter)
        {
            // Compares the two readings with each other, not with a fixed range: 10 and 110 differ
            // by exactly 100 and pass, while 10 and 111 fail.
            if (Math.Abs(offsetBefore - offsetAfter) > 100)
            {
                return false;
            }

            return true;
        }

        public static bool CheckSanityDistance(double distanceLeftside, double distanceRightSide)
        {
            // Uses >= unlike the other checks, so a difference of exactly 0.25, such as 1.0
            // against 1.25, already fails.
            if (Math.Abs(distanceLeftside - distanceRightSide) >= 0.25)
            {
                return false;
            }

            return true;
        }

        public static bool ShowValueOutOfBoundsMessage(Visual visual)
        {
            var language = Global.LanguageService.Translate;
            WPFUtilities.MessageBox messageBox = new WPFUtilities.MessageBox(
                (string)language.Warning,
                (object)language.PromptValuesOutOfBounds,
                (string)language.Yes,
                (string)language.No);
            // The owner handle comes from the given visual; the call blocks until the user
            // answers, and any answer other than Yes returns false.
            messageBox.ShowModalDialog(messageBox.GetHandle(visual));
            return messageBox.Result == MessageBoxResult.Yes;
        }
    }
}
