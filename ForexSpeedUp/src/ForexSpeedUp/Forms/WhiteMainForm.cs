/*
 * Borderless main window that hosts the shortcut panel and the open-orders panel and takes its
 * look and behavior from Config. Size flows one way: when the shortcut panel resizes, the orders
 * panel is moved right under it and the form's width and height follow; when the orders panel
 * resizes, the height alone is redone. The window is dragged by mouse presses on non-input areas
 * and resized from its bottom-right corner through WndProc. Load counts launches, may show a
 * first-launch or feedback dialog and may install into the MT folder. Closing saves shortcuts and
 * settings before the application exits.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ForexSpeedUp.UserControls.Components;
using static ForexTesterSoftware.Lib.Utils;
using Process = System.Diagnostics.Process;
using ForexTesterSoftware.Lib.Localizator;
using ForexSpeedUp.Installation;
using ForexTesterSoftware.Lib;
using OrdersEngine;
using Application = System.Windows.Forms.Application;
using Button = System.Windows.Forms.Button;
using MessageBox = System.Windows.Forms.MessageBox;
using System.Net;
using ForexSpeedUp.Properties;

namespace ForexSpeedUp.Forms {
    public partial class WhiteMainForm : Form {
        /// <summary>
        /// Sent together by MouseDownHandler after ReleaseCapture, these make Windows treat the
        /// press as one on a title bar, so the borderless form moves with the mouse.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;
        private UserControls.WhiteAllPairs shortcutsContainer;
        private UserControls.WhiteOpenOrders whiteOpenOrders1;
        private PictureBox btnSettings;
        private PictureBox btnClose;
        private Button btnNewShortcut;
        private Button btnDemo;
        private Button btnSetFtAsParent;
        private MinimizeButton btnMinimize;

        [DllImportAttribute("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();
        
        /// <summary>
        /// InitializeComponent must come first, because SetLocalization and CheckRegistration
        /// change buttons it creates. AssignMovingEvents walks the controls present now, and Load
        /// walks the shortcut container again.
        /// </summary>
        public WhiteMainForm() {
            InitializeComponent();
            SetLocalization();
            CheckRegistration();
            Config.Instance.WaitForClosing = false;
            AssignMovingEvents(this);
            EngineConfig.Instance.isForexSpeedUp = true;
            TopMost = Config.Instance.AlwaysOnTop;
            Opacity = Config.Instance.MainForOpacity;
            whiteOpenOrders1.Visible = Config.Instance.ShowOrdersControl;
            // The engine's folder path is filled from Config only when empty, so a path already
            // set in the engine is kept.
            if (string.IsNullOrEmpty(EngineConfig.Instance.MtFolderPath)) EngineConfig.Instance.MtFolderPath = Config.Instance.MTFolderPath;
            if (!string.IsNullOrEmpty(Config.Instance.MTFolderPath)) Global.Instance.StartCheckingTasksFolderOnOldTask();
        }

        /// <summary>
        /// Only hides the demo button and widens the shortcut button to fill its space (x 105 to
        /// 52, width 161 to 200); an unregistered state changes nothing. It runs again after the
        /// settings and register dialogs close.
        /// </summary>
        private void CheckRegistration() {
            if (Global.Instance.Registered) {
                btnDemo.Visible = false;
                
                btnNewShortcut.Location = new Point(52, 9);
                btnNewShortcut.Size = new Size(200, 28);
            }
        }

        private void SetLocalization() {
            btnNewShortcut.Text = Localizator.Instance.GetPhrase(MainFormPhrases.NewShortcut, "New shortcut");
            // Re-reads the phrase on every language change, with "New shortcut" as the fallback
            // text.
            Localizator.Instance.OnLanguageChanged += () => {
                btnNewShortcut.Text = Localizator.Instance.GetPhrase(MainFormPhrases.NewShortcut, "New shortcut");
            };
        }

        // Move controls without border
        private void MouseDownHandler(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        /// <summary>
        /// Buttons, picture boxes, input controls, grids and labels whose name does not start with
        /// "lbMain" are neither given the drag handler nor searched for children, so clicks on them
        /// behave normally. Every other control reached, including the one passed in, drags the
        /// form.
        /// </summary>
        private void AssignMovingEvents(Control control) {
            foreach (Control child in control.Controls) {
                if (!(child is Button) &&
                    !(child is Label && !child.Name.StartsWith("lbMain")) &&
                    !(child is NumericUpDown) &&
                    !(child is TextBox) &&
                    !(child is DataGridView) &&
                    !(child is PictureBox) &&
                    !(child is ComboBox)) {
                    AssignMovingEvents(child);
                }
            }
            // Detached first, so a second walk over the same control leaves one handler.
            control.MouseDown -= MouseDownHandler;
            control.MouseDown += MouseDownHandler;
        }

        /// <summary>
        /// 0x84 is WM_NCHITTEST; LParam holds the cursor's screen x in its low 16 bits and y in its
        /// high bits. A point within 10 pixels of both the right and bottom edges answers 0x11
        /// (HTBOTTOMRIGHT), making that corner a resize grip: with a 344x217 client area, x &gt;=
        /// 334 and y &gt;= 207.
        /// </summary>
        protected override void WndProc(ref Message m) {
            switch (m.Msg) {
                case 0x84:
                    Point pos = PointToClient(new Point(m.LParam.ToInt32() & 0xffff, m.LParam.ToInt32() >> 16));

                    if (pos.X >= ClientSize.Width - 10 && pos.Y >= ClientSize.Height - 10) {
                        m.Result = new IntPtr(0x11);
                        // Repainting keeps the drawn border in step with the new size.
                        Refresh();
                        return;
                    }
                    break;
            }
            base.WndProc(ref m);
        }

        private void BtnClose_MouseEnter(object sender, EventArgs e) {
            btnClose.Image = Properties.Resources.CloseMouseEnter;
        }

        private void BtnClose_MouseLeave(object sender, EventArgs e) {
            btnClose.Image = Properties.Resources.CloseMouseLeave;
        }

        private void BtnClose_MouseClick(object sender, MouseEventArgs e) {
            // In the Forex Tester version, that program is told about the close before this one
            // exits.
            if (Global.Instance.IsForexTesterVersion) ForexTesterWorker.Instance.SendClosingMessage();
            Application.Exit();
        }

        private void BtnSettings_MouseEnter(object sender, EventArgs e) {
            btnSettings.Image = Properties.Resources.Setting_MouseEnter;
        }

        private void BtnSettings_MouseLeave(object sender, EventArgs e) {
            btnSettings.Image = Properties.Resources.Setting_MouseLeave;
        }


        private void BtnNewShortcut_Click(object sender, EventArgs e) {
            shortcutsContainer.AddNewShortcut();
        }
        
        private void ShortcutsContainerSizeChanged(object sender, EventArgs e) {
            // The orders panel goes to x = 1, just below the shortcut panel: at y 47 with height
            // 95 its top becomes 142. The form width is then the panel width plus 10, so 326 gives
            // 336.
            whiteOpenOrders1.SetBounds(1, shortcutsContainer.Height + shortcutsContainer.Location.Y, whiteOpenOrders1.Width, whiteOpenOrders1.Height);
            SetCorrectFormHeight();
            Width = shortcutsContainer.Width + 10;
        }

        private void SetCorrectFormHeight() {
            // An orders panel of height 0 counts as hidden. Hidden, the height ends 1 pixel below
            // the shortcut panel (47 + 95 + 1 = 143); shown, it ends 1 pixel below the orders
            // panel.
            var openOrdersIsShown = whiteOpenOrders1.Height > 0 && whiteOpenOrders1.Visible;
            Height = openOrdersIsShown ?
                whiteOpenOrders1.Location.Y + whiteOpenOrders1.Height + 1 :
                shortcutsContainer.Location.Y + shortcutsContainer.Height + 1;
        }

        private void WhiteMainForm_Paint(object sender, PaintEventArgs e) {
            Graphics myGraphics = e.Graphics;
            int top = 0;
            var openOrdersIsShown = whiteOpenOrders1.Height > 0 && whiteOpenOrders1.Visible;
            // Both branches take 1, so the rectangle is always one pixel shorter than the form.
            int height = (Height - (openOrdersIsShown ? 1 : 1));
            // Fills the inside with the back color, then draws a 1-pixel black frame along the
            // form's edges, since the form has no border of its own.
            using (var brush = new SolidBrush(BackColor))
                myGraphics.FillRectangle(brush, 1, top + 1, Width - 1, height);
            using (var pen = new Pen(Color.Black))
                myGraphics.DrawRectangle(pen, 0, top, Width - 1, height);
         }

        private void BtnSettings_Click(object sender, EventArgs e) {
            // The settings dialog type depends on IsMultipleMtVersion; each is modal and disposed
            // on close.
            if (Global.Instance.IsMultipleMtVersion) using (var settings = new WhiteSettingsFormMultipleMt4(this)) settings.ShowDialog();
            else using (var settings = new WhiteSettingsForm(this)) settings.ShowDialog();
            CheckRegistration();
        }

        private void WhiteOpenOrders1_SizeChanged(object sender, EventArgs e) {
            SetCorrectFormHeight();
        }
        
        private void WhiteMainForm_FormClosing(object sender, FormClosingEventArgs e) {
            // Shortcuts and Config are saved before ExitThread. In the Forex Tester version each
            // settings group is saved before its reload message is sent, so that program reloads
            // the saved values.
            shortcutsContainer.SavePairs();
            Config.Instance.Save();
            if (Global.Instance.IsForexTesterVersion) {
                ForexTesterWorker.Instance.defaultFtOrders.SaveDefaultOrdersSettings();
                ForexTesterWorker.Instance.SendReloadDefaultOrderSettings();

                ForexTesterWorker.Instance.orderGroups.SaveGroupOfOrdersSettings();
                ForexTesterWorker.Instance.SendReloadGroupOfOrdersSettings();
            }
            Application.ExitThread();
        }

        private void WhiteMainForm_FormClosed(object sender, FormClosedEventArgs e) {
            Application.Exit();
        }

        private void WhiteMainForm_Load(object sender, EventArgs e) {
            // A count of zero or below is reset to 0, and the first-launch form opens only outside
            // the Forex Tester version. Feedback is asked when the stored count is exactly 50,
            // which is the 51st load, since the first load sees 0.
            if (Config.Instance.LaunchCount <= 0) {
                Config.Instance.LaunchCount = 0;
                if (!Global.Instance.IsForexTesterVersion) {
                    OpenFirstLaunchForm();
                }
            }
            else {
                if (Config.Instance.LaunchCount == 50) {
                    AskUsingSatisfaction();
                }
            }
            Config.Instance.LaunchCount++;
            // The incremented count is saved at once, not only on closing.
            Config.Instance.Save();
            OrdersEngine.EngineConfig.Instance.isForexSpeedUp = true;
            // Installs into MT only outside the Forex Tester version, with a folder set and no
            // terminal running from it.
            if (!Global.Instance.IsForexTesterVersion && !String.IsNullOrEmpty(Config.Instance.MTFolderPath) && !Terminal.IsLaunched(Config.Instance.MTFolderPath)) {
                Installer.Instance.InstallInMt4();
            }
            AssignMovingEvents(shortcutsContainer);
        }

        private static void AskUsingSatisfaction() {
            var dialogResult = MessageBox.Show(@"Are you satisfied in using Forex Speed Up?",
                    "Feedback", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            try {
                // The answer is sent as a query parameter and the response is disposed unread. Any
                // failure is logged, and the thank-you message appears either way.
                var url = "http://feedback.example/FSUFeedback.php?answer=" + (dialogResult == DialogResult.Yes ? "Satisfied" : "NotSatisfied");
                var request = WebRequest.Create(url);
                using (request.GetResponse()) { }
            }
            catch (Exception exception) {
                Logger.Instance.WriteMessage(exception.Message);
            }
            MessageBox.Show(@"Thank you!",
                    "Feedback", MessageBoxButtons.OK,
                    MessageBoxIcon.None);
        }

        private void OpenFirstLaunchForm() {
            FirstLaunchForm form = new FirstLaunchForm();
            form.ShowDialog();
        }

        private void btnDemo_Click(object sender, EventArgs e) {
            // TopMost is cleared while the modal register dialog is open, so the main window
            // cannot cover it, then restored from Config.
            TopMost = false;
            RegisterForm form = new RegisterForm();
            form.ShowDialog();
            CheckRegistration();
            TopMost = Config.Instance.AlwaysOnTop;
        }

        private void btnSetFtAsParent_Click(object sender, EventArgs e) {
            // Does nothing outside the Forex Tester version; the button itself starts hidden.
            if (Global.Instance.IsForexTesterVersion) ForexTesterWorker.Instance.SetFtAsParent(Handle);
        }

        private void btnMinimize_Click(object sender, EventArgs e) {
            WindowState = FormWindowState.Minimized;
        }
    }
}
