/*
 * Keeps radar calibration records in XML files, one shared by cameras and radar adapters and one
 * for inclinometers, chosen by device type. Each add or remove reads the whole list, changes it in
 * memory and writes it back through Save. Save serializes to a "~"-prefixed temporary file and
 * then replaces the target file with it. Load creates a missing file, and it turns an unreadable
 * file into an empty list in memory. Adding, removing and saving report failure as false rather
 * than throwing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using CallaRio.CameraController.Controller.Enums;
using static CALVENIA.CamAligner.Global;

namespace CALVENIA.CamAligner.Pages.RadarCalib
{
    public class RadarCalibrationDataHandler
    {
        private const string CamerasFileName = @"CamAligner.RadarCalibrations.xml";
        private const string InclinometersFileName = @"CamAligner.RadarCalibrations.Inclinometer.xml";

        internal static bool AddCalibration(RadarCalibration calibration, DeviceType deviceType)
        {
            try
            {
                var path = GetDeviceTypeFileName(deviceType);
                // An existing file is deserialized directly, so a corrupt file throws here and the
                // method returns false instead of continuing with an empty list as Load would; a
                // missing file is created empty by Load.
                var calibrationData = File.Exists(path) ? Deserialize(path) : Load(path);
                calibrationData.Items.Add(calibration);
                return Save(calibrationData, path);
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal static bool RemoveCalibration(RadarCalibration calibration, DeviceType deviceType)
        {
            try
            {
                var path = GetDeviceTypeFileName(deviceType);
                var calibrationData = Load(path);
                // Returns false without saving when no item in the loaded list matches the given
                // one.
                var wanted = CalibrationXml(calibration);
                // Items are matched by comparing their full XML serialization, so every serialized
                // property must be equal, and only the first match is removed.
                var index = calibrationData.Items.FindIndex(item => CalibrationXml(item) == wanted);
                if (index < 0)
                {
                    return false;
                }
                calibrationData.Items.RemoveAt(index);
                return Save(calibrationData, path);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Nothing is caught here: an unknown device type throws ArgumentException to the caller,
        /// and the returned view wraps the list loaded by this call.
        /// </summary>
        internal static ReadOnlyCollection<RadarCalibration> GetCalibrations(DeviceType deviceType)
        {
            var calibrations = Load(GetDeviceTypeFileName(deviceType));
            return calibrations.Items.AsReadOnly();
        }

        /// <summary>
        /// A missing file is created empty. An unreadable file yields an empty list and is left on
        /// disk.
        /// </summary>
        private static RadarCalibrationData Load(string fileName)
        {
            RadarCalibrationData calibrations;
            if (File.Exists(fileName))
            {
                try
                {
                    calibrations = Deserialize(fileName);
                }
                catch (Exception e)
                {
                    Global.Logger?.Debug(typeof(RadarCalibrationDataHandler), "Load threw exception with message: " + e.Message, e);
                    if (Global.CurrentRunMode == RunMode.Production)
                    {
                        Console.Error.WriteLine("Failed to deserialize " + fileName + ": " + e.Message);
                    }
                    calibrations = new RadarCalibrationData();
                }
            }
            else
            {
                calibrations = new RadarCalibrationData();
                // The result of Save is not checked, so a file that cannot be written still yields
                // an empty in-memory list.
                Save(calibrations, fileName);
                return calibrations;
            }
            
            return calibrations;
        }

        private static bool Save(RadarCalibrationData data, string fileName)
        {
            try
            {
                // The prefix is prepended to the whole string; with the plain constant names the
                // temporary file sits beside the target in the current directory.
                var tempFile = "~" + fileName;
                Serialize(tempFile, data);
                // File.Delete does not throw when the file is missing, and the delete is needed
                // because File.Move fails when the destination exists.
                File.Delete(fileName);
                File.Move(tempFile, fileName);
            }
            catch (Exception e)
            {
                Global.Logger?.Debug(typeof(RadarCalibrationDataHandler), "Save threw exception with message: " + e.Message, e);
                if (Global.CurrentRunMode == RunMode.Production)
                {
                    Console.Error.WriteLine("Failed to save CalibrationsData: " + e.Message);
                }
                return false;
            }

            return true;
        }
        private static void Serialize(string fileName, RadarCalibrationData data)
        {
            // Only the Items list is carried into the freshly constructed object that gets
            // written.
            var listToSave = new RadarCalibrationData() { Items = data.Items };

            File.Delete(fileName);
            var writerSettings = new XmlWriterSettings() { Indent = true };
            using(var writer = XmlWriter.Create(fileName, writerSettings))
            {
                var xmlSerializer = new XmlSerializer(typeof(RadarCalibrationData));
                xmlSerializer.Serialize(writer, listToSave);
            }
        }

        private static RadarCalibrationData Deserialize(string fileName)
        {
            using (var streamReader = new StreamReader(fileName))
            {
                var xmlSerializer = new XmlSerializer(typeof(RadarCalibrationData));
                return (RadarCalibrationData)xmlSerializer.Deserialize(streamReader);
            }
        }

        private static string CalibrationXml(RadarCalibration calibration)
        {
            var serializer = new XmlSerializer(typeof(RadarCalibration));
            using var writer = new StringWriter();
            serializer.Serialize(writer, calibration);
            return writer.ToString();
        }

        private static string GetDeviceTypeFileName(DeviceType deviceType)
        {
            return deviceType switch
            {
                DeviceType.Camera or DeviceType.RadarAdapter => CamerasFileName,
                DeviceType.Inclinometer => InclinometersFileName,
                _ => throw new ArgumentException("Invalid device type"),
            };
        }
    }
}
