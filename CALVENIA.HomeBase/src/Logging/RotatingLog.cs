/*
 * Logs messages for one named source to an XML file under Logs/<identifier>, echoes chosen levels
 * to the console, and raises OnLog for every entry while logging is enabled. Non-debug entries go
 * straight into the in-memory LogList, and the whole file is rewritten at once. Debug entries are
 * buffered instead, and a timer flushes them every two seconds, merging them in and sorting the
 * list by time before saving. When a saved file holds more than the entry limit, it is moved to an
 * Old subfolder and the list starts over. Where both locks are held, the list lock is always taken
 * first, then the debug buffer lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using NORVEDEX.Logging.Core;
using System.Linq;
using System.Threading;
using CALVENIA.HomeBase.Properties;

namespace CALVENIA.HomeBase.Logging
{
	public class RotatingLog : ILogger, IDisposable
	{
		private const String LogsDirectoryName = "Logs";
		private const String OldLogDirectoryName = "Old";
		private const Int32 MaxMessagesInLog = 5000;
		private const Int32 DebugMessageLogIntervalMs = 2000;

		/// <summary>
		/// Static, so it is shared by every instance in the process. Names are added and never
		/// removed, so a second log with the same name gets a numbered suffix.
		/// </summary>
		private static List<String> _logIds = new List<string>();

		private readonly Object _logListLock = new object();
		private readonly Object _debugModelsLock = new object();
		private readonly Timer _addDebugModelsTimer;
		private readonly List<LogModel> _debugModels = new List<LogModel>();
		private LogList _logList = new LogList();
		private readonly String _logIdentifier;
		private readonly String _logFilePath;
		private readonly String _oldLogDirectoryPath;
		private readonly Boolean _shouldLogDebug;
		private readonly IList<Level> _shouldLogToConsole;
		private readonly Boolean _isLoggingDisabled;

		public RotatingLog(String logIdentifier, Boolean shouldLogDebug, IEnumerable<Level> shouldLogToConsole = null)
		{
			// Copied, so later changes to the caller's sequence do not change which levels are
			// echoed to the console.
			_shouldLogToConsole = shouldLogToConsole == null ? new List<Level>() : new List<Level>(shouldLogToConsole);

			// When logging is off in settings, no identifier, paths or timer are set, and every
			// AddToLog call returns at once.
			_isLoggingDisabled = !Settings.Default.UseLogging;
			if (_isLoggingDisabled) return;

			//Make key unique
			var i = 0;
			var num = "";
			// Example for "Foo": if "Foo" is taken, num becomes "0" and "Foo0" is tried, then
			// "Foo1", and so on. The first free name is used for both the folder and the file.
			while (_logIds.Contains(logIdentifier + num))
				num = (i++).ToString();
			logIdentifier += num;

			_logIds.Add(logIdentifier);

			_logIdentifier = logIdentifier;

			// The paths are relative, so they resolve against the process's current directory. For
			// example, TreadReaderLog gives Logs/TreadReaderLog/TreadReaderLog.xml, with Old
			// beside that file.
			var logsDirectoryPath = Path.Combine(LogsDirectoryName, logIdentifier);
			_oldLogDirectoryPath = Path.Combine(logsDirectoryPath, OldLogDirectoryName);
			_logFilePath = Path.Combine(logsDirectoryPath, _logIdentifier + ".xml");

			try
			{
				if (!Directory.Exists(logsDirectoryPath))
					Directory.CreateDirectory(logsDirectoryPath);
			}
			catch
			{ // can fail if user don't have permission to write to ProgramData
				// This disables every later AddToLog call on this instance, while the identifier
				// stays reserved in _logIds.
				_isLoggingDisabled = true;
				return;
			}
			

			_shouldLogDebug = shouldLogDebug;
			// Entries from an earlier run are read back first, so new entries are appended after
			// them in the same file.
			LoadLog();

			// The first tick comes after two seconds, then one every two seconds. With debug
			// logging off, no timer exists and AddToLog drops debug entries.
			if (_shouldLogDebug)
				_addDebugModelsTimer = new Timer(AddDebugModels, null, DebugMessageLogIntervalMs, DebugMessageLogIntervalMs);
		}

		/// <summary>
		/// Called by the timer and by Dispose. It moves buffered debug entries into the list, then
		/// sorts the whole list by Time, so late-arriving debug entries sit in time order among the
		/// rest. SaveLog runs after both locks are released and takes the list lock again itself.
		/// </summary>
		private void AddDebugModels(Object state)
		{
			lock (_logListLock)
			{
				lock (_debugModelsLock)
				{
					_logList.Logs.AddRange(_debugModels);
					_debugModels.Clear();

					// OrderBy is a stable sort, so entries with equal Time keep their order. The
					// sorted copy replaces the old list.
					_logList.Logs = _logList.Logs.OrderBy(x => x.Time).ToList();
				}
			}

			SaveLog();
		}

		/// <summary>
		/// Rewrites the whole file on every call. Once a save leaves more than 5000 entries, that
		/// file is moved into the Old directory and the list cleared, so the current file restarts
		/// empty. Write errors are swallowed.
		/// </summary>
		private void SaveLog()
		{
			// The lock is held across the write, the move and the clear, so no entry can be added
			// between being serialized and the list being emptied.
			lock (_logListLock)
			{
				var xmlSerializer = new XmlSerializer(typeof(LogList));
				try
				{
					// StreamWriter truncates the file, so after a successful save the file holds
					// exactly the current list.
					TextWriter writer = new StreamWriter(_logFilePath);
					xmlSerializer.Serialize(writer, _logList);
					writer.Close();

					// Example: a save with 5001 entries writes all of them, then renames the file
					// into Old with a millisecond timestamp, which keeps archived names apart.
					if (_logList.Logs.Count > MaxMessagesInLog && File.Exists(_logFilePath))
					{
						Directory.CreateDirectory(_oldLogDirectoryPath);
						File.Move(_logFilePath, Path.Combine(_oldLogDirectoryPath,
							_logIdentifier + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".xml"));
						_logList.Logs.Clear();
					}
				}
				catch
				{
					/* Bad luck if write access is denied. Stop logging to a file. */
				}
			}
		}

		/// <summary>
		/// Replaces the in-memory list with the file's contents. If the file is missing, unreadable
		/// or not valid XML, the list is emptied instead, and the next save overwrites that file.
		/// </summary>
		private void LoadLog()
		{
			lock (_logListLock)
			{
				try
				{
					if (File.Exists(_logFilePath))
					{
						var xmlSerializer = new XmlSerializer(typeof(LogList));
						var fileStream = new FileStream(_logFilePath, FileMode.Open);
						_logList = (LogList)xmlSerializer.Deserialize(fileStream);
						fileStream.Close();
					}
					else
						_logList = new LogList();
				}
				catch (Exception)
				{
					_logList = new LogList();
				}
			}
		}

		/// <summary>
		/// Every public logging method ends here. The console echo and OnLog happen for all levels,
		/// including debug entries that are then discarded when debug logging is off. Each
		/// non-debug entry triggers a full file rewrite.
		/// </summary>
		private void AddToLog(LogModel model)
		{
			if (_isLoggingDisabled) return;

			if (_shouldLogToConsole.Contains(model.Level))
				Console.WriteLine($"{_logIdentifier}: {model.Time} {model.Type} {model.Level} {model.Message}");

			// Subscribers run on the caller's thread before the entry is stored.
			OnLog?.Invoke(this, new LogEventArgs(model.Level, model.Message));

			if (model.Level == Level.Debug)
			{
				if (!_shouldLogDebug)
					return;

				lock (_debugModelsLock)
				{
					_debugModels.Add(model);
				}
			}
			else
			{
				lock (_logListLock)
				{
					_logList.Logs.Add(model);
				}

				SaveLog();
			}
		}

		/// <summary>
		/// Clears subscribers and stops the debug timer, then flushes any debug entries still
		/// buffered so they reach the file. The identifier stays in _logIds.
		/// </summary>
		public void Dispose()
		{
			OnLog = null;
			_addDebugModelsTimer?.Dispose();

			bool hasDebugModels;
			lock (_debugModelsLock)
			{
				hasDebugModels = _debugModels.Any();
			}
			if (hasDebugModels) AddDebugModels(null);
		}

		/// <summary>
		/// Overloads without a type store an empty Type name, and overloads without an exception
		/// store empty stack traces.
		/// </summary>
		public void Log(Level level, String message)
		{
			AddToLog(new LogModel(level, null, message, null));
		}

		public void Log(Level level, String message, Exception exception)
		{
			AddToLog(new LogModel(level, null, message, exception));
		}

		public void Log(Type type, Level level, String message, Exception exception)
		{
			AddToLog(new LogModel(level, type, message, exception));
		}

		/// <summary>
		/// The entity argument is not stored in any overload that takes one. Only level, type name,
		/// message and exception stack traces are kept.
		/// </summary>
		public void Log(Type type, Level level, String message, Object entity)
		{
			AddToLog(new LogModel(level, type, message, null));
		}

		public void Log(Type type, Level level, String message, Object entity, Exception exception)
		{
			AddToLog(new LogModel(level, type, message, exception));
		}

		/// <summary>
		/// Debug entries reach the file only on the next timer tick or at Dispose, not when they
		/// are logged.
		/// </summary>
		public void Debug(String message)
		{
			AddToLog(new LogModel(Level.Debug, null, message, null));
		}

		public void Debug(String message, Exception exception)
		{
			AddToLog(new LogModel(Level.Debug, null, message, exception));
		}

		public void Debug(Type type, String message, Exception exception)
		{
			AddToLog(new LogModel(Level.Debug, type, message, exception));
		}

		public void Debug(Type type, String message, Object entity)
		{
			AddToLog(new LogModel(Level.Debug, type, message, null));
		}

		public void Debug(Type type, String message, Object entity, Exception exception)
		{
			AddToLog(new LogModel(Level.Debug, type, message, exception));
		}

		public void Information(String message)
		{
			AddToLog(new LogModel(Level.Information, null, message, null));
		}

		public void Information(String message, Exception exception)
		{
			AddToLog(new LogModel(Level.Information, null, message, exception));
		}

		public void Information(Type type, String message, Exception exception)
		{
			AddToLog(new LogModel(Level.Information, type, message, exception));
		}

		public void Information(Type type, String message, Object entity)
		{
			AddToLog(new LogModel(Level.Information, type, message, null));
		}

		public void Information(Type type, String message, Object entity, Exception exception)
		{
			AddToLog(new LogModel(Level.Information, type, message, exception));
		}

		public void Warning(String message)
		{
			AddToLog(new LogModel(Level.Warning, null, message, null));
		}

		public void Warning(String message, Exception exception)
		{
			AddToLog(new LogModel(Level.Warning, null, message, exception));
		}

		public void Warning(Type type, String message, Exception exception)
		{
			AddToLog(new LogModel(Level.Warning, type, message, exception));
		}

		public void Warning(Type type, String message, Object entity)
		{
			AddToLog(new LogModel(Level.Warning, type, message, null));
		}

		public void Warning(Type type, String message, Object entity, Exception exception)
		{
			AddToLog(new LogModel(Level.Warning, type, message, exception));
		}

		public void Error(String message)
		{
			AddToLog(new LogModel(Level.Error, null, message, null));
		}

		public void Error(String message, Exception exception)
		{
			AddToLog(new LogModel(Level.Error, null, message, exception));
		}

		public void Error(Type type, String message, Exception exception)
		{
			AddToLog(new LogModel(Level.Error, type, message, exception));
		}

		public void Error(Type type, String message, Object entity)
		{
			AddToLog(new LogModel(Level.Error, type, message, null));
		}

		public void Error(Type type, String message, Object entity, Exception exception)
		{
			AddToLog(new LogModel(Level.Error, type, message, exception));
		}

		public void Critical(String message)
		{
			AddToLog(new LogModel(Level.Critical, null, message, null));
		}

		public void Critical(String message, Exception exception)
		{
			AddToLog(new LogModel(Level.Critical, null, message, exception));
		}

		public void Critical(Type type, String message, Exception exception)
		{
			AddToLog(new LogModel(Level.Critical, type, message, exception));
		}

		public void Critical(Type type, String message, Object entity)
		{
			AddToLog(new LogModel(Level.Critical, type, message, null));
		}

		public void Critical(Type type, String message, Object entity, Exception exception)
		{
			AddToLog(new LogModel(Level.Critical, type, message, exception));
		}

		/// <summary>
		/// Raised from AddToLog for each entry while logging is enabled. Dispose sets it to null.
		/// </summary>
		public event EventHandler<LogEventArgs> OnLog;
	}
}
