using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using CALVENIA.HomeBase.Services;
using CallaRio.CameraController.Controller.Enums;
using ICommandService = CALVENIA.HomeBase.Interfaces.ICommandService;
using ILanguageService = CALVENIA.HomeBase.Interfaces.ILanguageService;

namespace CALVENIA.HomeBase.Controls.Settings.TireManager.Calibration
{
    /// <summary>
    /// One logged calibration. The nullable members deserialize as null when their element is
    /// absent from the file.
    /// </summary>
    public class TreadReaderCalibration
    {
        [XmlElement("DateTime")]
        public DateTime? DateTime { get; set; }

        [XmlElement("UnitSerialNumber")]
        public string UnitSerialNumber { get; set; }

        [XmlElement("Success")]
        public bool? Success { get; set; }
    }

  
    /// <summary>
    /// These element names define the file format. Renaming any of them stops existing files from
    /// reading back.
    /// </summary>
    [XmlRoot("calibrationdata")]
    public class CalibrationData
    {
        /// <summary>
        /// XmlSerializer requires a public parameterless constructor.
        /// </summary>
        public CalibrationData()
        {
            Items = new List<TreadReaderCalibration>();
        }

        public CalibrationData(List<TreadReaderCalibration> items)
        {
            Items = items;
        }

        /// <summary>
        /// Without a wrapper element, each item is written as a repeated Calibration element
        /// directly under the root.
        /// </summary>
        [XmlElement("Calibration")]
        public List<TreadReaderCalibration> Items { get; set; }
    }

    public class CalibrationDataHandler
    {
        /// <summary>
        /// This is a relative path, resolved against the process's current working directory.
        /// </summary>
        private const string CalibrationsFileName = "TreadReader.Calibrations.xml";

        /// <summary>
        /// Saves the supplied <strong> calibration </strong> to <see cref="CalibrationsFileName"/>.
        /// </summary>
        /// <param name="calibration">
        /// <see cref="TreadReaderCalibration"/> supplied.
        /// </param>
        /// <returns>
        /// <strong>True</strong> if <paramref name="calibration"/> was added and serialzed
        /// successfully to disk, otherwise <strong>False</strong>. 
        /// </returns>
        internal static bool AddCalibration(TreadReaderCalibration calibration)
        {
            try
            {
                // The whole file is read, modified and rewritten on every add.
                var calibrationData = Load();
                calibrationData.Items.Add(calibration);
                return Save(calibrationData);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Remove (if present) a <see cref="TreadReaderCalibration"/> from <see cref="CalibrationsFileName"/>.
        /// </summary>
        /// <param name="calibration">
        /// <see cref="TreadReaderCalibration"/> to remove.
        /// </param>
        /// <param name="deviceType">
        /// The <see cref="DeviceType"/> of the calibration.
        /// </param>
        /// <returns>
        /// True if removed from the collection at file <see cref="CalibrationsFileName"/>,
        /// otherwise false.
        /// </returns>
        internal static bool RemoveCalibration(TreadReaderCalibration calibration, DeviceType deviceType)
        {
            try
            {
                var calibrationData = Load();
                // The loaded items are new objects, so the calibration is matched by its values.
                // Save runs only if an item was removed, so a missing item leaves the file
                // untouched and returns false.
                return calibrationData.Items.Remove(calibrationData.Items.Find(x => x.DateTime == calibration.DateTime && x.UnitSerialNumber == calibration.UnitSerialNumber && x.Success == calibration.Success)) && Save(calibrationData);
            }
            catch
            {
                return false;
            }
        }

        internal static ReadOnlyCollection<TreadReaderCalibration> GetCalibrations()
        {
            // Every call re-reads the file. The read-only wrapper only blocks callers from
            // changing the list.
            var data = Load();
            return new ReadOnlyCollection<TreadReaderCalibration>(data.Items);
        }
        
        /// <summary>
        /// Deserializes the serialized data contained in file represented in <see cref="CalibrationsFileName"/>.
        /// </summary>
        /// <returns>
        /// The contents of the file represented in <see cref="CalibrationsFileName"/>
        /// if no errors, otherwise a new instance of <see cref="CalibrationData"/>.
        /// </returns>
        private static CalibrationData Load()
        {
            // An unreadable or malformed file is logged and treated as empty. The next successful
            // Save replaces it, keeping only what was added since.
            if (File.Exists(CalibrationsFileName))
            {
                try
                {
                    return Deserialize();
                }
                catch (Exception e)
                {
                    Global.MainLog?.Error(typeof(CalibrationDataHandler),
                        $"Load threw exception with message: {e.Message}", e
                    );
                    return new CalibrationData();
                }
            }

            // A missing file is created empty. This Save also raises the change event, and its
            // result does not alter what is returned.
            var calibrationData = new CalibrationData();
            return Save(calibrationData) ? calibrationData : calibrationData;
        }

        /// <summary>
        /// Saves the serialized contents of <paramref name="data"/> to
        /// <see cref="CalibrationsFileName"/>.
        /// </summary>
        /// <param name="data">
        /// An instance of <see cref="CalibrationData"/> containing information we
        /// want to save.
        /// </param>
        /// <returns>
        /// True if data is serialized properly, otherwise false.
        /// </returns>
        private static bool Save(CalibrationData data)
        {
            try
            {
                // The data is serialized to a temp file first, so a serialization failure leaves
                // the existing file intact. Delete runs before Move because File.Move fails when
                // the destination exists.
                const string tempFileName = "~" + CalibrationsFileName;
                Serialize(tempFileName, data);
                File.Delete(CalibrationsFileName);
                File.Move(tempFileName, CalibrationsFileName);
                // The change event fires only after the file has been replaced successfully.
                return OnCalibrationDataChanged();
            }
            catch (Exception e)
            {
                Global.MainLog?.Error(typeof(CalibrationDataHandler),
                    $"Save threw exception with message: {e.Message}", e
                );
                return false;
            }
            
            bool OnCalibrationDataChanged()
            {
                ServiceManager.Services.Service<ICommandService>()
                    .OrderSubject.FireOnCalibrationDataChanged(null, EventArgs.Empty);
                return true;
            }
        }

        /// <summary>
        /// Serializes the contents of <paramref name="data"/> to the file represented in
        /// <paramref name="fileName"/>.
        /// </summary>
        /// <param name="fileName">
        /// The filename we want <paramref name="data"/> serialized to.
        /// </param>
        /// <param name="data">
        /// An instance of <see cref="CalibrationData"/>.
        /// </param>
        /// <exception cref="IOException">
        /// Thrown upon an unexpected error.
        /// </exception>
        private static void Serialize(string fileName, CalibrationData data)
        {
            var dataItems = new CalibrationData
            {
                Items = data.Items
            };

            // Removes any temp file left behind by an earlier failed save.
            File.Delete(fileName);
            var writeSettings = new XmlWriterSettings
            {
                Indent = true
            };

            // Disposing the writer flushes and closes the temp file before Save moves it.
            using (var writer = XmlWriter.Create(fileName, writeSettings))
            {
                var xmlSerializer = new XmlSerializer(typeof(CalibrationData));
                xmlSerializer.Serialize(writer, dataItems);
            }
        }

        /// <summary>
        /// Deserializes the contents of the file represented in <see cref="CalibrationsFileName"/>.
        /// </summary>
        /// <returns>
        /// An instance of <see cref="CalibrationData"/>.
        /// </returns>
        /// <exception cref="InvalidOperationException">
        /// Thrown upon an unexpected problem with deserializing the file represented in
        /// <see cref="CalibrationsFileName"/>.
        /// </exception>
        /// <exception cref="IOException">
        /// Thrown upon an unexpected problem with deserializing the file represented in
        /// <see cref="CalibrationsFileName"/>.
        /// </exception>
        private static CalibrationData Deserialize()
        {
            // Disposing the reader closes the file before a later Save deletes it.
            using (var reader = new StreamReader(CalibrationsFileName))
            {
                var xmlSerializer = new XmlSerializer(typeof(CalibrationData));
                return (CalibrationData)xmlSerializer.Deserialize(reader);
            }
        }
    }
}
