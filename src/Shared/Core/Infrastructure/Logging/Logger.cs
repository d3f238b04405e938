using System;

namespace Shared.Core.Infrastructure.Logging
{
    public enum LoggingLevel
    {
        Verbose,
        Info,
        Warning,
        Error
    }

    /// <summary>
    /// Writes log lines at or above MinimumLevel to the standard error stream.
    /// </summary>
    public class Logger
    {
        public static Logger Instance { get; } = new Logger();

        public LoggingLevel MinimumLevel { get; set; } = LoggingLevel.Warning;

        public void LogMessage(string category, LoggingLevel level, string format, params object[] args)
        {
            if (level < MinimumLevel)
            {
                return;
            }

            var message = args == null || args.Length == 0 ? format : string.Format(format, args);
            Console.Error.WriteLine($"[{level}] {category}: {message}");
        }

        public void LogMessage(string category, LoggingLevel level, Exception exception)
        {
            LogMessage(category, level, "{0}", exception);
        }
    }
}
