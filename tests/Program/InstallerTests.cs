/*
 * Tests the installer against a TerminalFolder whose terminal is not running: it is expected to
 * install the expert and its DLL into the MQL4 folders, write the expert's XML settings with the
 * tasks folder, and start the terminal. A second test checks Equals and Clone on the two
 * ReceiverData types.
 */
using System;
using System.IO;
using System.Xml.Linq;
using ForexSpeedUp;
using ForexTesterSoftware.Lib;
using OrdersEngine;
using Xunit;

namespace Tests.Program
{
    [Collection("EngineConfig")]
    public class InstallerTests
    {
        [Fact]
        public void With_the_terminal_stopped_the_installer_writes_the_expert_and_its_settings_and_starts_the_terminal()
        {
            using (var terminal = new TerminalFolder())
            {
                // A terminal that has run once has its MQL4 folder.
                Directory.CreateDirectory(Path.Combine(terminal.Folder, "MQL4"));
                // Places the terminal.exe from the test output folder where the library looks for
                // it, overwriting an earlier copy.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "terminal.exe"), Terminal.GetTerminalExePath(terminal.Folder), true);
                // The installer is reached by type name, and InstallInMt4 is invoked on the value
                // of its Instance property.
                var installer = typeof(Config).Assembly.GetType("ForexSpeedUp.Installation.Installer");
                try
                {
                    installer.GetMethod("InstallInMt4").Invoke(installer.GetProperty("Instance").GetValue(null), null);

                    Assert.True(ProgramStart.PumpUntil(() => Terminal.IsLaunched(terminal.Folder)));
                    var settings = XDocument.Load(Path.Combine(terminal.Folder, "MQL4", "Files", "configForexSpeedUp.xml")).Root;
                    // The settings must name the same tasks folder that
                    // OrdersExecuter.GetTasksFolder gives for this terminal.
                    Assert.Equal(OrdersExecuter.GetTasksFolder(terminal.Folder), settings.Element("TasksFolder").Value);
                    Assert.True(File.Exists(Path.Combine(terminal.Folder, "MQL4", "Experts", "ForexSpeedUp.ex4")));
                    Assert.True(File.Exists(Path.Combine(terminal.Folder, "MQL4", "Libraries", "ForexSpeedUp.dll")));
                }
                finally
                {
                    // Stops the launched terminal even when an assertion fails.
                    Terminal.ShutDown(terminal.Folder);
                }
            }
        }

        [Fact]
        public void Expert_settings_equal_their_copy_and_not_one_with_the_max_lot_sum_limit_or_platform_switched()
        {
            // A clone is expected to equal the original; changing UseMaxLotSum or MtVersion makes
            // it unequal.
            var installed = new ForexSpeedUp.Installation.MTEAConfig.ReceiverData(true) { MtPath = "C:\\MT4" };
            var limited = installed.Clone();
            limited.UseMaxLotSum = true;
            var mt5 = installed.Clone();
            mt5.MtVersion = TradingPlatform.Mt5;
            Assert.Equal(new[] { true, false, false }, new[] { installed.Equals(installed.Clone()), installed.Equals(limited), installed.Equals(mt5) });

            var saved = new ForexSpeedUp.SerializeData.ReceiverData(true) { MtPath = "C:\\MT4" };
            // With a symbol in AllowedSymbols, the clone must carry the list for the two to stay
            // equal.
            saved.AllowedSymbols.Add("EURUSD");
            var reloaded = saved.Clone();
            Assert.True(saved.Equals(reloaded));
            reloaded.UseMaxLotSum = true;
            Assert.False(saved.Equals(reloaded));
        }
    }
}
