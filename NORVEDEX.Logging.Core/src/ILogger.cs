/*
 * Defines a contract for writing log entries and for observing them. Five Log overloads take the
 * Level explicitly, optionally with a source Type, an entity object and an Exception. Each
 * severity method repeats those five shapes with the level fixed. The OnLog event lets callers
 * watch entries as LogEventArgs, and IDisposable lets an implementation release what it holds.
 */
using System;

namespace NORVEDEX.Logging.Core
{
    public interface ILogger : IDisposable
    {
        void Log(Level level, string message);

        void Log(Level level, string message, Exception exception);

        void Log(Type type, Level level, string message, Exception exception);

        /// <summary>
        /// This overload differs from the Exception one with the same parameter position only in
        /// that parameter's type, so a literal null argument binds to the Exception overload,
        /// because C# prefers the more specific type.
        /// </summary>
        void Log(Type type, Level level, string message, object entity);

        void Log(Type type, Level level, string message, object entity, Exception exception);

        void Debug(string message);

        void Debug(string message, Exception exception);

        void Debug(Type type, string message, Exception exception);

        void Debug(Type type, string message, object entity);

        void Debug(Type type, string message, object entity, Exception exception);

        void Information(string message);

        void Information(string message, Exception exception);

        void Information(Type type, string message, Exception exception);

        void Information(Type type, string message, object entity);

        void Information(Type type, string message, object entity, Exception exception);

        void Warning(string message);

        void Warning(string message, Exception exception);

        void Warning(Type type, string message, Exception exception);

        void Warning(Type type, string message, object entity);

        void Warning(Type type, string message, object entity, Exception exception);

        void Error(string message);

        void Error(string message, Exception exception);

        void Error(Type type, string message, Exception exception);

        void Error(Type type, string message, object entity);

        void Error(Type type, string message, object entity, Exception exception);

        void Critical(string message);

        void Critical(string message, Exception exception);

        void Critical(Type type, string message, Exception exception);

        void Critical(Type type, string message, object entity);

        void Critical(Type type, string message, object entity, Exception exception);

        /// <summary>
        /// Logger raises this before passing the entry on to its child loggers.
        /// </summary>
        event EventHandler<LogEventArgs> OnLog;
    }
}
