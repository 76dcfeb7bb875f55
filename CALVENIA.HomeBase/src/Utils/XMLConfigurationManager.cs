using System;
using System.Collections.Generic;
using System.Linq;
using CALVENIA.HomeBase.Data;
using System.Xml.Serialization;
using System.Xml;
using System.IO;

namespace CALVENIA.HomeBase.Utils
{
    /// <summary>
    /// Keeps axle and frame configurations as one XML file per name. Retired files go to the
    /// Obsolete folder.
    /// </summary>
    class XMLConfigurationManager
    {
        public string AxleConfigurationsSavePath
        {
            get
            {
                // Relative paths resolve against the process's current directory. The trailing
                // backslash is needed because file names are appended directly.
                return @"Configurations\";
            }
        }

        private string ObsoleteConfigurations
        {
            get 
            {
                return @"Obsolete\";
            }
        }

        public string FrameConfigurationsSavePath
        {
            get
            {
                return @"FrameConfigurations\";
            }
        }

        public XMLConfigurationManager()
        {
            // Creates all three folders up front, so the writes, moves and GetFiles calls below
            // never fail on a missing directory.
            if (!Directory.Exists(AxleConfigurationsSavePath))
            {
                Directory.CreateDirectory(AxleConfigurationsSavePath);
            }

            if (!Directory.Exists(ObsoleteConfigurations))
            {
                Directory.CreateDirectory(ObsoleteConfigurations);
            }

            if (!Directory.Exists(FrameConfigurationsSavePath))
            {
                Directory.CreateDirectory(FrameConfigurationsSavePath);
            }
        }

        /// <summary>
        /// Writes Configurations\&lt;fileName&gt;.xml, replacing any existing file of that name.
        /// </summary>
        public void Save(string fileName, AxleConfiguration axleConfiguration)
        {
            // Create XmlWriter
            using (XmlWriter axleWriter = XmlWriter.Create(AxleConfigurationsSavePath + fileName + ".xml"))
            {
                // Create XMLSerializer
                XmlSerializer xmlSerial = new XmlSerializer(typeof(AxleConfiguration));

                // Serialize
                xmlSerial.Serialize(axleWriter, axleConfiguration);
            }
        }

        /// <summary>
        /// Writes FrameConfigurations\&lt;fileName&gt;.xml, replacing any existing file of that
        /// name.
        /// </summary>
        public void Save(string fileName, FrameConfiguration frameConfiguration)
        {
            // Create XmlWriter
            using (XmlWriter frameWriter = XmlWriter.Create(FrameConfigurationsSavePath + fileName + ".xml"))
            {
                // Create XMLSerializer
                XmlSerializer xmlSerial = new XmlSerializer(typeof(FrameConfiguration));

                // Serialize
                xmlSerial.Serialize(frameWriter, frameConfiguration);
            }
        }

        /// <summary>
        /// Retiring moves the file into Obsolete instead of deleting it. If that name is already
        /// taken there, a numbered name such as "Rig (2).xml" is used. A missing source file makes
        /// File.Move throw.
        /// </summary>
        public void DeleteFrameConfiguration(string fileName)
        {
            try
            {
                // Any non-blank second argument makes GenerateCopyName check the Obsolete folder.
                File.Move(FrameConfigurationsSavePath + fileName + ".xml", File.Exists(ObsoleteConfigurations + fileName + ".xml") ? ObsoleteConfigurations + GenerateCopyName(fileName, ObsoleteConfigurations) + ".xml" : ObsoleteConfigurations + fileName + ".xml");
            }
            catch (UnauthorizedAccessException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void DeleteAxleConfiguration(string fileName)
        {
            try
            {
                // Any non-blank second argument makes GenerateCopyName check the Obsolete folder.
                File.Move(AxleConfigurationsSavePath + fileName + ".xml", File.Exists(ObsoleteConfigurations + fileName + ".xml") ? ObsoleteConfigurations + GenerateCopyName(fileName, ObsoleteConfigurations) + ".xml" : ObsoleteConfigurations + fileName + ".xml");
            }
            catch (UnauthorizedAccessException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Loads all of the saved axle configurations into a list to be returned.
        /// </summary>
        /// <returns>
        /// A list of all the axle configurations that were saved.
        /// </returns>
        public IEnumerable<AxleConfiguration> GetAxleConfigurations()
        {
            // Files whose root is not an AxleConfiguration are skipped. Malformed XML throws out
            // of the loop. File order follows Directory.GetFiles.
            List<AxleConfiguration> configurationList = new List<AxleConfiguration>();

            XmlSerializer xmlReadSerial = new XmlSerializer(typeof(AxleConfiguration));

            foreach (string file in Directory.GetFiles(AxleConfigurationsSavePath, "*.xml"))
            {
                using (XmlReader xmlReader = XmlReader.Create(file))
                {
                    if (xmlReadSerial.CanDeserialize(xmlReader))
                    {
                        configurationList.Add(xmlReadSerial.Deserialize(xmlReader) as AxleConfiguration);
                    }
                }
            }
            return configurationList;
        }

        /// <summary>
        /// Returns null when the file is absent or its root is not an AxleConfiguration.
        /// </summary>
        public AxleConfiguration GetAxleConfiguration(string configurationName)
        {
            AxleConfiguration configuration = null;

            if (File.Exists(AxleConfigurationsSavePath + configurationName + ".xml"))
            {
                XmlSerializer xmlReadSerial = new XmlSerializer(typeof(AxleConfiguration));

                using (XmlReader configurationReader = XmlReader.Create(AxleConfigurationsSavePath + configurationName + ".xml"))
                {
                    if (xmlReadSerial.CanDeserialize(configurationReader))
                    {
                        configuration = xmlReadSerial.Deserialize(configurationReader) as AxleConfiguration;
                    }
                }
            }
            return configuration;
        }

        /// <summary>
        /// Returns file names without ".xml", not loaded objects. Each file is still opened to
        /// confirm it holds a FrameConfiguration.
        /// </summary>
        public IEnumerable<string> GetFrameConfigurations()
        {
            List<string> configurationList = new List<string>();

            XmlSerializer xmlReadSerial = new XmlSerializer(typeof(FrameConfiguration));

            foreach (string file in Directory.GetFiles(FrameConfigurationsSavePath, "*.xml"))
            {
                using (XmlReader xmlReader = XmlReader.Create(file))
                {
                    if (xmlReadSerial.CanDeserialize(xmlReader))
                    {
                        configurationList.Add(Path.GetFileNameWithoutExtension(file));
                    }
                }
            }
            return configurationList;
        }

        /// <summary>
        /// Returns null when the file is absent or its root is not a FrameConfiguration.
        /// </summary>
        public FrameConfiguration GetFrameConfiguration(string configurationName)
        {
            FrameConfiguration configuration = null;

            if (File.Exists(FrameConfigurationsSavePath + configurationName + ".xml"))
            {
                XmlSerializer xmlReadSerial = new XmlSerializer(typeof(FrameConfiguration));

                using (XmlReader configurationReader = XmlReader.Create(FrameConfigurationsSavePath + configurationName + ".xml"))
                {
                    if (xmlReadSerial.CanDeserialize(configurationReader))
                    {
                        configuration = xmlReadSerial.Deserialize(configurationReader) as FrameConfiguration;
                    }
                }
            }
            return configuration;
        }

        #region CopyVehilceConfiguration
        /// <summary>
        /// Calls <see cref="GenerateCopyName"/>.
        /// Gets the <see cref="CALVENIA.HomeBase.Data.AxleConfiguration"/> from the
        /// <c>nameOfConfigurationToCopy</c> and calls <see cref="Save"/> to save a copy of 
        /// the original with then generated name. 
        /// </summary>
        /// <param name="nameOfConfigurationToCopy">The name of the file to copy</param>
        public void CopyVehicleConfiguration(string nameOfConfigurationToCopy)
        {
            // A null or empty name does nothing. Otherwise the name must match an existing axle
            // configuration, or configurationToCopy is null.
            if (!String.IsNullOrEmpty(nameOfConfigurationToCopy))
            {
                AxleConfiguration configurationToCopy = GetAxleConfiguration(nameOfConfigurationToCopy);
                // Example: copying "Truck (2)" strips "(2)", and numbering from 2 finds "Truck
                // (2).xml" taken, giving "Truck (3)" if that is free.
                configurationToCopy.Name = GenerateCopyName(nameOfConfigurationToCopy);
                Save(configurationToCopy.Name, configurationToCopy);
            }
        }
        #endregion

        #region GenerateCopyName
        /// <summary>
        /// Checks the fileName to see if it ends in a number between parenthesis and if it does
        /// it removes that part of the name.
        /// <para>
        /// PRECONDITON: fileName is not null or empty.
        /// </para>
        /// <para>
        /// POSTCONDITONS: starting from (2), the number is incremented until no file with the
        /// resulting name exists in the axle configurations directory, or in the obsolete directory
        /// when a directory path is given, and the name with that number is returned.
        /// </para>
        /// </summary>
        /// <param name="fileName">The file name you want to create the no conflict name for</param>
        /// <returns>
        /// A string that represents a file path that there are no other files that exist with that path.
        /// </returns>
        private string GenerateCopyName(string fileName, string directoryPath = "")
        {
            // Number to start the file numbering with.
            int numToStart = 2;
            string strToBuildOn = fileName;
            // The value of directoryPath is not used as a path. Blank selects Configurations, and
            // anything else selects Obsolete.
            directoryPath = string.IsNullOrWhiteSpace(directoryPath) ? AxleConfigurationsSavePath : ObsoleteConfigurations;
            
            // Only the last parenthesised part is considered.
            if ((strToBuildOn.Contains('(')) && (strToBuildOn.Contains(')')))
            {
                // Positive only when the last ')' follows the last '('. Example: in "Van (12)",
                // '(' is at 4 and ')' at 7, so numID is 3 and the text read is "12".
                int numID = strToBuildOn.LastIndexOf(')') - strToBuildOn.LastIndexOf('(');
                if (numID > 0)
                {
                    string strIDAsNum = strToBuildOn.Substring(strToBuildOn.LastIndexOf('(') + 1, numID - 1);
                    int tmpNumID;
                    // Only an integer is stripped, so "Van (old)" becomes "Van (old) (2)". Any
                    // text after ')' is dropped as well.
                    if (int.TryParse(strIDAsNum, out tmpNumID))
                    {
                        strToBuildOn = strToBuildOn.Substring(0, strToBuildOn.LastIndexOf('('));
                    }
                }
            }

            // Removes the space left before '(', so the result reads "Van (2)" and not "Van  (2)".
            strToBuildOn = strToBuildOn.TrimEnd();

            // Check for existence of file with the same path
            while (File.Exists(directoryPath + strToBuildOn + " (" + numToStart + ").xml"))
            {
                numToStart++;
            }

            return strToBuildOn + " (" + numToStart + ")";
        }

        /// <summary>
        /// Cuts through the first backslash and drops the last extension.
        /// "FrameConfigurations\Rig.xml" gives "Rig". A name without '.' makes Substring throw.
        /// </summary>
        private string ModifyFrameConfigurationFileName(string fileName)
        {
            string modifiedFileName = string.Empty;
            modifiedFileName = fileName.Substring(fileName.IndexOf('\\') + 1);
            modifiedFileName = modifiedFileName.Substring(0, modifiedFileName.LastIndexOf('.'));
            return modifiedFileName;
        }
        #endregion

    }
}
