/*
 * Edits application settings in a dialog and applies them to the main form and to Config. Opacity,
 * always-on-top, the orders table and the application checker take effect the moment their
 * controls change, acting on the form passed to the second constructor. Folder paths, the language
 * and the platform installation are committed only by SAVE, while alias rows are written to Config
 * on SAVE, on every tab switch and on every close, Cancel included. Two labels act as tabs by
 * swapping the visibility of two panels, and alias rows are laid out by hand inside pnlAliases,
 * with the Add button moved below the last row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ForexSpeedUp.Installation;
using ForexSpeedUp.Mt4Communication;
using ForexSpeedUp.UserControls;
using ForexTesterSoftware.Lib;
using ForexTesterSoftware.Lib.LocalizableControls;
using ForexTesterSoftware.Lib.Localizator;
using ForexTesterSoftware.Lib.UserControls;
using OrdersEngine;
using Application = System.Windows.Forms.Application;
using CheckBox = System.Windows.Forms.CheckBox;

namespace ForexSpeedUp
{
    public partial class WhiteSettingsFormMultipleMt4 : LocalizableForm
    {
        /// <summary>
        /// The form whose Opacity, TopMost and child controls these settings change live. Only the
        /// constructor that takes a form sets it.
        /// </summary>
        private readonly Form _mainForm;

        /// <summary>
        /// The active tab is white and bold, the inactive one grey and regular, which matches the
        /// designer's starting state with GENERAL active.
        /// </summary>
        private Color _activeTabColor = Color.White;
        private Color _inActiveTabColor = Color.FromArgb(242, 242, 242);
        private Font _activeTabFont = new Font("Segoe UI", 9.75f, FontStyle.Bold);
        private Font _inActiveTabFont = new Font("Segoe UI", 9.75f, FontStyle.Regular);

        public WhiteSettingsFormMultipleMt4()
        {
            InitializeComponent();

            UpdateMtFolderPhrases();
        }

        public WhiteSettingsFormMultipleMt4(Form form)
        {
            _mainForm = form;
            InitializeComponent();

            UpdateMtFolderPhrases();

            // The designer's single "English" item is replaced only when more than one language is
            // known. The selection is the name whose ID equals Config's LanguageID; with no match
            // FirstOrDefault yields a default pair whose Key is null, so nothing is selected.
            if (Localizator.Instance.LanguageDictionary.Count > 1)
            {
                cbLanguages.Items.Clear();
                foreach (string key in Localizator.Instance.LanguageDictionary.Keys)
                    cbLanguages.Items.Add(key);
                cbLanguages.SelectedItem = Localizator.Instance.LanguageDictionary.FirstOrDefault(x => x.Value == Config.Instance.LanguageID).Key;
            }
        }

        /// <summary>
        /// The cast expects every child of mtFolderControls to be an MtFoldersUc, as the designer's
        /// single control is at construction time.
        /// </summary>
        private void UpdateMtFolderPhrases()
        {
            foreach (var c in mtFolderControls.Controls)
            {
                ((MtFoldersUc)c).UpdateLocalizationCodes(MtSelectorPhrases.SpecifyOtherLocation,
                    MtSelectorPhrases.PleaseSpecifyMt4Folder, MtSelectorPhrases.InvalidFolder);
            }
        }

        private void SaveSettings_Click(object sender, EventArgs e)
        {
            // Alias rows are saved first. Closing then runs FormClosing, which saves them a second
            // time with the same values.
            SaveAliases();
            // Collects every non-blank folder path in on-screen order. The first entry becomes the
            // primary folder in ChangeTradePlatformPaths.
            var selectedFolders = mtFolderControls.Controls.Cast<MtFoldersUc>()
                .Where(mtFolder => !string.IsNullOrWhiteSpace(mtFolder.SelectedMtFolder)).Select(mtFolder => mtFolder.SelectedMtFolder).ToList();
            // The folders must be stored before ApplySettingsForTradePlatform, because its
            // validation and installation run after the new paths are in Config.
            ChangeTradePlatformPaths(selectedFolders);
            ApplySettingsForTradePlatform();
            // If no language is selected, Convert.ToString turns the null into an empty string,
            // and UpdateLanguage then returns without changing anything.
            UpdateLanguage(Convert.ToString(cbLanguages.SelectedItem));

            Close();
        }

        /// <summary>
        /// A blank name changes nothing. An unknown name is logged and keeps the current ID, so the
        /// equality check below returns early. Only a known name with a different ID switches the
        /// Localizator and stores the new ID in Config.
        /// </summary>
        public static void UpdateLanguage(string newLanguage)
        {
            int newLanguageId = Config.Instance.LanguageID;

            if (string.IsNullOrWhiteSpace(newLanguage)) return;

            if (Localizator.Instance.LanguageDictionary.ContainsKey(newLanguage))
            {
                newLanguageId = Localizator.Instance.LanguageDictionary[newLanguage];
            }
            else
            {
                Logger.Instance.Log("Could not update language. Unknown language '" + newLanguage + "'", LogMessageType.Error);
            }

            if (Config.Instance.LanguageID == newLanguageId) return;

            Localizator.Instance.ChangeLanguage(newLanguageId);
            Config.Instance.LanguageID = newLanguageId;
        }

        /// <summary>
        /// After a failed folder check the message is worded for the running product and nothing is
        /// installed. Otherwise it installs into Forex Tester (passing true) or into MT4.
        /// </summary>
        public static void ApplySettingsForTradePlatform()
        {
            if (!Validator.Instance.ValidateMtFolder())
            {
                UserMessages.Instance.ShowMessage(Global.Instance.IsForexTesterVersion
                    ? "Could not find destination folder. Please specify Forex Tester folder in Settings form."
                    : "Could not find destination folder. Please specify MetaTrader 4 folder in Settings form.");
            } else
            {
                if(Global.Instance.IsForexTesterVersion)
                    Installer.Instance.InstallInForexTester(true);
                else
                    Installer.Instance.InstallInMt4();
            }
        }

        void SettingsForm_Load(object sender, EventArgs e)
        {
            // The Forex Tester build reuses the designer's single folder control, switched to that
            // platform and filled with the first configured folder. The embedded build hides both
            // the folder and the language controls.
            if (Global.Instance.IsForexTesterVersion)
            {
                MTFolderLabel.Text = "Your Forex Tester";
                mtFoldersUc1.Platform = TradingPlatform.ForexTester;
                mtFoldersUc1.SetMtFolder(Config.Instance.FirstMtFolderOrEmpty);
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
                // This removes the designer's mtFoldersUc1 so that the panel holds one generated
                // control per configured folder, or a single blank one when none are configured.
                mtFolderControls.Controls.Clear();

                if (Config.Instance.MtFolders.Any())
                {
                    foreach (string mtFolder in Config.Instance.MtFolders)
                    {
                        MtFoldersUc control = GenerateMt4FolderControl();
                        control.SetMtFolder(mtFolder);
                        mtFolderControls.Controls.Add(control);
                    }
                }
                else {
                    MtFoldersUc control = GenerateMt4FolderControl();
                    mtFolderControls.Controls.Add(control);
                }
            }

            // Assigning Checked can raise the CheckedChanged handlers, which write the same values
            // back to Config and the main form.
            chbShowOrders.Checked = Config.Instance.ShowOrdersControl;
            cbAlwaysOnTop.Checked = Config.Instance.AlwaysOnTop;
            // The stored fraction is rounded to a whole percent. For example, 0.857 becomes 86.
            OpacityPercent = (int)Math.Round(Config.Instance.MainForOpacity * 100);
            // A negative interval means the checker is off, and zero or more means it is on.
            cbApplicationChecker.Checked = Config.Instance.ApplicationCheckTimeInSec < 0 ? false : true;
        }

        /// <summary>
        /// Width and MaximumSize cap the control at 275 by 55. The phrase codes match those used by
        /// UpdateMtFolderPhrases.
        /// </summary>
        private static MtFoldersUc GenerateMt4FolderControl()
        {
            MtFoldersUc control = new MtFoldersUc()
            {
                Platform = TradingPlatform.Mt4,
                Width = 275,
                MaximumSize = new Size(275, 55),
            };
            control.UpdateLocalizationCodes(MtSelectorPhrases.SpecifyOtherLocation,
                MtSelectorPhrases.PleaseSpecifyMt4Folder, MtSelectorPhrases.InvalidFolder);
            return control;
        }

        /// <summary>
        /// The setter moves the trackbar, relabels it and sets the main form's Opacity as a
        /// fraction, so 86 gives 0.86. The value must lie in the trackbar's 0 to 100 range, or
        /// TrackBar throws ArgumentOutOfRangeException. A changed Value raises ValueChanged, which
        /// re-enters this setter with the same value and so stops there.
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
                _mainForm.Opacity = ((double)tbOpacity.Value) / 100;
            }
        }

        private void ShowOpacityNumber(int opacityPercent)
        {
            lblOpacity.Text = string.Format("Opacity: {0}%", opacityPercent);
        }

        /// <summary>
        /// It is wired to ValueChanged rather than Scroll, so it also runs when Load assigns
        /// OpacityPercent. The stored fraction for 70 is 0.7.
        /// </summary>
        private void TbOpacityScroll(object sender, EventArgs e)
        {
            OpacityPercent = tbOpacity.Value;
            Config.Instance.MainForOpacity = ((double)tbOpacity.Value) / 100;
        }

        private void ShowOrdersChbCheckedChanged(object sender, EventArgs e)
        {
            Config.Instance.ShowOrdersControl = chbShowOrders.Checked;

            // Controls are looked up by Name, and whichever of the two order tables exists on the
            // main form is shown or hidden.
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
        /// It returns only the AliasSetting rows, skipping the Add button and the two header labels
        /// that share pnlAliases.
        /// </summary>
        private List<AliasSetting> GetAliasesControls()
        {
            if (AliasContainer != null)
            {
                Control.ControlCollection controls = AliasContainer.Controls;
                List<AliasSetting> aliasesSettings = new List<AliasSetting>();
                foreach (object c in controls)
                {
                    if (c is AliasSetting)
                    {
                        aliasesSettings.Add((AliasSetting)c);
                    }
                }
                return aliasesSettings;
            }
            else throw new Exception("Aliases container is null");
        }

        /// <summary>
        /// Rows with an empty symbol are skipped, and an alias is stored only if it is 1 to 4
        /// characters long, so "UCf" is kept and "EURUSDX" is ignored. Entries are overwritten by
        /// symbol. Deleting an entry happens only in aliasControl_DelAliasPress.
        /// </summary>
        private void SaveAliases()
        {
            List<AliasSetting> aliasesSettings = GetAliasesControls();
            if (aliasesSettings != null)
            {
                foreach (AliasSetting aliasSetting in aliasesSettings)
                {
                    if (!string.IsNullOrEmpty(aliasSetting.Symbol))
                    {
                        if (aliasSetting.Alias.Length > 0 && aliasSetting.Alias.Length < 5)
                        {
                            Config.Instance.Aliases[aliasSetting.Symbol] = aliasSetting.Alias;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each row is removed and disposed, and the scroll then returns to the top.
        /// AddNewAliasControl gives positions relative to the visible area, so with the panel
        /// scrolled to the top those positions start from the panel's top.
        /// </summary>
        private void CleanOldAliases()
        {
            List<AliasSetting> aliasesSettings = GetAliasesControls();
            if (aliasesSettings != null)
            {
                foreach (AliasSetting aliasSetting in aliasesSettings)
                {
                    if (AliasContainer != null)
                    {
                        AliasContainer.Controls.Remove(aliasSetting);
                    }
                    aliasSetting.Dispose();
                }
            }

            if (AliasContainer != null)
            {
                AliasContainer.VerticalScroll.Value = 0;
            }
        }

        /// <summary>
        /// A blank symbol creates an empty row through AliasSetting(true). The row goes at x 30, 2
        /// px below the lowest row, and the Add button goes 3 px below it. For example, with no
        /// earlier rows the lowest point is 20, so the row lands at y 22, and with a height of 30
        /// the button lands at 55.
        /// </summary>
        private void AddNewAliasControl(string symbol, string alias)
        {
            AliasSetting aliasSetting;
            if (!string.IsNullOrEmpty(symbol))
            {
                aliasSetting = new AliasSetting
                {
                    Alias = alias,
                    Symbol = symbol
                };
            }
            else
            {
                aliasSetting = new AliasSetting(true);
            }
            aliasSetting.DelAliasPress += aliasControl_DelAliasPress;
            if (AliasContainer != null)
            {
                AliasContainer.Controls.Add(aliasSetting);
            }
            // The new row is already in the container here, so its starting Top takes part in the
            // lowest-point search.
            int newYPosOfAlias = GetLastLowestPointOfAlias() + 2;
            aliasSetting.SetBounds(30, newYPosOfAlias, aliasSetting.Width, aliasSetting.Height);

            int newYPosOfBtnAdd = newYPosOfAlias + aliasSetting.Height + 3;
            btnAddAlias.SetBounds(btnAddAlias.Location.X, newYPosOfBtnAdd, btnAddAlias.Width, btnAddAlias.Height);
        }

        /// <summary>
        /// The Config entry is dropped at once, rather than waiting for a save. The scroll is then
        /// set back to the same fraction of the new maximum. For example, a Value of 150 of 600
        /// gives 0.25, and if the maximum becomes 560 the new position is 140.
        /// </summary>
        private void aliasControl_DelAliasPress(object sender, EventArgs e)
        {
            AliasSetting aliasSetting = (AliasSetting)sender;
            if (Config.Instance.Aliases.ContainsKey(aliasSetting.Symbol))
            {
                Config.Instance.Aliases.Remove(aliasSetting.Symbol);
            }
            double posOfScroll = ShiftAliases(aliasSetting);

            if (AliasContainer != null)
            {
                AliasContainer.Controls.Remove(aliasSetting);
                AliasContainer.AutoScrollPosition = new Point(0, (int)(posOfScroll * AliasContainer.VerticalScroll.Maximum));
            }
            aliasSetting.Dispose();
        }

        //return position of scroll of form
        private double ShiftAliases(AliasSetting deletedAlias)
        {
            // The scroll fraction is taken before any row moves, because moving rows can change
            // Maximum.
            double posOfScroll = ((double)AliasContainer.VerticalScroll.Value / AliasContainer.VerticalScroll.Maximum);
            //Shift aliases
            List<AliasSetting> aliasesSettings = GetAliasesControls();
            // The button and every row below the deleted one move up by its height plus the 2 px
            // gap that AddNewAliasControl leaves between rows.
            btnAddAlias.Top -= deletedAlias.Height + 2;
            Control topAlias = null;
            if (aliasesSettings != null)
            {
                foreach (AliasSetting alias in aliasesSettings)
                {
                    if (alias.Top > deletedAlias.Top)
                    {
                        if (topAlias == null)
                        {
                            // topAlias is the first shifted row in collection order, which is not
                            // necessarily the one nearest to the deleted row.
                            topAlias = alias;
                        }
                        alias.Top -= deletedAlias.Height + 2;
                    }
                }
            }
            ScrollControlIntoView(topAlias);
            return posOfScroll;
        }

        /// <summary>
        /// This is the baseline under the header labels; the first row starts 2 px below it.
        /// </summary>
        private const int FIRST_ALIAS_POS_Y = 20;

        /// <summary>
        /// Each row whose Top lies below the running value moves that value to the row's bottom
        /// edge. For example, rows at 22 and 54, each 30 high, give 52 and then 84.
        /// </summary>
        private int GetLastLowestPointOfAlias()
        {
            int lastYPosOfAlias = FIRST_ALIAS_POS_Y;
            if (AliasContainer != null)
            {
                List<AliasSetting> aliasesSettings = GetAliasesControls();
                foreach (AliasSetting alias in aliasesSettings)
                {
                    if (alias.Top > lastYPosOfAlias)
                    {
                        lastYPosOfAlias = alias.Top + alias.Height;
                    }
                }
            }
            return lastYPosOfAlias;
        }

        private Panel AliasContainer
        {
            get { return pnlAliases; }
        }

        /// <summary>
        /// These are used only when Config has no aliases. Every alias is shorter than 5
        /// characters, so each passes the SaveAliases filter.
        /// </summary>
        private Dictionary<string, string> GetDefaultAliases()
        {
            return new Dictionary<string, string>()
            {
                { "EURUSD", "EU" }, 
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
        /// Default aliases reach Config only when SaveAliases later reads the rebuilt rows.
        /// </summary>
        private void LoadAliasesData()
        {
            Dictionary<string, string> aliases = Config.Instance.Aliases;
            if (aliases == null || aliases.Count < 1)
            {
                aliases = GetDefaultAliases();
            }
            CleanOldAliases();
            foreach (KeyValuePair<string, string> alias in aliases)
            {
                AddNewAliasControl(alias.Key, alias.Value);
            }
        }

        private void BtnAddAliasClick(object sender, EventArgs e)
        {
            AddNewAliasControl("", "");
        }

        /// <summary>
        /// This runs on every close, so alias rows are saved even after Cancel.
        /// </summary>
        private void SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveAliases();
        }

        private void CbAlwaysOnTopCheckedChanged1(object sender, EventArgs e)
        {
            // Both the stored setting and the main form's TopMost follow the box at once.
            Config.Instance.AlwaysOnTop = cbAlwaysOnTop.Checked;
            _mainForm.TopMost = cbAlwaysOnTop.Checked;
        }

        /// <summary>
        /// The pip size is set to 0.00001 and saved at once. The 4-digit handler below does the
        /// same with 0.0001.
        /// </summary>
        private void Rb5DigitCheckedChanged(object sender, EventArgs e)
        {
            Config.Instance.PipsValue = 0.00001;
            Config.Instance.Save();
        }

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

        /// <summary>
        /// The first folder becomes the primary path, and an empty list gives an empty path. The
        /// list is saved to Config and mirrored to EngineConfig. An open form named "InvisibleForm"
        /// is required; its terminals are reset, and a terminal is added for the primary folder
        /// only when that folder is non-empty.
        /// </summary>
        public static void ChangeTradePlatformPaths(List<string> mtFolders)
        {
            string mtFolder = mtFolders.Any() ? mtFolders.First() : string.Empty;
           
            Config.Instance.MtFolders = mtFolders;

            Config.Instance.Save();

            EngineConfig.Instance.MtFolderPath = mtFolder;
            EngineConfig.Instance.MtFolderPaths = Config.Instance.MtFolders;

            InvisibleForm invisibleForm = (InvisibleForm)Application.OpenForms["InvisibleForm"];
            invisibleForm.RemoveAllTerminals();

            if (!string.IsNullOrEmpty(mtFolder))
                invisibleForm.AddTerminal(Terminal.CalculateTerminalAppdataID(mtFolder));

            Global.Instance.MtFolderWasChanged(mtFolder);
        }

        private void pnlAliases_Scroll(object sender, ScrollEventArgs e)
        {
        }

        private void pnlAliases_SizeChanged(object sender, EventArgs e)
        {
        }

        private void btnStartEa_Click(object sender, EventArgs e)
        {
            Terminal.Pump(Config.Instance.MTFolderPath);
        }

        private void CbApplicationChecker_CheckedChanged(object sender, EventArgs e)
        {
            // The value 15 switches the checker on and -1 switches it off. SettingsForm_Load reads
            // it back by testing for a negative value. A stored interval that already agrees with
            // the box (as when Load sets it) is kept.
            if (cbApplicationChecker.Checked != (Config.Instance.ApplicationCheckTimeInSec >= 0))
                Config.Instance.ApplicationCheckTimeInSec = cbApplicationChecker.Checked ? 15 : -1;
            
        }

        private void LbAliasesTab_Click(object sender, EventArgs e)
        {
            SetAliasesTabAsActive();
        }

        /// <summary>
        /// The rows are saved before the rebuild so that edits are kept. A row whose alias fails
        /// the 1 to 4 character check, such as "ABCDE", does not come back after the rebuild.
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
        private void SetGeneralTabAsActive()
        {
            pnlAliasesTab.Visible = false;
            pnlGeneral.Visible = true;

            lbAliasesTab.BackColor = _inActiveTabColor;
            lbGeneralTab.BackColor = _activeTabColor;

            lbAliasesTab.Font = _inActiveTabFont;
            lbGeneralTab.Font = _activeTabFont;

            // The rows are saved, but they are not rebuilt while the aliases panel is hidden.
            SaveAliases();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnAddMtFolder_Click(object sender, EventArgs e)
        {
            // The new blank control is appended, and the auto-sized panel grows up to its 4500 px
            // height limit.
            MtFoldersUc control = GenerateMt4FolderControl();
            mtFolderControls.Controls.Add(control);
        }
    }
}
