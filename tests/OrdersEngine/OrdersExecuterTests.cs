/*
 * Tests the orders engine writing an order as task files and clearing old task files, with APPDATA
 * pointed into a temporary root per test and restored in Dispose. TaskFolder rebuilds the folder
 * the engine is expected to use from the terminal id, so the tests also pin that layout.
 * EngineConfig is shared state, which is why the class sits in the EngineConfig collection and
 * does not run in parallel with the others there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ForexTesterSoftware.Lib;
using OrdersEngine;
using Xunit;

namespace Tests.OrdersEngine
{
    /// <summary>
    /// The orders engine as the program uses it: terminal folders saved through EngineConfig,
    /// orders written as task files into each terminal's task folder under %APPDATA%.
    /// </summary>
    [Collection("EngineConfig")]
    public class OrdersExecuterTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "oe-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Null when APPDATA was unset; restoring null then removes the variable again.
        /// </summary>
        private readonly string oldAppData = Environment.GetEnvironmentVariable("APPDATA");

        public OrdersExecuterTests()
        {
            Directory.CreateDirectory(root);
            Environment.SetEnvironmentVariable("APPDATA", Path.Combine(root, "appdata"));
            EngineConfig.Instance.isForexSpeedUp = true;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("APPDATA", oldAppData);
            Directory.Delete(root, true);
        }

        private string TaskFolder(string mtFolder)
        {
            return Path.Combine(root, "appdata", "ForexSpeedUp", Terminal.CalculateTerminalAppdataID(mtFolder));
        }

        [Fact]
        public void An_order_becomes_one_task_line_in_each_configured_terminal()
        {
            var folders = new List<string> { Path.Combine(root, "mt1"), Path.Combine(root, "mt2") };
            EngineConfig.Instance.MtFolderPaths = folders;
            // Reading the list back checks the setter kept it unchanged.
            Assert.Equal(folders, EngineConfig.Instance.MtFolderPaths);

            var order = new Order(OpType.OpBuy, "EURUSD", 1.1002, 0.1, -200, 1.2);
            new OrdersExecuter().ExecuteOrder(order);

            foreach (var folder in folders)
            {
                var files = Directory.GetFiles(TaskFolder(folder), "task_*.dat");
                Assert.Single(files);
                var lines = File.ReadAllLines(files[0]);
                Assert.Single(lines);
                var fields = lines[0].Split(';');
                Assert.Equal(17, fields.Length);
                Assert.Equal(order.Ticket.ToString(), fields[0]);
                // After BUY and the symbol come the values 1.1002, -200 and 1.2 with five decimals
                // and the lot 0.1 with three.
                Assert.Equal(new[] { "BUY", "EURUSD", "1.10020", "-200.00000", "1.20000", "0.100" }, fields.Skip(1).Take(6));
                // Field 7 is the open time converted by Utils.GetMtDateTime.
                Assert.Equal(Utils.GetMtDateTime(order.OpenTime).ToString(), fields[7]);
                Assert.Equal("0", fields[15]);
            }
        }

        [Fact]
        public void Task_files_older_than_the_lifetime_are_cleared_and_younger_ones_stay()
        {
            string mtFolder = Path.Combine(root, "mt");
            EngineConfig.Instance.MtFolderPaths = new List<string> { mtFolder };
            var tasks = Directory.CreateDirectory(TaskFolder(mtFolder)).FullName;
            File.WriteAllText(Path.Combine(tasks, "task_old.dat"), "");
            // The 2.1-second gap makes the old file clearly older than the new one, so the
            // lifetime of 1 passed below separates them.
            Thread.Sleep(2100);
            File.WriteAllText(Path.Combine(tasks, "task_new.dat"), "");

            var executer = new OrdersExecuter();
            int cleared = 0;
            // Only the count is kept; the path argument is ignored.
            executer.FilesWasCleared += (count, path) => cleared = count;
            executer.ClearOldTasks(1);

            Assert.Equal(1, cleared);
            Assert.Equal(new[] { "task_new.dat" }, Directory.GetFiles(tasks).Select(Path.GetFileName));
        }
    }
}
