/*
 * Builds, then runs, the list of install steps for one MT4 installation described by ExpertData.
 * The constructor collects the terminal data folders for MtPath, falling back to MtPath itself
 * when none is found. For each folder it queues a settings action, a copy action for each bundled
 * file not already at the right version, and a new-chart action when no chart carries the expert
 * yet. Callers can inspect InstallActions, for example for ShouldRestartTerminal, before
 * PerformInstallActions runs them in list order.
 */
using ForexSpeedUp.Installation.MTEAConfig;
using ForexTesterSoftware.Lib;
using ForexTesterSoftware.Lib.Forms;
using ForexTesterSoftware.Lib.Localizator;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ForexSpeedUp.Installation
{
    public class TerminalInstaller
    {
        private ExpertData _expertData;

        public string StartedBy_DomainUser { get; set; }

        /// <summary>
        /// Filled once by the constructor, so it reflects disk state at construction time; each
        /// data folder contributes its actions in the order settings, files, chart.
        /// </summary>
        public readonly List<ITerminalInstallAction> InstallActions = new List<ITerminalInstallAction>();

        public TerminalInstaller(ExpertData expertData)
        {
            _expertData = expertData;
            PrepareActionsForTerminal();
        }

        public ExpertData ExpertData
        {
            get { return _expertData; }
        }

        TerminalInstaller()
        {
            PrepareActionsForTerminal();
        }

        public void PrepareActionsForTerminal()
        {
            Logger.Instance.Log("Checking installation actions.");

            Logger.Instance.Log("Find terminal folders...");
            List<string> terminals = Terminal.GetTerminalPathInRoamingFolder_ForAllUsers(_expertData.MtPath);

            // When no data folder is found, the installation folder itself is used as the only
            // data folder.
            if (terminals.Count == 0)
                terminals.Add(_expertData.MtPath);

            if (terminals.Count > 0)
            {
                foreach (string terminalPath in terminals)
                {
                    Logger.Instance.Log("Terminal folder: " + terminalPath);
                }

                foreach (string terminalPath in terminals)
                {
                    Logger.Instance.Log("Checking installation actions for terminal folder: " + terminalPath);
                    PrepareActionsForTerminalDataFolder(terminalPath);
                }
            }

            if (ExpertData == null)
            {
                _expertData = new ReceiverData();
            }
        }

        private void PrepareActionsForTerminalDataFolder(string terminalDataFolderPath)
        {
            // The cast requires ExpertData to be a ReceiverData, which Installer supplies. The
            // settings action is queued for every data folder unconditionally.
            ConfigureReceiverExpertSettingsAction receiverSettings = new ConfigureReceiverExpertSettingsAction((ReceiverData)ExpertData, terminalDataFolderPath);
            InstallActions.Add(receiverSettings);

            Logger.Instance.Log("Need to update EA settings file");

            List<ITerminalInstallAction> filesActions = GetInstallFilesActions(terminalDataFolderPath);
            List<ITerminalInstallAction> chartsActions = GetInstallChartsActions(terminalDataFolderPath);

            InstallActions.AddRange(filesActions);
            InstallActions.AddRange(chartsActions);
        }

        /// <summary>
        /// The target folder for each file comes from Mt4Installer.GetFolderPathForFile, and a copy
        /// is queued only when the version check fails. Any exception here is rethrown as
        /// ForexSpeedUpException with a fixed message, which aborts the constructor.
        /// </summary>
        List<ITerminalInstallAction> GetInstallFilesActions(string terminalDataFolderPath)
        {
            var installActions = new List<ITerminalInstallAction>();

            try
            {
                var filesToCopy = GetFilesToCopy();

                foreach (var mtFile in filesToCopy)
                {
                    string mt4FolderPath = Mt4Installer.GetFolderPathForFile(mtFile, terminalDataFolderPath, 4);
                    string destFilePath = System.IO.Path.Combine(mt4FolderPath, mtFile.SourceFileName);

                    if (!Mt4Installer.HasCorrectFileVersionInFolder(mtFile, destFilePath))
                    {
                        Logger.Instance.Log("Need to install file " + mtFile.SourceFileName + " to folder " + mt4FolderPath);
                        installActions.Add(new MT4FileInstallAction(mtFile, destFilePath));
                    }
                    else
                    {
                        Logger.Instance.Log("OK!    Actual version of " + mtFile.SourceFileName + " was alredy installed to folder " + mt4FolderPath);
                    }
                }
            }
            catch (Exception)
            {
                throw new ForexSpeedUpException("Could not copy or replace files for Metatrader");
            }

            return installActions;
        }

        /// <summary>
        /// Always two files from the MtFiles folder next to this executable, the expert first and
        /// then the DLL.
        /// </summary>
        List<MtFile> GetFilesToCopy()
        {
            var filesToCopy = new List<MtFile>();

            try
            {
                MtFile mtExpertSrc = new MtFile()
                {
                    SourceFilePath = System.IO.Path.Combine(Application.StartupPath, "MtFiles\\ForexSpeedUp.ex4"),
                    FileType = MtFileType.MqlExpert
                };

                MtFile mtDllSrc = new MtFile()
                {
                    SourceFilePath = System.IO.Path.Combine(Application.StartupPath, "MtFiles\\ForexSpeedUp.dll"),
                    FileType = MtFileType.MqlDll
                };

                filesToCopy.Add(mtExpertSrc);
                filesToCopy.Add(mtDllSrc);
            }
            catch (Exception)
            {
                throw new ForexSpeedUpException("Could not copy or replace files for Metatrader");
            }

            return filesToCopy;
        }

        /// <summary>
        /// Yields at most one action: none when some chart already has the expert, otherwise a
        /// single CreateNewChartInstallAction for a chart prepared by Terminal.
        /// </summary>
        List<ITerminalInstallAction> GetInstallChartsActions(string terminalDataFolderPath)
        {
            var chartActions = new List<ITerminalInstallAction>();

            Chart mainChart = null;
            string expertName = Constants.EXPERT_NAME_SPEED_UP;
            var chartsWithNewExperts = Terminal.GetChartsByExpertName(terminalDataFolderPath, expertName);

            mainChart = TryToGetMainChartFromExistingCharts(chartsWithNewExperts);

            if (mainChart == null)
            {
                mainChart = Terminal.GetNewChartWithExpert(terminalDataFolderPath, expertName);
                chartActions.Add(new CreateNewChartInstallAction(mainChart));
                Logger.Instance.Log("Need to install the chart with " + expertName + ". Chart path: " + mainChart.Path);
            }
            else
            {
                Logger.Instance.Log("OK!    Chart with " + expertName + " was alredy installed with path " + mainChart.Path);
            }

            return chartActions;
        }

        List<Chart> GetExtraChartsWithNewExperts(List<Chart> chartsWithNewExperts, Chart chartWhichShouldStay)
        {

            List<Chart> extraCharts = new List<Chart>();

            foreach (var chart in chartsWithNewExperts)
            {
                if (!ReferenceEquals(chart, chartWhichShouldStay))
                {
                    extraCharts.Add(chart);
                }
            }

            return extraCharts;
        }

        /// <summary>
        /// Looks only at the first chart: an empty list, or a null first entry, gives null even if
        /// later entries exist.
        /// </summary>
        private static Chart TryToGetMainChartFromExistingCharts(List<Chart> chartsWithNewExperts)
        {
            Chart mainChart = null;

            if (chartsWithNewExperts.Count > 0)
            {
                var chart = chartsWithNewExperts[0];

                if (chart != null)
                {
                    mainChart = chart;
                }
            }

            return mainChart;
        }

        /// <summary>
        /// Runs actions in list order. An UnauthorizedAccessException stops the remaining actions
        /// and shows an error naming MtPath; any other exception propagates to the caller.
        /// </summary>
        public void PerformInstallActions()
        {
            try
            {
                foreach (var action in InstallActions)
                {
                    Logger.Instance.Log(action.Description);
                    action.PerformAction();
                }
            }
            catch (UnauthorizedAccessException)
            {
                string phrase = string.Format("ForexSpeedUp cannot get the access to the terminal folder {0}{1}Please move the terminal into another folder (for example to C:\\MT) and try again.",
                    ExpertData.MtPath,
                    Environment.NewLine);
                string localized = Localizator.Instance.GetPhrase(-1, phrase);

                new MagicMB(localized, "Access is denied", ForexTesterSoftware.Lib.Forms.MessageType.Error).Show();
            }
        }
    }
}
