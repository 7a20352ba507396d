/*
 * Installs a strategy into Forex Tester and an expert into each configured MT4 terminal, through
 * one lazily created shared object. For Forex Tester, InstallInForexTester writes small marker
 * files under the Strategies folder. For the non-embedded build it also checks the installed
 * strategy's MD5 and the enabling files, kills a running Forex Tester after a prompt, copies and
 * enables the strategy, and relaunches it through a short-lived scheduled task. For MT4,
 * InstallInMt4 visits each configured folder and builds a TerminalInstaller, whose constructor
 * works out the pending actions. If any action needs a restart while the terminal runs, it asks to
 * close the terminal; it then performs the actions and starts the terminal if it is not running.
 * The wait dialog is hidden before each message box and shown again afterwards, and finally blocks
 * hide it when an install call ends.
 */
using ForexSpeedUp.Installation.MTEAConfig;
using ForexTesterSoftware.Lib;
using ForexTesterSoftware.Lib.Experts;
using ForexTesterSoftware.Lib.Forms;
using ForexTesterSoftware.Lib.Localizator;
using OrdersEngine;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace ForexSpeedUp.Installation
{
    /// <summary>
    /// Reached only through Instance, which creates the single object on its first read without any
    /// locking; the private constructor prevents other instances.
    /// </summary>
    class Installer
    {
        private static Installer _instance;

        /// <summary>
        /// Forms the first part of each scheduler task name and is incremented after every
        /// scheduler launch attempt, so successive launches in one run differ even before the
        /// random part: for example ForexSpeedUp_Task_1000_4821, then ForexSpeedUp_Task_1001_…
        /// </summary>
        private int _schedulerTaskNumber = 1000;

        /// <summary>
        /// Windows paths ignore letter case; Linux paths do not.
        /// </summary>
        private static readonly StringComparison PathComparison =
            Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;

        public static Installer Instance
        {
            get { return _instance ?? (_instance = new Installer()); }
        }

        private Installer()
        {
        }

        /// <summary>
        /// On Windows major version 6 or higher, this runs schtasks.exe three times in a fixed
        /// order: create the task, run it, delete it. None of these processes is waited on, so the
        /// fixed sleeps are what separate the steps.
        /// </summary>
        private void StartForexTester(string forexTesterExePath)
        {
            //NOTE: Start forex tester under the user account that is not administrator account
            //      because the Forex Tester must not be run under administrator account
            //Details:
            //      When you double click to .exe file that is required administrator rights by explorer then
            //      Windows API CreateProcess cannot start this program (Windows 7, 8, 10). This behavior is 
            //      correct from the security point of view. Explorer runs this program by shell execute of the
            //      "open" verb - So we will use schtasks.exe to start ForexTester 

            if (Environment.OSVersion.Version.Major >= 6) //run process throuth sheduler task only for Vista or higher
            {
                // A new Random on each call; Next(9999999) yields 0 to 9999998, so counter 1000
                // and draw 4821 give the suffix "1000_4821".
                var random = new Random();
                string taskNameSuffix = _schedulerTaskNumber.ToString() + "_" + random.Next(9999999).ToString();

                // /f replaces a task of the same name. /sc is required by /create, but the task is
                // only ever triggered by the explicit /run below. The escaped quotes put literal
                // quote characters around the path in the /tr value, so a path with spaces stays
                // one command.
                string createArgs =
                        "/create /f /tn ForexSpeedUp_Task_" + taskNameSuffix +
                        " /sc MONTHLY /tr \"\"\"\"" + forexTesterExePath + "\"\"\"\"";
                string runArgs = "/run /tn ForexSpeedUp_Task_" + taskNameSuffix;
                string deleteArgs = "/delete /tn ForexSpeedUp_Task_" + taskNameSuffix + " /f";

                // UseShellExecute must be false for output redirection; together with
                // CreateNoWindow and the hidden style, no console window appears.
                ProcessStartInfo cmd = new ProcessStartInfo();
                cmd.RedirectStandardOutput = true;
                cmd.UseShellExecute = false;
                cmd.CreateNoWindow = true;
                // Full path under the Windows system directory rather than relying on PATH lookup.
                cmd.FileName = Environment.SystemDirectory + "\\schtasks.exe";
                cmd.WindowStyle = ProcessWindowStyle.Hidden;

                // If any Start throws, the remaining steps are skipped and the error is only
                // logged; the counter below is still incremented.
                try
                {
                    cmd.Arguments = createArgs;
                    Process.Start(cmd).Dispose();
                    System.Threading.Thread.Sleep(2000);

                    cmd.Arguments = runArgs;
                    Process.Start(cmd).Dispose();
                    System.Threading.Thread.Sleep(1000);

                    cmd.Arguments = deleteArgs;
                    Process.Start(cmd).Dispose();
                    System.Threading.Thread.Sleep(1000);
                }
                catch (Exception ex)
                {
                    Logger.Instance.Log("Try to create process windows task scheduler:" + ex);
                }
                _schedulerTaskNumber++;
            }
            else
            {
                // Pre-Vista systems: start the executable directly and wait a fixed 3 seconds.
                Process.Start(forexTesterExePath);
                System.Threading.Thread.Sleep(3000);
            }
        }

        /// <summary>
        /// rewrite only matters for the embedded build, where the three marker files are written
        /// only when asked or when the tasks-folder-path file is missing. Otherwise the strategy is
        /// reinstalled with a Forex Tester restart when ShouldInstallEaInForexTester says so; if
        /// not, Forex Tester is merely started when it is not running. Every exception is logged
        /// and swallowed.
        /// </summary>
        public void InstallInForexTester(bool rewrite = false)
        {
            try
            {
                if (Global.Instance.IsForexTesterEmbeddedVersion)
                {
                    if (rewrite || !TasksFolderPathFileExists())
                    {
                        WaitDialogManager.ShowWaitDialog();
                        CopyApplicationStartupPathFile();
                        CreatePlatformIDFile();
                        CreateTasksFolderPathFile();
                    }
                }
                else
                {
                    WaitDialogManager.ShowWaitDialog();

                    string exePath = GetForexTesterExePath();
                    if (ShouldInstallEaInForexTester())
                    {
                        var process = GetTradingPlatformProcess(exePath);

                        if (process != null)
                        {
                            // Gives the killed process time to exit before its strategy files are
                            // rewritten.
                            CloseForexTester(process);
                            System.Threading.Thread.Sleep(2000);
                        }

                        CopyApplicationStartupPathFile();
                        CreatePlatformIDFile();
                        CreateTasksFolderPathFile();
                        if (!Global.Instance.IsForexTesterEmbeddedVersion)
                        {
                            CopyStrategyFile();
                            EnableStrategy();
                            // Relaunches the same executable path that was used to find the
                            // running process.
                            StartForexTester(exePath);
                        }
                    }
                    else
                    {
                        // Strategy already current and enabled: only make sure Forex Tester is
                        // running.
                        var process = GetTradingPlatformProcess(exePath);

                        if (process == null)
                        {
                            StartForexTester(exePath);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogException(ex, "");
            }
            finally
            {
                WaitDialogManager.HideWaitDialog();
            }
        }

        /// <summary>
        /// Null when no accessible running process has this exact executable path.
        /// </summary>
        public Process GetForexTesterProcess()
        {
            string exePath = GetForexTesterExePath();
            return GetTradingPlatformProcess(exePath);
        }

        /// <summary>
        /// Takes the first path Directory.GetFiles returns for ForexTester?.exe in MTFolderPath
        /// (for example ForexTester3.exe). When nothing matches, it falls back to ForexTester.exe
        /// in that folder without checking that the file exists.
        /// </summary>
        private string GetForexTesterExePath()
        {
            var exePaths = Directory.GetFiles(Config.Instance.MTFolderPath, "ForexTester?.exe");
            string exePath = exePaths.Length > 0
                           ? exePaths[0]
                           : System.IO.Path.Combine(Config.Instance.MTFolderPath, "ForexTester.exe");

            return exePath;
        }

        /// <summary>
        /// Any exception, such as a null or invalid MTFolderPath, counts as "missing", which makes
        /// the embedded branch rewrite the marker files.
        /// </summary>
        private bool TasksFolderPathFileExists()
        {
            try
            {
                string mtFolder = Config.Instance.MTFolderPath;
                string stratFolder = Path.Combine(mtFolder, "Strategies", Constants.PROGRAM_FOLDER);
                string filePath = Path.Combine(stratFolder, Constants.TASKS_FOLDER_PATH_FILENAME);

                return File.Exists(filePath);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes one line, the MT4 tasks folder that OrdersExecuter derives from MTFolderPath,
        /// into Strategies/PROGRAM_FOLDER. StreamWriter replaces an existing file but does not
        /// create folders, hence EnsureDirectoryExists first.
        /// </summary>
        private void CreateTasksFolderPathFile()
        {
            string mtFolder = Config.Instance.MTFolderPath;
            string tasksFolder = OrdersExecuter.GetTasksFolder(mtFolder, TradingPlatform.MT4);
            string stratFolder = Path.Combine(mtFolder, "Strategies", Constants.PROGRAM_FOLDER);
            Utils.EnsureDirectoryExists(stratFolder);
            string filePath = Path.Combine(stratFolder, Constants.TASKS_FOLDER_PATH_FILENAME);

            using (var file = new StreamWriter(filePath))
            {
                file.WriteLine(tasksFolder);
            }
        }

        /// <summary>
        /// Same folder and overwrite behaviour as the tasks file, holding the terminal app-data ID
        /// computed from MTFolderPath.
        /// </summary>
        private void CreatePlatformIDFile()
        {
            string mtFolder = Config.Instance.MTFolderPath;
            string terminalID = Terminal.CalculateTerminalAppdataID(mtFolder);
            string stratFolder = Path.Combine(mtFolder, "Strategies", Constants.PROGRAM_FOLDER);
            Utils.EnsureDirectoryExists(stratFolder);
            string filePath = Path.Combine(stratFolder, Constants.PLATFORM_ID_FILENAME);

            using (var file = new StreamWriter(filePath))
            {
                file.WriteLine(terminalID);
            }
        }

        /// <summary>
        /// Writes, rather than copies, a two-line file: the check interval in seconds, then this
        /// executable's full path. It goes directly into Strategies, which must already exist,
        /// because unlike the other two writers this method does not create its folder.
        /// </summary>
        private void CopyApplicationStartupPathFile()
        {
            string srcPath = Application.ExecutablePath;
            string mtPath = Config.Instance.MTFolderPath;
            string ftStratFolder = Path.Combine(mtPath, "Strategies");
            string filePath = Path.Combine(ftStratFolder, Constants.APPLICATION_PATH_FILENAME);

            using (var file = new StreamWriter(filePath))
            {
                file.WriteLine(Config.Instance.ApplicationCheckTimeInSec);
                file.WriteLine(srcPath);
            }
        }

        /// <summary>
        /// Returns true at the first reason to reinstall: the strategy file is absent; its MD5
        /// differs from the bundled copy under FtFiles; or an enabling file lacks the expert name.
        /// Only when every check passes does it return false.
        /// </summary>
        private bool ShouldInstallEaInForexTester()
        {
            string ftStratFolder = Path.Combine(Config.Instance.MTFolderPath, "Strategies");
            string dstPath = Path.Combine(ftStratFolder, Constants.EXPERT_FILENAME_SPEED_UP_FOR_FT);
            if (!File.Exists(dstPath))
                return true;

            string srcPath = Path.Combine(Path.Combine(Application.StartupPath, "FtFiles"), Constants.EXPERT_FILENAME_SPEED_UP_FOR_FT);
            if (Utils.ComputeMD5Checksum(dstPath) != Utils.ComputeMD5Checksum(srcPath))
                return true;

            if (Config.Instance.IsForexTester3)
            {
                string projectsFolder = Path.Combine(Config.Instance.MTFolderPath, "Projects");
                // GetDirectories throws when the Projects folder is absent; the exception reaches
                // InstallInForexTester's catch and the whole install is skipped.
                var projects = Directory.GetDirectories(projectsFolder, "*", SearchOption.TopDirectoryOnly);
                foreach (var project in projects)
                {
                    // Projects without an enabled.dat are ignored here and also by EnableStrategy,
                    // so they never force a reinstall.
                    string enablingFile = Path.Combine(Path.Combine(project, "strategies"), "enabled.dat");
                    if (File.Exists(enablingFile))
                    {
                        string content = File.ReadAllText(enablingFile);
                        // Plain substring test, so any longer name containing the expert name also
                        // counts as enabled.
                        if (!content.Contains(Constants.EXPERT_NAME_SPEED_UP_FOR_FT3))
                            return true;
                    }
                }
            }
            else
            {
                string filePath = Path.Combine(ftStratFolder, "Strategies.flg");
                if (File.Exists(filePath))
                {
                    string content = File.ReadAllText(filePath);
                    if (!content.Contains(Constants.EXPERT_NAME_SPEED_UP_FOR_FT))
                        return true;
                }
                else
                {
                    // A missing Strategies.flg means reinstall; EnableStrategy will create it.
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// For Forex Tester 3, only projects that already have strategies/enabled.dat are updated.
        /// Otherwise the single Strategies.flg is updated or created.
        /// </summary>
        private void EnableStrategy()
        {
            if (Config.Instance.IsForexTester3)
            {
                string projectsFolder = System.IO.Path.Combine(Config.Instance.MTFolderPath, "Projects");
                var projects = Directory.GetDirectories(projectsFolder, "*", SearchOption.TopDirectoryOnly);

                foreach (var project in projects)
                {
                    string enablingFile = Path.Combine(Path.Combine(project, "strategies"), "enabled.dat");

                    if (File.Exists(enablingFile))
                        EnableStrategyInFile(enablingFile);
                }
            }

            else
            {
                string ftStratFolder = Path.Combine(Config.Instance.MTFolderPath, "Strategies");
                string filePath = Path.Combine(ftStratFolder, "Strategies.flg");
                EnableStrategyInFile(filePath);
            }
        }

        /// <summary>
        /// Prepends the version-specific expert name and a newline when it is not already there, so
        /// "A\r\nB\r\n" becomes "Name\r\nA\r\nB\r\n". A missing file is treated as empty and is
        /// created holding just the name. Because the search includes the newline, the name only
        /// counts as present when a line break follows it.
        /// </summary>
        private static void EnableStrategyInFile(string strategiesEnablingFile)
        {
            string expertName = Config.Instance.IsForexTester3 ? Constants.EXPERT_NAME_SPEED_UP_FOR_FT3 + Environment.NewLine : Constants.EXPERT_NAME_SPEED_UP_FOR_FT + Environment.NewLine;
            string existsContent = string.Empty;
            if (File.Exists(strategiesEnablingFile))
            {
                existsContent = File.ReadAllText(strategiesEnablingFile);
            }

            if (!existsContent.Contains(expertName))
                File.WriteAllText(strategiesEnablingFile, expertName + existsContent);
        }

        /// <summary>
        /// Overwrites any installed copy with the one bundled under FtFiles next to this
        /// executable.
        /// </summary>
        private void CopyStrategyFile()
        {
            string srcPath = System.IO.Path.Combine(Path.Combine(Application.StartupPath, "FtFiles"), Constants.EXPERT_FILENAME_SPEED_UP_FOR_FT);
            string ftStratFolder = Path.Combine(Config.Instance.MTFolderPath, "Strategies");
            string dstPath = Path.Combine(ftStratFolder, Constants.EXPERT_FILENAME_SPEED_UP_FOR_FT);

            File.Copy(srcPath, dstPath, true);
        }

        /// <summary>
        /// The wait dialog is hidden so the modal message is visible, then reopened over
        /// SettingsForm; any failure to reopen it is ignored. Kill ends Forex Tester without giving
        /// it a chance to save, which is why the message asks the user to save first.
        /// </summary>
        private void CloseForexTester(Process ftProcess)
        {
            WaitDialogManager.HideWaitDialog();
            new MagicMB(
                "It is necessary to restart the following Forex Tester to install ForexSpeedUp strategy" +
                "\nPlease save all your work and press OK buton", "Restart Forex Tester", MessageType.Hand).ShowDialog();
            
            try
            {
                WaitDialogManager.ShowWaitDialog(Application.OpenForms["SettingsForm"]);
            }
            catch
            {
            }

            if (ftProcess != null && !ftProcess.HasExited)
                ftProcess.Kill();
        }

        /// <summary>
        /// The TerminalInstaller constructor already inspects the folder and queues actions. A
        /// restart-needing action with the terminal running leads to a prompt: on yes the terminal
        /// is shut down and installation continues, on no nothing is installed for this folder.
        /// This method does not catch exceptions, so they propagate to InstallInMt4.
        /// </summary>
        private void InstallInMt4Folder(string mtFolder)
        {
            WaitDialogManager.ShowWaitDialog();
            try
            {
                string terminalExePath = Terminal.GetTerminalExePath(mtFolder);

                var receiver = new ReceiverData(true);
                receiver.MtPath = mtFolder;
                // The parent directory path of the MT4 folder, so "C:\MT\Terminal1" gives "C:\MT".
                receiver.NameInScheme = System.IO.Path.GetDirectoryName(mtFolder);
                receiver.RegistrationKey = Config.Instance.Key;
                receiver.MtVersion = TradingPlatform.MT4;

                Logger.Instance.Log("====================================================");
                Logger.Instance.Log("Checking installation actions...");
                TerminalInstaller terminalInstaller = new TerminalInstaller(receiver);
                Logger.Instance.Log("----------------------------------------------------");

                // Non-null only when an action needs a restart and the terminal is currently
                // launched.
                var terminalForRestart = TerminalForRestart(terminalInstaller);
                if (CloseTerminalsIfUserAllows(terminalForRestart))
                {
                    WaitDialogManager.HideWaitDialog();
                    return;
                }

                Logger.Instance.Log("----------------------------------------------------");
                Logger.Instance.Log("Perform installation actions");
                terminalInstaller.PerformInstallActions();
                Logger.Instance.Log("----------------------------------------------------");

                // Rechecked after installing, so a terminal closed for the restart is started
                // again here.
                if (!Terminal.IsLaunched(mtFolder))
                {
                    Logger.Instance.Log("Launch " + terminalExePath);
                    LaunchTerminalWithExpert(GetForexSpeedUpExpert(), mtFolder);
                }

                Logger.Instance.Log("====================================================");
            }
            finally
            {
                WaitDialogManager.HideWaitDialog();
            }
        }

        /// <summary>
        /// Folders are handled one after another and blank or whitespace entries are skipped; an
        /// exception from one folder ends the loop, so later folders are not processed.
        /// </summary>
        public void InstallInMt4()
        {
            foreach (var mtFolder in Config.Instance.MtFolders)
            {
                if (string.IsNullOrWhiteSpace(mtFolder))
                    continue;

                InstallInMt4Folder(mtFolder);
            }
        }

        /// <summary>
        /// Returns the installer itself as a "needs closing" marker: non-null as soon as one action
        /// has ShouldRestartTerminal set while the terminal at ExpertData.MtPath is launched, null
        /// otherwise.
        /// </summary>
        private TerminalInstaller TerminalForRestart(TerminalInstaller terminalInstaller)
        {
            foreach (var action in terminalInstaller.InstallActions)
            {
                if (action.ShouldRestartTerminal && Terminal.IsLaunched(terminalInstaller.ExpertData.MtPath))
                {
                    return terminalInstaller;
                }
            }

            return null;
        }

        /// <summary>
        /// A true result tells the caller to abandon installation for this terminal. Null input
        /// means nothing to close, so the result is false.
        /// </summary>
        private bool CloseTerminalsIfUserAllows(TerminalInstaller terminalInstaller)
        {
            if (terminalInstaller != null)
            {
                if (UserAllowsToRestartTerminals())
                {
                    CloseMt4Terminal(terminalInstaller.ExpertData.MtPath);
                }
                else
                {
                    ShowUserRefusedToRestartTerminalsMessage();
                    return true; //MTEA instalation must be stoped
                }
            }

            return false;
        }

        private bool UserAllowsToRestartTerminals()
        {
            string message = "It is necessary to restart the following terminal to install ForexSpeedUp on chart" +
                "\n" + "Can ForexSpeesUp close this terminal now?";

            WaitDialogManager.HideWaitDialog();
            DialogResult res = new MagicMB(message, "", MessageType.Question).AskYesNo();
            // Reattaches the wait dialog to MainForm before the first launch (LaunchCount below 1)
            // and to SettingsForm afterwards.
            WaitDialogManager.ShowWaitDialog(Config.Instance.LaunchCount < 1 ? Application.OpenForms["MainForm"] : Application.OpenForms["SettingsForm"]);
            return res == System.Windows.Forms.DialogResult.Yes;
        }

        private static void ShowUserRefusedToRestartTerminalsMessage()
        {
            string message = Localizator.Instance.GetPhrase(
                VisualExpertConfiguratorPhrases.ProcessIsCancelledByUserBecauseOfTerminalIsRunning,
                string.Format("Cannot install Experts on charts while MT4 terminals are running.{0}Please close MT4 terminals and try again.{0}Note that this is necessary only when you need to reinstall experts on charts, if you just want to chage settings for experts then it is not necessary to restart terminals.", Environment.NewLine));
            new MagicMB(message, "", MessageType.Hand).ShowDialog(Application.OpenForms["SettingsForm"]);
        }

        /// <summary>
        /// Asks the terminal in this folder to shut down, then waits a fixed 2 seconds for it to
        /// exit.
        /// </summary>
        private void CloseMt4Terminal(string mtFolder)
        {
            Terminal.GetTerminalProcessOwner(mtFolder);

            Terminal.ShutDown(mtFolder);
            System.Threading.Thread.Sleep(2000);
        }

        private void CloseAllMt4Terminals()
        {
            foreach (var mtFolder in Config.Instance.MtFolders)
            {
                if (string.IsNullOrWhiteSpace(mtFolder))
                    continue;

                CloseMt4Terminal(mtFolder);
            }

            System.Threading.Thread.Sleep(2000);
        }

        /// <summary>
        /// Returns the first running process whose main module path equals the given path, compared
        /// case-insensitively only on Windows; any further matching processes are ignored.
        /// </summary>
        private static Process GetTradingPlatformProcess(string tradingPlatformExePath)
        {
            foreach (var process in Process.GetProcesses())
            {
                try
                {
                    // MainModule throws for processes that cannot be accessed, such as system or
                    // elevated ones; those are skipped.
                    if (string.Equals(process.MainModule.FileName, tradingPlatformExePath, PathComparison))
                    {
                        return process;
                    }
                }
                catch (Exception)
                {
                }
            }

            return null;
        }

        /// <summary>
        /// When a terminal.exe from this folder is already running, the restart message is shown,
        /// but a new Terminal is started either way.
        /// </summary>
        private void LaunchTerminalWithExpert(SignalProcessor expert, string mtFolder)
        {
            if (TerminalIsRunning(mtFolder))
                MessageBox.Show(Constants.MessageRestartMt);

            var terminal = new Terminal(mtFolder, true);
            terminal.Start();
        }

        private SignalProcessor GetForexSpeedUpExpert()
        {
            var expert = new SignalProcessor(Constants.EXPERT_NAME_SPEED_UP) { ExpirationMinutes = 900000000 };
            expert.Flags = "343";

            return expert;
        }

        /// <summary>
        /// Looks only for terminal.exe directly inside mtFolder; processes whose module cannot be
        /// read are treated as non-matching.
        /// </summary>
        private bool TerminalIsRunning(string mtFolder)
        {
            string terminalExePath = System.IO.Path.Combine(mtFolder, "terminal.exe");

            foreach (var process in Process.GetProcesses())
            {
                try
                {
                    if (process.MainModule != null)
                        if (string.Equals(process.MainModule.FileName, terminalExePath, PathComparison))
                            return true;
                }
                catch (Exception)
                {
                }
            }

            return false;
        }
    }
}
