/*
 * Declares the log level and the Logger singleton that BaseException logs through. Each
 * LogMessage call writes one line to the console: the level, the message and, when given, the
 * cause's message.
 */
namespace Logging
{
    using System;

    public enum LogLevel
    {
        INFO
    }

    public class Logger
    {
        static readonly Logger instance = new Logger();

        public static Logger Instance()
        {
            return instance;
        }

        public void LogMessage(LogLevel level, string message)
        {
            Console.WriteLine(level + ": " + message);
        }

        public void LogMessage(LogLevel level, string message, Exception inner)
        {
            LogMessage(level, message + " Cause: " + inner.Message);
        }
    }
}
