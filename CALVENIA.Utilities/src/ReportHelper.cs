using System;
using System.Globalization;
using System.IO;
using System.Text;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.Utilities
{
    /// <summary>
    /// Provides helper methods for use in the reports.
    /// </summary>
    public class ReportHelper
    {
        /// <summary>
        /// Reads the file to a byte array. This can be stored to the database.
        /// </summary>
        /// <param name="path">The full path to the file that will be returned as byte[]</param>
        /// <returns>A byte array of the file</returns>
        public byte[] FilePathToArray(string path)
        {
            // A missing file yields an empty array rather than null, so callers can store the
            // result without a null check.
            var file = new byte[0];
            // If file does not exist, return
            if (!File.Exists(path))
            {
                return file;
            }

            // FileShare.Read lets other readers keep the file open while it is copied.
            using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                file = new byte[fs.Length];
                // A single Read is assumed to fill the buffer, and the cast to int limits this to
                // files under 2 GB.
                fs.Read(file, 0, (int)fs.Length);
                fs.Close();
                fs.Dispose();
            }

            return file;
        }

        /// <summary>
        /// Converts the <see cref="CultureInfo"/> Name to the font used (in the report).
        /// </summary>
        /// <param name="cultureName">The Culture Name to be used. Use "en-US", "ja-JP", "th", etc.</param>
        /// <returns>The default font for the <see cref="CultureInfo"/> Name parameter.</returns>
        public static String CultureToReportFont(String cultureName)
        {
            // Set Translations
            switch (cultureName)
            {
                // Japanese and Simplified Chinese share one font, and the match is exact, so a
                // name such as "ja" or "zh-TW" falls through to the default.
                case "ja-JP":
                case "zh-CN":
                    return "SimSun";
                case "th":
                    return "Leelawadee";
                default:
                    return "Segoe UI";
            }
        }

        /// <summary>
        /// Method to read and translate the given <see cref="OrderDetail"/> methods to the given <see cref="Language"/>.
        /// </summary>
        /// <param name="orderDetails">The <see cref="OrderDetail"/> containing the methods and options to be translated.</param>
        /// <param name="language">The <see cref="Language"/> that these methods should be translated into.</param>
        /// <returns>The translated string version of all the <see cref="OrderDetail"/> methods.</returns>
        public static String MethodTranslation(OrderDetail orderDetails, dynamic language)
        {
            // A null order gives an empty string, so the report field is left blank instead of
            // failing.
            if (orderDetails == null)
            {
                return "";
            }
            var methodBuilder = new StringBuilder();

            // The plugin title is always the first line, before any translated option.
            methodBuilder.AppendLine(orderDetails.PluginTitle);

            // Determine Steerbox Type
            if (orderDetails.SinglesidedSteerbox)
            {
                // Every translated text is looked up at run time on the dynamic language object,
                // so a missing member fails only when that line runs.
                methodBuilder.AppendLine(language.CA_Setup_Tab_Control_Tab_SteerboxType_RadioButton_Singlesided);
            }
            else // Double Sided
            {
                methodBuilder.AppendLine(language.CA_Setup_Tab_Control_Tab_SteerboxType_RadioButton_Doublesided);
            }


            //Determine Scale Options
            if (orderDetails.UseFixedScales)
            {
                methodBuilder.AppendLine(language.Label_FixedOrMobileScales);
            }

            if (orderDetails.UseCentreLineTool)
            {
                methodBuilder.AppendLine(language.Label_MeasureOffset);
            }

            // Find Mobile Scale Options
            if (orderDetails.UseScalesOnVehicle)
            {
                methodBuilder.AppendLine(language.Checkbox_ScalesAreMountedOnVehicle);
            }

            if (orderDetails.UseTrailerBar)
            {
                methodBuilder.AppendLine(language.Label_UseTrailerBar);
            }

            // Full and semi trailer towbar options print the same label, so both set gives that
            // label twice.
            if (orderDetails.UseTowbarToolFullTrailer)
            {
                methodBuilder.AppendLine(language.Label_UseTowbarTool);
            }

            if (orderDetails.UseTowbarToolSemiTrailer)
            {
                methodBuilder.AppendLine(language.Label_UseTowbarTool);
            }

            if (orderDetails.ScalesIsReverse)
            {
                methodBuilder.AppendLine(language.Checkbox_ScalesAreReversed);
            }

            //Find Reference
            switch (orderDetails.ReferenceType)
            {
                // A reference type of None adds no line, and any value not listed here is skipped
                // as well.
                case ReferenceType.None:
                    break;
                case ReferenceType.Vehicle:
                    methodBuilder.AppendLine(language.CA_Setup_Tab_Control_Tab_Reference + ": " + language.CA_ChooseVehicle_ComboBox_Control_ReferenceType_item_0);
                    break;
                case ReferenceType.Parking:
                    methodBuilder.AppendLine(language.CA_Setup_Tab_Control_Tab_Reference + ": " + language.CA_ChooseVehicle_ComboBox_Control_ReferenceType_item_1);
                    break;
                case ReferenceType.Geometric:
                    methodBuilder.AppendLine(language.CA_Setup_Tab_Control_Tab_Reference + ": " + language.Label_Geometric);
                    break;
            }

            // TrimEnd drops only the trailing newline from the last AppendLine, so the result has
            // no empty final line. With no options set, only the plugin title remains.
            return methodBuilder.ToString().TrimEnd(Environment.NewLine.ToCharArray());
        }
    }
}
