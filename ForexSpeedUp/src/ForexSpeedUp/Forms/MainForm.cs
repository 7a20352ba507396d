/*
 * Borderless, topmost main window that hosts the pairs and open-orders controls, lets the user
 * drag it from most of its surface, and paints its own lower border. Load counts launches, shows a
 * first-launch dialog or a one-time feedback prompt, and saves config. It then runs the install
 * step when a terminal folder is set and that terminal is not launched. Shown applies the
 * visibility and TopMost settings and starts a worker thread that checks the stored key,
 * registering a new one if the check fails. The two child controls' SizeChanged events keep the
 * form's size in step with them, and closing saves the pairs and the config.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Threading;
using System.Windows.Forms;
using CommonLib.UI;
using ForexSpeedUp.FTWorkers;
using ForexSpeedUp.Installation;
using ForexSpeedUp.KeyService;
using ForexSpeedUp.UserControls;
using Microsoft.Win32;
using ForexTesterSoftware.Lib;
using OrdersEngine;

namespace ForexSpeedUp.Forms
{
    public class MainForm : Form
    {
        /// <summary>
        /// MouseDownHandler sends these so a client-area click acts like a title-bar click, which
        /// lets the borderless form be dragged.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        /// <summary>
        /// Written by CheckingKey on the worker thread started in MainForm_Shown;
        /// RemoveRegistrationMenuIfRegistered reads Global.Instance.Registered instead.
        /// </summary>
        public static bool Registered = false;
        
        /// <summary>
        /// Set from the constructor argument; Load, the close icon and the install step consult
        /// Global.Instance.IsForexTesterVersion.
        /// </summary>
        private readonly bool _isForexTesterVersion = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem openSettingsWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerProgramToolStripMenuItem;
        private ForexSpeedUp.UserControls.OpenOrders openOrders1;
        private ForexSpeedUp.UserControls.AllPairs allPairs1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox picBoxSettings;
        private ForexSpeedUp.UserControls.TextStatuses textStatuses1;
        private System.Windows.Forms.ToolStripMenuItem feedbackToolStripMenuItem;

        public MainForm(bool isForexTesterVersion)
        {
            _isForexTesterVersion = isForexTesterVersion;
            // Must run before AssignMovingEvents and the status subscription, since both use the
            // controls it creates.
            InitializeComponent();
            // I set it true when need exit program
            Config.Instance.WaitForClosing = false;

            // Pixels of exactly this color in the form and its background image are drawn
            // transparent.
            TransparencyKey = Color.FromArgb(255, 11, 255);
            AssignMovingEvents(this);
            Global.Instance.NewStatus += new Delegates.ReportDelegate(ShowNewStatus);
            // Starts the task-folder check only when a terminal folder is configured.
            if (!string.IsNullOrEmpty(Config.Instance.MTFolderPath)) Global.Instance.StartCheckingTasksFolderOnOldTask();
            
            // Besides dropping the Register item, this shows the context menu at the cursor.
            RemoveRegistrationMenuIfRegistered();
        }

        private void ShowNewStatus(string s, DisplayMessageType displayMessageType)
        {
            textStatuses1.ShowMessage(s, 5);
        }

        #region Form moving

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Left button only: ReleaseCapture ends the control's mouse capture so the caption-click
        /// message can start a window drag.
        /// </summary>
        private void MouseDownHandler(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }    
        }

        // "PictureBox", "NumericUpDown", "TextBox", "DataGridView"
        private void AssignMovingEvents(Control control)
        {
            foreach (Control anotherControl in control.Controls)
            {
                if (!(anotherControl is Button) &&
                    (!(anotherControl is Label) || anotherControl.Name.StartsWith("lbMain")) &&
                    !(anotherControl is NumericUpDown) &&
                    !(anotherControl is TextBox) &&
                    !(anotherControl is DataGridView) &&
                    !(anotherControl is PictureBox) &&
                    !(anotherControl is ComboBox))
                {
                    AssignMovingEvents(anotherControl);
                }
            }

            control.MouseDown += new MouseEventHandler(MouseDownHandler);
        }

        #endregion

        #region Form repainting

        /// <summary>
        /// For message 132, LParam is split into X (low 16 bits) and Y (next 16 bits) and converted
        /// to client coordinates. A point in the 10-pixel square at the bottom-right returns 17 and
        /// repaints without calling base. With a 388x70 client, (380, 65) qualifies because 380
        /// &gt;= 378 and 65 &gt;= 60; all other cases go to the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 132:
                    Point pos = new Point((m.LParam.ToInt32() & 0xffff),
                        m.LParam.ToInt32() >> 16);
                    pos = PointToClient(pos);
                    if ((pos.X >= this.ClientSize.Width - 10) && (pos.Y >= this.ClientSize.Height - 10))
                    {
                        m.Result = (IntPtr)17;
                        Refresh();
                        return;
                    }
                    break;
            }
            base.WndProc(ref m);
        }
     
        /// <summary>
        /// Paints below the close icon: with the icon at y 1 and 18 high, top is 19. For a
        /// 70-pixel-high form, height is 70 - 18 - 1 = 51. The fill starts at y 20, and a black
        /// 1-pixel rectangle is drawn from y 19 with height 50.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int top = pictureBox2.Location.Y + pictureBox2.Height;

            bool openOrdersIsVisible = openOrders1.Height > 0 && openOrders1.Visible;
            int height = this.Height - pictureBox2.Height - (openOrdersIsVisible ? 1 : 1);
            using (var brush = new SolidBrush(this.BackColor))
                g.FillRectangle(brush, 1, top + 1, this.Width - 1, height);
            using (var pen = new Pen(Color.Black, 1))
                g.DrawRectangle(pen, 0, top, this.Width-1, height - 1);
        }

#endregion

        #region Registration

        /// <summary>
        /// Runs on the key-check thread. The hardware id is sent to the key service, and if that
        /// call throws, the key stays "None". Both values are written under the current user's
        /// registry subkey, and the result is whatever KeyChecker.CheckKey reports after the write.
        /// </summary>
        private static bool RegisterProgram()
        {
            string key = "None";
            string hardwareId = KeyChecker.GetHardwareID();
            try
            {
                KeyService.KeyGen keyGen = new KeyService.KeyGen();
                key = keyGen.GetKey(hardwareId);
            }
            catch (Exception)
            {
            }
            RegistryKey myKey =
                       Registry.CurrentUser.CreateSubKey("software\\Forex Tester Software\\Forex Speed up");
            myKey.SetValue("RegKey", key);
            myKey.SetValue("HardwareID", hardwareId);
            myKey.Close();
            return KeyChecker.CheckKey();
        }

        #endregion

        #region Form events

        /// <summary>
        /// Launch n sees a stored count of n-1. A stored count of 0 or less means first launch,
        /// which resets it to 0 and shows the first-launch dialog. The feedback prompt appears only
        /// when the stored count is exactly 50, the 51st launch. The count is then incremented and
        /// saved before installation runs.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            if (Config.Instance.LaunchCount <= 0)
            {
                List<string> ourEmails = new List<string>() { "support@vendor.example" };
                var feedbackForm = new CommonLib.UI.FeedbackForm()
                {
                    OurEmails = ourEmails,
                    FromEmail = "speedup-test@mail.example",
                    AdditionalInfo = "ForexSpeedUp 1.05",
                    HeaderProductName = "ForexSpeedUp " + (Global.Instance.IsForexTesterVersion ? "FT" : "MT"),
                };

                Config.Instance.LaunchCount = 0;
                OpenFirstLaunchForm();
            }
            else
            {
                if (Config.Instance.LaunchCount == 50)
                {
                    DialogResult result = MessageBox.Show("Are you satisfied in using Forex Speed Up?", "Feedback",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    try
                    {
                        // The answer goes out as a query value, Satisfied for Yes and NotSatisfied
                        // otherwise; a failed request is logged and the thank-you message still
                        // shows.
                        string resultAnswer = "http://vendor.example/FSUFeedback.php?answer=" + (result == DialogResult.Yes ? "Satisfied" : "NotSatisfied");
                        var request = System.Net.WebRequest.Create(resultAnswer);
                        using (request.GetResponse()) { }
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.WriteMessage(ex.Message);
                    }
                    MessageBox.Show("Thank you!", "Feedback", MessageBoxButtons.OK, MessageBoxIcon.None);
                }
            }

            Config.Instance.LaunchCount += 1;
            Config.Instance.Save();

            EngineConfig.Instance.isForexSpeedUp = true;

            // Installs only when the folder is set and Terminal.IsLaunched reports false for it;
            // the mode check picks which installer runs.
            if (!string.IsNullOrEmpty(Config.Instance.MTFolderPath) && !Terminal.IsLaunched(Config.Instance.MTFolderPath))
            {
                if (Global.Instance.IsForexTesterVersion)
                    Installer.Instance.InstallInForexTester(true);
                else
                    Installer.Instance.InstallInMt4();
            }
        }

        private void OpenFirstLaunchForm()
        {
            FirstLaunchForm firstLaunchForm = new FirstLaunchForm();
            firstLaunchForm.ShowDialog();
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }

        private void AlwaysOnTopToolStripMenuItem1Click(object sender, EventArgs e)
        {
        }

        private void ContextMenuStrip1Opening(object sender, CancelEventArgs e)
        {
        }
        
        private void OpenSettings()
        {
            using (SettingsForm settingsForm = new SettingsForm(this))
                settingsForm.ShowDialog();
        }

        private void OpenSettingsWindowToolStripMenuItemClick(object sender, EventArgs e)
        {
            OpenSettings();
        }

        /// <summary>
        /// Marks the close as requested before Close raises FormClosing and FormClosed.
        /// </summary>
        private void CloseToolStripMenuItemClick(object sender, EventArgs e)
        {
            Config.Instance.WaitForClosing = true;
            Close();
        }

        private void AboutToolStripMenuItemClick(object sender, EventArgs e)
        {
            AboutBox aboutBox = new AboutBox();
            aboutBox.ShowDialog();
        }

        private void RegisterProgramToolStripMenuItemClick(object sender, EventArgs e)
        {
            // TopMost is cleared while the modal dialog is open, then restored from config rather
            // than from its earlier value.
            TopMost = false;
            RegisterForm registerForm = new RegisterForm();
            registerForm.ShowDialog();
            TopMost = Config.Instance.AlwaysOnTop;
        }

        /// <summary>
        /// Stacks the orders control directly under the pairs control; pairs at y 20 with height 50
        /// put orders at y 70. It then refits the height and sets the form width to the pairs width
        /// minus 2.
        /// </summary>
        private void AllPairs1SizeChanged(object sender, EventArgs e)
        {
            openOrders1.SetBounds(1, allPairs1.Height + allPairs1.Location.Y, openOrders1.Width, openOrders1.Height);
            SetCorrectFormHeight();
            Width = allPairs1.Width - 2;
        }

        /// <summary>
        /// Orders visible at y 70 with height 100 give 70 + 100 - 4 = 166; hidden or zero-height
        /// orders give the pairs bottom, 20 + 50 = 70.
        /// </summary>
        private void SetCorrectFormHeight()
        {
            bool openOrdersIsVisible = openOrders1.Height > 0 && openOrders1.Visible;

            //4 is value of borders in bottom
            Height = openOrdersIsVisible ? openOrders1.Location.Y + openOrders1.Height - 4: allPairs1.Location.Y + allPairs1.Height ;
        }

        private void OpenOrders1SizeChanged(object sender, EventArgs e)
        {
            SetCorrectFormHeight();
        }
        
        /// <summary>
        /// Pairs and config are both saved before the message loop on this thread is told to end.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            allPairs1.SavePairs();
            Config.Instance.Save();
            Application.ExitThread();
        }

        /// <summary>
        /// Runs on a worker thread; a failed check triggers RegisterProgram, and Registered takes
        /// its result.
        /// </summary>
        private void CheckingKey()
        {
            if (!KeyChecker.CheckKey())
            {
                Registered = RegisterProgram();
            } 
            else Registered = true;
        }

        /// <summary>
        /// The MT folder path is copied into EngineConfig only if EngineConfig has none yet. The
        /// key check runs on a new thread, which is a foreground thread by default, so the UI is
        /// not held up while it runs.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            openOrders1.Visible = Config.Instance.ShowOrdersControl;
            TopMost = Config.Instance.AlwaysOnTop;

            if (String.IsNullOrEmpty(EngineConfig.Instance.MtFolderPath))
                EngineConfig.Instance.MtFolderPath = Config.Instance.MTFolderPath;


            Thread thread = new Thread(CheckingKey);
            thread.Start();
        }

        /// <summary>
        /// In the Forex Tester mode the closing message is sent before the application exits.
        /// </summary>
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            if (Global.Instance.IsForexTesterVersion)
                ForexTesterWorker.Instance.SendClosingMessage();
            Application.Exit();
        }
        #endregion

        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
        }

        private void picBoxSettings_Click(object sender, EventArgs e)
        {
            RemoveRegistrationMenuIfRegistered();
        }

        /// <summary>
        /// The key must match the item Name set in InitializeComponent; the menu is shown at the
        /// cursor whether or not the item is removed.
        /// </summary>
        private void RemoveRegistrationMenuIfRegistered()
        {
            if (Global.Instance.Registered)
            {
                contextMenuStrip1.Items.RemoveByKey("registerProgramToolStripMenuItem");
            }
            contextMenuStrip1.Show(Cursor.Position);
        }

        private void feedbackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://vendor.example/forex-speed-up#feedback");
            }
            catch (System.Exception other)
            {
                Console.WriteLine(other);
                // Only logged to the console: this click handler has no caller that could handle
                // a failure to open the browser.
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// openOrders1 starts with height 0, so SetCorrectFormHeight treats it as hidden until it
        /// grows. GrowAndShrink autosizing with a 388x39 minimum bounds the form around the
        /// children.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openSettingsWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerProgramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.openOrders1 = new ForexSpeedUp.UserControls.OpenOrders();
            this.allPairs1 = new ForexSpeedUp.UserControls.AllPairs();
            this.picBoxSettings = new System.Windows.Forms.PictureBox();
            this.textStatuses1 = new ForexSpeedUp.UserControls.TextStatuses();
            this.feedbackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxSettings)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openSettingsWindowToolStripMenuItem,
            this.registerProgramToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.feedbackToolStripMenuItem,
            this.closeToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(196, 136);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStrip1Opening);
            // 
            // openSettingsWindowToolStripMenuItem
            // 
            this.openSettingsWindowToolStripMenuItem.Name = "openSettingsWindowToolStripMenuItem";
            this.openSettingsWindowToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.openSettingsWindowToolStripMenuItem.Text = "Open Settings Window";
            this.openSettingsWindowToolStripMenuItem.Click += new System.EventHandler(this.OpenSettingsWindowToolStripMenuItemClick);
            // 
            // registerProgramToolStripMenuItem
            // 
            this.registerProgramToolStripMenuItem.Name = "registerProgramToolStripMenuItem";
            this.registerProgramToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.registerProgramToolStripMenuItem.Text = "Register Program";
            this.registerProgramToolStripMenuItem.Click += new System.EventHandler(this.RegisterProgramToolStripMenuItemClick);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItemClick);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.CloseToolStripMenuItemClick);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox2.Image = global::ForexSpeedUp.Properties.Resources.CloseButton2;
            this.pictureBox2.Location = new System.Drawing.Point(369, 1);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(18, 18);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 25;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // openOrders1
            // 
            this.openOrders1.Location = new System.Drawing.Point(1, 60);
            this.openOrders1.Name = "openOrders1";
            this.openOrders1.Size = new System.Drawing.Size(402, 0);
            this.openOrders1.TabIndex = 23;
            this.openOrders1.SizeChanged += new System.EventHandler(this.OpenOrders1SizeChanged);
            // 
            // allPairs1
            // 
            this.allPairs1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.allPairs1.Location = new System.Drawing.Point(2, 20);
            this.allPairs1.Margin = new System.Windows.Forms.Padding(1);
            this.allPairs1.Name = "allPairs1";
            this.allPairs1.Size = new System.Drawing.Size(402, 50);
            this.allPairs1.TabIndex = 24;
            this.allPairs1.SizeChanged += new System.EventHandler(this.AllPairs1SizeChanged);
            // 
            // picBoxSettings
            // 
            this.picBoxSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picBoxSettings.BackColor = System.Drawing.SystemColors.Control;
            this.picBoxSettings.Image = global::ForexSpeedUp.Properties.Resources.сonfigure;
            this.picBoxSettings.Location = new System.Drawing.Point(351, 1);
            this.picBoxSettings.Margin = new System.Windows.Forms.Padding(0);
            this.picBoxSettings.Name = "picBoxSettings";
            this.picBoxSettings.Size = new System.Drawing.Size(18, 18);
            this.picBoxSettings.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBoxSettings.TabIndex = 26;
            this.picBoxSettings.TabStop = false;
            this.picBoxSettings.Click += new System.EventHandler(this.picBoxSettings_Click);
            // 
            // textStatuses1
            // 
            this.textStatuses1.Location = new System.Drawing.Point(1, 2);
            this.textStatuses1.Name = "textStatuses1";
            this.textStatuses1.Size = new System.Drawing.Size(347, 18);
            this.textStatuses1.TabIndex = 27;
            this.textStatuses1.Visible = false;
            // 
            // feedbackToolStripMenuItem
            // 
            this.feedbackToolStripMenuItem.Name = "feedbackToolStripMenuItem";
            this.feedbackToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.feedbackToolStripMenuItem.Text = "Feedback";
            this.feedbackToolStripMenuItem.Click += new System.EventHandler(this.feedbackToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackgroundImage = global::ForexSpeedUp.Properties.Resources.formBack2;
            this.ClientSize = new System.Drawing.Size(388, 70);
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.textStatuses1);
            this.Controls.Add(this.picBoxSettings);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.openOrders1);
            this.Controls.Add(this.allPairs1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(388, 39);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Forex Speed Up";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.ContextMenuStripChanged += new System.EventHandler(this.AlwaysOnTopToolStripMenuItem1Click);
            this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxSettings)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
