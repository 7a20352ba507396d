// Stand-in for the MetaTrader 4 terminal and the program's expert, for runs and tries on Linux.
// It takes quotes from <mt>/quotes.txt, executes the program's task files and writes the reports
// the program reads, in the formats that the orders engine (OrdersExecuter, Order) and
// InvisibleForm write and read. <mt> is the folder of terminal.exe.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;

namespace TerminalStandIn
{
    public static class Program
    {
        private const int CycleMilliseconds = 250;
        private const string QuotesFileName = "quotes.txt";
        private const string ConfigFileName = "configForexSpeedUp.xml";
        private const string MarkerFileName = "UpdateForesSpeedUpSettings.txt";
        private const string OrdersReportFileName = "OrdersReport.dat";
        private const string MarketInfoFileName = "MarketInfo.dat";

        private static readonly Account _account = new Account();
        private static readonly HashSet<string> _undeletableTasks = new HashSet<string>();
        private static string _mtFolder;
        private static string _mqlFilesFolder;
        private static string _expertsFilesFolder;
        private static string _tasksFolder;
        private static string _lastQuotesText;
        private static string _lastOrdersReport;
        private static string _lastMarketInfo;

        public static void Main(string[] args)
        {
            _mtFolder = Path.GetDirectoryName(Path.GetFullPath(Assembly.GetExecutingAssembly().Location));
            _mqlFilesFolder = Path.Combine(Path.Combine(_mtFolder, "MQL4"), "Files");
            _expertsFilesFolder = Path.Combine(Path.Combine(_mtFolder, "experts"), "files");
            Directory.CreateDirectory(_mqlFilesFolder);
            Directory.CreateDirectory(_expertsFilesFolder);
            Log("terminal stand-in started in " + _mtFolder);

            while (true)
            {
                try
                {
                    RunCycle();
                }
                catch (Exception ex)
                {
                    Log("cycle failed: " + ex.GetType().Name + ": " + ex.Message);
                }
                Thread.Sleep(CycleMilliseconds);
            }
        }

        public static void Log(string message)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + message);
        }

        private static void RunCycle()
        {
            ReadQuotes();
            CheckConfig();
            TakeTasks();
            _lastOrdersReport = WriteWhole(Path.Combine(_expertsFilesFolder, OrdersReportFileName), _account.OrdersReport(), _lastOrdersReport);
            _lastMarketInfo = WriteWhole(Path.Combine(_expertsFilesFolder, MarketInfoFileName), _account.MarketInfo(), _lastMarketInfo);
        }

        /// <summary>
        /// Every whole line updates its symbol or the balance; symbols missing from the file keep
        /// their last quotes, so a file caught half written loses nothing. A last line without a
        /// line end may still be growing: it is taken only once the file stayed the same a cycle.
        /// </summary>
        private static void ReadQuotes()
        {
            string text = ReadShared(Path.Combine(_mtFolder, QuotesFileName));
            if (text == null)
            {
                return;
            }
            bool settled = text == _lastQuotesText;
            _lastQuotesText = text;
            string[] lines = text.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (i == lines.Length - 1 && !settled)
                {
                    break;
                }
                _account.ReadQuoteLine(lines[i].Trim());
            }
        }

        /// <summary>
        /// Reads the task folder from the installer's settings file at the start (or as soon as
        /// the file appears) and again whenever the installer drops its marker, which is then
        /// deleted.
        /// </summary>
        private static void CheckConfig()
        {
            string marker = Path.Combine(_mqlFilesFolder, MarkerFileName);
            bool markerSeen = File.Exists(marker);
            if (markerSeen || _tasksFolder == null)
            {
                ReadConfig(markerSeen);
            }
            if (markerSeen)
            {
                TryDelete(marker);
            }
        }

        private static void ReadConfig(bool reportProblems)
        {
            string path = Path.Combine(_mqlFilesFolder, ConfigFileName);
            if (!File.Exists(path))
            {
                if (reportProblems)
                {
                    Log("settings marker seen but no " + path);
                }
                return;
            }
            try
            {
                var document = new XmlDocument();
                document.Load(path);
                XmlNode node = document.DocumentElement == null ? null : document.DocumentElement.SelectSingleNode("TasksFolder");
                string folder = node == null ? "" : node.InnerText.Trim();
                if (Path.DirectorySeparatorChar == '/')
                {
                    folder = folder.Replace('\\', '/');
                }
                if (folder.Length == 0)
                {
                    if (reportProblems)
                    {
                        Log("no TasksFolder in " + path);
                    }
                    return;
                }
                if (folder != _tasksFolder)
                {
                    _tasksFolder = folder;
                    Log("task folder: " + folder);
                }
            }
            catch (Exception ex)
            {
                if (reportProblems)
                {
                    Log("cannot read " + path + ": " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Executes each task file once, oldest first, and deletes it. A file still being written
        /// (no line end yet, or too few fields) is left for a later cycle, up to a second.
        /// </summary>
        private static void TakeTasks()
        {
            if (string.IsNullOrEmpty(_tasksFolder) || !Directory.Exists(_tasksFolder))
            {
                return;
            }
            var files = new List<FileInfo>(new DirectoryInfo(_tasksFolder).GetFiles("task_*.dat"));
            files.Sort((a, b) => a.LastWriteTimeUtc != b.LastWriteTimeUtc
                ? a.LastWriteTimeUtc.CompareTo(b.LastWriteTimeUtc)
                : string.CompareOrdinal(a.Name, b.Name));
            foreach (var file in files)
            {
                if (_undeletableTasks.Contains(file.FullName))
                {
                    continue;
                }
                string text = ReadShared(file.FullName);
                if (text == null)
                {
                    continue;
                }
                string line = FirstLine(text);
                string[] fields = line.Split(';');
                bool whole = fields.Length >= 16;
                bool old = (DateTime.UtcNow - file.LastWriteTimeUtc).TotalSeconds >= 1;
                if (!old && !(whole && text.EndsWith("\n")))
                {
                    continue;
                }
                if (!TryDelete(file.FullName))
                {
                    _undeletableTasks.Add(file.FullName);
                }
                string result;
                try
                {
                    result = whole ? _account.Execute(fields) : "dropped: not a whole task line";
                }
                catch (FormatException)
                {
                    result = "refused: a field is not a number";
                }
                catch (OverflowException)
                {
                    result = "refused: a number is out of range";
                }
                Log(file.Name + ": " + line + " -> " + result);
            }
        }

        private static string FirstLine(string text)
        {
            foreach (string line in text.Split('\n'))
            {
                if (line.Trim().Length > 0)
                {
                    return line.Trim();
                }
            }
            return "";
        }

        /// <summary>
        /// Null when the file is missing or cannot be read now.
        /// </summary>
        private static string ReadShared(string path)
        {
            try
            {
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (IOException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
        }

        private static bool TryDelete(string path)
        {
            try
            {
                File.Delete(path);
                return true;
            }
            catch (Exception ex)
            {
                Log("cannot delete " + path + ": " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes the text to a temporary name and renames it over the file, so the program never
        /// reads half a file. Nothing is written while the text and the file stay the same.
        /// </summary>
        private static string WriteWhole(string path, string text, string lastText)
        {
            if (text == lastText && File.Exists(path))
            {
                return lastText;
            }
            string temp = path + ".tmp";
            File.WriteAllText(temp, text, new UTF8Encoding(false));
            if (File.Exists(path))
            {
                File.Replace(temp, path, null);
            }
            else
            {
                File.Move(temp, path);
            }
            return text;
        }
    }
}
