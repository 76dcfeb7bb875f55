/*
 * Turns every Log overload into one event raised through the base class, unless the entry is
 * filtered out. Each overload forwards to PrintLogMessage and passes null for any type, entity or
 * exception it does not take. PrintLogMessage drops the entry when the logger is off or its level
 * is blacklisted; otherwise it raises the event with all five values.
 */
using System;
using System.Collections.Generic;
using NORVEDEX.Logging.Core;

namespace CallaRio.CameraController.Log
{
    public class DefaultLogger : LoggerBase
    {
        #region Fields

        /// <summary>
        /// When false, every entry is dropped; in this class it is set only by the constructor.
        /// </summary>
        private bool _on = true;
        /// <summary>
        /// Starts empty, so by default no level is filtered out.
        /// </summary>
        private List<Level> _levelBlacklist = new List<Level>();

        #endregion

        // ham tao
        public DefaultLogger(bool on = true)
        {
            _on = on;
        }

        #region Public methods
        public override void Log(Level level, string message)
        {
            PrintLogMessage(null, level, message, null, null);
        }

        public override void Log(Level level, string message, Exception exception)
        {
            PrintLogMessage(null, level, message, null, exception);
        }

        public override void Log(Type type, Level level, string message, Exception exception)
        {
            PrintLogMessage(type, level, message, null, exception);
        }

        public override void Log(Type type, Level level, string message, object entity)
        {
            PrintLogMessage(type, level, message, entity, null);
        }

        public override void Log(Type type, Level level, string message, object entity, Exception exception)
        {
            PrintLogMessage(type, level, message, entity, exception);
        }
        #endregion // Public methods

        #region Private methods
        private void PrintLogMessage(Type type, Level level, string message, object entity, Exception exception)
        {
            // The on/off switch is checked before the blacklist, so a switched-off logger ignores
            // every level.
            if (!_on || _levelBlacklist.Contains(level)) { return; }

            RaiseOnLog(new LogEventArgs(level, message, type, exception, entity));
        }
        /// <summary>
        /// Keeps the caller's list by reference, so later edits to that list change which levels
        /// are dropped.
        /// </summary>
        public void SetLogLevelBlackList(List<Level> blackList)
        {
            _levelBlacklist = blackList;
        }
        #endregion // Private methods
    }
}
