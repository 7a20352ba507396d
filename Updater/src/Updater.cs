/*
 * Runs one update of an installed application in fixed steps: stop the running copy, prepare a
 * WebClient, download the upgrade package into the update folder, run it silently, move the files
 * from its Upgrade subfolder over the application folder, and then, whatever happened, delete the
 * update folder and start the application again. Each step logs and reports its operation text and
 * sets its own percentage, and UpdateGeneralProgress folds these into one weighted total. Cancel
 * sets a flag that the download and install steps check before they start, so the remaining steps
 * end through the exception path. All work runs synchronously on the calling thread.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace Updater
{
    public class Updater
    {
        public delegate void CurrentOperationChangedDelegate(string currentOperation);
        public event CurrentOperationChangedDelegate CurrentOperationChanged;
        private void OnCurrentOperationChanged(string currentOperation)
        {
            // Every operation text is logged, even after Cancel has removed the listeners.
            _logger.Log(currentOperation);
            CurrentOperationChanged?.Invoke(currentOperation);
        }

        public delegate void ProgressValueChangedDelegate(int progressValue);
        public event ProgressValueChangedDelegate ProgressValueChanged;
        private void OnProgressValueChanged(int progressValue)
        {
            ProgressValueChanged?.Invoke(progressValue);
        }

        public delegate void UpdateCompletedDelegate();
        public event UpdateCompletedDelegate UpdateCompleted;
        private void OnUpdateCompleted()
        {
            UpdateCompleted?.Invoke();
        }

        private WebClient _webclient = null;
        /// <summary>
        /// Set by Cancel and read only at the start of DownloadLatest and Installing.
        /// </summary>
        private bool _cancelled = false;

        /// <summary>
        /// Per-step progress, each from 0 to 100; only their weighted sum is reported.
        /// </summary>
        private int _preparingProgressPercent = 0;
        private int _downloadingProgressPercent = 0;
        private int _installationProgressPercent = 0;
        private int _runningProgressPercent = 0;
        private int _cleaningArtifactsProgressPercent = 0;

        private int _globalProgressPercent = 0;

        private string _product = "mt";
        private string _updateFolder = "";
        private string _fsuFolder = "";
        /// <summary>
        /// Target of the install and folder of the exe that is started: the updater's own startup
        /// folder, filled in on first read.
        /// </summary>
        private string FSUFolder
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_fsuFolder))
                {
                    _fsuFolder = Application.StartupPath;
                }

                return _fsuFolder;
            }
        }

        private Logger _logger = null;

        public Updater(string product, string updateFolder, Logger logger)
        {
            _updateFolder = updateFolder;
            _logger = logger;
            _product = product;
        }

        /// <summary>
        /// Called when the progress window closes: the window gets no more progress or operation
        /// events, and the update stops before its download or install step if it has not begun it;
        /// the artifacts are still cleaned and the application run.
        /// </summary>
        public void Cancel()
        {
            _cancelled = true;
            CurrentOperationChanged = null;
            ProgressValueChanged = null;
        }

        private void UpdateGeneralProgress()
        {
            // The weights 5, 30, 55, 6 and 4 add up to 100, and each term is divided on its own,
            // so with preparing at 100 and download at 50 the total is 5 + 15 = 20. Running ends
            // at 90, adding 4 * 90 / 100 = 3, so a full run ends at 99.
            int newGlobalProgress =
                5 * _preparingProgressPercent / 100 +
                30 * _downloadingProgressPercent / 100 +
                55 * _installationProgressPercent / 100 +
                6 * _cleaningArtifactsProgressPercent / 100 +
                4 * _runningProgressPercent / 100;

            // An event is raised only on change, so repeated calls with the same percentages cause
            // no UI update.
            if (newGlobalProgress != _globalProgressPercent)
            {
                _globalProgressPercent = newGlobalProgress;
                OnProgressValueChanged(_globalProgressPercent);
            }
        }

        public bool Update()
        {
            try
            {
                _logger.Log($"Start updating. Product version: {_product}   Update folder: {_updateFolder}");
                StopFSUApplication();
                PrepareInformation();
                DownloadLatest();
                Installing();
            }
            catch (Exception ex)
            {
                // Any failure, cancellation included, is logged and returns false without raising
                // UpdateCompleted; the finally block still runs.
                _logger.Log($"Some problem was happened during installation. Exception message: {ex.Message}");
                return false;
            }
            finally
            {
                // These run after success, failure and cancellation alike, so the update folder is
                // removed and the application started again; an exception thrown here propagates
                // to the caller.
                CleaningUpdateArtifacts();
                Running();
            }

            OnUpdateCompleted();
            _logger.Log("================================================");
            return true;
        }

        private void StopFSUApplication()
        {
            OnCurrentOperationChanged("Stopping application ...");
            UpdateGeneralProgress();
            StopCurrentVelriLia();
        }

        private void CleaningUpdateArtifacts()
        {
            OnCurrentOperationChanged("Cleaning update artifacts...");
            _cleaningArtifactsProgressPercent = 1;
            UpdateGeneralProgress();
            if (Directory.Exists(_updateFolder))
            {
                // Removes the whole folder recursively, the downloaded package and unpacked files
                // included.
                Directory.Delete(_updateFolder, true);
            }
            _cleaningArtifactsProgressPercent = 100;
            UpdateGeneralProgress();
        }

        private void Running()
        {
            OnCurrentOperationChanged("Running application");
            _runningProgressPercent = 1;
            UpdateGeneralProgress();

            string fsu_exe_path = Path.Combine(FSUFolder, "VelriLia.exe");
            // The application is started without waiting and without checking that it comes up.
            Process.Start(fsu_exe_path);

            _runningProgressPercent = 90;
            UpdateGeneralProgress();
        }

        private void Installing()
        {
            OnCurrentOperationChanged("Installing updates. Unpacking updates ...");
            _installationProgressPercent = 1;
            UpdateGeneralProgress();
            // A cancel made before this point stops the install before anything is unpacked or
            // moved.
            if (_cancelled)
                throw new OperationCanceledException();
            // The package is run first; Upgrade then reads the Upgrade subfolder of the update
            // folder.
            UnPackUpgrade();

            OnCurrentOperationChanged("Installing updates ...");
            _installationProgressPercent = 30;
            UpdateGeneralProgress();

            Upgrade();
            _installationProgressPercent = 100;
            UpdateGeneralProgress();
        }

        private void Upgrade()
        {
            var updatedBinDirPath = Path.Combine(_updateFolder, "Upgrade");

            // Every file in the tree is listed up front, so the count used for progress is fixed
            // before any move.
            string[] files = Directory.GetFiles(updatedBinDirPath, "*", SearchOption.AllDirectories);
            int fileIndex = 1;
            foreach (string f in files)
            {
                var file_path = Path.GetFullPath(f);
                // Cutting the Upgrade folder prefix and its separator gives the relative path,
                // which is rebuilt under FSUFolder; Update/Upgrade/lib/a.dll becomes lib/a.dll
                // there.
                var dest_file_path = Path.Combine(FSUFolder, f.Substring(updatedBinDirPath.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(dest_file_path));
                // An existing target is deleted first, because File.Move throws when the
                // destination already exists.
                if (File.Exists(dest_file_path))
                {
                    File.Delete(dest_file_path);
                }
                File.Move(file_path, dest_file_path);

                _logger.Log($"File {f} processed.");
                // Maps file progress onto 30 to 100 of the install step: with 4 files the first
                // gives 30 + 25 * 70 / 100 = 47 and the last 30 + 70 = 100. An empty folder skips
                // the loop, so there is no division by zero.
                _installationProgressPercent = 30 + fileIndex * 100 / files.Length * 70 / 100;
                UpdateGeneralProgress();
                fileIndex++;
            }
        }

        /// <summary>
        /// Returns the first process running the exe from the startup folder, or null. A process
        /// whose details can't be read throws and is skipped by the catch blocks.
        /// </summary>
        private static Process GetVelriLiaProcess()
        {
            var path = Path.Combine(Application.StartupPath, "VelriLia.exe");
            path = Path.GetFullPath(path);
            // Under Mono a managed exe runs as "mono-sgen" (in session 0), and the exe it runs is
            // mapped in its /proc/<pid>/maps by its full path.
            foreach (var process in Process.GetProcessesByName("VelriLia").Concat(Process.GetProcessesByName("mono-sgen")))
            {
                try
                {
                    if (process.ProcessName == "mono-sgen" && File.ReadAllLines($"/proc/{process.Id}/maps").Any(line => line.EndsWith(" " + path)))
                    {
                        return process;
                    }
                    // On Windows, csrss and session 0 processes are skipped, and the exe path is
                    // compared without regard to case.
                    if (process.ProcessName != "csrss" && process.SessionId > 0)
                    {
                        if (process.MainModule.FileName.ToLower() == path.ToLower())
                        {
                            return process;
                        }
                    }
                }
                catch (Win32Exception) // this means non-access to process
                {
                }
                catch (Exception) // this means non-access to process
                {
                }
            }

            return null;
        }

        private void StopCurrentVelriLia()
        {
            _logger.Log("Find VelriLia process");
            Process process = GetVelriLiaProcess();
            if (process != null)
            {
                _logger.Log($"Closing process {process.Id}");
                // CloseMainWindow returns false when no close request could be sent; only then is
                // the process killed and given 10 seconds, and if it still runs the exception ends
                // the try block in Update.
                if (!process.CloseMainWindow())
                {
                    _logger.Log("VelriLia process couldn't be closed, so try to kill the process");
                    process.Kill();
                    process.WaitForExit(10000);
                    if (!process.HasExited)
                    {
                        throw new Exception("Process couldn't be closed");
                    }
                }
                // After a close request this waits up to 30 seconds and goes on even if the
                // process has not exited.
                process.WaitForExit(30000);
            }
            else
            {
                _logger.Log("VelriLia process was not found");
            }
        }

        private void UnPackUpgrade()
        {
            string upgradePackagePath = Path.Combine(_updateFolder, "VelriLia_Upgrade.exe");

            // The package is run with /S and no window, and Update blocks until it exits, with no
            // time limit and no exit-code check.
            ProcessStartInfo unpackingInfo = new ProcessStartInfo(upgradePackagePath);
            unpackingInfo.CreateNoWindow = true;
            unpackingInfo.Arguments = " /S";
            unpackingInfo.WindowStyle = ProcessWindowStyle.Hidden;

            Process unpackingProcess = Process.Start(unpackingInfo);
            unpackingProcess.WaitForExit();
        }

        private void PrepareInformation()
        {
            OnCurrentOperationChanged("Preparing update information");
            _preparingProgressPercent = 1;
            UpdateGeneralProgress();
            _webclient = new WebClient();
            _webclient.DownloadProgressChanged += _webclient_DownloadProgressChanged;
            _webclient.DownloadFileCompleted += _webclient_DownloadFileCompleted;
            _preparingProgressPercent = 100;
            UpdateGeneralProgress();
        }

        private void _webclient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // A cancelled download leaves the download percentage where it was.
            if (e.Cancelled)
                return;

            _downloadingProgressPercent = 100;
            UpdateGeneralProgress();
        }

        private void _webclient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            _downloadingProgressPercent = e.ProgressPercentage;
            UpdateGeneralProgress();
        }

        private void DownloadLatest()
        {
            OnCurrentOperationChanged("Downloading updates");
            if (_cancelled)
                throw new OperationCanceledException();
            // The address is the UpdateUrl app setting of Updater.exe.config, else the update server's own.
            Uri url = new Uri($"{ConfigurationManager.AppSettings["UpdateUrl"] ?? "https://velrilia.example/get"}?update={_product}");

            // CreateDirectory returns the folder whether or not it existed; emptying it keeps an
            // old package or Upgrade folder from mixing with the new one.
            DirectoryInfo dir = Directory.CreateDirectory(_updateFolder);
            CleanDirectory(dir);

            string upgradePackagePath = Path.Combine(_updateFolder, "VelriLia_Upgrade.exe");
            // DownloadFile blocks until the package is saved, and the download share is then set
            // to 100 whatever the events reported.
            _webclient.DownloadFile(url, upgradePackagePath);
            _downloadingProgressPercent = 100;
            UpdateGeneralProgress();
        }

        private static void CleanDirectory(DirectoryInfo directory)
        {
            // Files go first, then each subfolder with its contents; the folder itself is kept.
            foreach (FileInfo file in directory.GetFiles())
            {
                file.Delete();
            }
            foreach (DirectoryInfo subDirectory in directory.GetDirectories())
            {
                subDirectory.Delete(true);
            }
        }
    }
}
