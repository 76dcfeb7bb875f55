/*
 * Writes log entries to one XML file per identifier under a Logs directory. It keeps every entry
 * in memory and rewrites the whole file after each non-debug entry. Debug entries wait in a
 * separate buffer; when debug logging is on, a timer merges them into the main list every two
 * seconds, sorts by time and saves. When a save finds more entries than the limit, the written
 * file moves into an Old subdirectory under a timestamped name and the list is cleared. Every
 * entry is also raised through OnLog and can be echoed to the console; two locks guard the list
 * and the buffer, and the list lock is always taken first when both are held.
 */
using NORVEDEX.Logging.Core;
using CALVENIA.HomeBase.Properties;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;

namespace CALVENIA.HomeBase.Logging
{
    public class RotatingLog : ILogger, IDisposable
    {
        private const string LogsDirectoryName = "Logs";
        private const string OldLogDirectoryName = "Old";
        /// <summary>
        /// Once a save finds more than this many entries, the file is moved into the Old directory,
        /// the in-memory list is cleared and logging starts over.
        /// </summary>
        private const int MaxMessagesInLog = 5000;
        /// <summary>
        /// Used as both the first delay and the period of the debug flush timer, so buffered debug
        /// entries reach the file up to about two seconds late.
        /// </summary>
        private const int DebugMessageLogIntervalMs = 2000;
        private readonly Timer _addDebugModelsTimer;
        /// <summary>
        /// Guards _logList and the file it is saved to; SaveLog and LoadLog take it themselves, and
        /// Monitor locks are re-entrant, so callers may already hold it.
        /// </summary>
        private readonly object _logListLock = new object();
        private readonly object _debugModelsLock = new object();
        private readonly string _logIdentifier;
        private readonly string _logFilePath;
        private readonly string _oldLogDirectoryPath;
        private readonly bool _shouldLogDebug;
        /// <summary>
        /// Levels that are also written to the console; an empty list echoes nothing.
        /// </summary>
        private readonly IList<Level> _shouldLogToConsole;
        private readonly List<LogModel> _debugModels = new List<LogModel>();
        private LogList _logList = new LogList();
        /// <summary>
        /// Set when the UseLogging setting is off or the log directory cannot be created; AddToLog
        /// then drops every entry before it reaches the console, OnLog or the file.
        /// </summary>
        private readonly bool _isLoggingDisabled;

        public RotatingLog(string logIdentifier, bool shouldLogDebug, IEnumerable<Level> shouldLogToConsole = null)
        {
            // Copying the levels means later changes to the caller's sequence have no effect; null
            // gives an empty list.
            _shouldLogToConsole = shouldLogToConsole == null ? new List<Level>() : new List<Level>(shouldLogToConsole);
            _isLoggingDisabled = !Settings.Default.UseLogging;
            // With logging turned off, the paths, the timer and the loaded list are never set up,
            // and _shouldLogDebug stays false.
            if (_isLoggingDisabled)
            {
                return;
            }

            _logIdentifier = logIdentifier;

            // The paths are relative, so they resolve against the current directory; identifier
            // "Main" gives Logs/Main/Main.xml and Logs/Main/Old.
            var mainLogDirectoryPath = Path.Combine(LogsDirectoryName, logIdentifier);
            _oldLogDirectoryPath = Path.Combine(mainLogDirectoryPath, OldLogDirectoryName);
            _logFilePath = Path.Combine(mainLogDirectoryPath, _logIdentifier + ".xml");

            try
            {
                if (!Directory.Exists(mainLogDirectoryPath))
                {
                    Directory.CreateDirectory(mainLogDirectoryPath);
                }
            }
            catch
            {
                // A failure to create the directory turns logging off instead of throwing from the
                // constructor.
                _isLoggingDisabled = true;
                return;
            }

            _shouldLogDebug = shouldLogDebug;
            // Loading the existing file first means the next save adds to the earlier history
            // instead of replacing it.
            LoadLog();

            if (_shouldLogDebug)
            {
                // The timer fires on thread-pool threads, so AddDebugModels runs alongside callers
                // of AddToLog, which is why both collections are locked.
                _addDebugModelsTimer = new Timer(AddDebugModels);
                _addDebugModelsTimer.Change(DebugMessageLogIntervalMs, DebugMessageLogIntervalMs);
            }
        }

        /// <summary>
        /// Moves buffered debug entries into the main list and re-sorts it by Time, because debug
        /// entries arrive later than non-debug entries that were already saved. It also runs when
        /// the buffer is empty, so every tick rewrites the file.
        /// </summary>
        private void AddDebugModels(object state)
        {
            lock (_logListLock)
            {
                lock (_debugModelsLock)
                {
                    _logList.Logs.AddRange(_debugModels);
                    _debugModels.Clear();
                    _logList.Logs = _logList.Logs.OrderBy(x => x.Time).ToList();
                }
            }

            // The save runs after both locks are released; SaveLog takes the list lock again on
            // its own.
            SaveLog();
        }

        /// <summary>
        /// Replaces the file's content with the full in-memory list, then rotates the file once the
        /// list is over the limit.
        /// </summary>
        private void SaveLog()
        {
            lock (_logListLock)
            {
                var serializer = new XmlSerializer(typeof(LogList));
                try
                {
                    var writer = new StreamWriter(_logFilePath);
                    serializer.Serialize(writer, _logList);
                    writer.Close();

                    // The full file is written first and only then moved into the Old directory, so
                    // the reset happens on the save that passes 5000 entries, for example the 5001st entry.
                    if (_logList.Logs.Count > MaxMessagesInLog && File.Exists(_logFilePath))
                    {
                        Directory.CreateDirectory(_oldLogDirectoryPath);
                        // The new name is the identifier plus a timestamp down to milliseconds, so
                        // rotations in different milliseconds get separate files.
                        File.Move(_logFilePath, Path.Combine(_oldLogDirectoryPath,
                            _logIdentifier + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".xml"));
                        // After the clear, the next save starts a fresh file holding only the
                        // entries that come after it.
                        _logList.Logs.Clear();
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// A missing file, or any failure to read or parse it, starts an empty list, and the next
        /// save then overwrites the file with that list.
        /// </summary>
        private void LoadLog()
        {
            lock (_logListLock)
            {
                try
                {
                    if (File.Exists(_logFilePath))
                    {
                        var serializer = new XmlSerializer(typeof(LogList));
                        FileStream fileStream = new FileStream(_logFilePath, FileMode.Open);
                        _logList = (LogList)serializer.Deserialize(fileStream);
                        fileStream.Close();
                    }
                    else
                    {
                        _logList = new LogList();
                    }
                }
                catch (Exception)
                {
                    _logList = new LogList();
                }
            }
        }

        /// <summary>
        /// Every public overload ends here. The entry is echoed to the console if its level is
        /// selected, then raised through OnLog, then either buffered (debug) or appended and saved
        /// at once (all other levels).
        /// </summary>
        private void AddToLog(LogModel model)
        {
            if (_isLoggingDisabled)
            {
                return;
            }

            if (_shouldLogToConsole.Contains(model.Level))
            {
                Console.WriteLine($"{_logIdentifier}: {model.Time} {model.Type} {model.Level} {model.Message}");
            }

            // This fires for each entry that passes the disabled check, including debug entries
            // that are then dropped because debug logging is off; the event arguments carry only
            // the level and the message.
            OnLog?.Invoke(this, new LogEventArgs(model.Level, model.Message, null, null, null));

            if (model.Level == Level.Debug)
            {
                if (!_shouldLogDebug)
                {
                    return;
                }

                lock (_debugModelsLock)
                {
                    // A buffered entry reaches the file on the next timer tick or in Dispose.
                    _debugModels.Add(model);
                }
            }
            else
            {
                lock (_logListLock)
                {
                    _logList.Logs.Add(model);
                }

                // Each non-debug entry rewrites the whole file, so the cost of a save grows with
                // the list, up to the rotation limit.
                SaveLog();
            }
        }

        /// <summary>
        /// Detaches the handlers and stops the timer, then does a final merge and save if debug
        /// entries are still waiting.
        /// </summary>
        public void Dispose()
        {
            OnLog = null;
            // The timer is null when debug logging is off or logging is disabled.
            _addDebugModelsTimer?.Dispose();
            bool debugModelsPresent;
            lock (_debugModelsLock)
            {
                // The buffer is only checked under its lock. Calling AddDebugModels while holding
                // this lock would take the two locks in the reverse order, against other threads.
                debugModelsPresent = _debugModels.Any();
            }

            if (debugModelsPresent)
            {
                AddDebugModels(null);
            }
        }

        /// <summary>
        /// Overloads without a type leave Type empty, and overloads without an exception leave both
        /// stack-trace fields empty.
        /// </summary>
        public void Log(Level level, string message)
        {
            AddToLog(new LogModel(level, null, message, null));
        }

        public void Log(Level level, string message, Exception exception)
        {
            AddToLog(new LogModel(level, null, message, exception));
        }

        public void Log(Type type, Level level, string message, Exception exception)
        {
            AddToLog(new LogModel(level, type, message, exception));
        }

        /// <summary>
        /// The entity argument is not recorded, so this logs the same as giving no exception.
        /// </summary>
        public void Log(Type type, Level level, string message, object entity)
        {
            AddToLog(new LogModel(level, type, message, null));
        }

        public void Log(Type type, Level level, string message, object entity, Exception exception)
        {
            AddToLog(new LogModel(level, type, message, exception));
        }

        /// <summary>
        /// Debug overloads are stored only if debug logging was on at construction, but they still
        /// reach the console and OnLog.
        /// </summary>
        public void Debug(string message)
        {
            AddToLog(new LogModel(Level.Debug, null, message, null));
        }

        public void Debug(string message, Exception exception)
        {
            AddToLog(new LogModel(Level.Debug, null, message, exception));
        }

        public void Debug(Type type, string message, Exception exception)
        {
            AddToLog(new LogModel(Level.Debug, type, message, exception));
        }

        public void Debug(Type type, string message, object entity)
        {
            AddToLog(new LogModel(Level.Debug, type, message, null));
        }

        public void Debug(Type type, string message, object entity, Exception exception)
        {
            AddToLog(new LogModel(Level.Debug, type, message, exception));
        }

        public void Information(string message)
        {
            AddToLog(new LogModel(Level.Information, null, message, null));
        }

        public void Information(string message, Exception exception)
        {
            AddToLog(new LogModel(Level.Information, null, message, exception));
        }

        public void Information(Type type, string message, Exception exception)
        {
            AddToLog(new LogModel(Level.Information, type, message, exception));
        }

        public void Information(Type type, string message, object entity)
        {
            AddToLog(new LogModel(Level.Information, type, message, null));
        }

        public void Information(Type type, string message, object entity, Exception exception)
        {
            AddToLog(new LogModel(Level.Information, type, message, exception));
        }

        public void Warning(string message)
        {
            AddToLog(new LogModel(Level.Warning, null, message, null));
        }

        public void Warning(string message, Exception exception)
        {
            AddToLog(new LogModel(Level.Warning, null, message, exception));
        }

        public void Warning(Type type, string message, Exception exception)
        {
            AddToLog(new LogModel(Level.Warning, type, message, exception));
        }

        public void Warning(Type type, string message, object entity)
        {
            AddToLog(new LogModel(Level.Warning, type, message, null));
        }

        public void Warning(Type type, string message, object entity, Exception exception)
        {
            AddToLog(new LogModel(Level.Warning, type, message, exception));
        }

        public void Error(string message)
        {
            AddToLog(new LogModel(Level.Error, null, message, null));
        }

        public void Error(string message, Exception exception)
        {
            AddToLog(new LogModel(Level.Error, null, message, exception));
        }

        public void Error(Type type, string message, Exception exception)
        {
            AddToLog(new LogModel(Level.Error, type, message, exception));
        }

        public void Error(Type type, string message, object entity)
        {
            AddToLog(new LogModel(Level.Error, type, message, null));
        }

        public void Error(Type type, string message, object entity, Exception exception)
        {
            AddToLog(new LogModel(Level.Error, type, message, exception));
        }

        /// <summary>
        /// Critical entries are handled like every other non-debug level: stored and saved at once.
        /// </summary>
        public void Critical(string message)
        {
            AddToLog(new LogModel(Level.Critical, null, message, null));
        }

        public void Critical(string message, Exception exception)
        {
            AddToLog(new LogModel(Level.Critical, null, message, exception));
        }

        public void Critical(Type type, string message, Exception exception)
        {
            AddToLog(new LogModel(Level.Critical, type, message, exception));
        }

        public void Critical(Type type, string message, object entity)
        {
            AddToLog(new LogModel(Level.Critical, type, message, null));
        }

        public void Critical(Type type, string message, object entity, Exception exception)
        {
            AddToLog(new LogModel(Level.Critical, type, message, exception));
        }

        /// <summary>
        /// Raised synchronously on the logging caller's thread before the entry is stored; Dispose
        /// clears it.
        /// </summary>
        public event EventHandler<LogEventArgs> OnLog;
    }
}
