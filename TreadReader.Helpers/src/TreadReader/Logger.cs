using System;
using System.Diagnostics;
using TreadReader.Events;

namespace TreadReader
{
    /// <summary>
    /// Log of the TreadReader SDK: every entry goes to the trace listeners as "[LogType] text".
    /// </summary>
    public static class Logger
    {
        public static void Debug(string message, bool toConsole)
        {
            Write(LogType.Debug, message, toConsole);
        }

        public static void Debug(string message, Exception ex)
        {
            // A null ex still logs, as "message: ", because string concatenation treats null as
            // empty.
            Write(LogType.Debug, message + ": " + ex, false);
        }

        public static void Middleware(string message, Exception ex)
        {
            Write(LogType.Middleware, message + ": " + ex, false);
        }

        public static void Main(string message, Exception ex)
        {
            Write(LogType.General, message + ": " + ex, false);
        }

        /// <summary>
        /// Both kinds go to the trace listeners only, never to the console.
        /// </summary>
        public static void AddLog(string message, bool debug)
        {
            Write(debug ? LogType.Debug : LogType.General, message, false);
        }

        public static void AddLog(Exception ex, bool debug)
        {
            // A null ex throws here, since ToString is called on it.
            AddLog(ex.ToString(), debug);
        }

        private static void Write(LogType type, string message, bool toConsole)
        {
            // The enum name becomes the tag; for example, Debug("x", true) writes "[Debug] x" to
            // both the trace listeners and the console.
            string line = "[" + type + "] " + message;
            Trace.WriteLine(line);
            if (toConsole) Console.WriteLine(line);
        }
    }
}
