using System;
using System.IO;
using System.Xml.Serialization;

namespace CALVENIA.HomeBase
{
    /// <summary>
    /// The last user who logged in through FormLogin, kept in the program's documents folder.
    /// </summary>
    public class UserSettings
    {
        private static readonly string FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "CALVENIA homebase", "UserSettings.xml");

        public static UserSettings Instance { get; private set; }

        public string Username { get; set; }
        public string Password { get; set; }

        /// <summary>Loads the saved settings, or starts empty ones when none are saved.</summary>
        public static void Initialize()
        {
            Instance = new UserSettings();
            if (File.Exists(FileName))
                using (var stream = File.OpenRead(FileName))
                    Instance = (UserSettings)new XmlSerializer(typeof(UserSettings)).Deserialize(stream);
        }

        public void Serialize()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            using (var stream = File.Create(FileName))
                new XmlSerializer(typeof(UserSettings)).Serialize(stream, this);
        }
    }
}
