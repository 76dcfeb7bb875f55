/*
 * Immutable record of one calibration run: the unit, when it ran, who ran it, the result and any
 * tagged values. Every property carries DataMember, so data-contract serializers can write and
 * restore each field even though the setters are private.
 */
using System;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Interfaces;

namespace CallaRio.CameraController.Adapter.Calibration
{
    [System.Runtime.Serialization.DataContract]
    public class CalibrationLog : ICalibrationLog
    {
        /// <summary>
        /// Values defaults to null rather than an empty array, so a log built without values has a
        /// null Values property.
        /// </summary>
        public CalibrationLog(ICalibratible unit, DateTime date, string user, CalibrationResult result, ICalibrationValue[] values = null)
        {
            Unit = unit;
            User = user;
            Date = date;
            Result = result;
            Values = values;
        }

        [System.Runtime.Serialization.DataMember]
        public ICalibratible Unit { get; private set; }

        [System.Runtime.Serialization.DataMember]
        public DateTime Date { get; private set; }

        [System.Runtime.Serialization.DataMember]
        public string User { get; private set; }

        [System.Runtime.Serialization.DataMember]
        public CalibrationResult Result { get; private set; }

        [System.Runtime.Serialization.DataMember]
        public ICalibrationValue[] Values { get; private set; }
    }
}
