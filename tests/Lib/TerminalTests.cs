/*
 * Tests the helpers built around a terminal folder: the id derived from its path, where installed
 * files go and when they count as installed, the chart files of the default profile, and finding
 * and stopping a running terminal process. Each test works in a fresh temporary folder that
 * Dispose deletes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using ForexTesterSoftware.Lib;
using Xunit;

namespace Tests.Lib
{
    public class TerminalTests : IDisposable
    {
        private readonly string mt = Path.Combine(Path.GetTempPath(), "lib-terminal-" + Guid.NewGuid().ToString("N"));

        public TerminalTests()
        {
            Directory.CreateDirectory(mt);
        }

        public void Dispose()
        {
            Directory.Delete(mt, true);
        }

        [Fact]
        public void The_terminal_id_is_the_MD5_of_the_upper_cased_path_without_a_trailing_separator()
        {
            Assert.Equal("D41D8CD98F00B204E9800998ECF8427E", Terminal.CalculateTerminalAppdataID(""));
            Assert.Equal("915566BA06ADA407569C544CC0D97611", Terminal.CalculateTerminalAppdataID(@"C:\Program Files\MetaTrader 4"));
            // Differs from the path above only in case and a trailing separator, so the same id is
            // expected.
            Assert.Equal("915566BA06ADA407569C544CC0D97611", Terminal.CalculateTerminalAppdataID(@"c:\program files\metatrader 4\"));
            // A slash-separated path is handled the same way, with its trailing slash dropped
            // before hashing.
            Assert.Equal("FA1CDC838448852E6C7FEA07FDD81640", Terminal.CalculateTerminalAppdataID("/tmp/mt/"));
        }

        [Fact]
        public void A_terminal_without_a_roaming_data_folder_keeps_its_data_in_its_own_folder()
        {
            // No roaming data folder matches this terminal, so the result is expected to be empty.
            Assert.Empty(Terminal.GetTerminalPathInRoamingFolder_ForAllUsers(mt));
        }

        [Fact]
        public void Files_go_to_the_MQL4_folders_and_count_as_installed_when_their_content_is_the_same()
        {
            var expert = new MtFile { SourceFilePath = Path.Combine(mt, "src.ex4"), FileType = MtFileType.MqlExpert };
            var dll = new MtFile { SourceFilePath = mt + @"\MtFiles\ForexSpeedUp.dll", FileType = MtFileType.MqlDll };
            // The last argument is the terminal version; with 4, both targets lie under the MQL4
            // folder.
            Assert.Equal(Path.Combine(mt, "MQL4", "Experts"), Mt4Installer.GetFolderPathForFile(expert, mt, 4));
            Assert.Equal(Path.Combine(mt, "MQL4", "Libraries"), Mt4Installer.GetFolderPathForFile(dll, mt, 4));

            string dest = Path.Combine(mt, "dest.ex4");
            File.WriteAllText(expert.SourceFilePath, "v2");
            // No destination file yet, so the file is not installed.
            Assert.False(Mt4Installer.HasCorrectFileVersionInFolder(expert, dest));
            File.WriteAllText(dest, "v1");
            // Different content still does not count; equal content, written next, does.
            Assert.False(Mt4Installer.HasCorrectFileVersionInFolder(expert, dest));
            File.WriteAllText(dest, "v2");
            Assert.True(Mt4Installer.HasCorrectFileVersionInFolder(expert, dest));
        }

        [Fact]
        public void Charts_with_the_expert_are_found_and_a_new_chart_takes_the_next_free_number()
        {
            string profile = Path.Combine(mt, "profiles", "default");
            Directory.CreateDirectory(profile);
            // Only a name inside an <expert> block counts: chart01 holds another expert, chart02
            // has the name outside any expert block and chart03 inside one, so chart03 alone is
            // expected.
            File.WriteAllText(Path.Combine(profile, "chart01.chr"), "<chart>\nsymbol=EURUSD\n<expert>\nname=Other\n</expert>\n</chart>\n");
            File.WriteAllText(Path.Combine(profile, "chart02.chr"), "<chart>\r\nname=ForexSpeedUp\r\n</chart>\r\n");
            File.WriteAllText(Path.Combine(profile, "chart03.chr"), "<chart>\r\n<expert>\r\nname=ForexSpeedUp\r\nflags=343\r\n</expert>\r\n</chart>\r\n");

            var charts = Terminal.GetChartsByExpertName(mt, "ForexSpeedUp");

            Assert.Equal(new[] { new Chart(Path.Combine(profile, "chart03.chr")) }, charts);
            // Numbers 01 to 03 are taken, so the new chart is expected as chart04.chr.
            Assert.Equal(Path.Combine(profile, "chart04.chr"), Terminal.GetNewChartWithExpert(mt, "ForexSpeedUp").Path);
            Assert.Empty(Terminal.GetChartsByExpertName(Path.Combine(mt, "none"), "ForexSpeedUp"));
        }

        /// <summary>
        /// A managed terminal.exe runs as a "mono" process; it is found by its command line, with a
        /// full or a relative path, and only for its own folder.
        /// </summary>
        [Fact]
        public void A_terminal_running_under_Mono_is_found_by_its_folder_and_shut_down()
        {
            string exe = Path.Combine(mt, "terminal.exe");
            // Gives the folder a managed terminal.exe, copied from the csharp.exe beside the
            // running runtime's core library.
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location), "csharp.exe"), exe);
            Assert.False(Terminal.IsLaunched(mt));

            // One process gets the quoted full path from another working folder, the other the
            // bare name from the terminal folder, so both command-line forms must be recognised.
            Process byFullPath = StartMono("\"" + exe + "\"", Path.GetTempPath());
            Process byRelativePath = StartMono("terminal.exe", mt);
            try
            {
                // Start-up is asynchronous, hence the polling; the trailing separator must not
                // prevent a match.
                Assert.True(WaitUntil(() => Terminal.IsLaunched(mt + Path.DirectorySeparatorChar)));
                Assert.False(Terminal.IsLaunched(Path.Combine(mt, "other")));

                Terminal.ShutDown(mt);

                // HasExited is read right away, so ShutDown must not return before both processes
                // end.
                Assert.True(byFullPath.HasExited && byRelativePath.HasExited);
                Assert.False(Terminal.IsLaunched(mt));
            }
            finally
            {
                foreach (var process in new[] { byFullPath, byRelativePath }.Where(p => !p.HasExited))
                    process.Kill();
            }
        }

        private static Process StartMono(string arguments, string workingFolder)
        {
            // Standard input stays open, so the copied REPL waits like a terminal does.
            return Process.Start(new ProcessStartInfo("mono", arguments)
            {
                WorkingDirectory = workingFolder,
                UseShellExecute = false,
                RedirectStandardInput = true
            });
        }

        private static bool WaitUntil(Func<bool> condition)
        {
            // Up to 50 checks 100 ms apart, about five seconds, then one final check decides.
            for (int i = 0; i < 50 && !condition(); i++)
                Thread.Sleep(100);
            return condition();
        }
    }
}
