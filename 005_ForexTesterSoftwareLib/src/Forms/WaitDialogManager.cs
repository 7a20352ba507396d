using System;
using System.Drawing;
using System.Windows.Forms;

namespace ForexTesterSoftware.Lib.Forms
{
    /// <summary>
    /// One small "Please wait..." window, shown without blocking while long work runs on the UI
    /// thread, and hidden again. Showing it again while it is shown only moves it.
    /// </summary>
    public static class WaitDialogManager
    {
        private static Form dialog;

        public static void ShowWaitDialog()
        {
            ShowWaitDialog(null);
        }

        /// <summary>
        /// Shows the window centred on the owner (on the screen when the owner is null or closed).
        /// </summary>
        public static void ShowWaitDialog(Form owner)
        {
            if (owner != null && owner.IsDisposed)
                owner = null;
            if (owner != null && owner.InvokeRequired)
            {
                owner.Invoke((Action)(() => ShowWaitDialog(owner)));
                return;
            }
            if (dialog == null || dialog.IsDisposed)
                dialog = CreateDialog();

            dialog.Hide();
            if (owner != null)
            {
                dialog.StartPosition = FormStartPosition.Manual;
                dialog.Location = new Point(owner.Left + (owner.Width - dialog.Width) / 2, owner.Top + (owner.Height - dialog.Height) / 2);
            }
            else
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
            }
            dialog.Show();
            dialog.Refresh();
        }

        public static void HideWaitDialog()
        {
            Form shown = dialog;
            if (shown == null || shown.IsDisposed)
                return;
            if (shown.InvokeRequired)
                shown.Invoke((Action)shown.Hide);
            else
                shown.Hide();
        }

        private static Form CreateDialog()
        {
            var form = new Form
            {
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                ControlBox = false,
                ShowInTaskbar = false,
                TopMost = true,
                Text = "",
                ClientSize = new Size(240, 60)
            };
            form.Controls.Add(new Label { Text = "Please wait...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            return form;
        }
    }
}
