/*
 * Shows a borderless progress window that runs one update. The constructor picks the product code
 * from the arguments; when the window is first shown, an Updater is built, its events are
 * subscribed and the update runs synchronously on the UI thread. Each event handler updates a
 * control and then calls DoEvents, which keeps the window repainting and lets the close button be
 * clicked during the update.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Updater.Forms
{
    public partial class UpdaterProgress : Form
    {
        Logger _logger = null;
        /// <summary>
        /// Product code passed to the updater; stays "ft" unless an argument chooses otherwise.
        /// </summary>
        string _product = "ft";
        Updater _updater = null;

        public UpdaterProgress(string[] args)
        {
            InitializeComponent();
            if (args.Length > 0)
            {
                // The first argument equal to "ft" or "mt" wins and others are skipped, so ["x",
                // "mt", "ft"] gives "mt".
                foreach (string arg in args)
                {
                    if (arg == "ft")
                    {
                        _product = arg;
                        break;
                    }
                    else if (arg == "mt")
                    {
                        _product = arg;
                        break;
                    }
                }
            }

            // The log file sits beside the executable, and this one Logger is handed on to the
            // Updater.
            _logger = new Logger(Path.Combine(Application.StartupPath, "UpdateLogs.txt"));
        }

        private void BtnClose_MouseEnter(object sender, EventArgs e)
        {
            btnClose.Image = Properties.Resources.CloseMouseEnter;
        }
        private void BtnClose_MouseLeave(object sender, EventArgs e)
        {
            btnClose.Image = Properties.Resources.CloseMouseLeave;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Do you want to close and cancel updating?", "Are you sure?", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                _updater.Cancel();
                Close();
            }
        }

        private void UpdaterProgress_Shown(object sender, EventArgs e)
        {
            _updater = new Updater(_product, "Update", _logger);
            _updater.ProgressValueChanged += Updater_ProgressValueChanged;
            _updater.CurrentOperationChanged += Updater_CurrentOperationChanged;
            // UpdateCompleted is raised only after a run without an exception, and then ends the
            // application.
            _updater.UpdateCompleted += () => Application.Exit();
            _updater.Update();
            // Closed while updating: the close's quit message went to the DoEvents of an update
            // event, so under Mono the message loop would wait on for good.
            if (IsDisposed)
                Environment.Exit(0);
        }

        private void Updater_CurrentOperationChanged(string currentOperation)
        {
            // Invoke keeps the control write on the UI thread, and DoEvents lets the label repaint
            // before the update goes on.
            this.Invoke(new Action(() => lbCurrentOperationValue.Text = currentOperation));
            Application.DoEvents();
        }

        private void Updater_ProgressValueChanged(int progressValue)
        {
            this.Invoke(new Action(() => mainProgressBar.Value = progressValue));
            Application.DoEvents();
        }
    }
}
