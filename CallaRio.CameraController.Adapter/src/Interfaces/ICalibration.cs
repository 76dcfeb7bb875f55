/*
 * Describes a calibration record: the unit that was calibrated, when and by whom, the result, and
 * a list of tagged string values.
 */
using System;
using CallaRio.CameraController.Adapter.Enums;

namespace CallaRio.CameraController.Adapter.Interfaces
{
    public interface ICalibratible
    {
        int Id { get; }
    }

    public interface ICalibrationValue
    {
        string Tag { get; }
        string Value { get; }
    }

    public interface ICalibrationLog
    {
        ICalibratible Unit { get; }
        DateTime Date { get; }
        string User { get; }
        CalibrationResult Result { get; }
        ICalibrationValue[] Values { get; }
    }
}
