/*
 * Every overload and LogException end in Log(message, type), which formats one record and appends
 * it while holding lockFlag, so records written by several threads of this process do not mix
 * within a line.
 */
using System;
using System.IO;
using System.Text;

namespace ForexTesterSoftware.Lib
{
    /// <summary>
    /// Appends timestamped records to Logs.txt next to the executable. Writing never throws: a
    /// record that cannot be written is lost.
    /// </summary>
    public class Logger
    {
        private static readonly Logger instance = new Logger();
        private readonly object lockFlag = new object();

        public static Logger Instance
        {
            get { return instance; }
        }

        public string LogFilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs.txt"); }
        }

        public void Log(string message)
        {
            Log(message, LogMessageType.Info);
        }

        public void Log(string message, LogMessageType type)
        {
            // The type is written by its enum name: message "x" as Warning gives "<date> <time>
            // Warning: x" followed by a line break.
            string record = string.Format("{0:yyyy.MM.dd HH:mm:ss}  {1}: {2}{3}", DateTime.Now, type, message, Environment.NewLine);
            lock (lockFlag)
            {
                try
                {
                    File.AppendAllText(LogFilePath, record, Encoding.UTF8);
                }
                catch (Exception)
                {
                }
            }
        }

        public void WriteMessage(string message)
        {
            Log(message);
        }

        public void LogException(Exception ex)
        {
            LogException(ex, "");
        }

        public void LogException(Exception ex, string message)
        {
            // The message comes first, then the exception's ToString; an empty message makes the
            // record start with a space.
            Log(string.Format("{0} {1}", message, ex), LogMessageType.Error);
        }
    }
}
