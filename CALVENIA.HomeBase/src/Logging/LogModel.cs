/*
 * Holds one log entry, stamped with local time and reduced to strings so XmlSerializer can store
 * it. A null type or exception becomes an empty string.
 */
using System;
using NORVEDEX.Logging.Core;

namespace CALVENIA.HomeBase.Logging
{
	public class LogModel
	{
		public DateTime Time { get; set; }
		public Level Level { get; set; }
		public String Type { get; set; }
		public String Message { get; set; }
		public String StackTrace { get; set; }
		public String InnerStackTrace { get; set; }

		public LogModel(Level level, Type type, String message, Exception exception)
		{
			Time = DateTime.Now;
			Level = level;
			Type = type?.Name ?? String.Empty;
			Message = message;
			StackTrace = exception?.StackTrace ?? String.Empty;
			InnerStackTrace = exception?.InnerException?.StackTrace ?? String.Empty;
		}
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to rebuild entries when a saved
		/// file is loaded.
		/// </summary>
		public LogModel() { }
	}
}
