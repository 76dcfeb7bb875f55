/*
 * Finds the firmware file in a folder under the working directory and parses three-part version
 * numbers. It reports whether that file's version is strictly newer than a given one. Initialize
 * must run first, because it caches the file version that FWUpToDate compares against.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace CALVENIA.HomeBase.Services.TreadReader
{
    public static class TreadReaderUtils
    {
        /// <summary>
        /// Stays null until Initialize runs.
        /// </summary>
        private static int[] _fileFirmwareVersion;

        public static void Initialize()
        {
            _fileFirmwareVersion = ConvertFWStringIntoInt(GetFWFileName());
        }

        public static bool FWUpToDate(string firmwareVersion)
        {
            // A null or empty version gives false without any parsing.
            if (!string.IsNullOrEmpty(firmwareVersion))
            {
                return CompareFW(_fileFirmwareVersion, ConvertFWStringIntoInt(firmwareVersion));
            }
            else return false;
        }

        public static string GetFWFileName()
        {
            string FWFileFolderPath = GetFWFileFolder();
            string[] files = Directory.GetFiles(FWFileFolderPath);
            // Only the first file returned is used, and an empty folder throws.
            string FileName = Path.GetFileName(files[0]);

            return FileName;
        }

        public static byte[] GetFWFileInBytes()
        {
            string FWFileFolderPath = GetFWFileFolder();
            string[] files = Directory.GetFiles(FWFileFolderPath);
            byte[] file = File.ReadAllBytes(files[0]);

            return file;
        }

        private static int[] ConvertFWStringIntoInt(string FWString)
        {
            string pattern = @"[.,;|_-]";
            // Splits on any of the characters . , ; | _ or -, so "3.2.1.bin" gives {3,2,1}.
            string[] fileVersionList = Regex.Split(FWString, pattern);

            string firstPart = fileVersionList[0];
            // Only the first character is used as the major number, so "12.0.3" gives 1.
            int mainNumber = int.Parse(firstPart[0].ToString());
            int secondNumber = int.Parse(fileVersionList[1]);
            int thirdNumber = int.Parse(fileVersionList[2]);

            return new int[3] { mainNumber, secondNumber, thirdNumber };
        }

        private static bool CompareFW(int[] FileVersion, int[] FMVersion)
        {
            bool isFirstBigger = FileVersion[0] > FMVersion[0];
            bool isSecondBigger = FileVersion[1] > FMVersion[1];
            bool isThirdBigger = FileVersion[2] > FMVersion[2];
            bool isFirstEqual = FileVersion[0] == FMVersion[0];
            bool isSecondEqual = FileVersion[1] == FMVersion[1];

            // Compares major, then minor, then patch, so {1,4,12} against {1,4,9} gives true,
            // while equal versions give false.
            if (isFirstBigger) return true;
            else if (isFirstEqual && isSecondBigger) return true;
            else if (isFirstEqual && isSecondEqual && isThirdBigger) return true;
            else return false;
        }

        private static string GetFWFileFolder()
        {
            string workingDirectory = Directory.GetCurrentDirectory();

            // Resolves against the current working directory, not the executable's folder.
            return workingDirectory + "\\Services\\TreadReader\\Firmware";
        }
    }
}
