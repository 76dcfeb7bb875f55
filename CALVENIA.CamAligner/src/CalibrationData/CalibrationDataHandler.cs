/*
 * Keeps calibration records in one XML file per device type. Add and remove read the whole file,
 * change the list and write it all back. Reads go through Load, which creates a missing file and
 * treats an unreadable one as empty. Every write goes through Save, which writes a temporary file,
 * swaps it in and then raises the calibration-data-changed event. All methods are static and share
 * no state beyond the two files.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using CallaRio.CameraController.Controller.Enums;

namespace CALVENIA.CamAligner.CalibrationData
{
    public class CalibrationDataHandler
    {
        /// <summary>
        /// These are bare file names, so both files and their temporary copies resolve against the
        /// process's current directory.
        /// </summary>
        private const string CamerasFileName = "CamAligner.Calibrations.xml";
        private const string InclinometersFileName = "CamAligner.Calibrations.Inclinometer.xml";

        /// <summary>
        /// Returns true only when Save succeeds. An existing file is read with Deserialize, so a
        /// corrupt file throws and gives false instead of being overwritten. A missing file is
        /// first written empty by Load and then saved again with the new item. Any device type
        /// other than Camera or Inclinometer also ends in false.
        /// </summary>
        internal static bool AddCalibration(Calibration calibration, DeviceType deviceType)
        {
            try
            {
                string fileName = GetDeviceTypeFileName(deviceType);
                var data = File.Exists(fileName) ? Deserialize(fileName) : Load(fileName);

                data.Items.Add(calibration);

                return Save(data, fileName);
            }
            catch
            {
                return false;
            }
        }

        internal static bool RemoveCalibration(Calibration calibration, DeviceType deviceType)
        {
            try
            {
                string fileName = GetDeviceTypeFileName(deviceType);
                var data = File.Exists(fileName) ? Deserialize(fileName) : Load(fileName);

                // The loaded items are new objects, so the calibration is matched by its values.
                // Saves only when an item was actually removed.
                int index = data.Items.FindIndex(x => x.DateTime == calibration.DateTime && x.UnitSerialNumber == calibration.UnitSerialNumber
                    && x.CalibrationResult == calibration.CalibrationResult && x.Camber == calibration.Camber && x.Alfa == calibration.Alfa && x.User == calibration.User);
                if (index < 0)
                {
                    return false;
                }

                // FindIndex gives the first match, so when records are duplicated only one is
                // removed per call.
                data.Items.RemoveAt(index);
                return Save(data, fileName);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike add and remove, an unsupported device type throws ArgumentException here. An
        /// unreadable file gives an empty collection.
        /// </summary>
        internal static ReadOnlyCollection<Calibration> GetCalibrations(DeviceType deviceType)
            => new(Load(GetDeviceTypeFileName(deviceType)).Items);

        /// <summary>
        /// A missing file is created empty, so later loads find it. An unreadable file is logged
        /// and read as empty. Add and remove read the file themselves and fail instead of
        /// rewriting it.
        /// </summary>
        private static CalibrationData Load(string fileName)
        {
            if (File.Exists(fileName) == false)
            {
                CalibrationData data = new();
                Save(data, fileName);
                return data;
            }

            try
            {
                return Deserialize(fileName);
            }
            catch (Exception ex)
            {
                Global.Logger?.Error(typeof(CalibrationDataHandler), "Load threw exception with message: " + ex.Message, ex);
                return new CalibrationData();
            }
        }

        private static bool Save(CalibrationData data, string fileName)
        {
            try
            {
                // Serializing to a separate file first means a failed serialization leaves the
                // existing file as it was. The temporary name is the file name with a leading
                // tilde.
                string tempFileName = "~" + fileName;

                Serialize(tempFileName, data);

                File.Delete(fileName);
                File.Move(tempFileName, fileName);

                // Raised with a null sender, and only after the new file is in place.
                Global.CommandService.OrderSubject.FireOnCalibrationDataChanged(null, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Global.Logger?.Error(typeof(CalibrationDataHandler), "Save threw exception with message: " + ex.Message, ex);
                return false;
            }

            return true;
        }

        private static void Serialize(string fileName, CalibrationData data)
        {
            CalibrationData temp = new()
            {
                Items = data.Items
            };

            // Clears anything already at this path, such as a temporary file left behind when an
            // earlier save failed before the move.
            File.Delete(fileName);

            XmlWriterSettings settings = new()
            {
                Indent = true
            };

            using XmlWriter writer = XmlWriter.Create(fileName, settings);
            XmlSerializer serializer = new(typeof(CalibrationData));
            serializer.Serialize(writer, temp);
        }

        /// <summary>
        /// Throws on a missing or malformed file. DTDs are prohibited, so a document that declares
        /// one also throws. Each caller decides whether to catch.
        /// </summary>
        private static CalibrationData Deserialize(string fileName)
        {
            using StreamReader reader = new(fileName);
            using XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
            XmlSerializer serializer = new(typeof(CalibrationData));
            return (CalibrationData)serializer.Deserialize(xmlReader);
        }

        private static string GetDeviceTypeFileName(DeviceType deviceType) =>
            deviceType switch
            {
                DeviceType.Camera => CamerasFileName,
                DeviceType.Inclinometer => InclinometersFileName,
                _ => throw new ArgumentException("Invalid device type")
            };
    }
}
