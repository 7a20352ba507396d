/*
 * Runs a two-tab settings dialog that edits the shared Config and applies some changes live to the
 * form handed to the constructor. On the General tab, opacity, always-on-top, the orders table and
 * the application check are written to Config as soon as the user changes them, while the platform
 * folder and the language take effect only on Save, which then reinstalls into the chosen
 * platform. The Aliases tab stacks one AliasSetting row per symbol in a scrolling panel, and those
 * rows are written back to Config.Instance.Aliases on Save, on every tab switch and on closing.
 * The static helpers let other code change the platform path or the language, or reinstall,
 * without opening the form.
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
using ForexTesterSoftware.Lib.Localizator;
using ForexTesterSoftware.Lib.LocalizableControls;
using ForexTesterSoftware.Lib.UserControls;

namespace ForexSpeedUp
{
	public partial class WhiteSettingsForm : LocalizableForm
	{
		#region Fields
		/// <summary>
		/// Only the constructor that takes a form sets this, and the opacity, always-on-top and
		/// orders handlers all write to it.
		/// </summary>
		private Form _mainForm;
		/// <summary>
		/// GetLastLowestPointOfAlias starts from this value, so when no row lies below it the next
		/// row is placed at 22.
		/// </summary>
		private const int FIRST_ALIAS_POS_Y = 20;
		/// <summary>
		/// Created in Shown; its first tick shows the platform tooltip and stops it.
		/// </summary>
		Timer timer;
		private readonly Color _activeTabColor = Color.White;
		/// <summary>
		/// These colors and fonts are swapped between the two tab labels to mark the active one.
		/// They match the designer's starting look: GENERAL white and bold, ALIASES gray 242 and
		/// regular.
		/// </summary>
		private readonly Color _inActiveTabColor = Color.FromArgb(242, 242, 242);
		private readonly Font _activeTabFont = new Font("Segoe UI", 9.75F, FontStyle.Bold);
		private readonly Font _inActiveTabFont = new Font("Segoe UI", 9.75F, FontStyle.Regular);
		#endregion

		#region Constructors
		public WhiteSettingsForm()
		{
			InitializeComponent();
			// The folder selector is created in InitializeComponent, so its phrases can only be
			// set after that call.
			UpdateMtFolderPhrases();
		}

		public WhiteSettingsForm(Form form)
		{
			_mainForm = form;
			InitializeComponent();
			UpdateMtFolderPhrases();

			// The combo keeps the designer's single English entry unless more than one language is
			// known. If the stored LanguageID matches no entry, FirstOrDefault yields a pair with
			// a null key and nothing is selected, and Save then passes null to UpdateLanguage,
			// which returns at once.
			if (Localizator.Instance.LanguageDictionary.Count > 1)
			{
				cbLanguages.Items.Clear();
				foreach (var language in Localizator.Instance.LanguageDictionary.Keys)
					cbLanguages.Items.Add(language);
				cbLanguages.SelectedItem = Localizator.Instance.LanguageDictionary.FirstOrDefault(x => x.Value == Config.Instance.LanguageID).Key;
			}
		}
		#endregion

		private void UpdateMtFolderPhrases()
		{
			mtFoldersUc1.UpdateLocalizationCodes(MtSelectorPhrases.SpecifyOtherLocation,
				MtSelectorPhrases.PleaseSpecifyMt4Folder, MtSelectorPhrases.InvalidFolder);
		}

		/// <summary>
		/// Aliases are written into Config before ChangeTradePlatformPath calls
		/// Config.Instance.Save. The new path is set before ApplySettingsForTradePlatform validates
		/// and installs into it.
		/// </summary>
		private void SaveSettings_Click(object sender, EventArgs e)
		{
			SaveAliases();
			ChangeTradePlatformPath(mtFoldersUc1.SelectedMtFolder);

			ApplySettingsForTradePlatform();
			UpdateLanguage((string)cbLanguages.SelectedItem);
			Close();
		}

		/// <summary>
		/// A blank name does nothing. An unknown name is logged and leaves id at the current value,
		/// so the equality check returns without a change. Only a different id triggers
		/// ChangeLanguage and is then stored.
		/// </summary>
		public static void UpdateLanguage(string newLanguage)
		{
			var id = Config.Instance.LanguageID;
			if (string.IsNullOrWhiteSpace(newLanguage)) return;
			if (Localizator.Instance.LanguageDictionary.ContainsKey(newLanguage))
			{
				id = Localizator.Instance.LanguageDictionary[newLanguage];
			}
			else
			{
				Logger.Instance.Log("Could not update language. Unknown language '" + newLanguage + "'", LogMessageType.Error);
			}

			if (Config.Instance.LanguageID == id) return;
			Localizator.Instance.ChangeLanguage(id);
			Config.Instance.LanguageID = id;
		}

		/// <summary>
		/// Nothing is installed unless Validator accepts the current folder; otherwise the user
		/// sees a message naming Forex Tester or MetaTrader 4, depending on the build.
		/// </summary>
		public static void ApplySettingsForTradePlatform()
		{
			if (!Validator.Instance.ValidateMtFolder())
			{
				UserMessages.Instance.ShowMessage(Global.Instance.IsForexTesterVersion ?
					"Could not find destination folder. Please specify Forex Tester folder in Settings form." :
					"Could not find destination folder. Please specify MetaTrader 4 folder in Settings form.");
				return;
			}

			if (Global.Instance.IsForexTesterVersion)
				Installer.Instance.InstallInForexTester(true);
			else
				Installer.Instance.InstallInMt4();
		}

		/// <summary>
		/// The embedded Forex Tester build hides the folder and language controls. Setting the
		/// check boxes and the opacity below fires their change handlers, which write the same
		/// values back into Config and apply them to the main form.
		/// </summary>
		private void SettingsForm_Load(object sender, EventArgs e)
		{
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
				mtFoldersUc1.Platform = TradingPlatform.Mt4;
			}

			mtFoldersUc1.SetMtFolder(Config.Instance.FirstMtFolderOrEmpty);
			chbShowOrders.Checked = Config.Instance.ShowOrdersControl;
			cbAlwaysOnTop.Checked = Config.Instance.AlwaysOnTop;
			// For example, a stored MainForOpacity of 0.85 rounds to 85.
			OpacityPercent = (int)Math.Round(Config.Instance.MainForOpacity * 100);
			// 15 means enabled and -1 means disabled (see CbApplicationChecker_CheckedChanged), so any
			// non-negative value counts as enabled.
			cbApplicationChecker.Checked = Config.Instance.ApplicationCheckTimeInSec >= 0;
		}


		void SettingsForm_Shown(object sender, EventArgs e)
		{
			// Focus goes to the folder combo, and about a second later the timer points a tooltip
			// at it.
			mtFoldersUc1.CBmtFolder.Focus();

			timer = new Timer { Interval = 1000 };
			timer.Tick += ShowMessageSpecifyTradingPlatform;
			timer.Start();
		}

		void ShowMessageSpecifyTradingPlatform(object sender, EventArgs e)
		{
			string specifyStr = "Please specify your MT4 terminal";
			if (Global.Instance.IsForexTesterVersion)
				specifyStr = "Please specify your Forex Tester";

			ToolTipManager.Instance.ShowToolTip(specifyStr, mtFoldersUc1.CBmtFolder, " ");
			timer.Stop();
		}







		#region Opacity
		/// <summary>
		/// The value must lie within the trackbar's range of 0 to 100. Setting tbOpacity.Value
		/// raises ValueChanged, which calls TbOpacityScroll, which sets this property again with
		/// the same value. The trackbar raises no event for an unchanged value, so the loop ends
		/// there. For example, 85 gives the main form an opacity of 0.85.
		/// </summary>
		protected int OpacityPercent
		{
			get { return tbOpacity.Value; }
			set
			{
				tbOpacity.Value = value;
				ShowOpacityNumber(value);
				_mainForm.Opacity = tbOpacity.Value / 100.0;
			}
		}


		/// <summary>
		/// Shows value on specified label control
		/// </summary>
		private void ShowOpacityNumber(int opacityPercent)
		{
			lblOpacity.Text = string.Format("Opacity: {0}%", opacityPercent);
		}

		private void TbOpacityScroll(object sender, EventArgs e)
		{
			// This stores a fraction, so a slider at 70 saves 0.7.
			OpacityPercent = tbOpacity.Value;
			Config.Instance.MainForOpacity = tbOpacity.Value / 100.0;
		}
		#endregion

		/// <summary>
		/// The main form may host either named orders control, and each one present is shown or
		/// hidden to match the box.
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






		#region MetaTrader base folder paths

		/// <summary>
		/// Only AliasSetting children are returned, so the Add button and header labels that share
		/// the panel are skipped. A null container throws rather than returning null.
		/// </summary>
		private List<AliasSetting> GetAliasesControls()
		{
			if (AliasContainer != null)
			{
				Control.ControlCollection controlsCollection = AliasContainer.Controls;
				List<AliasSetting> aliasControl = new List<AliasSetting>();
				foreach (object control in controlsCollection)
				{
					if (control is AliasSetting)
					{
						aliasControl.Add((AliasSetting)control);
					}

				}
				return aliasControl;
			}
			throw new Exception("Aliases container is null");
		}

		/// <summary>
		/// Only rows with a symbol and an alias of 1 to 4 characters are stored, and they overwrite
		/// any existing key. For example, EURUSD/EU is stored while a 5-character alias is left
		/// out. Removing a key from Config happens only through the row's delete event.
		/// </summary>
		private void SaveAliases()
		{
			List<AliasSetting> aliasControls = GetAliasesControls();
			if (aliasControls != null)
			{
				foreach (AliasSetting aliasControl in aliasControls)
				{
					if(! string.IsNullOrEmpty(aliasControl.Symbol))
					{
						if (aliasControl.Alias.Length > 0 && aliasControl.Alias.Length < 5)
						{
							Config.Instance.Aliases[aliasControl.Symbol] = aliasControl.Alias;
						}
					}				
				}
			}
		}

		/// <summary>
		/// Removes and disposes every row, then resets the vertical scroll to the top before the
		/// next rows are laid out.
		/// </summary>
		private void CleanOldAliases()
		{
			List<AliasSetting> aliasControls = GetAliasesControls();
			if (aliasControls != null)
			{
				foreach (AliasSetting aliasControl in aliasControls)
				{
					if (AliasContainer != null)
					{
						AliasContainer.Controls.Remove(aliasControl);
					}
					aliasControl.Dispose();
				}
			}
			if (AliasContainer != null)
			{
				AliasContainer.VerticalScroll.Value = 0;
			}

		}

		/// <summary>
		/// An empty symbol creates a blank row through AliasSetting(true). Each row goes at x 30, 2
		/// pixels below the lowest row, and the Add button moves 3 pixels below the new row.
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
				AliasContainer.Controls.Add(aliasSetting);

			int newPosY = GetLastLowestPointOfAlias() + 2;
			aliasSetting.SetBounds(30, newPosY, aliasSetting.Width, aliasSetting.Height);

			int positionYAddButton = newPosY + aliasSetting.Height + 3;
			btnAddAlias.SetBounds(btnAddAlias.Location.X, positionYAddButton, btnAddAlias.Width, btnAddAlias.Height);
		}

		/// <summary>
		/// The symbol leaves Config immediately, not on Save. The scroll is then restored to the
		/// same fraction of the new maximum: a value of 100 out of 400 gives 0.25, so with a new
		/// maximum of 360 the position becomes 90.
		/// </summary>
		void aliasControl_DelAliasPress(object sender, EventArgs e)
		{
			var aliasControl = (AliasSetting)sender;
			if(Config.Instance.Aliases.ContainsKey(aliasControl.Symbol))
				Config.Instance.Aliases.Remove(aliasControl.Symbol);
			var scrollFraction = ShiftAliases(aliasControl);

			if (AliasContainer != null)
			{
				AliasContainer.Controls.Remove(aliasControl);
				AliasContainer.AutoScrollPosition = new Point(0, (int)(scrollFraction * AliasContainer.VerticalScroll.Maximum));
			}
			aliasControl.Dispose();

		}

		/// <summary>
		/// The fraction is taken before anything moves. The Add button and every row below the
		/// deleted one move up by its height plus 2, the same gap AddNewAliasControl leaves between
		/// rows.
		/// </summary>
		private double ShiftAliases(AliasSetting deletedAlias)
		{
			double scrollFraction = (double)AliasContainer.VerticalScroll.Value / AliasContainer.VerticalScroll.Maximum;
			var aliasesControl = GetAliasesControls();
			btnAddAlias.Top -= deletedAlias.Height + 2;
			Control firstControlNeedScroll = null;
			if (aliasesControl != null)
			{
				foreach (var aliasControl in aliasesControl)
				{
					if (aliasControl.Top > deletedAlias.Top)
					{
						if(firstControlNeedScroll == null)
							firstControlNeedScroll = aliasControl;
						aliasControl.Top -= deletedAlias.Height + 2;
					}
				}
			}
			this.ScrollControlIntoView(firstControlNeedScroll);
			return scrollFraction;
		}

		/// <summary>
		/// For each row whose Top is below the current value, this takes that row's bottom edge.
		/// For example, rows at Top 22 and 54 with height 30 give 52 and then 84, whichever order
		/// they come in.
		/// </summary>
		private int GetLastLowestPointOfAlias()
		{
			int lastlowestPoint = FIRST_ALIAS_POS_Y;
			if (AliasContainer != null)
			{
				List<AliasSetting> aliasesControl = GetAliasesControls();
				foreach (AliasSetting aliasControl in aliasesControl)
				{
					if (aliasControl.Top > lastlowestPoint)
					{
						lastlowestPoint = aliasControl.Top + aliasControl.Height;
					}

				}
			}
			return lastlowestPoint;
		}

		/// <summary>
		/// Every alias method reaches the row panel through this accessor.
		/// </summary>
		private Panel AliasContainer
		{
			get { return pnlAliases; }
		}

		/// <summary>
		/// Used only when Config holds no aliases. Every value is 2 to 3 characters, so SaveAliases
		/// accepts them all.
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

		/// <summary>
		/// Shown defaults reach Config only once the rows are saved.
		/// </summary>
		private void LoadAliasesData()
		{
			Dictionary<string, string> aliases = Config.Instance.Aliases;
			if (aliases == null || aliases.Count < 1)
			{
				aliases = GetDefaultAliases();
			}
			CleanOldAliases();
			foreach (var alias in aliases)
			{
				AddNewAliasControl(alias.Key, alias.Value);
			}

		}

		private void BtnAddAliasClick(object sender, EventArgs e)
		{
			AddNewAliasControl("","");
		}
		#endregion


		/// <summary>
		/// Closing always saves the alias rows, so edits made before Cancel are kept as well.
		/// </summary>
		void SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			SaveAliases();
			// A form closed within the second gets no tooltip from its timer.
			if (timer != null)
				timer.Dispose();
		}

		/// <summary>
		/// The setting is both stored and applied to the main form at once.
		/// </summary>
		private void CbAlwaysOnTopCheckedChanged1(object sender, EventArgs e)
		{
			Config.Instance.AlwaysOnTop = cbAlwaysOnTop.Checked;
			_mainForm.TopMost = cbAlwaysOnTop.Checked;
		}

		/// <summary>
		/// Symbol values: 1.12345
		/// </summary>
		private void Rb5DigitCheckedChanged(object sender, EventArgs e)
		{
			// Unlike the General tab handlers, this one calls Config.Instance.Save itself.
			Config.Instance.PipsValue = 0.00001;
			Config.Instance.Save();
		}

		/// <summary>
		/// Symbol values: 1.1234
		/// </summary>
		private void Rb4DigitCheckedChanged(object sender, EventArgs e)
		{
			Config.Instance.PipsValue = 0.0001;
			Config.Instance.Save();
		}

		#region Unused
		private void RbUsePipsCheckedChanged(object sender, EventArgs e)
		{

		}
		#endregion

		private void MtFoldersUc1MtFolderValidChanged(bool isMtFolderValid)
		{
		}

		/// <summary>
		/// The folder list is replaced with the single given path and saved before the orders
		/// engine is updated. This needs an open form named InvisibleForm, whose terminals are
		/// reset to the one derived from newPath before Global is notified.
		/// </summary>
		public static void ChangeTradePlatformPath(string newPath, string newPath2 = "")
		{
			Config.Instance.MtFolders = new List<string> { newPath };
			Config.Instance.Save();

			OrdersEngine.EngineConfig.Instance.MtFolderPath = newPath;
			if (!string.IsNullOrWhiteSpace(newPath2))
			{
				// The two-path list is set only when a second path is given; otherwise
				// MtFolderPaths keeps its previous value.
				OrdersEngine.EngineConfig.Instance.MtFolderPaths = new List<string> { newPath, newPath2 };
			}

			var invisibleForm = (InvisibleForm)System.Windows.Forms.Application.OpenForms["InvisibleForm"];
			// ReSharper disable once PossibleNullReferenceException
			invisibleForm.RemoveAllTerminals();
			invisibleForm.AddTerminal(Terminal.CalculateTerminalAppdataID(newPath));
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
			Terminal.Pump(Config.Instance.MTFolderPath);
		}

		private void CbApplicationChecker_CheckedChanged(object sender, EventArgs e)
		{
			// 15 turns the check on and -1 turns it off; the load step reads any value >= 0 as on.
			// A stored interval that already agrees with the box (as when Load sets it) is kept.
			if (cbApplicationChecker.Checked != (Config.Instance.ApplicationCheckTimeInSec >= 0))
				Config.Instance.ApplicationCheckTimeInSec = cbApplicationChecker.Checked ? 15 : -1;
		}



		private void LbAliasesTab_Click(object sender, EventArgs e)
		{
			SetAliasesTabAsActive();
		}

		/// <summary>
		/// Saving before rebuilding keeps the user's edits. Rows that SaveAliases rejects, such as
		/// blank ones, are not rebuilt.
		/// </summary>
		void SetAliasesTabAsActive()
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
		/// The current rows are saved but not rebuilt, so the Aliases panel keeps them as they are.
		/// </summary>
		void SetGeneralTabAsActive()
		{
			pnlAliasesTab.Visible = false;
			pnlGeneral.Visible = true;
			lbAliasesTab.BackColor = _inActiveTabColor;
			lbGeneralTab.BackColor = _activeTabColor;
			lbAliasesTab.Font = _inActiveTabFont;
			lbGeneralTab.Font = _activeTabFont;
			SaveAliases();
		}

		/// <summary>
		/// Closing still runs FormClosing, which saves the aliases, but the folder, language and
		/// install steps of Save are not applied.
		/// </summary>
		private void BtnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
