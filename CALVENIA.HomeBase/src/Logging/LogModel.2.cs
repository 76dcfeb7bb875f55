/*
 * Holds one log entry as it is stored in the XML file. The main constructor stamps the local time
 * and turns the source type and the exception into plain strings, so the entry serializes without
 * keeping live objects.
 */
using NORVEDEX.Logging.Core;
using System;

namespace CALVENIA.HomeBase.Logging
{
    public class LogModel
    {
        public DateTime Time { get; set; }
        public Level Level { get; set; }
        public string Type { get; set; }
        public string Message { get; set; }
        public string StackTrace { get; set; }
        public string InnerStackTrace { get; set; }

        public LogModel(Level level, Type type, string message, Exception exception)
        {
            Time = DateTime.Now;
            Level = level;
            Type = type?.Name ?? string.Empty;
            Message = message;
            StackTrace = exception?.StackTrace ?? string.Empty;
            InnerStackTrace = exception?.InnerException?.StackTrace ?? string.Empty;
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to rebuild entries when a saved log
        /// is read back.
        /// </summary>
        public LogModel()
        {

        }
    }
}
