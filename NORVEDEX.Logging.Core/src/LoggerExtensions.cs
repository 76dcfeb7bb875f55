using System;

namespace NORVEDEX.Logging.Core
{
    /// <summary>
    /// The short form with a Type and a message only, as the camera controller calls it.
    /// </summary>
    public static class LoggerExtensions
    {
        public static void Debug(this ILogger logger, Type type, string message) => logger.Debug(type, message, (Exception)null);

        public static void Information(this ILogger logger, Type type, string message) => logger.Information(type, message, (Exception)null);

        public static void Warning(this ILogger logger, Type type, string message) => logger.Warning(type, message, (Exception)null);

        public static void Error(this ILogger logger, Type type, string message) => logger.Error(type, message, (Exception)null);
    }
}
