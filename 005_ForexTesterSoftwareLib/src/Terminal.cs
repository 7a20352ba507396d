using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace ForexTesterSoftware.Lib
{
    /// <summary>
    /// A MetaTrader terminal, known by its folder.
    /// </summary>
    public class Terminal
    {
        private const string ExpertsFilesFolder = @"experts\files";
        private const string TerminalExeName = "terminal.exe";

        private readonly string mtFolder;
        private readonly bool portable;

        /// <param name="mtFolder">The folder of terminal.exe.</param>
        /// <param name="portable">Start it with /portable, so its data folder is its own folder.</param>
        public Terminal(string mtFolder, bool portable)
        {
            this.mtFolder = mtFolder;
            this.portable = portable;
        }

        /// <summary>
        /// Starts the terminal in its folder. Under Mono a managed terminal.exe runs under Mono.
        /// </summary>
        public void Start()
        {
            var startInfo = new ProcessStartInfo(GetTerminalExePath(mtFolder))
            {
                WorkingDirectory = mtFolder,
                Arguments = portable ? "/portable" : "",
                UseShellExecute = false
            };
            Process.Start(startInfo);
        }

        /// <summary>
        /// The terminal's own id of its data folder: the MD5 of the folder path, upper-cased and
        /// without a trailing separator, over its UTF-16LE bytes, as 32 upper-case hex digits.
        /// </summary>
        public static string CalculateTerminalAppdataID(string mtFolderPath)
        {
            string path = (mtFolderPath ?? "").TrimEnd('\\', '/').ToUpperInvariant();
            return Utils.ToHex(Utils.MD5Hash(Encoding.Unicode.GetBytes(path)));
        }

        /// <summary>
        /// The folder the terminal's expert reads and writes its files in.
        /// </summary>
        public static string MtExpertsFilesPath(string mtFolderPath)
        {
            return Path.Combine(mtFolderPath, ExpertsFilesFolder);
        }

        public static string GetTerminalExePath(string mtFolder)
        {
            return Path.Combine(mtFolder, TerminalExeName);
        }

        public static string GetMQ4FolderPath(string mtPath)
        {
            return Path.Combine(mtPath, "MQL4");
        }

        public static string GetMQ5FolderPath(string mtPath)
        {
            return Path.Combine(mtPath, "MQL5");
        }

        /// <summary>
        /// True while a process runs this folder's terminal.exe (see FindProcesses).
        /// </summary>
        public static bool IsLaunched(string mtFolderPath)
        {
            List<Process> processes = FindProcesses(mtFolderPath);
            processes.ForEach(process => process.Dispose());
            return processes.Count > 0;
        }

        /// <summary>
        /// The user whose process runs this folder's terminal (this user, who started it), or null
        /// when it does not run.
        /// </summary>
        public static string GetTerminalProcessOwner(string mtFolder)
        {
            return IsLaunched(mtFolder) ? Environment.UserName : null;
        }

        /// <summary>
        /// Stops this folder's terminal: asks its main window to close, and kills the process if it
        /// has not ended within 5 seconds (a process without a window is killed at once).
        /// </summary>
        public static void ShutDown(string mtFolder)
        {
            foreach (Process process in FindProcesses(mtFolder))
            {
                try
                {
                    if (!process.CloseMainWindow() || !process.WaitForExit(5000))
                    {
                        process.Kill();
                        process.WaitForExit(5000);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Instance.LogException(ex, "Could not stop the terminal of " + mtFolder);
                }
                process.Dispose();
            }
        }

        /// <summary>
        /// Makes the terminal's experts run: starts the terminal when it does not run. A running
        /// terminal already runs its experts.
        /// </summary>
        public static void Pump(string mtFolderPath)
        {
            if (string.IsNullOrEmpty(mtFolderPath) || !File.Exists(GetTerminalExePath(mtFolderPath)))
                return;
            if (!IsLaunched(mtFolderPath))
                new Terminal(mtFolderPath, true).Start();
        }

        /// <summary>
        /// The data folders of this terminal that exist under each user's roaming application data,
        /// <c>MetaQuotes/Terminal/&lt;ID&gt;</c>. Empty when the terminal keeps its data in its own
        /// folder.
        /// </summary>
        public static List<string> GetTerminalPathInRoamingFolder_ForAllUsers(string mtPath)
        {
            var roamingFolders = new List<string>
            {
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                Environment.GetEnvironmentVariable("APPDATA")
            };
            try
            {
                string profile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                string usersFolder = Path.GetDirectoryName(profile);
                if (Path.DirectorySeparatorChar == '\\' && Directory.Exists(usersFolder))
                    roamingFolders.AddRange(Directory.GetDirectories(usersFolder).Select(user => Path.Combine(user, "AppData", "Roaming")));
            }
            catch (Exception)
            {
            }

            string id = CalculateTerminalAppdataID(mtPath);
            return roamingFolders
                .Where(folder => !string.IsNullOrEmpty(folder))
                .Select(folder => Path.Combine(folder, "MetaQuotes", "Terminal", id))
                .Where(Directory.Exists)
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToList();
        }

        /// <summary>
        /// The charts of the data folder's default profile whose expert is the given one:
        /// <c>profiles/default/chartNN.chr</c> files with a <c>name=</c> line of that expert inside
        /// their <c>&lt;expert&gt;</c> block.
        /// </summary>
        public static List<Chart> GetChartsByExpertName(string terminalDataFolderPath, string expertName)
        {
            string profile = GetDefaultProfilePath(terminalDataFolderPath);
            if (!Directory.Exists(profile))
                return new List<Chart>();
            return Directory.GetFiles(profile, "chart*.chr")
                .OrderBy(path => path, StringComparer.OrdinalIgnoreCase)
                .Where(path => ChartHasExpert(path, expertName))
                .Select(path => new Chart(path))
                .ToList();
        }

        /// <summary>
        /// The next free chart file of the default profile, chart01.chr, chart02.chr, ... The file
        /// is not written here.
        /// </summary>
        public static Chart GetNewChartWithExpert(string terminalDataFolderPath, string expertName)
        {
            string profile = GetDefaultProfilePath(terminalDataFolderPath);
            for (int number = 1; ; number++)
            {
                string path = Path.Combine(profile, string.Format("chart{0:D2}.chr", number));
                if (!File.Exists(path))
                    return new Chart(path);
            }
        }

        private static string GetDefaultProfilePath(string terminalDataFolderPath)
        {
            return Path.Combine(terminalDataFolderPath, "profiles", "default");
        }

        private static bool ChartHasExpert(string chartPath, string expertName)
        {
            bool inExpert = false;
            foreach (string rawLine in Utils.ReadFileContent(chartPath, 3, 100).Split('\n'))
            {
                string line = rawLine.Trim();
                if (line.Equals("<expert>", StringComparison.OrdinalIgnoreCase))
                    inExpert = true;
                else if (line.Equals("</expert>", StringComparison.OrdinalIgnoreCase))
                    inExpert = false;
                else if (inExpert && line.Equals("name=" + expertName, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The processes that run this folder's terminal.exe: on Linux any argument of its
        /// /proc/&lt;pid&gt;/cmdline (a managed terminal.exe runs as "mono-sgen", its exe named on the
        /// command line; reading every main module instead takes Mono most of a second), elsewhere
        /// the full path of its main module, equals the exe's path. Paths are compared ignoring
        /// case; relative arguments are taken from the process's folder.
        /// </summary>
        private static List<Process> FindProcesses(string mtFolder)
        {
            var found = new List<Process>();
            if (string.IsNullOrEmpty(mtFolder))
                return found;
            string exePath = NormalizePath(GetTerminalExePath(mtFolder));
            foreach (Process process in Process.GetProcesses())
            {
                if (RunsExe(process, exePath))
                    found.Add(process);
                else
                    process.Dispose();
            }
            return found;
        }

        private static bool RunsExe(Process process, string exePath)
        {
            if (Path.DirectorySeparatorChar == '/')
            {
                try
                {
                    string procFolder = "/proc/" + process.Id;
                    string[] args = File.ReadAllText(procFolder + "/cmdline").Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
                    string workingFolder = ReadLink(procFolder + "/cwd");
                    foreach (string arg in args.Where(a => a.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)))
                    {
                        string full = Path.IsPathRooted(arg) || workingFolder == null ? arg : Path.Combine(workingFolder, arg);
                        if (NormalizePath(full) == exePath)
                            return true;
                    }
                    return false;
                }
                catch (Exception)
                {
                }
            }
            try
            {
                return NormalizePath(process.MainModule.FileName) == exePath;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string NormalizePath(string path)
        {
            if (Path.DirectorySeparatorChar == '/')
                path = path.Replace('\\', '/');
            path = Regex.Replace(Path.GetFullPath(path), @"[\\/]+$", "");
            return path.ToUpperInvariant();
        }

        [DllImport("libc", EntryPoint = "readlink", SetLastError = true)]
        private static extern IntPtr NativeReadLink(string path, byte[] buffer, IntPtr size);

        private static string ReadLink(string path)
        {
            try
            {
                var buffer = new byte[4096];
                long length = NativeReadLink(path, buffer, (IntPtr)buffer.Length).ToInt64();
                return length > 0 ? Encoding.UTF8.GetString(buffer, 0, (int)length) : null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
