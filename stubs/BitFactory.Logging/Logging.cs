// Stand-in for the BitFactory.Logging library: only the members the tree calls (Logger,
// LogEntry, LogEntryFormatter, AsyncLogger, InsistentLogger, FileLogger). The loggers really
// write: entries are formatted with Logger.DefaultFormatterClass and appended to the log file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace BitFactory.Logging
{
    public class LogEntry
    {
        public string Message { get; set; }

        public LogEntry(string aMessage)
        {
            Message = aMessage;
        }
    }

    public abstract class LogEntryFormatter
    {
        protected LogEntryFormatter(Logger.LoggingErrorHandler aLoggingErrorHandler) { }

        protected internal abstract string AsString(LogEntry aLogEntry);
    }

    public abstract class Logger
    {
        public delegate void LoggingErrorHandler(Logger aLogger, LogEntry aLogEntry, Exception anException);

        /// <summary>Type of the formatter new loggers use; built through its (LoggingErrorHandler) constructor.</summary>
        public static Type DefaultFormatterClass { get; set; }

        private readonly LogEntryFormatter formatter;

        protected Logger()
        {
            if (DefaultFormatterClass != null)
                formatter = (LogEntryFormatter)Activator.CreateInstance(DefaultFormatterClass, new LoggingErrorHandler(HandleError));
        }

        protected virtual void HandleError(Logger aLogger, LogEntry aLogEntry, Exception anException) { }

        protected string Format(LogEntry aLogEntry)
        {
            return formatter != null ? formatter.AsString(aLogEntry) : aLogEntry.Message;
        }

        public void LogDebug(string aMessage) { Log(new LogEntry(aMessage)); }

        public void LogError(string aMessage) { Log(new LogEntry(aMessage)); }

        /// <summary>Writes the entry; false when the write failed.</summary>
        public abstract bool Log(LogEntry aLogEntry);
    }

    /// <summary>Appends each formatted entry as a line to the file.</summary>
    public class FileLogger : Logger
    {
        private readonly string fileName;

        public FileLogger(string aFileName)
        {
            fileName = aFileName;
        }

        public override bool Log(LogEntry aLogEntry)
        {
            try
            {
                File.AppendAllText(fileName, Format(aLogEntry) + Environment.NewLine);
                return true;
            }
            catch (Exception ex)
            {
                HandleError(this, aLogEntry, ex);
                return false;
            }
        }
    }

    /// <summary>Keeps entries whose write failed (at most aMaxEntries) and retries them every aRetrySeconds.</summary>
    public class InsistentLogger : Logger
    {
        private readonly Logger inner;
        private readonly int maxEntries;
        private readonly Queue<LogEntry> pending = new Queue<LogEntry>();
        private readonly Timer retryTimer;

        public InsistentLogger(Logger aLogger, int aMaxEntries, int aRetrySeconds)
        {
            inner = aLogger;
            maxEntries = aMaxEntries;
            retryTimer = new Timer(_ => Flush(), null, aRetrySeconds * 1000, aRetrySeconds * 1000);
        }

        private bool Flush()
        {
            lock (pending)
            {
                while (pending.Count > 0)
                {
                    if (!inner.Log(pending.Peek())) return false;
                    pending.Dequeue();
                }
                return true;
            }
        }

        public override bool Log(LogEntry aLogEntry)
        {
            lock (pending)
            {
                if (Flush() && inner.Log(aLogEntry)) return true;
                if (pending.Count >= maxEntries) pending.Dequeue();
                pending.Enqueue(aLogEntry);
                return false;
            }
        }
    }

    /// <summary>Hands each entry to a background thread, so the caller never waits on the write.</summary>
    public class AsyncLogger : Logger
    {
        private readonly Logger inner;
        private readonly Queue<LogEntry> queue = new Queue<LogEntry>();

        public AsyncLogger(Logger aLogger)
        {
            inner = aLogger;
            new Thread(Run) { IsBackground = true, Name = "AsyncLogger" }.Start();
        }

        private void Run()
        {
            while (true)
            {
                LogEntry entry;
                lock (queue)
                {
                    while (queue.Count == 0) Monitor.Wait(queue);
                    entry = queue.Dequeue();
                }
                inner.Log(entry);
            }
        }

        public override bool Log(LogEntry aLogEntry)
        {
            lock (queue)
            {
                queue.Enqueue(aLogEntry);
                Monitor.Pulse(queue);
            }
            return true;
        }
    }
}

// The code only names this namespace in using lines; a namespace is only seen from another
// assembly when it holds a type.
namespace BitFactory.Logging.Implementation
{
    internal static class NamespaceMarker { }
}
