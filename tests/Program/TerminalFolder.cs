using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ForexSpeedUp;
using ForexTesterSoftware.Lib;
using OrdersEngine;

namespace Tests.Program
{
    /// <summary>
    /// A terminal folder for one test, set as the program's only terminal (Config, EngineConfig and
    /// the InvisibleForm), with its task folder under a temporary APPDATA. The test plays the
    /// terminal: it writes the reports into experts/files and reads the task files.
    /// </summary>
    public class TerminalFolder : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "mt-" + Guid.NewGuid().ToString("N"));
        private readonly string oldAppData = Environment.GetEnvironmentVariable("APPDATA");
        private readonly List<string> oldMtFolders = Config.Instance.MtFolders.ToList();

        public TerminalFolder()
        {
            Directory.CreateDirectory(Path.Combine(Folder, "experts", "files"));
            File.WriteAllText(Path.Combine(Folder, "terminal.exe"), "");
            Environment.SetEnvironmentVariable("APPDATA", Path.Combine(root, "appdata"));
            Config.Instance.MtFolders = new List<string> { Folder };
            EngineConfig.Instance.MtFolderPaths = new List<string> { Folder };
            EngineConfig.Instance.isForexSpeedUp = true;
            // Panels and tables of earlier tests stay subscribed to the managers (the program never
            // disposes them), so they are dropped with the orders and prices those tests left:
            // only this test's controls get this test's reports.
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            typeof(OrdersManager).GetField("lastOrders", flags).SetValue(OrdersManager.Instance, new List<TerminalOrders>());
            typeof(OrdersManager).GetField("OrdersListChanged", flags).SetValue(OrdersManager.Instance, null);
            typeof(MarketInfoFetcher).GetField("AccountEquityChanged", flags).SetValue(MarketInfoFetcher.Instance, null);
            ((IDictionary)typeof(MarketInfoFetcher).GetField("prices", flags).GetValue(MarketInfoFetcher.Instance)).Clear();
            var mtConnect = ProgramStart.Connect();
            mtConnect.RemoveAllTerminals();
            mtConnect.AddTerminal(Terminal.CalculateTerminalAppdataID(Folder));
        }

        public string Folder
        {
            get { return Path.Combine(root, "mt"); }
        }

        public void WriteMarketInfo(string text)
        {
            File.WriteAllText(Path.Combine(Terminal.MtExpertsFilesPath(Folder), "MarketInfo.dat"), text);
        }

        public void WriteOrdersReport(params string[] orders)
        {
            var lines = new[] { orders.Length.ToString() }.Concat(orders);
            File.WriteAllText(Path.Combine(Terminal.MtExpertsFilesPath(Folder), "OrdersReport.dat"), string.Join("\r\n", lines) + "\r\n");
        }

        /// <summary>
        /// The task lines written so far, split into fields, oldest first; the files are taken
        /// away as the terminal does.
        /// </summary>
        public List<string[]> TakeTasks()
        {
            string folder = OrdersExecuter.GetTasksFolder(Folder);
            if (!Directory.Exists(folder))
                return new List<string[]>();
            var files = new DirectoryInfo(folder).GetFiles("task_*.dat").OrderBy(file => file.CreationTimeUtc).ToList();
            var tasks = files.Select(file => File.ReadAllLines(file.FullName)[0].Split(';')).ToList();
            files.ForEach(file => file.Delete());
            return tasks;
        }

        public void Dispose()
        {
            ProgramStart.Connect().RemoveAllTerminals();
            Config.Instance.MtFolders = oldMtFolders;
            Config.Instance.Save();
            Environment.SetEnvironmentVariable("APPDATA", oldAppData);
            Directory.Delete(root, true);
        }
    }
}
