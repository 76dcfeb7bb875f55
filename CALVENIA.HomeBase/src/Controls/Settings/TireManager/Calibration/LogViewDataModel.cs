/*
 * Display row for the calibration log, with success already turned into text.
 */
using System;

namespace CALVENIA.HomeBase.Controls.Settings.TireManager.Calibration
{
    public class LogViewDataModel
    {
        public DateTime? DateTime { get; set; }
        public string UnitSerialNumber { get; set; }
        public string Success { get; set; }
    }
}
