/*
 * Fans one log call out to several loggers. Each Log overload first raises this instance's OnLog
 * with a LogEventArgs built from its arguments. It then calls the same overload on each child, in
 * array order. The level helpers inherited from LoggerBase reach the children through these
 * overloads. Events raised by the children themselves are not relayed through this instance.
 */
using System;
using System.Linq;

namespace NORVEDEX.Logging.Core
{
    public class Logger : LoggerBase
    {
        private readonly ILogger[] _loggers;

        public Logger(params ILogger[] loggers)
        {
            // Rejects Logger children, including subclasses of Logger. A null array makes Any
            // throw ArgumentNullException, and an empty one yields a logger that only raises
            // OnLog.
            if (loggers.Any(x => x is Logger))
            {
                throw new ArgumentException("Logger does not support the adding of other Logger instances. Will only accept one Logger instances");
            }

            // The array is kept by reference, so later changes to an array passed explicitly
            // affect later calls.
            _loggers = loggers;
        }

        public override void Log(Level level, string message)
        {
            RaiseOnLog(new LogEventArgs(level, message));

            foreach (var lg in _loggers)
            {
                lg.Log(level, message);
            }
        }

        public override void Log(Level level, string message, Exception exception)
        {
            RaiseOnLog(new LogEventArgs(level, message, null, exception));

            foreach (var lg in _loggers)
            {
                lg.Log(level, message, exception);
            }
        }

        public override void Log(Type type, Level level, string message, object entity)
        {
            RaiseOnLog(new LogEventArgs(level, message, type, null, entity));

            foreach (var lg in _loggers)
            {
                lg.Log(type, level, message, entity);
            }
        }

        public override void Log(Type type, Level level, string message, Exception exception)
        {
            RaiseOnLog(new LogEventArgs(level, message, type, exception));

            foreach (var lg in _loggers)
            {
                lg.Log(type, level, message, exception);
            }
        }

        public override void Log(Type type, Level level, string message, object entity, Exception exception)
        {
            RaiseOnLog(new LogEventArgs(level, message, type, exception, entity));

            foreach (var lg in _loggers)
            {
                lg.Log(type, level, message, entity, exception);
            }
        }
    }
}
