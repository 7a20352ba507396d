using System;
using System.Windows.Forms;
using ForexTesterSoftware.Lib;
using OrdersEngine;

namespace ForexSpeedUp
{
    /// <summary>
    /// The edition flags that Program.Main sets, the registration state, and the clean-up of the
    /// terminals' task folders.
    /// </summary>
    public class Global
    {
        /// <summary>
        /// Task files older than this are taken to be lost: the terminal takes a task at once.
        /// </summary>
        private const int TaskLifetimeInSeconds = 5;

        private static readonly Global instance = new Global();
        private Timer oldTasksTimer;

        public static Global Instance
        {
            get { return instance; }
        }

        public bool IsForexTesterVersion { get; set; }

        public bool IsForexTesterEmbeddedVersion { get; set; }

        public bool IsMultipleMtVersion { get; set; }

        public bool Registered { get; set; }

        public event Delegates.ReportDelegate NewStatus;

        /// <summary>
        /// Deletes the task files older than their lifetime in every configured terminal's task
        /// folder, now and then every lifetime. A second call keeps the running timer.
        /// </summary>
        public void StartCheckingTasksFolderOnOldTask()
        {
            if (oldTasksTimer != null)
                return;
            var executer = new OrdersExecuter();
            oldTasksTimer = new Timer { Interval = TaskLifetimeInSeconds * 1000 };
            oldTasksTimer.Tick += (sender, e) => executer.ClearOldTasks(TaskLifetimeInSeconds);
            executer.FilesWasCleared += (count, path) => Logger.Instance.Log(string.Format("{0} old task file(s) of {1} deleted", count, path));
            oldTasksTimer.Start();
        }

        /// <summary>
        /// A new terminal folder was chosen: its task folder is watched from now on.
        /// </summary>
        public void MtFolderWasChanged(string newPath)
        {
            Logger.Instance.Log("Terminal folder changed to " + newPath);
            if (!string.IsNullOrEmpty(newPath))
                StartCheckingTasksFolderOnOldTask();
        }
    }
}
