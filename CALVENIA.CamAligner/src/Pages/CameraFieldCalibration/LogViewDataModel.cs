/*
 * Data holder for one calibration log row. CalibrationPrintoutModel copies its four string
 * properties, but not CalibrationResult, into the report.
 */
using CallaRio.CameraController.Controller.Enums;

namespace CALVENIA.CamAligner.Pages.CameraFieldCalibration
{
    public class LogViewDataModel
    {
        public string DateString { get; set; }
        public string Alfa { get; set; }
        public string Camber { get; set; }
        public string UnitSerialNumber { get; set; }
        public DeviceCalibrationResultType CalibrationResult { get; set; }
    }
}
