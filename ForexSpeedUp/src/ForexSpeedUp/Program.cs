/*
 * Starts the desktop application in a fixed order. It installs global exception logging, sets the
 * edition flags on the shared Global object and applies the configured language. Next it runs the
 * update steps: it applies pending file moves, asks the server whether a newer version exists, and
 * may launch the updater and exit. It then checks the license key, creates a hidden form that
 * serves as the MT connection, and hands it to the singleton managers before the main window runs.
 * The flags must be set before CheckUpdates, because the version suffix sent to the server and to
 * the updater is derived from IsForexTesterVersion.
 */
using ForexSpeedUp.Forms;
using ForexSpeedUp.Interfaces;
using ForexSpeedUp.Mt4Communication;
using ForexTesterSoftware.Lib;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ForexSpeedUp {
    internal static class Program {

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main() {

            AppDomain currentDomain = AppDomain.CurrentDomain;
            // Catches exceptions from any thread. The handler below logs them and skips two known
            // cases before the general handling.
            currentDomain.UnhandledException += new UnhandledExceptionEventHandler(currentDomain_UnhandledException);
            // Exceptions on the UI thread are only logged here, so the message loop keeps running.
            Application.ThreadException += Application_ThreadException;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // With all three flags false, every "ft" or ForexTester branch below is skipped and
            // the version type is always "mt".
            Global.Instance.IsForexTesterVersion = false;
            Global.Instance.IsForexTesterEmbeddedVersion = false;
            Global.Instance.IsMultipleMtVersion = false;


            ForexTesterSoftware.Lib.Localizator.Localizator.Instance.ChangeLanguage(Config.Instance.LanguageID);

            // Runs before anything else is built, because it may end the process with
            // Environment.Exit once the updater has started.
            CheckUpdates();           
            CheckRegistration();

            // Show creates the form's window, and the form is then hidden so it works without
            // appearing on screen.
            InvisibleForm mtConnect = new InvisibleForm();
            mtConnect.Show();
            mtConnect.Visible = false;
            mtConnect.Opacity = 1;

            // Must run before the main form so the managers already hold the connection when the
            // UI starts.
            InitManagers(mtConnect);

            var form = new WhiteMainForm();
            Application.Run(form);
        }


        private static void CheckUpdates() {
            // Applies any file moves left by a previous update before asking the server about a
            // newer one.
            AfterUpdatesOperations();
            if (NeedUpdates()) {
                try {
                    var updateLogFile = Path.Combine(Application.StartupPath, "UpdateLogs.txt");
                    if (File.Exists(updateLogFile)) {
                        var updateTime = new FileInfo(updateLogFile).LastWriteTime;
                        // An updater log written less than two hours ago blocks another update.
                        // For example, a log written 90 minutes ago skips it, and one written 3
                        // hours ago lets it proceed.
                        if (DateTime.Now - updateTime < TimeSpan.FromHours(2)) {
                            Logger.Instance.Log($"There is a new version. But last update was installed less than 2 hours ago, so updates was canceled!");
                            return;

                        }
                    }

                    Logger.Instance.Log("There is a new version. So, updating was started!");
                    String updaterFile = Path.Combine(Application.StartupPath, "Updater.exe");
                    if (File.Exists(updaterFile)) {
                        // The updater receives "mt" or "ft" as its only argument.
                        var versionType = Global.Instance.IsForexTesterVersion ? "ft" : "mt";

                        Process updaterProcess = Process.Start(updaterFile, versionType);
                        // Exits only when the updater actually started and is still running. If
                        // Updater.exe is missing or quits at once, startup continues with the
                        // current version.
                        if (updaterProcess != null && !updaterProcess.HasExited)
                            Environment.Exit(0);
                    }
                } catch (Exception ex) {
                    Logger.Instance.LogException(ex, "Waiting for update installation");
                }
            }
        }

        /// <summary>
        /// Waits on the first running process with the file's name only, for at most waitingTime
        /// ms, and returns whether or not it has exited.
        /// </summary>
        private static void WaitProcessToExit(string processPath, int waitingTime = 300) {
            var processName = Path.GetFileNameWithoutExtension(processPath);

            var processes = Process.GetProcessesByName(processName);
            if (processes.Length > 0) {
                var process = processes[0];
                process.WaitForExit(waitingTime);
            }
        }

        /// <summary>
        /// Moves sourceFile to destinationFile with up to tryCount attempts and does nothing if the
        /// source is missing. With the defaults of 10 tries and a 300 ms pause, the worst case is 9
        /// pauses, about 2.7 s, plus the process waits. There is no pause after the last attempt,
        /// and a final failure is logged and swallowed.
        /// </summary>
        private static void TryReplaceFile(string sourceFile, string destinationFile, bool overwrite = false, int tryCount = 10, int pauseBetweenTriesInMs = 300) {
            var i = 0;

            if (File.Exists(sourceFile)) {
                while (i < tryCount) {
                    // The counter is incremented before the attempt, so log messages count tries
                    // from 1.
                    i++;
                    try {
                        var log = $"Try #{i}/{tryCount} to replace file {sourceFile} to {destinationFile}";
                        Logger.Instance.Log(log);

                        // When overwriting an .exe, it first waits for a running process of that
                        // name so the delete can succeed.
                        if (overwrite && File.Exists(destinationFile)) {
                            if (destinationFile.ToLower().EndsWith(".exe")) {
                                WaitProcessToExit(destinationFile, pauseBetweenTriesInMs);
                            }
                            File.Delete(destinationFile);
                        }
                        File.Move(sourceFile, destinationFile);
                        break;
                    } catch (Exception ex) {
                        Logger.Instance.LogException(ex);
                        if (i < tryCount) {
                            var pauseMessage = $"Some problem with file replacing. Pause for {pauseBetweenTriesInMs} ms before next try";
                            Logger.Instance.Log(pauseMessage);
                            Thread.Sleep(pauseBetweenTriesInMs);
                            Logger.Instance.Log("after sleep");
                        }
                    }
                }
            }
        }

        private static void AfterUpdatesOperations() {
            try {
                string afterUpdatesFilePath = Path.Combine(Application.StartupPath, "AdditionalUpdateCommands.txt");
                if (File.Exists(afterUpdatesFilePath)) {
                    string[] lines = File.ReadAllLines(afterUpdatesFilePath);
                    foreach (string line in lines) {
                        if (string.IsNullOrWhiteSpace(line)) {
                            continue;
                        }

                        // Each line holds a source and a destination name, relative to the startup
                        // folder and separated by a space. Lines with fewer than two parts are
                        // skipped, and extra parts are ignored.
                        string[] parameters = line.Split(' ');
                        if (parameters.Length > 1) {
                            var sourceFile = Path.Combine(Application.StartupPath, parameters[0]);
                            var destinationFile = Path.Combine(Application.StartupPath, parameters[1]);

                            TryReplaceFile(sourceFile, destinationFile, true, 10, 300);
                        }
                    }

                    if (Global.Instance.IsForexTesterVersion) {
                        ForexTesterWorker.Instance.WaitForReloadDLL = true;
                    }
                    // Because TryReplaceFile swallows its own failures, the command file is
                    // deleted even when some moves failed, so its commands run only once.
                    File.Delete(afterUpdatesFilePath);
                }
            } catch (Exception ex) {
                Logger.Instance.LogException(ex, "Could not run after update commands");
            }
        }

        /// <summary>
        /// Any network or parsing failure returns false, so an offline start never triggers an
        /// update. The address is the CheckVersionUrl app setting of VelriLia.exe.config, else the
        /// update server's own.
        /// </summary>
        private static bool NeedUpdates() {
            try {
                string currentVersion = GetCurrentVersion();

                var needCheckVersionLink = $"{ConfigurationManager.AppSettings["CheckVersionUrl"] ?? "https://updates.example/checkversion"}?v={currentVersion}";
                var httpRequest = (HttpWebRequest)WebRequest.Create(needCheckVersionLink);
                using (var response = httpRequest.GetResponse()) {
                    var responseStream = response.GetResponseStream();

                    var result = new System.IO.StreamReader(responseStream).ReadToEnd();
                    // Only a body equal to "latest" in any letter case means no update. Any other
                    // text, including an empty body or one with a trailing newline, counts as a
                    // new version.
                    return result.ToLower() != "latest";
                }
            } catch (Exception ex) {
                Logger.Instance.LogException(ex, "Some problem occured with checking a new version");
                return false;
            }
        }

        private static string GetCurrentVersion() {
            string assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            string versionType = Global.Instance.IsForexTesterVersion ? "ft" : "mt";

            return string.Format("{0}-{1}", assemblyVersion, versionType);
        }

        private static void CheckRegistration() {
            var regManager = new RegistrationManager();
            // The ForexTester edition counts as registered without a key check. Otherwise
            // Registered is set only when the stored key passes, and it is never set to false
            // here.
            if (Global.Instance.IsForexTesterVersion || regManager.CheckKey(Config.Instance.Key)) {
                Global.Instance.Registered = true;
            }
        }

        /// <summary>
        /// Handle all global exceptions in one place.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void currentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
            // Exception objects not derived from Exception are ignored.
            Exception ex = e.ExceptionObject as Exception;
            if (ex != null) {
                Logger.Instance.LogException(ex);

                // The exception has already been logged once before these filters, and a match
                // stops handling before ResolveGlobalException.
                if (IsExceptionBugOfNetFramework(ex)) {
                    Logger.Instance.Log("Bug of the .Net Framework 2.0");
                    return;
                }

                if (IsExceptionWaitDialog(ex)) {
                    Logger.Instance.Log("Wait dialog exception");
                    Logger.Instance.LogException(ex);
                    return;
                }

                ResolveGlobalException(ex);
            }
        }

        static bool IsExceptionWaitDialog(Exception exception) {
            if (string.IsNullOrEmpty(exception.StackTrace)) return false;
            // A case-insensitive substring match on the stack trace.
            return exception.StackTrace.ToLower().Contains("WaitDialogManager".ToLower());
        }

        static bool IsExceptionBugOfNetFramework(Exception ex) {
            var e = ex as System.AccessViolationException;
            // Matches only an AccessViolationException whose stack trace contains
            // ComboBox.WndProc, and the comparison is case-sensitive.
            if (e != null && !string.IsNullOrEmpty(e.StackTrace) && e.StackTrace.Contains("System.Windows.Forms.ComboBox.WndProc")) {
                Logger.Instance.Log("Often this exception throws when user try to set custom MT4 folder and then cancel this action");
                Logger.Instance.Log("Some error in combobox on selectedIndexChanged");
                return true;
            }

            return false;
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e) {
            ResolveGlobalException(e.Exception);
        }

        static void InitManagers(IMtConnect mtConnect) {
            // Replaces the terminal list with one terminal derived from the first MT folder. When
            // the folder is invalid, the existing list is left as it is.
            if (Config.Instance.IsValidMtFolder || Global.Instance.IsForexTesterVersion) {

                var form = (InvisibleForm)mtConnect;
                form.RemoveAllTerminals();
                form.AddTerminal(Terminal.CalculateTerminalAppdataID(Config.Instance.FirstMtFolderOrEmpty));
            }

            // All three managers share the same connection instance.
            InitPipetManager(mtConnect);
            InitOrdersManager(mtConnect);
            InitMarketInfoFetcher(mtConnect);

            if (Global.Instance.IsForexTesterVersion) mtConnect.ServiceInfoReceived += ForexTesterWorker.Instance.ProcessServiceInfo;

        }

        static void InitOrdersManager(IMtConnect mtConnect) {
            OrdersManager.Instance.Locked = false;
            OrdersManager.Instance.MtConnect = mtConnect;
        }

        static void InitPipetManager(IMtConnect mtConnect) {
            PipetManager.Instance.MtConnect = mtConnect;
        }
        static void InitMarketInfoFetcher(IMtConnect mtConnect) {
            MarketInfoFetcher.Instance.MtConnect = mtConnect;
        }

        /// <summary>
        /// Only logs, so execution continues after the exception.
        /// </summary>
        static void ResolveGlobalException(Exception e) {
            Logger.Instance.LogException(e);
        }
    }
}
