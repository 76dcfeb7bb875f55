/*
 * Forwards every Log overload to a single event raised through the base class, with no filtering.
 * Each overload calls NotifyNewLogMessage and passes null for any type, entity or exception it
 * does not take. NotifyNewLogMessage packs all five values into a LogEventArgs and raises it.
 */
using System;
using NORVEDEX.Logging.Core;

namespace CallaRio.CameraController.Log
{
    public class NotifyLogger : LoggerBase
    {
        #region Public methods
        public override void Log(Level level, string message)
        {
            NotifyNewLogMessage(null, level, message, null, null);
        }

        public override void Log(Level level, string message, Exception exception)
        {
            NotifyNewLogMessage(null, level, message, null, exception);
        }

        public override void Log(Type type, Level level, string message, Exception exception)
        {
            NotifyNewLogMessage(type, level, message, null, exception);
        }

        public override void Log(Type type, Level level, string message, object entity)
        {
            NotifyNewLogMessage(type, level, message, entity, null);
        }

        public override void Log(Type type, Level level, string message, object entity, Exception exception)
        {
            NotifyNewLogMessage(type, level, message, entity, exception);
        }

        #endregion // Public methods

        #region Private methods
        /// <summary>
        /// Has no on/off switch and no level check, so each call reaches the event whatever its
        /// level.
        /// </summary>
        private void NotifyNewLogMessage(Type type, Level level, string message, object entity, Exception exception)
        {
            RaiseOnLog(new LogEventArgs(level, message, type, exception, entity));
        }
        #endregion // Private methods
    }
}
