/*
 * Implements every ILogger severity method by forwarding to five abstract Log overloads, so a
 * subclass writes only those five and, if needed, Dispose. Each helper picks its Level and passes
 * its other arguments on unchanged, keeping type first and inserting the level after it. OnLog is
 * declared here, so subclasses can fire it only through the protected RaiseOnLog.
 */
using System;

namespace NORVEDEX.Logging.Core
{
    public abstract class LoggerBase : ILogger
    {
        #region Log

        /// <summary>
        /// Every helper below ends in one of these five; for example, Warning(type, msg, entity)
        /// becomes Log(type, Level.Warning, msg, entity).
        /// </summary>
        public abstract void Log(Level level, string message);

        public abstract void Log(Level level, string message, Exception exception);

        public abstract void Log(Type type, Level level, string message, Exception exception);

        public abstract void Log(Type type, Level level, string message, object entity);

        public abstract void Log(Type type, Level level, string message, object entity, Exception exception);

        #endregion Log

        #region Dispose

        /// <summary>
        /// Does nothing by default; overrides release whatever their logger holds.
        /// </summary>
        public virtual void Dispose()
        {
        }

        #endregion Dispose

        #region Log Overloads

        /// <summary>
        /// These helpers are not virtual, so a subclass cannot change which level or overload a
        /// helper uses, only what the Log overloads do.
        /// </summary>
        public void Debug(string message)
        {
            Log(Level.Debug, message);
        }

        public void Debug(string message, Exception exception)
        {
            Log(Level.Debug, message, exception);
        }

        public void Debug(Type type, string message, Exception exception)
        {
            Log(type, Level.Debug, message, exception);
        }

        /// <summary>
        /// A literal null passed as the entity does not reach this overload. Null also converts to
        /// Exception, so Debug(type, msg, null) binds to the Exception overload instead.
        /// </summary>
        public void Debug(Type type, string message, object entity)
        {
            Log(type, Level.Debug, message, entity);
        }

        public void Debug(Type type, string message, object entity, Exception exception)
        {
            Log(type, Level.Debug, message, entity, exception);
        }

        public void Information(string message)
        {
            Log(Level.Information, message);
        }

        public void Information(string message, Exception exception)
        {
            Log(Level.Information, message, exception);
        }

        public void Information(Type type, string message, Exception exception)
        {
            Log(type, Level.Information, message, exception);
        }

        public void Information(Type type, string message, object entity)
        {
            Log(type, Level.Information, message, entity);
        }

        public void Information(Type type, string message, object entity, Exception exception)
        {
            Log(type, Level.Information, message, entity, exception);
        }

        public void Warning(string message)
        {
            Log(Level.Warning, message);
        }

        public void Warning(string message, Exception exception)
        {
            Log(Level.Warning, message, exception);
        }

        public void Warning(Type type, string message, Exception exception)
        {
            Log(type, Level.Warning, message, exception);
        }

        public void Warning(Type type, string message, object entity)
        {
            Log(type, Level.Warning, message, entity);
        }

        public void Warning(Type type, string message, object entity, Exception exception)
        {
            Log(type, Level.Warning, message, entity, exception);
        }

        public void Error(string message)
        {
            Log(Level.Error, message);
        }

        public void Error(string message, Exception exception)
        {
            Log(Level.Error, message, exception);
        }

        public void Error(Type type, string message, Exception exception)
        {
            Log(type, Level.Error, message, exception);
        }

        public void Error(Type type, string message, object entity)
        {
            Log(type, Level.Error, message, entity);
        }

        public void Error(Type type, string message, object entity, Exception exception)
        {
            Log(type, Level.Error, message, entity, exception);
        }

        /// <summary>
        /// Critical carries the highest Level value, 90.
        /// </summary>
        public void Critical(string message)
        {
            Log(Level.Critical, message);
        }

        public void Critical(string message, Exception exception)
        {
            Log(Level.Critical, message, exception);
        }

        public void Critical(Type type, string message, Exception exception)
        {
            Log(type, Level.Critical, message, exception);
        }

        public void Critical(Type type, string message, object entity)
        {
            Log(type, Level.Critical, message, entity);
        }

        public void Critical(Type type, string message, object entity, Exception exception)
        {
            Log(type, Level.Critical, message, entity, exception);
        }

        #endregion Log Overloads

        #region Events

        /// <summary>
        /// Handlers receive this logger as the sender.
        /// </summary>
        public event EventHandler<LogEventArgs> OnLog;

        /// <summary>
        /// The null-conditional call makes this a no-op when there are no subscribers. Handlers run
        /// synchronously on the logging thread, and an exception thrown by one propagates out of
        /// the calling Log method.
        /// </summary>
        protected void RaiseOnLog(LogEventArgs e)
        {
            OnLog?.Invoke(this, e);
        }

        #endregion Events
    }
}
