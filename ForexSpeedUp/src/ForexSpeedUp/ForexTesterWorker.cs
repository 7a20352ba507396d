/*
 * Links this application to a running Forex Tester process through its windows, its data files and
 * window messages. A timer polls the caption of the active chart window to raise
 * ActiveSymbolWasChanged. File watchers on options.dat and on the active project's settings.dat
 * keep a list of project symbols and raise ProjectSymbolsChanged. ProcessServiceInfo reads the
 * target window handle and message codes from a service string, and the Send methods post those
 * codes, so they depend on the service having supplied them first. The process and its main window
 * handle are cached in static fields shared by all these paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using ForexTesterSoftware.Lib;
using System.Diagnostics;
using ForexSpeedUp.Installation;
using ForexSpeedUp.FTWorkers;
using System.Windows.Forms;
using ForexTesterSoftware.Lib.Localizator;
namespace ForexSpeedUp {
    internal class ForexTesterWorker {
        static ForexTesterWorker _instance;

        public ForexTesterWorker() {
            defaultFtOrders = new DefaultOrdersSynchronizer();
            orderGroups = new OrderGroupsSynchronizer();
        }

        /// <summary>
        /// Created on first access and kept for the life of the process.
        /// </summary>
        public static ForexTesterWorker Instance {
            get {
                if (_instance == null) {
                    _instance = new ForexTesterWorker();
                }
                return _instance;
            }
        }

        #region helpers
        public delegate void ActiveSymbolWasChangedDelegate(string newSymbol);
        public event ActiveSymbolWasChangedDelegate ActiveSymbolWasChanged;

        /// <summary>
        /// The field is updated before handlers run, so the next timer tick compares against the
        /// new symbol and does not raise the event again.
        /// </summary>
        private void OnActiveSymbolWasChanged(string newSymbol) {
            _lastActiveSymbol = newSymbol;

            if (ActiveSymbolWasChanged != null)
                ActiveSymbolWasChanged(newSymbol);
        }


        /// <summary>
        /// Returns null when Forex Tester or its main window is not found, or when the active chart
        /// caption has no comma. Otherwise it returns the text before the last comma, so a caption
        /// such as "EURUSD,H1" gives "EURUSD".
        /// </summary>
        public string GetActiveSymbol() {
            string result = null;

            var ftProcess = GetForexTesterProcess();
            if (ftProcess == null) return result;
            var mainWindowHandle = GetMainWindowHandle(ftProcess);
            if (mainWindowHandle == IntPtr.Zero) return result;


            string activeSubWindow = WinApiLib.GetActiveMDISubWindow(mainWindowHandle);
            var commaIndex = activeSubWindow.LastIndexOf(',');
            if (commaIndex != -1) {
                result = activeSubWindow.Substring(0, commaIndex);
            }

            return result;
        }
        /// <summary>
        /// Shared cache: the window handle is cleared whenever a new process is fetched, so a
        /// handle from an exited process is not reused.
        /// </summary>
        static Process _ftProcess;
        static IntPtr _mainWindowHandle;

        /// <summary>
        /// Keeps the cached process until it exits, then asks the installer again; the result can
        /// be null when none is running.
        /// </summary>
        static Process GetForexTesterProcess() {
            //if a previous process has exited
            if (_ftProcess == null || _ftProcess.HasExited) {
                _mainWindowHandle = IntPtr.Zero;
                _ftProcess = Installer.Instance.GetForexTesterProcess();
            }
            return _ftProcess;
        }

        /// <summary>
        /// A cached handle is kept while its window class is still TMainForm, compared
        /// case-insensitively; otherwise the process windows are scanned for that class and the hit
        /// is cached. The Process.MainWindowHandle fallback is not cached, so the scan repeats on
        /// the next call. ftProcess must be non-null whenever no valid handle is cached.
        /// </summary>
        static IntPtr GetMainWindowHandle(Process ftProcess) {
            var handle = _mainWindowHandle;
            if (_mainWindowHandle != IntPtr.Zero) {
                //check if handle is still the main window
                string className = WinApiLib.GetWindowClassName(_mainWindowHandle);
                if (!String.IsNullOrEmpty(className) && className.ToLower() == "tmainform") {
                    return _mainWindowHandle;
                }
            }

            //check from handles
            IEnumerable<IntPtr> windows = WinApiLib.GetProcessWindows(ftProcess.Id);
            if (windows != null) {
                foreach (var window in windows) {
                    string className = WinApiLib.GetWindowClassName(window);
                    if (!String.IsNullOrEmpty(className) && className.ToLower() == "tmainform") {
                        _mainWindowHandle = window;
                        return _mainWindowHandle;
                    }
                }
            }
            //last resort return ProcessWindow
            return ftProcess.MainWindowHandle;
        }

        public void StartFollowingActiveSymbol() {
            if (_activeSymbolTimer == null) {
                // A Windows Forms timer, so ticks run on the UI thread every 10 ms; it is created
                // once and reused by later starts.
                _activeSymbolTimer = new Timer() { Interval = 10 };
                _activeSymbolTimer.Tick += checkActiveSymbol;
            }

            _activeSymbolTimer.Enabled = true;
        }

        public void StopFollowingActiveSymbol() {
            if (_activeSymbolTimer != null) {
                _activeSymbolTimer.Enabled = false;
            }
        }

        void checkActiveSymbol(object sender, EventArgs e) {
            if (!_activeSymbolTimer.Enabled)
                return;

            string newSymbol = GetActiveSymbol();
            // With no active chart the last symbol stays in place, so returning to the same chart
            // raises nothing.
            if (String.IsNullOrEmpty(newSymbol))
                return;

            if (_lastActiveSymbol == null || _lastActiveSymbol != newSymbol) {
                OnActiveSymbolWasChanged(newSymbol);
            }
        }
        #endregion

  
        #region Interop with Forex Tester
        // set from service
        static IntPtr _windowProcessor;
        /// <summary>
        /// Message codes from the service; each stays zero until its key arrives in
        /// ProcessServiceInfo.
        /// </summary>
        static uint _singleTickMessage, _closingApplicationMessage, _reloadDefaultOrdersMessage, _reloadGroupOfOrdersMessage,
            _reloadForexSpeedUpDLLMessage, _handleForCustomMessages;
        /// <summary>
        /// When set, the reload is sent as soon as the service supplies
        /// ReloadSpeedUpDllMessageCode, and SendReloadForexSpeedUpDLLMessage clears it.
        /// </summary>
        public bool WaitForReloadDLL { get; internal set; } = false;

        /// <summary>
        /// Sends the reload at once only if the handle is already known, so key order in the
        /// service string matters. "RibbonHandle=...;ReloadOrdersFrmMessageCode=..." sends the
        /// reload, while the reverse order only stores the code.
        /// </summary>
        private void SetReloadGroupOfOrdersMessage(uint messageCode)
        {
            _reloadGroupOfOrdersMessage = messageCode;

            if (_windowProcessor != IntPtr.Zero) {
                SendReloadGroupOfOrdersSettings();
            }
        }

        /// <summary>
        /// Same rule as SetReloadGroupOfOrdersMessage: the code is always stored, and the reload is
        /// sent only when RibbonHandle arrived earlier.
        /// </summary>
        private void SetReloadDefaultOrderMessage(uint messageCode)
        {
            _reloadDefaultOrdersMessage = messageCode;

	        if (_windowProcessor != IntPtr.Zero) {
	            SendReloadDefaultOrderSettings();
	        }
        }

        /// <summary>
        /// Reads entries of the form key=value separated by ';', skipping entries with no '=' or
        /// with more than one. A value that parses as a long goes to the numeric keys and anything
        /// else to the text keys, so "Language=2" is logged as an unknown numeric key. Unknown keys
        /// are only logged.
        /// </summary>
        internal void ProcessServiceInfo(string message)
        {
            if (String.IsNullOrWhiteSpace(message)) return;
            var variables = message.Split(';');
            foreach (var variable in variables) {
                if (String.IsNullOrWhiteSpace(variable)) {
                    continue;
                }
                if (variable.Contains('=')) {
                    var kv = variable.Split('=');
                    if (kv.Length == 2) {
                        var key = kv[0];
                        long val;
                        if (long.TryParse(kv[1], out val)) {
                            switch (key) {
                                case "RibbonHandle":
                                    _windowProcessor = (IntPtr)val;
                                    break;
                                case "SingleTickMessageCode":
                                    _singleTickMessage = (uint)val;
                                    break;
                                case "ClosingAppMessageCode":
                                    _closingApplicationMessage = (uint)val;
                                    break;
                                case "ReloadDefaultOrdersMessageCode":
                                    SetReloadDefaultOrderMessage((uint)val);
                                    break;
                                case "ReloadOrdersFrmMessageCode":
                                    SetReloadGroupOfOrdersMessage((uint)val);
                                    break;
                                case "ReloadSpeedUpDllMessageCode":
                                    _reloadForexSpeedUpDLLMessage = (uint)val;
                                    if (WaitForReloadDLL) {
                                        SendReloadForexSpeedUpDLLMessage();
                                    }
                                    break;
                                case "ApplicationExit":
                                    Application.Exit();
                                    break;
                                case "CustomHandleForMessages":
                                    _handleForCustomMessages = (uint)val;
                                    break;
                                default:
                                    ForexTesterSoftware.Lib.Logger.Instance.Log("Unknwon service integer variable '" + key + "'");
                                    break;
                            }
                        } else {
                            switch (key) {
                                case "Language":
                                    UpdateLanguage(kv[1]);
                                    break;
                                case "WindowState":
                                    ChangeWindowState(kv[1]);
                                    break;
                                default:
                                    ForexTesterSoftware.Lib.Logger.Instance.Log("Unknwon service text variable '" + key + "'");
                                    break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Only "hide" minimizes; "show" and any other text give the normal state. Matching ignores
        /// case.
        /// </summary>
        private FormWindowState ConvertToWindowState(string windowStateInText) {
            switch (windowStateInText.ToLower()) {
                case "hide": return FormWindowState.Minimized;
                case "show": return FormWindowState.Normal;
                default: return FormWindowState.Normal;
            }
        }
        /// <summary>
        /// Looks the main form up by name and does nothing if it is not open; any failure is logged
        /// and swallowed.
        /// </summary>
        private void ChangeWindowState(string newWindowState) {
            try {
                var windowState = ConvertToWindowState(newWindowState);
                var mainForm = Application.OpenForms["WhiteMainForm"];
                if (mainForm != null) mainForm.WindowState = windowState;
            } catch (Exception ex) {
                ForexTesterSoftware.Lib.Logger.Instance.Log("Could not update window state");
                ForexTesterSoftware.Lib.Logger.Instance.LogException(ex, "");

            }
        }
        private void UpdateLanguage(string newLanguage) {
            WhiteSettingsForm.UpdateLanguage(newLanguage);
        }
        #endregion

        #region sync project current symbol
        /// <summary>
        /// Matches the trimmed, lower-cased text against the English words and their localized
        /// phrases, so " Current " counts; symbol must not be null.
        /// </summary>
        public bool IsSymbolCurrentOrActive(string symbol) {
            var keywords = new List<string>() {
                        "current",
                        "active",
		                Localizator.Instance.GetPhrase(MainFormPhrases.CurrentSymbol, "current").ToLower(),
                        Localizator.Instance.GetPhrase(MainFormPhrases.ActiveSymbol, "active").ToLower()
                    };
            return keywords.Contains(symbol.ToLower().Trim());
        }

        /// <summary>
        /// Watcher events arrive on pool threads; the lock serializes them with the settings.dat
        /// handler.
        /// </summary>
        void optionsDat_Changed(object sender, FileSystemEventArgs e) {
            lock (_watchersLock)
                UpdateActiveProject();
        }

        /// <summary>
        /// Rereads options.dat on every access while no project is known, and stays null if none is
        /// named.
        /// </summary>
        string ActiveProject {
            get {
                if (String.IsNullOrEmpty(_activeProject)) {
                    UpdateActiveProject();
                }
                return _activeProject;
            }
        }

        /// <summary>
        /// Parents the given window to Forex Tester's main window and makes it topmost. Forex
        /// Tester must be running, since the process is passed on unchecked.
        /// </summary>
        internal void SetFtAsParent(IntPtr currentWindow)
        {

            Process ftProcess = GetForexTesterProcess();
            IntPtr ftHwnd = GetMainWindowHandle(ftProcess);
            WinApiLib.SetWindowAsParent(currentWindow, ftHwnd);
            WinApiLib.SetWindowTopMost(currentWindow);
        }

        /// <summary>
        /// Empty while options.dat names no project; it is then looked for again on every access.
        /// </summary>
        public List<string> ProjectSymbols {
            get {
                if (_projectSymbols == null) {
                    UpdateProjectSymbols();
                }
                return _projectSymbols ?? new List<string>();
            }
        }

        /// <summary>
        /// A missing or empty project name keeps the previous project. Only a change replaces the
        /// options.dat watcher and reloads symbols, so the watcher first appears once a project
        /// name has been read.
        /// </summary>
        void UpdateActiveProject() {
            var initVal = _activeProject;
            var newVal = GetActiveProjectFromOptionsFile();
            if (String.IsNullOrEmpty(newVal)) return;
            if (initVal != newVal) {
                _activeProject = newVal;
                UpdateActiveProjectFileWatcher();
                UpdateProjectSymbols();
            }

        }

        /// <summary>
        /// The old watcher is disabled and unhooked before disposal so it cannot call the handler
        /// again. The new one watches options.dat in the full MTFolderPath for last-write changes
        /// and for creation.
        /// </summary>
        void UpdateActiveProjectFileWatcher() {
            if (optionsDatFileWatcher != null) {
                optionsDatFileWatcher.EnableRaisingEvents = false;
                optionsDatFileWatcher.Changed -= optionsDat_Changed;
                optionsDatFileWatcher.Created -= optionsDat_Changed;
                optionsDatFileWatcher.Dispose();
            }
            var ftFolder = System.IO.Path.GetFullPath(Config.Instance.MTFolderPath);
            string optionsDatFilePath = Path.Combine(ftFolder, "options.dat");
            optionsDatFileWatcher = new System.IO.FileSystemWatcher(ftFolder, "options.dat");
            optionsDatFileWatcher.NotifyFilter = NotifyFilters.LastWrite;
            optionsDatFileWatcher.Changed += optionsDat_Changed;
            optionsDatFileWatcher.Created += optionsDat_Changed;
            optionsDatFileWatcher.EnableRaisingEvents = true;
        }

        System.IO.FileSystemWatcher optionsDatFileWatcher = null;
        System.IO.FileSystemWatcher projectSettingsFileWatcher = null;
        // Watcher events come on pool threads, often twice for one save; this keeps their
        // replacements of the watchers and of the symbol list one at a time.
        readonly object _watchersLock = new object();
        

        /// <summary>
        /// Same replacement as for options.dat, here for settings.dat in the Projects subfolder
        /// named after the active project.
        /// </summary>
        void UpdateProjectSymbolsFileWatcher() {
            if (projectSettingsFileWatcher != null) {
                projectSettingsFileWatcher.EnableRaisingEvents = false;
                projectSettingsFileWatcher.Changed -= projectSettings_Changed;
                projectSettingsFileWatcher.Created -= projectSettings_Changed;
                projectSettingsFileWatcher.Dispose();
            }
            string projectsFolder = Path.Combine(Config.Instance.MTFolderPath, "Projects");
            string projectFolder = Path.Combine(projectsFolder, ActiveProject);
            projectSettingsFileWatcher = new System.IO.FileSystemWatcher(projectFolder, "settings.dat");
            projectSettingsFileWatcher.NotifyFilter = NotifyFilters.LastWrite;
            projectSettingsFileWatcher.Changed += projectSettings_Changed;
            projectSettingsFileWatcher.Created += projectSettings_Changed;
            projectSettingsFileWatcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Runs on a pool thread and shares the lock with optionsDat_Changed.
        /// </summary>
        void projectSettings_Changed(object sender, FileSystemEventArgs e) {
            lock (_watchersLock)
                UpdateProjectSymbols();
        }
        public event ForexTesterSoftware.Lib.Utils.EmptyDelegate ProjectSymbolsChanged;

        void OnProjectSymbolsChanged() {
            var handler = ProjectSymbolsChanged;
            if (handler != null) handler();
        }

        /// <summary>
        /// GetProjectSymbols builds a new list each time, so the reference comparison always
        /// differs. Every call therefore replaces the list, rebuilds the settings.dat watcher and
        /// raises ProjectSymbolsChanged, even when the symbols are the same.
        /// </summary>
        void UpdateProjectSymbols() {
            if (String.IsNullOrEmpty(ActiveProject)) return;
            var initVal = _projectSymbols;
            var newVal = GetProjectSymbols();
            if (initVal != newVal) {
                _projectSymbols = newVal;
                UpdateProjectSymbolsFileWatcher();
                OnProjectSymbolsChanged();
            }
        }

        /// <summary>
        /// Expects an active project, which UpdateProjectSymbols checks first. The first regex
        /// takes everything from the first "Symbols&gt;" to the last "&lt;/Symbols&gt;", across
        /// lines. The second takes the rest of each line after "name=", so "name=EURUSD" yields
        /// "EURUSD". Without a Symbols section the list is empty.
        /// </summary>
        public List<string> GetProjectSymbols() {
            var result = new List<string>();

            string projectsFolder = Path.Combine(Config.Instance.MTFolderPath, "Projects");
            string projectSettingsFile = Path.Combine(projectsFolder, ActiveProject, "settings.dat");
            var xml = ForexTesterSoftware.Lib.Utils.ReadFileContent(projectSettingsFile, 10, 200);
            var matchSymbols = Regex.Match(xml, @"(?<=Symbols>)(.*)(?=</Symbols>)", RegexOptions.Singleline);

            if (matchSymbols.Success) {
                var symbolsXml = matchSymbols.Value;
                if (!string.IsNullOrEmpty(symbolsXml)) {
                    var matchSymbol = Regex.Matches(symbolsXml, @"(?<=name=)(.*)");
                    foreach (var symbol in matchSymbol) {
                        result.Add(symbol.ToString().Trim());
                    }
                }
            }

            return result;

        }

        /// <summary>
        /// Takes the rest of the first line after "ProjectName=" and trims it, which also drops a
        /// trailing \r: "ProjectName=Demo\r\n" gives "Demo". Returns null when the file is missing
        /// or has no such key.
        /// </summary>
        static string GetActiveProjectFromOptionsFile() {
            string path = Path.Combine(Config.Instance.MTFolderPath, "options.dat");

            if (File.Exists(path)) {
                var content = ForexTesterSoftware.Lib.Utils.ReadFileContent(path, 10, 200);
                // get name of project
                var match = Regex.Match(content, @"(?<=ProjectName=)(.*)", RegexOptions.CultureInvariant);
                if (match.Success) return match.Value.Trim();
            }
            return null;
        }

        /// <summary>
        /// Each Send posts a code to the handle from RibbonHandle; both come from
        /// ProcessServiceInfo.
        /// </summary>
        internal void SendClosingMessage()
        {
            WinApiLib.SendMessageToWindow(_windowProcessor, _closingApplicationMessage);
        }

        internal void SendReloadDefaultOrderSettings()
        {
            WinApiLib.SendMessageToWindow(_windowProcessor, _reloadDefaultOrdersMessage);
        }

        internal void SendReloadGroupOfOrdersSettings()
        {
            WinApiLib.SendMessageToWindow(_windowProcessor, _reloadGroupOfOrdersMessage);
        }
        internal void SendReloadForexSpeedUpDLLMessage()
        {
            ForexTesterSoftware.Lib.Logger.Instance.Log("Reloading DLL in Forex Tester");
            WinApiLib.SendMessageToWindow(_windowProcessor, _reloadForexSpeedUpDLLMessage);
            // Cleared after sending so later arrivals of the code do not reload again.
            WaitForReloadDLL = false;
        }
        internal void PokeStrategyDLL()
        {
            WinApiLib.SendMessageToWindow(_windowProcessor, _singleTickMessage);
        }
        /// <summary>
        /// Created in the constructor and shared through Instance.
        /// </summary>
        public DefaultOrdersSynchronizer defaultFtOrders = null;
        
        
        //a class to handle Group of orders
        public OrderGroupsSynchronizer orderGroups = null;

        String _activeProject;

        string _lastActiveSymbol;

        Timer _activeSymbolTimer;

        /// <summary>
        /// Null until first loaded; each update then replaces the list rather than changing it in
        /// place.
        /// </summary>
        List<string> _projectSymbols = null;
        #endregion

    }
}
