/*
 * Data carriers for device replies: a tread scan with depths, a result, image bytes and
 * misalignment and inflation flags; version details for unit, FPGA, NXP and Wi-Fi firmware and
 * hardware; and a calibration outcome tied to a request id.
 */
using System;
using System.Collections.Generic;

namespace CALVENIA.HomeBase.Interfaces
{
    public class ScanResponseMessage
    {
        public List<double> Depths { get; set; }
        public ScanResult Result { get; set; }
        public byte[] ImageData { get; set; }
        public bool HasMisalignment { get; set; }
        public bool HasInflationIssue {  get; set; }

    }

    public class VersionInfoResponseMessage
    {
        public string UnitSerialNumber { get; set; }
        public string FpgaVersion { get; set; }
        public string NxpVersion { get; set; }
        public string WifiFirmwareVersion { get; set; }
        public string WifiHardwareVersion { get; set; }
        public string Version { get; set; }
        /// <summary>
        /// Date and Time are kept as separate strings and are not parsed here.
        /// </summary>
        public string Date { get; set; }
        public string Time { get; set; }
    }

    public class CalibrationResponseMessage
    {
        public bool Result { get; set; }
        public string RequestId { get; set; }
    }
}
