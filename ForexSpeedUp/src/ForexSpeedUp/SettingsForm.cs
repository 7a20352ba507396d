/*
 * Runs a settings dialog that reads Config.Instance into its controls and writes most changes back
 * at once. The opacity slider and the always-on-top and show-orders boxes also apply straight to
 * the owner form. The Aliases tab holds AliasSetting rows that are placed by hand from a fixed top
 * offset. They are rebuilt from Config.Instance.Aliases, or from a default table when that is
 * empty, whenever the tab opens, and they are saved whenever the user leaves the tab or closes the
 * form. Save also replaces the stored platform folder, resets the terminal list on the
 * InvisibleForm and then installs into that folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ForexSpeedUp.Installation;
using ForexSpeedUp.Mt4Communication;
using ForexSpeedUp.UserControls;
using ForexTesterSoftware.Lib;
using ForexTesterSoftware.Lib.UserControls;
using OrdersEngine;

namespace ForexSpeedUp
{
    public class SettingsForm : Form
    {
        /// <summary>
        /// Owner form that the opacity, always-on-top and show-orders handlers change directly.
        /// </summary>
        private Form _mainForm;
        /// <summary>
        /// Top offset of the first alias row. It sits below the header labels at y 0, which are 13
        /// px tall.
        /// </summary>
        private const int FIRST_ALIAS_POS_Y = 20;
        /// <summary>
        /// Created in Shown, ticks once, then stops itself.
        /// </summary>
        private Timer timer;
        private Button btnSaveSettings;
        private TabPage Aliases;
        private Panel pnlAliases;
        private GroupBox groupBox1;
        private Label lbPipsValue;
        private Label label3;
        private RadioButton rb4Digit;
        private RadioButton rb5Digit;
        private Button btnAddAlias;
        private Label label2;
        private Label label1;
        private TabPage GeneralTab;
        private Button btnStartEa;
        private MtFoldersUc mtFoldersUc1;
        private CheckBox chbShowOrders;
        private Label MTFolderLabel;
        private Label lblOpacity;
        private CheckBox cbAlwaysOnTop;
        private TrackBar tbOpacity;
        private TabControl Settings;
        private CheckBox cbApplicationChecker;
        private IContainer components = null;

        public SettingsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The form passed here is the one whose Opacity, TopMost and child controls the live
        /// handlers change.
        /// </summary>
        public SettingsForm(Form form)
        {
            _mainForm = form;
            InitializeComponent();
        }

        /// <summary>
        /// The Save button. Aliases are stored first, then
        /// the folder path is persisted, and only after that are the helper components reinstalled
        /// into the chosen platform folder.
        /// </summary>
        private void SaveSettings_Click(object sender, EventArgs e)
        {
            SaveAliases();
            ChangeTradePlatformPath(mtFoldersUc1.SelectedMtFolder);
            ApplySettingsForTradePlatform();
            Close();
        }

        /// <summary>
        /// Static, so it can run without a dialog. When the folder check fails it only shows a
        /// message, worded for the platform this build targets. Otherwise it installs into Forex
        /// Tester or MT4, as the Global flag selects.
        /// </summary>
        public static void ApplySettingsForTradePlatform()
        {
            if (!Validator.Instance.ValidateMtFolder())
            {
                UserMessages.Instance.ShowMessage(Global.Instance.IsForexTesterVersion ? "Could not find destination folder. Please specify Forex Tester folder in Settings form." : "Could not find destination folder. Please specify MetaTrader 4 folder in Settings form.");
            }
            else
            {
                if (Global.Instance.IsForexTesterVersion)
                    Installer.Instance.InstallInForexTester(true);
                else
                    Installer.Instance.InstallInMt4();
            }
        }

        /// <summary>
        /// Setting control values here raises their change handlers wherever a value differs from
        /// the designer default. Those handlers write the same values back to Config and apply them
        /// to the main form.
        /// </summary>
        private void SettingsForm_Load(object sender, EventArgs e)
        {
            if (Global.Instance.IsForexTesterVersion)
            {
                MTFolderLabel.Text = "Your Forex Tester";
                mtFoldersUc1.Platform = TradingPlatform.ForexTester;

                // The embedded Forex Tester build hides the folder label and picker, so no folder
                // can be chosen in this dialog.
                if (Global.Instance.IsForexTesterEmbeddedVersion)
                {
                    MTFolderLabel.Visible = false;
                    mtFoldersUc1.Visible = false;
                }
            }
            else
            {
                MTFolderLabel.Text = "Your Mt4 terminal";
                mtFoldersUc1.Platform = TradingPlatform.Metatrader;
            }

            mtFoldersUc1.SetMtFolder(Config.Instance.MTFolderPath);

            chbShowOrders.Checked = Config.Instance.ShowOrdersControl;
            cbAlwaysOnTop.Checked = Config.Instance.AlwaysOnTop;

            // For example, a MainForOpacity of 0.853 rounds to 85. The slider handler then stores
            // 0.85 back into Config.
            OpacityPercent = (int)Math.Round(Config.Instance.MainForOpacity * 100);

            // A negative interval means the checker is off, so only 0 or more checks the box.
            cbApplicationChecker.Checked = Config.Instance.ApplicationCheckTimeInSec >= 0;
        }

        private void SettingsForm_Shown(object sender, EventArgs e)
        {
            mtFoldersUc1.CBmtFolder.Focus();

            // One-shot delay: the hint tooltip appears one second after the form is shown, and the
            // Tick handler stops the timer.
            timer = new Timer
            {
                Interval = 1000
            };
            timer.Tick += ShowMessageSpecifyTradingPlatform;
            timer.Start();
        }

        private void ShowMessageSpecifyTradingPlatform(object sender, EventArgs e)
        {
            string text = "Please specify your MT4 terminal";
            if (Global.Instance.IsForexTesterVersion)
                text = "Please specify your Forex Tester";

            ToolTipManager.Instance.ShowToolTip(text, mtFoldersUc1.CBmtFolder, " ");
            timer.Stop();
        }

        /// <summary>
        /// The range is 0 to 100, taken from the trackbar Maximum; TrackBar throws
        /// ArgumentOutOfRangeException outside it. Setting Value raises ValueChanged only when the
        /// value differs, so the handler that calls this setter again with the same value stops the
        /// loop.
        /// </summary>
        protected int OpacityPercent
        {
            get
            {
                return tbOpacity.Value;
            }
            set
            {
                tbOpacity.Value = value;
                ShowOpacityNumber(value);
                _mainForm.Opacity = tbOpacity.Value / 100d;
            }
        }

        private void ShowOpacityNumber(int opacityPercent)
        {
            lblOpacity.Text = $"Opacity: {opacityPercent}%";
        }

        /// <summary>
        /// Wired to ValueChanged rather than Scroll, so it also runs for keyboard and code changes.
        /// For example, 70 sets the owner form and the config to 0.7.
        /// </summary>
        private void TbOpacityScroll(object sender, EventArgs e)
        {
            OpacityPercent = tbOpacity.Value;
            Config.Instance.MainForOpacity = (double)tbOpacity.Value / 100;
        }

        private void ShowOrdersChbCheckedChanged(object sender, EventArgs e)
        {
            Config.Instance.ShowOrdersControl = chbShowOrders.Checked;
            // ContainsKey and the indexer search only the main form's direct children. Each name
            // that is missing is skipped.
            if (_mainForm.Controls.ContainsKey("whiteOpenOrders1"))
            {
                _mainForm.Controls["whiteOpenOrders1"].Visible = chbShowOrders.Checked;
            }
            if (_mainForm.Controls.ContainsKey("openOrders1"))
            {
                _mainForm.Controls["openOrders1"].Visible = chbShowOrders.Checked;
            }
        }

        private void Settings_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tab indices follow the order in which InitializeComponent adds the tabs: 0 is
            // General and 1 is Aliases. Switching away from Aliases stores the rows before
            // anything else happens.
            if (Settings.SelectedIndex != 1)
                SaveAliases();

            switch (Settings.SelectedIndex)
            {

                case 1:
                    // Entering the tab always discards the current rows and rebuilds them from
                    // Config.
                    LoadAliasesData();
                    break;
                case 2:
                    break;
            }
        }

        /// <summary>
        /// Keeps only the AliasSetting children and skips the labels, group box and Add button in
        /// the same panel.
        /// </summary>
        private List<AliasSetting> GetAliasesControls()
        {
            if (AliasContainer != null)
            {
                Control.ControlCollection collections = AliasContainer.Controls;
                List<AliasSetting> aliasesControls = new List<AliasSetting>();
                foreach (object control in collections)
                {
                    if (control is AliasSetting)
                    {
                        aliasesControls.Add((AliasSetting)control);
                    }
                }
                return aliasesControls;
            }
            throw new Exception("Aliases container is null");
        }

        /// <summary>
        /// Only adds or overwrites entries; nothing is removed here, since the delete handler does
        /// that. A row is skipped when its symbol is empty or its alias is not 1 to 4 characters
        /// long. For example, "UCf" is stored and a five-letter alias is not.
        /// </summary>
        private void SaveAliases()
        {
            List<AliasSetting> aliasControls = GetAliasesControls();
            if (aliasControls != null)
            {
                foreach (AliasSetting alias in aliasControls)
                {
                    if (!string.IsNullOrEmpty(alias.Symbol))
                    {
                        if (alias.Alias.Length > 0 && alias.Alias.Length < 5)
                        {
                            Config.Instance.Aliases[alias.Symbol] = alias.Alias;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disposes every row, then resets the scroll so that new rows are placed in unscrolled
        /// panel coordinates.
        /// </summary>
        private void CleanOldAliases()
        {
            List<AliasSetting> aliases = GetAliasesControls();
            if (aliases != null)
            {
                foreach (AliasSetting alias in aliases)
                {
                    AliasContainer?.Controls.Remove(alias);
                    alias.Dispose();
                }
            }
            if (AliasContainer != null)
            {
                AliasContainer.VerticalScroll.Value = 0;
            }
        }

        /// <summary>
        /// An empty symbol creates the blank AliasSetting(true) row used by Add new. Each row sits
        /// 2 px below the lowest row at x 30, and the Add button moves 3 px below it. For example,
        /// the first row gets y 22, and with a height of 25 the button goes to 50.
        /// </summary>
        private void AddNewAliasControl(string symbol, string alias)
        {
            AliasSetting aliasControl;
            if (!string.IsNullOrEmpty(symbol))
            {
                aliasControl = new AliasSetting
                {
                    Alias = alias,
                    Symbol = symbol
                };
            }
            else
            {
                aliasControl = new AliasSetting(true);
            }
            aliasControl.DelAliasPress += aliasControl_DelAliasPress;
            AliasContainer?.Controls.Add(aliasControl);
            int newPosY = GetLastLowestPointOfAlias() + 2;
            aliasControl.SetBounds(30, newPosY, aliasControl.Width, aliasControl.Height);
            int positionYAddButton = newPosY + aliasControl.Height + 3;
            btnAddAlias.SetBounds(btnAddAlias.Location.X, positionYAddButton, btnAddAlias.Width, btnAddAlias.Height);
        }

        /// <summary>
        /// Removes the mapping from Config at once, so a deletion stands even without Save. The
        /// scroll fraction is taken before the removal and then applied to the new scroll Maximum.
        /// </summary>
        private void aliasControl_DelAliasPress(object sender, EventArgs e)
        {
            AliasSetting aliasControl = (AliasSetting)sender;
            if (Config.Instance.Aliases.ContainsKey(aliasControl.Symbol))
            {
                Config.Instance.Aliases.Remove(aliasControl.Symbol);
            }
            double scrollFraction = ShiftAliases(aliasControl);
            if (AliasContainer != null)
            {
                AliasContainer.Controls.Remove(aliasControl);
                AliasContainer.AutoScrollPosition = new Point(0, (int)(scrollFraction * AliasContainer.VerticalScroll.Maximum));
            }
            aliasControl.Dispose();
        }

        private double ShiftAliases(AliasSetting deletedAlias)
        {
            // For example, a Value of 50 with a Maximum of 200 gives 0.25. The caller reapplies
            // 0.25 to the smaller maximum after the row is gone.
            double scrollFraction = (double)AliasContainer.VerticalScroll.Value / AliasContainer.VerticalScroll.Maximum;
            List<AliasSetting> aliasControls = GetAliasesControls();
            // The shift is the row height plus the 2 px gap used when adding. For example, a
            // height of 25 moves the button and every later row up by 27.
            btnAddAlias.Top -= deletedAlias.Height + 2;
            Control controlToScrollTo = null;
            if (aliasControls != null)
            {
                foreach (AliasSetting aliasControl in aliasControls)
                {
                    if (aliasControl.Top > deletedAlias.Top)
                    {
                        if (controlToScrollTo == null)
                        {
                            controlToScrollTo = aliasControl;
                        }
                        aliasControl.Top -= deletedAlias.Height + 2;
                    }
                }
            }

            // Scrolls to the first row below the deleted one, in collection order. It passes null
            // when the deleted row was the lowest.
            ScrollControlIntoView(controlToScrollTo);
            return scrollFraction;
        }

        /// <summary>
        /// Only a row whose Top passes the current value raises it to that row's bottom edge. For
        /// example, a row at 22 with height 25 gives 47, and a next row at 49 gives 74.
        /// </summary>
        private int GetLastLowestPointOfAlias()
        {
            int lowestPoint = FIRST_ALIAS_POS_Y;
            if (AliasContainer != null)
            {
                List<AliasSetting> aliasControls = GetAliasesControls();
                foreach (AliasSetting aliasControl in aliasControls)
                {
                    if (aliasControl.Top > lowestPoint)
                    {
                        lowestPoint = aliasControl.Top + aliasControl.Height;
                    }
                }
            }
            return lowestPoint;
        }

        private Panel AliasContainer => pnlAliases;

        /// <summary>
        /// Used only when Config has no aliases at all.
        /// </summary>
        private Dictionary<string, string> GetDefaultAliases()
        {
            return new Dictionary<string, string>
            {
                {"EURUSD", "EU"},
                {"GBPUSD", "GU"},
                {"USDJPY", "UJ"},
                {"USDCAD", "UC"},
                {"USDCHF", "UCf"},
                {"GBPJPY", "GJ"},
                {"AUDUSD", "AU"},
                {"EURJPY", "EJ"},
                {"AUDJPY", "AJ"},
                {"AUDCHF", "ACf"},
                {"AUDCAD", "AC"},
                {"GBPCHF", "GCf"},
                {"EURGBP", "EG"},
                {"EURCHF", "ECf"},
                {"EURCAD", "EC"},
                {"EURAUD", "EA"}
            };
        }

        private void LoadAliasesData()
        {
            Dictionary<string, string> dictAliases = Config.Instance.Aliases;
            if (dictAliases == null || dictAliases.Count < 1)
            {
                dictAliases = GetDefaultAliases();
            }
            CleanOldAliases();
            foreach (KeyValuePair<string, string> alias in dictAliases)
            {
                AddNewAliasControl(alias.Key, alias.Value);
            }
        }

        private void BtnAddAliasClick(object sender, EventArgs e)
        {
            AddNewAliasControl("", "");
        }

        private void SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveAliases();
            // A form closed within the second gets no tooltip from its timer.
            timer?.Dispose();
        }

        private void CbAlwaysOnTopCheckedChanged1(object sender, EventArgs e)
        {
            Config.Instance.AlwaysOnTop = cbAlwaysOnTop.Checked;

            _mainForm.TopMost = cbAlwaysOnTop.Checked;
        }

        private void Rb5DigitCheckedChanged(object sender, EventArgs e)
        {
            // Saved at once, not on the Save button. The label shows the value to 5 decimals.
            Config.Instance.PipsValue = 0.00001;
            Config.Instance.Save();
            lbPipsValue.Text = Config.Instance.PipsValue.ToString("N5");
        }

        private void Rb4DigitCheckedChanged(object sender, EventArgs e)
        {
            // Same as the 5-digit case, with 0.0001 shown to 4 decimals.
            Config.Instance.PipsValue = 0.0001;
            Config.Instance.Save();
            lbPipsValue.Text = Config.Instance.PipsValue.ToString("N4");
        }

        private void RbUsePipsCheckedChanged(object sender, EventArgs e)
        {

        }

        private void MtFoldersUc1MtFolderValidChanged(bool isMtFolderValid)
        {
        }

        /// <summary>
        /// The order matters: Config is saved before FirstMtFolderOrEmpty is read, so the new
        /// terminal ID comes from newPath. The old terminals are removed first, so only one
        /// remains. This expects an open form named "InvisibleForm".
        /// </summary>
        public static void ChangeTradePlatformPath(string newPath)
        {
            Config.Instance.MtFolders = new List<string> { newPath };
            Config.Instance.Save();

            EngineConfig.Instance.MtFolderPath = newPath;
            InvisibleForm invisibleForm = (InvisibleForm)Application.OpenForms["InvisibleForm"];
            invisibleForm.RemoveAllTerminals();
            invisibleForm.AddTerminal(Terminal.CalculateTerminalAppdataID(Config.Instance.FirstMtFolderOrEmpty));

            Global.Instance.MtFolderWasChanged(newPath);
        }

        private void pnlAliases_Scroll(object sender, ScrollEventArgs e)
        {
        }

        private void pnlAliases_SizeChanged(object sender, EventArgs e)
        {
        }

        private void btnStartEa_Click(object sender, EventArgs e)
        {
            // Uses the stored folder path, not the picker's current selection.
            Terminal.Pump(Config.Instance.MTFolderPath);
        }

        private void CbApplicationChecker_CheckedChanged(object sender, EventArgs e)
        {
            // When checked, the checker runs every 15 seconds. The value -1 means it is disabled,
            // matching the check done on load. A stored interval that already agrees with the box
            // (as when Load sets it) is kept.
            if (cbApplicationChecker.Checked != (Config.Instance.ApplicationCheckTimeInSec >= 0))
                Config.Instance.ApplicationCheckTimeInSec = cbApplicationChecker.Checked ? 15 : -1;
        }

        /// <summary>
        /// Disposes the designer components container before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Each handler is attached after the control's initial values are set,
        /// for example tbOpacity.Value = 100, so setup raises none of them. The pips group, the
        /// application-checker box and the Start EA button are created hidden.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsForm));
            btnSaveSettings = new Button();
            Aliases = new TabPage();
            pnlAliases = new Panel();
            groupBox1 = new GroupBox();
            lbPipsValue = new Label();
            label3 = new Label();
            rb4Digit = new RadioButton();
            rb5Digit = new RadioButton();
            btnAddAlias = new Button();
            label2 = new Label();
            label1 = new Label();
            GeneralTab = new TabPage();
            cbApplicationChecker = new CheckBox();
            btnStartEa = new Button();
            mtFoldersUc1 = new MtFoldersUc();
            chbShowOrders = new CheckBox();
            MTFolderLabel = new Label();
            lblOpacity = new Label();
            cbAlwaysOnTop = new CheckBox();
            tbOpacity = new TrackBar();
            Settings = new TabControl();
            Aliases.SuspendLayout();
            pnlAliases.SuspendLayout();
            groupBox1.SuspendLayout();
            GeneralTab.SuspendLayout();
            ((ISupportInitialize)tbOpacity).BeginInit();
            Settings.SuspendLayout();
            SuspendLayout();
            // 
            // btnSaveSettings
            // 
            btnSaveSettings.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnSaveSettings.Location = new Point(21, 242);
            btnSaveSettings.Name = "btnSaveSettings";
            btnSaveSettings.Size = new Size(255, 31);
            btnSaveSettings.TabIndex = 3;
            btnSaveSettings.Text = "Save";
            btnSaveSettings.UseVisualStyleBackColor = true;
            btnSaveSettings.Click += SaveSettings_Click;
            // 
            // Aliases
            // 
            Aliases.AutoScroll = true;
            Aliases.Controls.Add(pnlAliases);
            Aliases.Location = new Point(4, 22);
            Aliases.Name = "Aliases";
            Aliases.Padding = new Padding(3);
            Aliases.Size = new Size(264, 198);
            Aliases.TabIndex = 1;
            Aliases.Text = "Aliases";
            Aliases.UseVisualStyleBackColor = true;
            // 
            // pnlAliases
            // 
            pnlAliases.AutoScroll = true;
            pnlAliases.Controls.Add(groupBox1);
            pnlAliases.Controls.Add(btnAddAlias);
            pnlAliases.Controls.Add(label2);
            pnlAliases.Controls.Add(label1);
            pnlAliases.Dock = DockStyle.Fill;
            pnlAliases.Location = new Point(3, 3);
            pnlAliases.Name = "pnlAliases";
            pnlAliases.Size = new Size(258, 192);
            pnlAliases.TabIndex = 16;
            pnlAliases.Scroll += pnlAliases_Scroll;
            pnlAliases.SizeChanged += pnlAliases_SizeChanged;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(lbPipsValue);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(rb4Digit);
            groupBox1.Controls.Add(rb5Digit);
            groupBox1.Enabled = false;
            groupBox1.Location = new Point(12, 96);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(231, 69);
            groupBox1.TabIndex = 16;
            groupBox1.TabStop = false;
            groupBox1.Text = "Pips type";
            groupBox1.Visible = false;
            // 
            // lbPipsValue
            // 
            lbPipsValue.AutoSize = true;
            lbPipsValue.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 204);
            lbPipsValue.Location = new Point(100, 49);
            lbPipsValue.Name = "lbPipsValue";
            lbPipsValue.Size = new Size(13, 16);
            lbPipsValue.TabIndex = 4;
            lbPipsValue.Text = "-";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(57, 50);
            label3.Name = "label3";
            label3.Size = new Size(47, 13);
            label3.TabIndex = 3;
            label3.Text = "1 pips = ";
            // 
            // rb4Digit
            // 
            rb4Digit.AutoSize = true;
            rb4Digit.Location = new Point(6, 19);
            rb4Digit.Name = "rb4Digit";
            rb4Digit.Size = new Size(86, 17);
            rb4Digit.TabIndex = 1;
            rb4Digit.Text = "4-digit broker";
            rb4Digit.UseVisualStyleBackColor = true;
            // 
            // rb5Digit
            // 
            rb5Digit.AutoSize = true;
            rb5Digit.Location = new Point(138, 19);
            rb5Digit.Name = "rb5Digit";
            rb5Digit.Size = new Size(86, 17);
            rb5Digit.TabIndex = 2;
            rb5Digit.Text = "5-digit broker";
            rb5Digit.UseVisualStyleBackColor = true;
            // 
            // btnAddAlias
            // 
            btnAddAlias.Location = new Point(61, 32);
            btnAddAlias.Name = "btnAddAlias";
            btnAddAlias.Size = new Size(75, 23);
            btnAddAlias.TabIndex = 15;
            btnAddAlias.Text = "Add new";
            btnAddAlias.UseVisualStyleBackColor = true;
            btnAddAlias.Click += BtnAddAliasClick;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(123, 0);
            label2.Name = "label2";
            label2.Size = new Size(29, 13);
            label2.TabIndex = 1;
            label2.Text = "Alias";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(35, 0);
            label1.Name = "label1";
            label1.Size = new Size(49, 13);
            label1.TabIndex = 0;
            label1.Text = "Currency";
            // 
            // GeneralTab
            // 
            GeneralTab.BackColor = SystemColors.Control;
            GeneralTab.Controls.Add(cbApplicationChecker);
            GeneralTab.Controls.Add(btnStartEa);
            GeneralTab.Controls.Add(mtFoldersUc1);
            GeneralTab.Controls.Add(chbShowOrders);
            GeneralTab.Controls.Add(MTFolderLabel);
            GeneralTab.Controls.Add(lblOpacity);
            GeneralTab.Controls.Add(cbAlwaysOnTop);
            GeneralTab.Controls.Add(tbOpacity);
            GeneralTab.Location = new Point(4, 22);
            GeneralTab.Name = "GeneralTab";
            GeneralTab.Padding = new Padding(3);
            GeneralTab.Size = new Size(264, 198);
            GeneralTab.TabIndex = 0;
            GeneralTab.Text = "General";
            // 
            // cbApplicationChecker
            // 
            cbApplicationChecker.AutoSize = true;
            cbApplicationChecker.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            cbApplicationChecker.Location = new Point(6, 91);
            cbApplicationChecker.Name = "cbApplicationChecker";
            cbApplicationChecker.Size = new Size(158, 19);
            cbApplicationChecker.TabIndex = 30;
            cbApplicationChecker.Text = "Run application from EA";
            cbApplicationChecker.UseVisualStyleBackColor = true;
            cbApplicationChecker.Visible = false;
            cbApplicationChecker.CheckedChanged += CbApplicationChecker_CheckedChanged;
            // 
            // btnStartEa
            // 
            btnStartEa.Location = new Point(164, 5);
            btnStartEa.Name = "btnStartEa";
            btnStartEa.Size = new Size(75, 23);
            btnStartEa.TabIndex = 29;
            btnStartEa.Text = "Start EA";
            btnStartEa.UseVisualStyleBackColor = true;
            btnStartEa.Visible = false;
            // 
            // mtFoldersUc1
            // 
            mtFoldersUc1.LabelText = "Please specify MT4 folder";
            mtFoldersUc1.Location = new Point(3, 150);
            mtFoldersUc1.Margin = new Padding(0);
            mtFoldersUc1.Name = "mtFoldersUc1";
            mtFoldersUc1.Platform = TradingPlatform.Metatrader;
            mtFoldersUc1.Size = new Size(255, 45);
            mtFoldersUc1.TabIndex = 28;
            mtFoldersUc1.MtFolderValidChanged += MtFoldersUc1MtFolderValidChanged;
            // 
            // chbShowOrders
            // 
            chbShowOrders.AutoSize = true;
            chbShowOrders.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            chbShowOrders.Location = new Point(6, 65);
            chbShowOrders.Name = "chbShowOrders";
            chbShowOrders.Size = new Size(95, 19);
            chbShowOrders.TabIndex = 27;
            chbShowOrders.Text = "Show orders";
            chbShowOrders.UseVisualStyleBackColor = true;
            chbShowOrders.CheckedChanged += ShowOrdersChbCheckedChanged;
            // 
            // MTFolderLabel
            // 
            MTFolderLabel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            MTFolderLabel.Location = new Point(7, 125);
            MTFolderLabel.Name = "MTFolderLabel";
            MTFolderLabel.Size = new Size(251, 22);
            MTFolderLabel.TabIndex = 24;
            MTFolderLabel.Text = "MTFolder";
            MTFolderLabel.TextAlign = ContentAlignment.BottomCenter;
            // 
            // lblOpacity
            // 
            lblOpacity.AutoSize = true;
            lblOpacity.Font = new Font("Microsoft Sans Serif", 9.75F);
            lblOpacity.Location = new Point(6, 12);
            lblOpacity.Name = "lblOpacity";
            lblOpacity.Size = new Size(60, 16);
            lblOpacity.TabIndex = 23;
            lblOpacity.Text = "Opacity: ";
            // 
            // cbAlwaysOnTop
            // 
            cbAlwaysOnTop.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            cbAlwaysOnTop.Location = new Point(131, 65);
            cbAlwaysOnTop.Name = "cbAlwaysOnTop";
            cbAlwaysOnTop.Size = new Size(118, 20);
            cbAlwaysOnTop.TabIndex = 21;
            cbAlwaysOnTop.Text = "Always On Top";
            cbAlwaysOnTop.CheckedChanged += CbAlwaysOnTopCheckedChanged1;
            // 
            // tbOpacity
            // 
            tbOpacity.LargeChange = 10;
            tbOpacity.Location = new Point(6, 26);
            tbOpacity.Maximum = 100;
            tbOpacity.Name = "tbOpacity";
            tbOpacity.Size = new Size(254, 45);
            tbOpacity.SmallChange = 10;
            tbOpacity.TabIndex = 22;
            tbOpacity.Value = 100;
            tbOpacity.ValueChanged += TbOpacityScroll;
            // 
            // Settings
            // 
            Settings.Controls.Add(GeneralTab);
            Settings.Controls.Add(Aliases);
            Settings.Location = new Point(12, 12);
            Settings.Name = "Settings";
            Settings.SelectedIndex = 0;
            Settings.Size = new Size(272, 224);
            Settings.TabIndex = 21;
            Settings.SelectedIndexChanged += Settings_SelectedIndexChanged;
            // 
            // SettingsForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(296, 285);
            Controls.Add(Settings);
            Controls.Add(btnSaveSettings);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MaximumSize = new Size(500, 500);
            MinimizeBox = false;
            MinimumSize = new Size(270, 230);
            Name = "SettingsForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Settings";
            FormClosing += SettingsForm_FormClosing;
            Load += SettingsForm_Load;
            Shown += SettingsForm_Shown;
            Aliases.ResumeLayout(false);
            pnlAliases.ResumeLayout(false);
            pnlAliases.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            GeneralTab.ResumeLayout(false);
            GeneralTab.PerformLayout();
            ((ISupportInitialize)tbOpacity).EndInit();
            Settings.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
