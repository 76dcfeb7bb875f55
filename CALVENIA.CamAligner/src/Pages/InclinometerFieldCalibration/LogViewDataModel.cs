/*
 * Holds one calibration log entry: a date string, an Alfa value, camber text, a unit serial number
 * and a calibration result.
 */
using CallaRio.CameraController.Controller.Enums;

namespace CALVENIA.CamAligner.Pages.InclinometerFieldCalibration;

public class LogViewDataModel
{
    public string DateString { get; set; }
    public double Alfa { get; set; }
    public string Camber { get; set; }
    public string UnitSerialNumber { get; set; }
    public DeviceCalibrationResultType CalibrationResult { get; set; }
}
