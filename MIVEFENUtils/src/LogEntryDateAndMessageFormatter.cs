/*
 * Formats each log entry as the local time, with milliseconds, followed by a comma and the entry's
 * message.
 */
using System;
using BitFactory.Logging;

namespace MIVEFEN.Utils
{
    public class LogEntryDateAndMessageFormatter : LogEntryFormatter
    {
        // Methods
        protected override string AsString(LogEntry aLogEntry)
        {
            // The clock is read here, when formatting runs, not taken from the entry: a message
            // "Ready" formatted at 14:05:09.123 gives "14:05:09.123,Ready".
            return string.Format("{0:HH:mm:ss.fff},{1}", DateTime.Now, aLogEntry.Message);
        }

        // Constructors
        public LogEntryDateAndMessageFormatter(Logger.LoggingErrorHandler aLoggingErrorHandler) : base(aLoggingErrorHandler) { }
    }
}
