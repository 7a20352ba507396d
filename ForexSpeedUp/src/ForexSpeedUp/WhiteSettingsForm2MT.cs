/*
 * A settings dialog copies values from Config into its controls, writes most edits straight back
 * to Config and applies them at once to the main window passed to the constructor. The Save button
 * stores the alias rows, saves the two terminal folders, runs the platform install step, switches
 * the language and closes the form. The Aliases tab rebuilds its rows from Config every time it is
 * shown, and rows are placed and moved by hand in pixel steps, not by a layout panel. The static
 * methods only touch Config and shared singletons, so they can be called without opening the form.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonLib;
using OrdersEngine;
using ForexSpeedUp.Mt4Communication;
using ForexSpeedUp.Installation;
using ForexTesterSoftware.Lib;
using ForexTesterSoftware.Lib.LocalizableControls;
using ForexTesterSoftware.Lib.Localizator;
using ForexTesterSoftware.Lib.UserControls;
using ForexSpeedUp.UserControls;

namespace ForexSpeedUp
{
    public partial class WhiteSettingsForm2MT : LocalizableForm
    {
        /// <summary>
        /// Tab header styling: the active tab gets a white background and a bold font, the inactive
        /// one light grey and regular, matching the designer's starting look for the GENERAL and
        /// ALIASES labels.
        /// </summary>
        private Color _activeTabColor = Color.White;
        private Color _inActiveTabColor = Color.FromArgb(242, 242, 242);
        private Font _activeTabFont = new Font("Segoe UI", 9.75f, FontStyle.Bold);
        private Font _inActiveTabFont = new Font("Segoe UI", 9.75f, FontStyle.Regular);
        /// <summary>
        /// Main window whose Opacity, TopMost and child controls this form changes; only the
        /// one-argument constructor sets it.
        /// </summary>
        Form _mainForm;
        /// <summary>
        /// Top edge, in panel pixels, that alias rows are measured from; the first row goes 2
        /// pixels below it.
        /// </summary>
        private const int FIRST_ALIAS_POS_Y = 20;

        /// <summary>
        /// Creates new instance of the form. Note that constructor without parameters
        /// is used by designer.
        /// </summary>
        public WhiteSettingsForm2MT() 
        {
            InitializeComponent();
            UpdateMtFolderPhrases();
        }

        /// <summary>
        /// The language box is refilled only when more than one language exists; otherwise the
        /// designer's single "English" item stays. If no key maps to the configured ID,
        /// FirstOrDefault yields a null key, nothing is selected, and Save later passes null to
        /// UpdateLanguage, which then changes nothing.
        /// </summary>
        public WhiteSettingsForm2MT(Form form)
        {
            _mainForm = form;
            InitializeComponent();
            UpdateMtFolderPhrases();

            //Support of multi languages
            if (Localizator.Instance.LanguageDictionary.Count > 1)
            {
                //Fill the combo-box
                cbLanguages.Items.Clear();
                foreach (string element in Localizator.Instance.LanguageDictionary.Keys)
                    cbLanguages.Items.Add(element);
                //Select current language
                cbLanguages.SelectedItem = Localizator.Instance.LanguageDictionary.FirstOrDefault(
                    x => x.Value == Config.Instance.LanguageID).Key;
            }
        }

        /// <summary>
        /// Both folder pickers get the same three localization codes.
        /// </summary>
        private void UpdateMtFolderPhrases()
        {
            mtFoldersUc1.UpdateLocalizationCodes(
                MtSelectorPhrases.SpecifyOtherLocation,
                MtSelectorPhrases.PleaseSpecifyMt4Folder,
                MtSelectorPhrases.InvalidFolder);

            mtFoldersUc2.UpdateLocalizationCodes(
                MtSelectorPhrases.SpecifyOtherLocation,
                MtSelectorPhrases.PleaseSpecifyMt4Folder,
                MtSelectorPhrases.InvalidFolder);
        }

        /// <summary>
        /// Aliases are saved first and the folder paths are written to Config before the install
        /// step runs. Close then raises FormClosing, which saves the aliases a second time.
        /// </summary>
        private void SaveSettings_Click(object sender, EventArgs e)
        {
            SaveAliases();

            ChangeTradePlatformPath(mtFoldersUc1.SelectedMtFolder, mtFoldersUc2.SelectedMtFolder);

            ApplySettingsForTradePlatform();
            UpdateLanguage(cbLanguages.SelectedItem != null ? cbLanguages.SelectedItem.ToString() : null);
            Close();
        }

        /// <summary>
        /// Blank or whitespace input returns with nothing changed. An unknown name is logged and
        /// the current ID is kept, so the final comparison finds no change. Example: "Deutsch"
        /// mapping to ID 2 while ID 1 is active switches the Localizator first and then stores 2 in
        /// Config.
        /// </summary>
        public static void UpdateLanguage(string newLanguage)
        {
            int tempLanguageID = Config.Instance.LanguageID;
            if (string.IsNullOrWhiteSpace(newLanguage))
                return;

            if (Localizator.Instance.LanguageDictionary.ContainsKey(newLanguage))
            {
                tempLanguageID = Localizator.Instance.LanguageDictionary[newLanguage];
            }
            else
            {
                Logger.Instance.Log(
                    "Could not update language. Unknown language '" + newLanguage + "'",
                    LogMessageType.Error);
            }

            if (Config.Instance.LanguageID != tempLanguageID)
            {
                Localizator.Instance.ChangeLanguage(tempLanguageID);
                Config.Instance.LanguageID = tempLanguageID;
            }
        }

        /// <summary>
        /// If the folder check fails, the user is warned and nothing is installed; otherwise
        /// exactly one install runs, for Forex Tester or for MT4 depending on the build.
        /// </summary>
        public static void ApplySettingsForTradePlatform()
        {
            if (!Validator.Instance.ValidateMtFolder())
            {
                UserMessages.Instance.ShowMessage(
                    Global.Instance.IsForexTesterVersion
                        ? "Could not find destination folder. Please specify Forex Tester folder in Settings form."
                        : "Could not find destination folder. Please specify MetaTrader 4 folder in Settings form.");
                return;
            }
                
            if (Global.Instance.IsForexTesterVersion)
                Installer.Instance.InstallInForexTester(true);
            else
                Installer.Instance.InstallInMt4();
        }

        private void SettingsForm_Load(object sender, EventArgs e)
        {
            // In the embedded Forex Tester build the first folder picker and the language selector
            // are hidden, so only the second picker remains in that area.
            if (Global.Instance.IsForexTesterVersion)
            {
                MTFolderLabel.Text = "Your Forex Tester";
                mtFoldersUc1.Platform = TradingPlatform.ForexTester;
                if (Global.Instance.IsForexTesterEmbeddedVersion)
                {
                    MTFolderLabel.Visible = false;
                    mtFoldersUc1.Visible = false;
                    lbLanguage.Visible = false;
                    cbLanguages.Visible = false;
                }
            }
            else
            {
                MTFolderLabel.Text = "Your Mt4 terminal";
                mtFoldersUc1.Platform = TradingPlatform.MetaTrader4;
                mtFoldersUc2.Platform = TradingPlatform.MetaTrader4;
            }

            // Each picker is loaded from its own Config path: the first picker from MTFolderPath,
            // the second from MTFolderPath2.
            mtFoldersUc1.SetMtFolder(Config.Instance.MTFolderPath);
            mtFoldersUc2.SetMtFolder(Config.Instance.MTFolderPath2);

            // Setting Checked here raises the CheckedChanged handlers whenever the value changes,
            // and those write the same value back to Config and the main window.
            chbShowOrders.Checked = Config.Instance.ShowOrdersControl;
            cbAlwaysOnTop.Checked = Config.Instance.AlwaysOnTop;
            // The stored fraction is scaled and rounded to a whole percent. For example, 0.57
            // becomes 57. If the stored value differs from the slider's current value, the
            // slider's ValueChanged handler runs and writes the fraction back to Config.
            OpacityPercent = (int)Math.Round(Config.Instance.MainForOpacity * 100);
            // A negative interval means the checker is off, so any value of zero or more ticks the
            // box.
            cbApplicationChecker.Checked = Config.Instance.ApplicationCheckTimeInSec >= 0;
        }

        Timer timer;

        /// <summary>
        /// The one-second Windows Forms timer delays the hint until the form is on screen; its Tick
        /// runs on the UI thread.
        /// </summary>
        private void SettingsForm_Shown(object sender, EventArgs e)
        {
            mtFoldersUc1.CBmtFolder.Focus();
            timer = new Timer();
            timer.Interval = 1 * 1000;
            timer.Tick += new EventHandler(ShowMessageSpecifyTradingPlatform);
            timer.Start();
        }

        /// <summary>
        /// The tick stops the timer, so the tooltip is shown only once per opening of the form.
        /// </summary>
        private void ShowMessageSpecifyTradingPlatform(object sender, EventArgs e)
        {
            string message = "Please specify your MT4 terminal";
            if (Global.Instance.IsForexTesterVersion)
                message = "Please specify your Forex Tester";
            ToolTipManager.Instance.ShowToolTip(
                message,
                mtFoldersUc1.CBmtFolder,
                " ");
            timer.Stop();
        }

        
        #region Properties

        /// <summary>
        /// The slider's range is 0 to 100, so values outside it throw in the TrackBar setter. The
        /// setter updates the label and sets the main form's Opacity; for example 57 gives 0.57.
        /// Assigning the slider raises ValueChanged only when the value differs, so the handler's
        /// call back into this setter does not loop.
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
                _mainForm.Opacity = tbOpacity.Value/100.0;
            }
        }

        #endregion

        private void ShowOpacityNumber(int opacityPercent)
        {
            lblOpacity.Text = string.Format("Opacity: {0}%", opacityPercent);
        }

        #region Event Handlers

        /// <summary>
        /// Wired to ValueChanged, so it runs for mouse, keyboard and code changes alike, and stores
        /// the fraction, for example 30 as 0.3.
        /// </summary>
        private void TbOpacityScroll(object sender, EventArgs e)
        {
            OpacityPercent = tbOpacity.Value;
            Config.Instance.MainForOpacity = tbOpacity.Value/100.0;
        }

        /// <summary>
        /// The main form may host either of two order-table controls; ContainsKey looks only at its
        /// direct children, and whichever is found is shown or hidden.
        /// </summary>
        private void ShowOrdersChbCheckedChanged(object sender, EventArgs e)
        {
            Config.Instance.ShowOrdersControl = chbShowOrders.Checked;

            if (_mainForm.Controls.ContainsKey("whiteOpenOrders1"))
            {
                _mainForm.Controls["whiteOpenOrders1"].Visible = chbShowOrders.Checked;
            }
            if (_mainForm.Controls.ContainsKey("openOrders1"))
            {
                _mainForm.Controls["openOrders1"].Visible = chbShowOrders.Checked;
            }
        }

        /// <summary>
        /// The panel also holds the add button and the two header labels, so only AliasSetting
        /// children are returned, in panel order.
        /// </summary>
        private List<AliasSetting> GetAliasesControls()
        {
            if (AliasContainer != null)
            {
                Control.ControlCollection result = AliasContainer.Controls;
                List<ForexSpeedUp.UserControls.AliasSetting> list = new List<AliasSetting>();
                foreach (object control in result)
                {
                    if (control is AliasSetting)
                    {
                        list.Add(control as AliasSetting);
                    }
                }

                return list;
            }

            throw new Exception("Aliases container is null");
        }

        /// <summary>
        /// Only rows with a symbol and an alias of 1 to 4 characters are stored; the indexer adds
        /// or overwrites by symbol. Example: EURUSD with "EU" is stored, while an alias of "ABCDE"
        /// is skipped and leaves any older entry unchanged. Nothing is removed here.
        /// </summary>
        private void SaveAliases()
        {
            List<AliasSetting> aliasControls = GetAliasesControls();

            if (aliasControls != null)
            {
                foreach (ForexSpeedUp.UserControls.AliasSetting control in aliasControls)
                {
                    if (!string.IsNullOrEmpty(control.Symbol))
                    {
                        if ((control.Alias.Length > 0) && (control.Alias.Length < 5))
                        {
                            Config.Instance.Aliases[control.Symbol] = control.Alias;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Every row is removed and disposed, and the scroll is reset to the top so that rows added
        /// next are placed from FIRST_ALIAS_POS_Y relative to the panel's top.
        /// </summary>
        private void CleanOldAliases()
        {
            List<AliasSetting> aliasControls = GetAliasesControls();

            if (aliasControls != null)
            {
                foreach (ForexSpeedUp.UserControls.AliasSetting control in aliasControls)
                {
                    if (AliasContainer != null)
                    {
                        AliasContainer.Controls.Remove(control);
                    }
                    control.Dispose();
                }
            }
            if (AliasContainer != null)
            {
                AliasContainer.VerticalScroll.Value = 0;
            }
        }

        /// <summary>
        /// A row without a symbol is built with the flag constructor, and a row with a symbol is
        /// filled from the pair. Placement example: with no rows the lowest point is 20, so the row
        /// goes to y 22 at x 30, and the add button goes to 22 plus the row height plus 3.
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

            if (AliasContainer != null)
            {
                AliasContainer.Controls.Add(aliasControl);
            }

            int newAliasPosY = GetLastLowestPointOfAlias() + 2;
            aliasControl.SetBounds(30, newAliasPosY, aliasControl.Width, aliasControl.Height);

            int newAddBtnPosY = newAliasPosY + aliasControl.Height + 3;
            btnAddAlias.SetBounds(btnAddAlias.Location.X, newAddBtnPosY, btnAddAlias.Width, btnAddAlias.Height);
        }

        /// <summary>
        /// The Config entry is dropped by symbol. Other rows are shifted before this row is removed
        /// because the shift reads its Top and Height. The scroll position is captured as a
        /// fraction and reapplied against the new, smaller Maximum.
        /// </summary>
        private void aliasControl_DelAliasPress(object sender, EventArgs e)
        {
            AliasSetting aliasControl = (AliasSetting)sender;

            if (Config.Instance.Aliases.ContainsKey(aliasControl.Symbol))
            {
                Config.Instance.Aliases.Remove(aliasControl.Symbol);
            }

            double oldScroll = ShiftAliases(aliasControl);

            if (AliasContainer != null)
            {
                AliasContainer.Controls.Remove(aliasControl);
                AliasContainer.AutoScrollPosition = new Point(0, (int)(oldScroll * AliasContainer.VerticalScroll.Maximum));
            }
            aliasControl.Dispose();
        }

        /// <summary>
        /// Returns the scroll position as a fraction of Maximum, for example Value 50 of 200 gives
        /// 0.25. The add button and every row below the deleted one move up by its height plus the
        /// 2-pixel gap used when rows are added. The first row that moves is scrolled into view.
        /// </summary>
        private double ShiftAliases(AliasSetting deletedAlias)
        {
            double result = (1.0 * AliasContainer.VerticalScroll.Value) / AliasContainer.VerticalScroll.Maximum;
            List<AliasSetting> aliasControls = GetAliasesControls();
            btnAddAlias.Top -= deletedAlias.Height + 2;
            Control firstControl = null;

            if (aliasControls != null)
            {
                foreach (ForexSpeedUp.UserControls.AliasSetting aliasControl in aliasControls)
                {
                    if (aliasControl.Top > deletedAlias.Top)
                    {
                        if (firstControl == null)
                        {
                            firstControl = aliasControl;
                        }

                        aliasControl.Top -= deletedAlias.Height + 2;
                    }
                }
            }

            ScrollControlIntoView(firstControl);

            return result;
        }

        /// <summary>
        /// Walks the rows in panel order, and each row whose top lies below the current result
        /// moves the result to that row's bottom edge. Rows are appended downward, so this ends at
        /// the bottom of the last one; with no rows it stays at 20.
        /// </summary>
        private int GetLastLowestPointOfAlias()
        {
            int result = FIRST_ALIAS_POS_Y;

            if (AliasContainer != null)
            {
                List<AliasSetting> aliasControls = GetAliasesControls();
                foreach (ForexSpeedUp.UserControls.AliasSetting aliasControl in aliasControls)
                {
                    if (aliasControl.Top > result)
                    {
                        result = aliasControl.Top + aliasControl.Height;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Every alias method finds its rows through this property.
        /// </summary>
        private Panel AliasContainer
        {
            get
            {
                return pnlAliases;
            }
        }

        /// <summary>
        /// Used only when Config has no aliases. All 16 default aliases are 2 or 3 characters, so
        /// each passes the 1 to 4 length rule in SaveAliases.
        /// </summary>
        private Dictionary<string, string> GetDefaultAliases()
        {
            return new Dictionary<string, string>()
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

        /// <summary>
        /// Defaults are shown but are not written to Config until SaveAliases runs on a tab switch,
        /// Save or close.
        /// </summary>
        private void LoadAliasesData()
        {
            Dictionary<string, string> aliases = Config.Instance.Aliases;

            if (aliases == null || (aliases.Count < 1))
            {
                aliases = GetDefaultAliases();
            }

            CleanOldAliases();

            foreach (KeyValuePair<string, string> kvp in aliases)
            {
                AddNewAliasControl(kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// Empty strings give a blank row built with the flag constructor, placed under the last
        /// row.
        /// </summary>
        private void BtnAddAliasClick(object sender, EventArgs e)
        {
            AddNewAliasControl("", "");
        }

        /// <summary>
        /// Runs on every close, Cancel included, so alias edits still reach Config.Aliases.
        /// </summary>
        private void SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveAliases();
            // A form closed within the second gets no tooltip from its timer.
            if (timer != null)
                timer.Dispose();
        }

        /// <summary>
        /// Applies TopMost to the main window right away, not only on Save.
        /// </summary>
        private void CbAlwaysOnTopCheckedChanged1(object sender, EventArgs e)
        {
            Config.Instance.AlwaysOnTop = cbAlwaysOnTop.Checked;
            _mainForm.TopMost = cbAlwaysOnTop.Checked;
        }

        /// <summary>
        /// Stores a pip size of 0.00001 and saves Config at once.
        /// </summary>
        private void Rb5DigitCheckedChanged(object sender, EventArgs e)
        {
            Config.Instance.PipsValue = 0.00001;
            Config.Instance.Save();
        }

        /// <summary>
        /// Stores a pip size of 0.0001 and saves Config at once.
        /// </summary>
        private void Rb4DigitCheckedChanged(object sender, EventArgs e)
        {
            Config.Instance.PipsValue = 0.0001;
            Config.Instance.Save();
        }

        private void RbUsePipsCheckedChanged(object sender, EventArgs e)
        {
        }

        private void MtFoldersUc1MtFolderValidChanged(bool isMtFolderValid)
        {
        }

        #endregion

      
        /// <summary>
        /// Changes path to MetaTrader4.
        /// </summary>
        /// <param name="newPath">Path to the folder.</param>
        public static void ChangeTradePlatformPath(string newPath, string newPath2 = "")
        {
            // Both paths are saved to Config before the terminal list is rebuilt, and the default
            // empty second path is stored as is.
            Config.Instance.MTFolderPath = newPath;
            Config.Instance.MTFolderPath2 = newPath2;
            Config.Instance.Save();

            // The whole list is replaced, so no old folder stays in it; a blank second path leaves
            // the first folder alone in it.
            EngineConfig.Instance.MtFolderPaths = string.IsNullOrWhiteSpace(newPath2)
                ? new List<string>() { newPath }
                : new List<string>() { newPath, newPath2 };

            // All registered terminals are dropped and only one is added again, with its ID
            // calculated from the first folder; the global notice also carries only the first
            // path.
            var invisibleForm = (InvisibleForm)Application.OpenForms["InvisibleForm"];
            invisibleForm.RemoveAllTerminals();
            invisibleForm.AddTerminal(Terminal.CalculateTerminalAppdataID(Config.Instance.MTFolderPath));

            Global.Instance.MtFolderWasChanged(newPath);
        }

        #region scroll
        private void pnlAliases_Scroll(object sender, ScrollEventArgs e)
        {
        }

        private void pnlAliases_SizeChanged(object sender, EventArgs e)
        {
        }
        #endregion
        /// <summary>
        /// Passes only the first folder path to Terminal.Pump.
        /// </summary>
        private void btnStartEa_Click(object sender, EventArgs e)
        { Terminal.Pump(Config.Instance.MTFolderPath); }


        private void CbApplicationChecker_CheckedChanged(object sender, EventArgs e)
        {
            // The checker uses 15 seconds when enabled and -1 when disabled, which matches the >=
            // 0 test in Load. A stored interval that already agrees with the box (as when Load sets
            // it) is kept.
            if (cbApplicationChecker.Checked != (Config.Instance.ApplicationCheckTimeInSec >= 0))
                Config.Instance.ApplicationCheckTimeInSec = cbApplicationChecker.Checked ? 15 : -1;
        }

        #region TABS

        private void LbAliasesTab_Click(object sender, EventArgs e)
        {
            SetAliasesTabAsActive();
        }

        /// <summary>
        /// Edits are saved before the rows are rebuilt from Config, so switching tabs keeps
        /// whatever the user typed into valid rows.
        /// </summary>
        private void SetAliasesTabAsActive()
        {
            pnlAliasesTab.Visible = true;
            pnlGeneral.Visible = false;
            lbAliasesTab.BackColor = _activeTabColor;
            lbGeneralTab.BackColor = _inActiveTabColor;
            lbAliasesTab.Font = _activeTabFont;
            lbGeneralTab.Font = _inActiveTabFont;
            SaveAliases();
            LoadAliasesData();
        }

        private void LbGeneralTab_Click(object sender, EventArgs e)
        {
            SetGeneralTabAsActive();
        }

        /// <summary>
        /// Aliases are saved here too, and the rows are left in place for the next visit to the
        /// Aliases tab.
        /// </summary>
        private void SetGeneralTabAsActive()
        {
            pnlAliasesTab.Visible = false;
            pnlGeneral.Visible = true;
            lbAliasesTab.BackColor = _inActiveTabColor;
            lbGeneralTab.BackColor = _activeTabColor;
            lbAliasesTab.Font = _inActiveTabFont;
            lbGeneralTab.Font = _activeTabFont;
            SaveAliases();
        }


        #endregion

        /// <summary>
        /// Only closes; settings already written by the handlers stay in Config, and FormClosing
        /// still saves the aliases.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
