/*
 * Carries one log entry to OnLog subscribers. Logger builds it from its Log arguments, putting the
 * entity into Data and leaving parts it was not given null.
 */
using System;

namespace NORVEDEX.Logging.Core
{
    public class LogEventArgs : EventArgs
    {
        public LogEventArgs()
        {
        }

        public LogEventArgs(Level level, string message, Type type = null, Exception exception = null, object data = null)
        {
            Level = level;
            Message = message;
            Type = type;
            Exception = exception;
            Data = data;
        }

        public Type Type { get; set; }

        public Level Level { get; set; }

        public string Message { get; set; }

        public Exception Exception { get; set; }

        /// <summary>
        /// Receives the entity object passed to Log.
        /// </summary>
        public object Data { get; set; }
    }
}
