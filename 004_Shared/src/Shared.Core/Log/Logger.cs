/*
 * Formats each log call as one line: the time, the level, the tag, then the message and exception
 * if given. Every line goes to the trace output. WriteFile also appends its line to a file under
 * the app data directory, but only after Initialize has set the path and turned logging on. Writes
 * to that file are serialized through one shared lock.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace Shared.Core.Log
{
    /// <summary>
    /// Writes the app's log lines (level, tag, message) to the trace output and, once initialized, to a file.
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// Every append holds this one lock, so lines written at once from different threads are
        /// appended one after another.
        /// </summary>
        private static readonly object FileLock = new object();
        /// <summary>
        /// Stays null until Initialize runs, and WriteFile skips the file while it is null.
        /// </summary>
        private static string _filePath;

        public static int MainThreadId { get; set; }

        public static bool IsEnable { get; private set; }

        public static void Initialize(string folder, string fileName, bool isEnable)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                // With no name given, the name is built from the hour, minute, day, month and year
                // joined by underscores, so a new name is made each minute.
                fileName = $"{DateTime.Now:HH_mm_dd_MM_yyyy}.txt";
            }

            // A null folder becomes empty, so the file sits directly in AppDataDirectory.
            _filePath = Path.Combine(FileSystem.AppDataDirectory, folder ?? string.Empty, fileName);
            IsEnable = isEnable;
        }

        public static string GetFilePath()
        {
            return _filePath;
        }

        public static void Debug(object tag, object message = null, Exception exception = null)
        {
            Trace.WriteLine(Format("DEBUG", tag, message, exception));
        }

        public static void WriteFile(object tag, object message = null, Exception exception = null)
        {
            var line = Format("INFO", tag, message, exception);
            Trace.WriteLine(line);
            if (!IsEnable || _filePath == null)
            {
                return;
            }

            try
            {
                lock (FileLock)
                {
                    // Initialize does not create the folder, so it is created here before each
                    // append; this does nothing if the folder already exists.
                    Directory.CreateDirectory(Path.GetDirectoryName(_filePath));
                    File.AppendAllText(_filePath, line + Environment.NewLine);
                }
            }
            catch (Exception e)
            {
                // A failed write is only traced, so the exception does not reach the caller.
                Trace.WriteLine(Format("ERROR", nameof(WriteFile), _filePath, e));
            }
        }

        public static void Binary(byte[] bytes)
        {
            // BitConverter writes hex pairs joined by dashes, e.g. bytes 0x0A and 0xFF give
            // "0A-FF".
            Debug(nameof(Binary), bytes == null ? "null" : BitConverter.ToString(bytes));
        }

        private static string Format(string level, object tag, object message, Exception exception)
        {
            var sb = new StringBuilder();
            // Gives, for example, "10:15:02.123 [DEBUG] Tag: message". The ": message" part is
            // left out when the message is null.
            sb.Append($"{DateTime.Now:HH:mm:ss.fff} [{level}] ").Append(Describe(tag));
            if (message != null)
            {
                sb.Append(": ").Append(Describe(message));
            }

            if (exception != null)
            {
                sb.Append(' ').Append(exception);
            }

            return sb.ToString();
        }

        /// <summary>
        /// A value as text without calling an object's own ToString, which may change the object (BaAddress.ToString
        /// rebuilds its FormattedAddress): a log line must leave what it logs as it was. Objects are written as their data.
        /// </summary>
        private static string Describe(object value)
        {
            // Numbers, enums and dates are IFormattable, so these simple values and exceptions
            // keep their own text.
            if (value == null || value is string || value is IFormattable || value is bool || value is Exception)
            {
                return value?.ToString();
            }

            try
            {
                // Reference loops are skipped, so objects that point back to themselves can still
                // be written.
                return JsonConvert.SerializeObject(value, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
            }
            catch (Exception)
            {
                // When serialization throws, only the type name is logged.
                return value.GetType().Name;
            }
        }
    }
}
