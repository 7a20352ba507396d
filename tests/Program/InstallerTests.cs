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
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "terminal.exe"), Terminal.GetTerminalExePath(terminal.Folder), true);
                var installer = typeof(Config).Assembly.GetType("ForexSpeedUp.Installation.Installer");
                try
                {
                    installer.GetMethod("InstallinMt4").Invoke(installer.GetProperty("Instance").GetValue(null), null);

                    Assert.True(ProgramStart.PumpUntil(() => Terminal.IsLaunched(terminal.Folder)));
                    var settings = XDocument.Load(Path.Combine(terminal.Folder, "MQL4", "Files", "configForexSpeedUp.xml")).Root;
                    Assert.Equal(OrdersExecuter.GetTasksFolder(terminal.Folder), settings.Element("TasksFolder").Value);
                    Assert.True(File.Exists(Path.Combine(terminal.Folder, "MQL4", "Experts", "ForexSpeedUp.ex4")));
                    Assert.True(File.Exists(Path.Combine(terminal.Folder, "MQL4", "Libraries", "ForexSpeedUp.dll")));
                }
                finally
                {
                    Terminal.ShutDown(terminal.Folder);
                }
            }
        }
    }
}
