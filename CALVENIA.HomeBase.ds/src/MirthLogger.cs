/*
 * Writes log entries as single trace lines. The four shorter Log overloads fill the missing type,
 * entity or exception with null and forward to the five-argument one.
 */
using System;
using System.Diagnostics;

namespace NORVEDEX.Logging.Core
{
    /// <summary>
    /// The logger the data components get when saving: writes each entry to the trace.
    /// </summary>
    public class MirthLogger : LoggerBase
    {
        public override void Log(Level level, string message) { Log(null, level, message, null, null); }

        public override void Log(Level level, string message, Exception exception) { Log(null, level, message, null, exception); }

        public override void Log(Type type, Level level, string message, Exception exception) { Log(type, level, message, null, exception); }

        public override void Log(Type type, Level level, string message, object entity) { Log(type, level, message, entity, null); }

        public override void Log(Type type, Level level, string message, object entity, Exception exception)
        {
            // Empty parts are dropped: with type Foo, message "saved" and no entity or exception,
            // the text after the time and level is "Foo: saved". An exception, when given, follows
            // on a new line.
            Trace.WriteLine(string.Format("{0:u} {1} {2}{3}{4}{5}", DateTime.Now, level, type == null ? "" : type.Name + ": ", message,
                entity == null ? "" : " [" + entity + "]", exception == null ? "" : Environment.NewLine + exception));
        }
    }
}
