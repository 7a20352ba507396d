using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ForexSpeedUp.Interfaces;
using ForexTesterSoftware.Lib;
using OrdersEngine;
using static ForexTesterSoftware.Lib.Utils;

namespace ForexSpeedUp.Mt4Communication
{
    /// <summary>
    /// The hidden form through which the program talks to its terminals. It keeps the ids of the
    /// terminals it was given, finds each one's folder among the configured terminal folders, and
    /// on a timer reads the files the terminal writes there. Its events are raised on the UI
    /// thread, and only when a file changed and was read whole.
    /// </summary>
    public class InvisibleForm : Form, IMtConnect
    {
        private const string OrdersReportFileName = "OrdersReport.dat";
        private const string MarketInfoFileName = "MarketInfo.dat";
        private const string MarketInfoRequestFileName = "MarketInfoRequest.dat";

        private readonly List<string> terminalIds = new List<string>();
        private readonly Dictionary<string, string> lastContents = new Dictionary<string, string>();
        private readonly Dictionary<string, TerminalOrders> ordersByTerminal = new Dictionary<string, TerminalOrders>();
        private readonly Timer readTimer = new Timer { Interval = 300 };
        private List<FSUDictionary> neededInfo = new List<FSUDictionary>();

        public event PipetkaValueChangedDelegate PipetkaValueChanged;
        public event PipetkaStateChangedDelegate PipetkaStateChanged;
        public event OrdersListChangedDelegate OrdersListChanged;
        public event MarketInfoDataChangedDelegate MarketInfoDataChanged;
        public event MessageDelegate ServiceInfoReceived;

        public InvisibleForm()
        {
            Name = "InvisibleForm";
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(-2000, -2000);
            Size = new Size(1, 1);
            readTimer.Tick += (sender, e) => ReadTerminalFiles();
            readTimer.Start();
        }

        public void AddTerminal(string terminalAppdataId)
        {
            if (!terminalIds.Contains(terminalAppdataId))
                terminalIds.Add(terminalAppdataId);
            WriteNeededMarketInfo();
        }

        public void RemoveAllTerminals()
        {
            terminalIds.Clear();
            lastContents.Clear();
            ordersByTerminal.Clear();
        }

        public void UpdateListOfPipetka(List<Pipetka> pipetkas)
        {
            foreach (var folder in TerminalFolders().Values)
                WriteWhole(Path.Combine(Terminal.MtExpertsFilesPath(folder), Constants.PipetkaFileName), pipetkas.Select(p => p.ToString()));
        }

        public void UpdateNeededMarketInfoData(List<FSUDictionary> neededInfo)
        {
            this.neededInfo = neededInfo;
            WriteNeededMarketInfo();
        }

        private void WriteNeededMarketInfo()
        {
            foreach (var folder in TerminalFolders().Values)
                WriteWhole(Path.Combine(Terminal.MtExpertsFilesPath(folder), MarketInfoRequestFileName), neededInfo.Select(d => d.ToString()));
        }

        /// <summary>
        /// The folder of each terminal id, among the configured terminal folders.
        /// </summary>
        private Dictionary<string, string> TerminalFolders()
        {
            var folders = new Dictionary<string, string>();
            foreach (var folder in Config.Instance.MtFolders)
            {
                string id = Terminal.CalculateTerminalAppdataID(folder);
                if (terminalIds.Contains(id) && !folders.ContainsKey(id))
                    folders.Add(id, folder);
            }
            return folders;
        }

        private void ReadTerminalFiles()
        {
            bool ordersChanged = false;
            foreach (var terminal in TerminalFolders())
            {
                string filesFolder = Terminal.MtExpertsFilesPath(terminal.Value);
                TerminalOrders orders;
                if (TryReadChanged(terminal.Key, Path.Combine(filesFolder, OrdersReportFileName), text => ParseOrdersReport(text, terminal.Key), out orders))
                {
                    ordersByTerminal[terminal.Key] = orders;
                    ordersChanged = true;
                }
                MarketInfoData marketInfo;
                if (TryReadChanged(terminal.Key, Path.Combine(filesFolder, MarketInfoFileName), MarketInfoData.Parse, out marketInfo))
                    MarketInfoDataChanged?.Invoke(marketInfo);
                List<Tuple<long, PipetkaState, double>> pipetkaValues;
                if (TryReadChanged(terminal.Key, Path.Combine(filesFolder, Constants.PipetkaValuesFileName), ParsePipetkaValues, out pipetkaValues))
                    RaisePipetkaValues(pipetkaValues);
            }
            if (ordersChanged)
                OrdersListChanged?.Invoke(terminalIds.Where(ordersByTerminal.ContainsKey).Select(id => ordersByTerminal[id]).ToList());
        }

        /// <summary>
        /// Reads and parses the file when it differs from the last text read whole. False when it
        /// is missing, unchanged, cannot be read now, or is not whole yet (it is read again on the
        /// next tick).
        /// </summary>
        private bool TryReadChanged<T>(string terminalId, string path, Func<string, T> parse, out T result)
        {
            result = default(T);
            string key = terminalId + "|" + path;
            string text;
            try
            {
                if (!File.Exists(path))
                    return false;
                text = ReadFileContent(path, 1, 0);
                string last;
                if (lastContents.TryGetValue(key, out last) && last == text)
                    return false;
                result = parse(text);
            }
            catch (Exception ex) when (ex is FormatException || ex is IndexOutOfRangeException || ex is InvalidCastException || ex is OverflowException)
            {
                return false;
            }
            lastContents[key] = text;
            return true;
        }

        /// <summary>
        /// The count on the first line, then one order a line. A file that is not whole throws, so
        /// the last good list stays.
        /// </summary>
        public static TerminalOrders ParseOrdersReport(string text, string terminalId)
        {
            var lines = text.Replace("\r", "").Split('\n');
            int count = int.Parse(lines[0]);
            var orders = new TerminalOrders { TerminalHash = terminalId };
            for (int i = 1; i <= count; i++)
            {
                orders.Add(new Order(lines[i]));
            }
            return orders;
        }

        /// <summary>
        /// `Id;State;Value` a line.
        /// </summary>
        private static List<Tuple<long, PipetkaState, double>> ParsePipetkaValues(string text)
        {
            var values = new List<Tuple<long, PipetkaState, double>>();
            foreach (var line in text.Replace("\r", "").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var fields = line.Split(';');
                values.Add(Tuple.Create(long.Parse(fields[0]), (PipetkaState)int.Parse(fields[1]), double.Parse(fields[2], CultureInfo.InvariantCulture)));
            }
            return values;
        }

        private void RaisePipetkaValues(List<Tuple<long, PipetkaState, double>> values)
        {
            foreach (var value in values)
            {
                PipetkaStateChanged?.Invoke(value.Item1, value.Item2);
                PipetkaValueChanged?.Invoke(value.Item1, value.Item3);
            }
        }

        /// <summary>
        /// Writes to a temporary name and then renames, so the terminal never reads half a file.
        /// </summary>
        private static void WriteWhole(string path, IEnumerable<string> lines)
        {
            EnsureDirectoryExists(Path.GetDirectoryName(path));
            string temporary = path + ".tmp";
            File.WriteAllLines(temporary, lines);
            if (File.Exists(path))
                File.Delete(path);
            File.Move(temporary, path);
        }
    }
}
