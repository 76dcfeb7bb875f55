/*
 * Keeps the tread reader calibration log in an XML file and changes it by reading the whole list,
 * editing it in memory and writing it all back. Every write goes through Save, which serializes to
 * a temporary file, swaps it into place and then raises the calibration-data-changed event. Add
 * and remove report any failure as false, while GetCalibrations never throws on a bad file and
 * falls back to an empty list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CallaRio.CameraController.Controller.Enums;

namespace CALVENIA.HomeBase.Controls.Settings.TireManager.Calibration
{
    public class CalibrationDataHandler
    {
        /// <summary>
        /// A relative name, so the file lives in the process's current working directory.
        /// </summary>
        private const string CalibrationsFileName = "TreadReader.Calibrations.xml";

        internal static bool AddCalibration(TreadReaderCalibration calibration)
        {
            try
            {
                // An existing file is deserialized directly so a corrupt one throws and the call
                // returns false instead of being replaced by Load's empty fallback; with no file,
                // Load creates an empty one first.
                var data = File.Exists(CalibrationsFileName) ? Deserialize() : Load();
                data.Items.Add(calibration);

                return Save(data);
            }
            catch
            {
                return false;
            }
        }

        internal static bool RemoveCalibration(TreadReaderCalibration calibration, DeviceType deviceType)
        {
            try
            {
                var data = File.Exists(CalibrationsFileName) ? Deserialize() : Load();

                // The loaded items are new objects, so the calibration is matched by its values.
                // Save runs only when the entry was found, so a miss leaves the file untouched.
                int index = data.Items.FindIndex(x => x.DateTime == calibration.DateTime && x.UnitSerialNumber == calibration.UnitSerialNumber && x.Success == calibration.Success);
                if (index < 0)
                {
                    return false;
                }

                data.Items.RemoveAt(index);
                return Save(data);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a read-only view over a freshly loaded list, so callers get a snapshot and
        /// cannot change the file through it.
        /// </summary>
        internal static ReadOnlyCollection<TreadReaderCalibration> GetCalibrations()
        {
            var data = Load();
            return new ReadOnlyCollection<TreadReaderCalibration>(data.Items);
        }

        private static CalibrationData Load()
        {
            if (File.Exists(CalibrationsFileName))
            {
                try
                {
                    return Deserialize();
                }
                catch (System.Exception e)
                {
                    // An unreadable file yields an empty log. Add and remove read the file
                    // themselves and fail instead of rewriting it.
                    Global.MainLog?.Error(typeof(CalibrationDataHandler), "Load threw exception with message: " + e.Message, e);
                    return new CalibrationData();
                }
            }

            // No file yet: an empty log is written so the file exists afterwards, and the same
            // empty data is returned even if that write fails.
            var data = new CalibrationData();

            if (Save(data))
            {
                return data;
            }

            return data;

        }

        private static bool Save(CalibrationData data)
        {
            try
            {
                // The full document goes to a ~-prefixed file first, so a failed serialization
                // leaves the existing log in place; the old file is then deleted and the temporary
                // file renamed over it.
                string tempFileName = "~" + CalibrationsFileName;
                Serialize(tempFileName, data);

                File.Delete(CalibrationsFileName);
                File.Move(tempFileName, CalibrationsFileName);
                ServiceManager.Services.Service<ICommandService>().OrderSubject.FireOnCalibrationDataChanged(null, System.EventArgs.Empty);
            }
            catch(System.Exception e)
            {
                Global.MainLog?.Error(typeof(CalibrationDataHandler), "Save threw exception with message: " + e.Message, e);
                return false;
            }

            return true;
        }

        private static void Serialize(string fileName, CalibrationData data)
        {
            CalibrationData tempData = new CalibrationData()
            {
                Items = data.Items,
            };

            File.Delete(fileName);


            var settings = new XmlWriterSettings()
            {
                Indent = true
            };

            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(CalibrationData));
                mySerializer.Serialize(writer, tempData);
            }
        }

        private static CalibrationData Deserialize()
        {
            using (StreamReader reader = new StreamReader(CalibrationsFileName))
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(CalibrationData));
                return (CalibrationData)mySerializer.Deserialize(reader);
            }
        }
    }
}
