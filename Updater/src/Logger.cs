/*
 * Appends timestamped lines to one log file in UTF-8, using File.AppendAllText on each call.
 */
using System;
using System.IO;
using System.Text;

namespace Updater
{
    public class Logger
    {
        private string _logFile = "Logs.txt";

        public Logger(string logFile)
        {
            _logFile = logFile;
        }

        public void Log(string message)
        {
            string dt = DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss  ");
            // A line break is added only when missing, so each message ends exactly one line.
            string msg = message.EndsWith(Environment.NewLine) ? message : message + Environment.NewLine;
            File.AppendAllText(_logFile, dt + msg, Encoding.UTF8);
        }
    }
}
