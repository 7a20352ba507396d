/*
 * Keeps a vertical stack of order shortcut controls, saves and reloads them as XML next to the
 * executable, and in Forex Tester builds keeps them in step with Forex Tester's default order
 * templates and order groups in both directions. The Load handler restores saved shortcuts, adds
 * an empty one if none remain, subscribes to Forex Tester template events and then reconciles both
 * sides. Every add path ends in SetUpPairControl, which positions the control and appends it to
 * _valPairs. That list is the shared state behind height, persistence and template matching.
 * Deleting removes the control, shrinks the box and moves lower shortcuts up.
 */
namespace ForexSpeedUp.UserControls
{
	using System;
	using System.IO;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Xml.Serialization;
	using ForexSpeedUp.Forms;
	using ForexSpeedUp.Interfaces;
	using ForexTesterSoftware.Lib;
	using ForexSpeedUp.FTWorkers;
	using ForexSpeedUp.FTWorkers.FTOrderClasses;
	using GroupOfOrders = ForexSpeedUp.FTWorkers.FTOrderClasses.GroupOfOrders;

	/// <summary>
	/// Description of WhiteAllPairs.
	/// </summary>
	public partial class WhiteAllPairs : UserControl
	{
		#region Fields

		/// <summary>
		/// Pixel gap above the first shortcut; the control's height is this plus the sum of all
		/// shortcut heights, e.g. two 30-pixel shortcuts give 61.
		/// </summary>
		private const int HeaderHeight = 1;
		/// <summary>
		/// Every placed shortcut in insertion order, which is not always screen order because
		/// market shortcuts are inserted above the others.
		/// </summary>
		private List<ValutePairShortcut> _valPairs = new List<ValutePairShortcut>();
		/// <summary>
		/// Set by OrderShortcutReadyToAdd while the dialog is open and read by AddNewShortcut after
		/// it closes; it is cleared only when the risk tooltip is shown.
		/// </summary>
		private ValutePairShortcut _lastAddedValutePair = null;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor for WhiteAllPairs.
		/// </summary>
		public WhiteAllPairs()
		{
			// The designer code wires Load to AllPairs_Load, so shortcuts are restored only once
			// the control is loaded, not here.
			InitializeComponent();
		}

		#endregion

		#region Properties

		private string PairsDataFile
		{
			// LoadPairs and SavePairs both use this one file in the application's startup folder.
			get { return Path.Combine(Application.StartupPath, "Pairs.xml"); }
		}

		#endregion

		#region Methods

		#region Save / Load

		/// <summary>
		/// Rebuilds shortcuts from the saved XML list, dropping single-order shortcuts in the
		/// embedded Forex Tester build whose symbol is neither a project symbol nor current/active;
		/// group shortcuts are always kept.
		/// </summary>
		private void LoadPairs()
		{
			// With no file nothing is loaded, and the Load handler then adds one empty shortcut.
			if (File.Exists(PairsDataFile))
			{
				try
				{
					List<ValutePairData> validPairs = new List<ValutePairData>();
					using (FileStream fs = new FileStream(PairsDataFile, FileMode.Open))
					{
						XmlSerializer _serializer = new XmlSerializer(validPairs.GetType());
						// The whole list is read before any control is created, so a corrupt file
						// adds no shortcuts.
						validPairs = (List<ValutePairData>) _serializer.Deserialize(fs);
					}

					foreach (ValutePairData pairData in validPairs)
					{
						if (!pairData.isGroupOrders && Global.Instance.IsForexTesterEmbeddedVersion)
						{
							if (!ForexTesterWorker.Instance.ProjectSymbols.Contains(pairData.ValutePairName))
							{
								if (!ForexTesterWorker.Instance.IsSymbolCurrentOrActive(pairData.ValutePairName))
									continue;
							}
						}

						// Goes through the thread-marshalling overload, which in Forex Tester
						// builds also runs a full template sync after each pair.
						AddNewPairControl(this, pairData);
					}
				}
				catch (Exception ex)
				{
					// Failures are only logged; shortcuts added before an exception stay on
					// screen.
					Logger.Instance.WriteMessage(ex.Message);
				}
			}
		}			
		
		/// <summary>
		/// Get shortcuts data to save
		/// </summary>
		private List<ValutePairData> GetPairsData(List<ValutePairShortcut> valPairs)
		{
			// One data object per shortcut, in _valPairs order.
			List<ValutePairData> pairsData = new List<ValutePairData>();

			foreach (ValutePairShortcut pair in valPairs)
			{
				pairsData.Add(pair.GetValutePairData());
			}
							
			return pairsData;
		}
		
		/// <summary>
		/// Save shortcuts to Pairs.xml
		/// </summary>
		public void SavePairs()
		{
			// FileMode.Create overwrites the previous file; exceptions are not caught here.
			// Positions are not stored, since SetUpPairControl recomputes them on reload.
			List<ValutePairData> validPairs = GetPairsData(_valPairs);

			using (FileStream fs = new FileStream(PairsDataFile, FileMode.Create))
			{
				XmlSerializer _serializer = new XmlSerializer(validPairs.GetType());
				_serializer.Serialize(fs, validPairs);
			}
		}
		
		#endregion
		
		#region Delete Handlers
		/// <summary>
		/// Thrown event handler
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event args</param>
		private void VpDelPairPress(object sender, EventArgs e)
		{
			// The sender must be the shortcut whose delete button raised the event.
			ValutePairShortcut pairToDelete = (ValutePairShortcut) sender;
			// Layout is updated first; Forex Tester templates are removed only afterwards, and
			// only in Forex Tester builds.
			DeleteValutePair(pairToDelete);
			
			if (Global.Instance.IsForexTesterVersion)
			{
				if (pairToDelete.GetValutePairData().isGroupOrders)
					DeleteFromFtGroupOfOrders(pairToDelete);
				else
					DeleteFromFtOrderTemplates(pairToDelete);
			}
			// Disposed last, so the deleted shortcut leaves the price and language events.
			pairToDelete.Dispose();
		}
		
		/// <summary>
		/// Removes every Forex Tester order group the shortcut matches and saves group settings,
		/// even if nothing matched.
		/// </summary>
		private void DeleteFromFtGroupOfOrders(ValutePairShortcut pairToDelete)
		{
			ValutePairData vpData = pairToDelete.GetValutePairData();

			if (!vpData.isGroupOrders)
				return;
			
			ForexTesterWorker.Instance.orderGroups.OrderGroups.RemoveAll(x => pairToDelete.IsSimilarWithOrderTemplate(x
			                                                                                                         ));
			ForexTesterWorker.Instance.orderGroups.SaveGroupOfOrdersSettings();

		}

		/// <summary>
		/// Only market, non-risk single shortcuts get default templates, so others return early.
		/// Both buy and sell lists are cleaned because a created template is added to both.
		/// </summary>
		private void DeleteFromFtOrderTemplates(ValutePairShortcut pairToDelete)
		{
			ValutePairData vpData = pairToDelete.GetValutePairData();

			if (vpData.isGroupOrders || !vpData.IsMarket || vpData.UseRisk)
				return;

			ForexTesterWorker.Instance.defaultFtOrders.DefaultBuyOrders.RemoveAll(x =>
			                                                                      pairToDelete.
			                                                                      IsSimilarWithOrderTemplate(x));
			ForexTesterWorker.Instance.defaultFtOrders.DefaultSellOrders.RemoveAll(x =>
			                                                                       pairToDelete.
			                                                                       IsSimilarWithOrderTemplate(x));
			ForexTesterWorker.Instance.defaultFtOrders.SaveDefaultOrdersSettings();
		}

		/// <summary>
		/// Delete the ValutePair shortcut
		/// </summary>
		/// <param name="pairToDelete"></param>
		private void DeleteValutePair(ValutePairShortcut pairToDelete)
		{
			// Removed from the list first so the shift below ignores the deleted shortcut.
			_valPairs.Remove(pairToDelete);
			UiInvoker.Instance.RemoveItemFromControls(Parent, this, pairToDelete);

			int currentHeight = UiInvoker.Instance.GetControlHeight(Parent, this);
			int pairHeight = UiInvoker.Instance.GetControlHeight(this, pairToDelete);
			// The box shrinks by the deleted shortcut's height, e.g. 91 - 30 = 61; UpdateHeight is
			// not used here.
			UiInvoker.Instance.SetControlHeight(Parent, this, currentHeight - pairHeight);

			ShiftPairsAfterDelete(pairToDelete);
		}

		/// <summary>
		/// Each remaining shortcut whose top lies below the deleted one moves up by its height,
		/// e.g. a shortcut at 61 moves to 31 after a 30-pixel shortcut at 31 is deleted.
		/// </summary>
		private void ShiftPairsAfterDelete(ValutePairShortcut deletedPair)
		{
			foreach (ValutePairShortcut pair in _valPairs)
			{
				int pairTop = UiInvoker.Instance.GetControlTop(this, pair);
				int deletedPairTop = UiInvoker.Instance.GetControlTop(this, deletedPair);

				if (pairTop > deletedPairTop)
				{
					int pairHeight = UiInvoker.Instance.GetControlHeight(this, deletedPair);
					UiInvoker.Instance.SetControlTop(this, pair, pairTop - pairHeight);
				}
			}
		}
		#endregion

		#region Add Handlers

		/// <summary>
		/// Shows the modal new-shortcut dialog, choosing the multiple-MT variant when that build
		/// flag is set; any shortcut is created inside the ReadyToAdd handler while the dialog is
		/// open.
		/// </summary>
		public void AddNewShortcut()
		{
			if (Global.Instance.IsMultipleMtVersion)
			{
				using (WhiteNewOrderShortcutForm_MultipleMt shortcutForm = new WhiteNewOrderShortcutForm_MultipleMt())
				{
					shortcutForm.ReadyToAdd += OrderShortcutReadyToAdd;
					shortcutForm.TopMost = Config.Instance.AlwaysOnTop;
					// Blocks until the dialog closes, so _lastAddedValutePair below reflects what
					// the handler stored.
					shortcutForm.ShowDialog();
				}
			}
			else
			{
				using (WhiteNewOrderShortcutForm shortcutForm = new WhiteNewOrderShortcutForm())
				{
					shortcutForm.ReadyToAdd += OrderShortcutReadyToAdd;
					shortcutForm.TopMost = Config.Instance.AlwaysOnTop;
					shortcutForm.ShowDialog();
				}
			}

			this.Refresh();

			// The risk tooltip is shown only for a plain WhiteValutePair with risk controls, after
			// the dialog is gone.
			var valutePair = _lastAddedValutePair as WhiteValutePair;
			bool useRiskControls = (valutePair != null && valutePair.UseRiskControls);

			if (useRiskControls)
			{
				((WhiteValutePair)_lastAddedValutePair).ShowRiskTooltip();
				_lastAddedValutePair = null;
			}
		}

		/// <summary>
		/// Turns dialog settings into ValutePairData and builds a group or single shortcut from it,
		/// then runs both Forex Tester syncs itself because the overload used for placement does
		/// not.
		/// </summary>
		private void OrderShortcutReadyToAdd(OrderShortCutSettings orderShortcutSettings)
		{
			ValutePairShortcut valutePairShortcut;
			
			if (orderShortcutSettings.IsGroupOrder)
			{
				ValutePairData newVPData = new ValutePairData
				{
					isGroupOrders = true,
					ValutePairName = orderShortcutSettings.GroupName,
					GroupParts = orderShortcutSettings.GroupOrder,
					MtFolders = orderShortcutSettings.MtFolders
				};
				
				valutePairShortcut = new WhiteValutePairGroup(newVPData);
			}
			else
			{
				// Save pair details to ValutePairData and send to Factory method to create new pair
				ValutePairData newVPData = new ValutePairData
				{
					IsMarket = orderShortcutSettings.IsMarket,
					IsPending = orderShortcutSettings.IsPending,
					IsLimitOrder = orderShortcutSettings.IsLimitOrder,
					IsStopOrder = orderShortcutSettings.IsStopOrder,
					UseExactPrice = orderShortcutSettings.UseExactPrice,
					UsePips = orderShortcutSettings.UsePips,
					ValutePairName = orderShortcutSettings.ValutePair,
					UseRisk = orderShortcutSettings.UseRisk,
					UseRealLot = orderShortcutSettings.UseRealLotValue,
				};
				
				if (Global.Instance.IsForexTesterVersion)
				{
					// In Forex Tester builds a symbol outside the project, e.g. one not listed in
					// ProjectSymbols, is stored as "Active".
					if (!ForexTesterWorker.Instance.ProjectSymbols.Contains(newVPData.ValutePairName))
						newVPData.ValutePairName = "Active";
				}
				
				valutePairShortcut = new WhiteValutePair(newVPData);
			}
			
			// UI-thread overload: it adds to Controls directly without marshalling.
			AddNewPairControl(valutePairShortcut);

			_lastAddedValutePair = valutePairShortcut;

			if (Global.Instance.IsForexTesterVersion)
			{
				SaveShortcutsToFtDefaultOrdersSettings();
				SaveShortcutsToGroupOfOrdersFtSettings();
			}
		}


		/// <summary>
		/// Add an empty new ValutePair shortcut
		/// </summary>
		private void AddNewPairControl()
		{
			// Used when no shortcuts exist, so the box never stays empty.
			AddNewPairControl(new WhiteValutePair());
		}

		/// <summary>
		/// Recomputes height from all shortcuts instead of adjusting it step by step.
		/// </summary>
		private void UpdateHeight()
		{
			int allShortcutsHeight = GetAllShortcutsHeight();
			Height = HeaderHeight + allShortcutsHeight;
		}

		/// <summary>
		/// Returns 0 for an empty list.
		/// </summary>
		private int GetAllShortcutsHeight()
		{
			int height = 0;

			foreach (ValutePairShortcut shortcut in _valPairs)
			{
				height += shortcut.GetHeight();
			}
			
			return height;
		}
		
		/// <summary>
		/// Must run on the UI thread because it touches Controls directly. Width grows to fit the
		/// widest shortcut and never shrinks.
		/// </summary>
		private void AddNewPairControl(ValutePairShortcut valutePair)
		{
			// Add this control to the Group control.
			Controls.Add(valutePair);

			if (Width < valutePair.Width)
				Width = valutePair.Width;

			// SetUpPairControl appends to _valPairs, so it must precede UpdateHeight for the new
			// height to count.
			SetUpPairControl(valutePair);

			UpdateHeight();
		}
		/// <summary>
		/// Same signature as the overload below, so Invoke can re-enter it on the UI thread.
		/// </summary>
		delegate void AddNewPairControlCallback(Control sender, ValutePairData valutePairData, object tag = null);

		/// <summary>
		/// Builds and places a shortcut from data, from any thread; tag carries a Forex Tester
		/// template guid or null.
		/// </summary>
		private void AddNewPairControl(Control sender, ValutePairData valutePairData, object tag = null)
		{
			// Control sender should in this case be "this", but we can't pass that in thanks to certain constraints.
			if (this.InvokeRequired)
			{
				AddNewPairControlCallback cb = AddNewPairControl;
				try
				{
					// Invoke runs the same method synchronously on the UI thread, where
					// InvokeRequired is false; exceptions reach the caller.
					sender.Invoke(cb, new object[] {sender, valutePairData, tag});
				}
				catch (Exception)
				{
					throw;
				}
			}
			else
			{
				ValutePairShortcut valutePair = null;

				if (valutePairData.isGroupOrders)
				{
					valutePair = new WhiteValutePairGroup(valutePairData);
				}
				else
				{
					valutePair = new WhiteValutePair(valutePairData);
				}

				valutePair.SetValutePairData(valutePairData);
				// Vp_ShortcutDataChanged reads this guid to find the shortcut's templates; when
				// null, SaveShortcutsToFtDefaultOrdersSettings fills it in.
				valutePair.Tag = tag;

                UiInvoker.Instance.AddItemToControls(Parent, this, valutePair);

				// If there isn't room for the whole speedup box yet, expand it.
				if (Width < valutePair.Width)
				{
					Width = valutePair.Width;
				}

				SetUpPairControl(valutePair);

				UpdateHeight();

				// Add new pair settings to default FT templates
				if (Global.Instance.IsForexTesterVersion)
				{
					// Runs a full pass over every shortcut per added pair, so loading N pairs runs
					// N passes.
					SaveShortcutsToFtDefaultOrdersSettings();
					SaveShortcutsToGroupOfOrdersFtSettings();
				}
			}
		}

		/// <summary>
		/// Non-market shortcuts go below everything; market WhiteValutePairs are inserted at the
		/// bottom of the market block after pushing the shortcuts beneath it down. Example: market
		/// at 1 (height 30), other at 31; a new 30-pixel market shortcut moves the other to 61 and
		/// sits at 31.
		/// </summary>
		private void SetUpPairControl(ValutePairShortcut vp)
		{
			// New shortcuts are placed directly underneath the last one.
			int top = HeaderHeight + GetAllShortcutsHeight();

			var whiteVp = vp as WhiteValutePair;
			if (whiteVp != null && whiteVp.IsMarket)
			{
				// The new shortcut is not in _valPairs yet, so the shift leaves it alone; the Add
				// at the end must stay last.
				ShiftPairsAfterAdd(whiteVp);
				top = GetLastYPositionOfMarketOrderSnippet();
				// Zero means no market shortcut exists, so the new one goes right under the
				// header.
				top = (top == 0) ? HeaderHeight : top;
			}

			// Set the position and size of the control.
			vp.SetBounds(0, top, vp.Width, vp.Height);

			// Set the Event Handlers
			vp.DelPairPress += VpDelPairPress;

			// Group shortcuts sync order groups on change; single ones update default order
			// templates.
			if (vp.GetValutePairData().isGroupOrders)
				vp.ShortcutDataChanged += Vp_GroupShortcutDataChanged;
			else
				vp.ShortcutDataChanged += Vp_ShortcutDataChanged;

			// Keep a list of all of our ValutePair Shortcuts
			_valPairs.Add(vp);
		}

		/// <summary>
		/// Re-syncs all group shortcuts; only groups that differ are rewritten and saved.
		/// </summary>
		void Vp_GroupShortcutDataChanged(Control sender)
		{
			if (Global.Instance.IsForexTesterVersion)
			{
				SaveShortcutsToGroupOfOrdersFtSettings();
			}
		}
		
		/// <summary>
		/// Handles only market shortcuts using real lot and pips. Templates are found by the guid
		/// in the sender's Tag, which must already hold it.
		/// </summary>
		void Vp_ShortcutDataChanged(Control sender)
		{
			if (Global.Instance.IsForexTesterVersion)
			{
				ValutePairData vpData = ((ValutePairShortcut)sender).GetValutePairData();
				
				// Update only real market orders with pips and real lot.
				if (vpData.IsMarket && vpData.UseRealLot && vpData.UsePips)
				{
					string orderTemplateGuid = sender.Tag.ToString();
					var ftOrderTemplates = GetFtOrderTemplatesByGuid(orderTemplateGuid);
					
					if (ftOrderTemplates.Count > 0)
					{
						// All templates sharing the guid receive one new settings object, taken
						// from the shortcut's current data.
						FTOrder newOrderTemplate = MakeFtOrderTemplateFromShortcut(((WhiteValutePair)sender).GetValutePairData());
						foreach (FTOrder ftOrderTemplate in ftOrderTemplates)
							ftOrderTemplate.settings = newOrderTemplate.settings;
						
						ForexTesterWorker.Instance.defaultFtOrders.SaveDefaultOrdersSettings();
					}
					else
					{
						// Without a matching template, orphaned templates are dropped and missing
						// ones recreated, which gives the shortcut a fresh template.
						DeleteOldFtOrderTemplate();
						SaveShortcutsToFtDefaultOrdersSettings();
					}
				}
			}
		}
		
		/// <summary>
		/// Collects from both lists; the same template object can appear twice since creation adds
		/// it to both.
		/// </summary>
		private List<FTOrder> GetFtOrderTemplatesByGuid(string guid)
		{
			var templates = new List<FTOrder>();
			
			foreach (FTOrder orderTemplate in ForexTesterWorker.Instance.defaultFtOrders.DefaultBuyOrders)
			{
				if (orderTemplate.guid == guid)
					templates.Add(orderTemplate);
			}
			
			foreach (FTOrder orderTemplate in ForexTesterWorker.Instance.defaultFtOrders.DefaultSellOrders)
			{
				if (orderTemplate.guid == guid)
					templates.Add(orderTemplate);
			}
			
			return templates;
		}
		
		/// <summary>
		/// Bottom edge (Y + Height) of the lowest market WhiteValutePair, e.g. Y 31 and height 30
		/// give 61; 0 when none exists.
		/// </summary>
		private int GetLastYPositionOfMarketOrderSnippet()
		{
			int lastYPosition = 0;

			foreach (ValutePairShortcut valutePairShortcut in _valPairs)
			{
				var whiteValutePair = valutePairShortcut as WhiteValutePair;
				if (whiteValutePair != null)
				{
					if (whiteValutePair.IsMarket && whiteValutePair.Location.Y + whiteValutePair.Height > lastYPosition)
					{
						lastYPosition = whiteValutePair.Location.Y + whiteValutePair.Height;
					}
				}
			}

			return lastYPosition;
		}

		/// <summary>
		/// Moves every shortcut starting at or below the market block's bottom down by the new
		/// shortcut's height; the parameter only supplies that height.
		/// </summary>
		private void ShiftPairsAfterAdd(ValutePairShortcut addingPair)
		{
			int lastYPositionOfMarketOrderSnippet = GetLastYPositionOfMarketOrderSnippet();

			foreach (ValutePairShortcut valutePairShortcut in _valPairs)
			{
				var location = valutePairShortcut.Location;
				bool movesDown = location.Y >= lastYPositionOfMarketOrderSnippet;
				if (!movesDown)
				{
					continue;
				}

				valutePairShortcut.Top = valutePairShortcut.Top + addingPair.Height;

			}
		}
		
		#endregion
		#region Event Handlers
			
		/// <summary>
		/// Load settings and set up controls
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event args</param>
		void AllPairs_Load(object sender, EventArgs e)
		{
			// Load speedUp Pairs
			LoadPairs();

			// Add a new white/empty shortcut control
			if (_valPairs.Count == 0)
				AddNewPairControl();

			if (Global.Instance.IsForexTesterVersion)
			{
				// Subscribe for ProjectSymbols change
				ForexTesterWorker.Instance.ProjectSymbolsChanged += ForexTester_ProjectSymbolsChanged;
				
				// Subscribe for DefaultOrders events
				ForexTesterWorker.Instance.defaultFtOrders.OnDefaultOrderAdded += DefaultFtOrders_OnDefaultOrderAdded;
				ForexTesterWorker.Instance.defaultFtOrders.OnDefaultOrderRemoved += DefaultFtOrders_OnDefaultOrderRemoved;
				ForexTesterWorker.Instance.orderGroups.OnGroupOfOrdersAdded += OrderGroups_OnGroupOfOrdersAdded;
				ForexTesterWorker.Instance.orderGroups.OnGroupOfOrdersRemoved += OrderGroups_OnGroupOfOrdersRemoved;
				ForexTesterWorker.Instance.orderGroups.OnGroupOfOrdersModified += OrderGroups_OnGroupOfOrdersModified;
				
				// Pulls Forex Tester templates in as shortcuts, then pushes eligible shortcuts
				// back as templates.
				CheckDefaultFtOrdersTemplates();
				CheckOrderGroupsTemplates();
			}
		}

		/// <summary>
		/// Treats every existing order group as newly added, so groups without a shortcut get one,
		/// then writes group shortcuts back.
		/// </summary>
		private void CheckOrderGroupsTemplates()
		{
			OrderGroups_OnGroupOfOrdersAdded(ForexTesterWorker.Instance.orderGroups.OrderGroups);
			SaveShortcutsToGroupOfOrdersFtSettings();
		}
		
		/// <summary>
		/// The group is named by the shortcut's ValutePairName, the key used to match groups to
		/// shortcuts elsewhere. Buy and Sell parts get offset 1 in place of their converted offset.
		/// </summary>
		private GroupOfOrders MakeFtGroupOfOrderTemplateFromShortcut(ValutePairData shortcutData)
		{
			GroupOfOrders template = new GroupOfOrders();
			template.Info.ListName = shortcutData.ValutePairName;
			
			foreach (ValutePairData valutePairData in shortcutData.GroupParts)
			{
				FTOrder orderTemplate = MakeFtOrderTemplateFromShortcut(valutePairData);

				if (valutePairData.OrderType == OrderType.Buy || valutePairData.OrderType == OrderType.Sell)
					orderTemplate.settings.offset = 1;

				template.Orders.Add(orderTemplate);
			}
			
			return template;
		}

		/// <summary>
		/// For each group shortcut, the Forex Tester group with the same name is left alone if
		/// equal, has its orders replaced if different, or is created if missing. Settings are
		/// saved once, and only after a change.
		/// </summary>
		private void SaveShortcutsToGroupOfOrdersFtSettings()
		{
			bool needToSave = false;
			
			foreach (ValutePairShortcut vp in _valPairs)
			{
				var shortcutData = vp.GetValutePairData();
				
				if (!shortcutData.isGroupOrders)
					continue;
				
				GroupOfOrders ftGroupOrders = ForexTesterWorker.Instance.orderGroups.OrderGroups.Find(group => group.Info.ListName == shortcutData.ValutePairName);

				if (ftGroupOrders != null)
				{
					GroupOfOrders theSameFtGroupOrders = MakeFtGroupOfOrderTemplateFromShortcut(shortcutData);
					if (ftGroupOrders.Equals(theSameFtGroupOrders))
						continue;
					
					ftGroupOrders.Orders = theSameFtGroupOrders.Orders;
					needToSave = true;
				}
				else
				{
					GroupOfOrders newFtGroupOrders = MakeFtGroupOfOrderTemplateFromShortcut(shortcutData);
					ForexTesterWorker.Instance.orderGroups.OrderGroups.Add(newFtGroupOrders);
					needToSave = true;
				}	
			}
			
			if (needToSave)
				ForexTesterWorker.Instance.orderGroups.SaveGroupOfOrdersSettings();
		}
		
		/// <summary>
		/// True when any Forex Tester order group matches the shortcut.
		/// </summary>
		private bool IsShortcutExistsInGroupOfOrdersFtSettings(ValutePairShortcut shortcut)
		{
			foreach (GroupOfOrders template in ForexTesterWorker.Instance.orderGroups.OrderGroups)
			{
				if (shortcut.IsSimilarWithOrderTemplate(template))
					return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// Each group shortcut named like a modified group gets its data rebuilt from that group.
		/// </summary>
		void OrderGroups_OnGroupOfOrdersModified(List<GroupOfOrders> modifiedOrderGroups)
		{
			foreach (GroupOfOrders orderGroup in modifiedOrderGroups)
			{
				foreach (var vp in _valPairs)
				{
					ValutePairData groupShortcutData = vp.GetValutePairData();
					
					if (groupShortcutData.isGroupOrders && groupShortcutData.ValutePairName == orderGroup.Info.ListName)
					{
						ValutePairData newShortcutData = GenerateValutePairDataByOrderTemplate(orderGroup);
						vp.SetValutePairData(newShortcutData);
					}
				}
			}
		}
		
		/// <summary>
		/// Deletes the matching shortcut only if its name equals the group's ListName. It is not
		/// disposed, and no templates are removed, since Forex Tester already removed the group.
		/// </summary>
		void OrderGroups_OnGroupOfOrdersRemoved(List<GroupOfOrders> removedOrderGroups)
		{
			foreach (GroupOfOrders orderGroup in removedOrderGroups)
			{
				var shortCut = GetShortcutByFtTemplate(orderGroup);

				if (shortCut != null && shortCut.GetValutePairData().ValutePairName == orderGroup.Info.ListName)
				{
					DeleteValutePair(shortCut);
				}
			}
		}
		
		/// <summary>
		/// Adds a shortcut only when none matches, so repeated calls do not duplicate shortcuts.
		/// </summary>
		void OrderGroups_OnGroupOfOrdersAdded(List<GroupOfOrders> addedOrderGroups)
		{
			foreach (GroupOfOrders orderGroup in addedOrderGroups)
			{
				if (GetShortcutByFtTemplate(orderGroup) == null)
				{
					AddShortcutByTemplate(orderGroup);
				}
			}
		}

		/// <summary>
		/// Only shortcuts named "Active", the name given to template-built shortcuts, are deleted.
		/// </summary>
		void DefaultFtOrders_OnDefaultOrderRemoved(List<FTOrder> removedOrders)
		{
			foreach (FTOrder orderTemplate in removedOrders)
			{
				var shortCut = GetShortcutByFtTemplate(orderTemplate);
				if (shortCut != null && shortCut.GetValutePairData().ValutePairName == "Active")
				{
					DeleteValutePair(shortCut);
				}
			}
		}

		/// <summary>
		/// Add new shortcut when user adds default order manually
		/// </summary>
		/// <param name="addedOrders">user adds these orders</param>
		void DefaultFtOrders_OnDefaultOrderAdded(List<FTOrder> addedOrders)
		{
			// Also called for every existing template on load through
			// AddMissingShortcutsFromFtSettings.
			foreach (FTOrder orderTemplate in addedOrders)
			{
				if (GetShortcutByFtTemplate(orderTemplate) == null)
				{
					AddShortcutByTemplate(orderTemplate);
				}
			}
		}
		
		private void CheckDefaultFtOrdersTemplates()
		{
			AddMissingShortcutsFromFtSettings();
			SaveShortcutsToFtDefaultOrdersSettings();
		}

		/// <summary>
		/// Eligible shortcuts are market, pips, real lot, non-risk and non-group. A matched
		/// template only supplies its guid if Tag is empty; otherwise a new template is created.
		/// Settings are saved once if any was created.
		/// </summary>
		private void SaveShortcutsToFtDefaultOrdersSettings()
		{
			bool needToSave = false;
			
			foreach (ValutePairShortcut vp in _valPairs)
			{
				ValutePairData vpData = vp.GetValutePairData();
				
				if (!vpData.IsMarket || !vpData.UsePips || !vpData.UseRealLot || vpData.UseRisk || vpData.isGroupOrders)
					continue;
				
				FTOrder orderTemplate = GetFtOrderByShortcut(vp);
				
				if (orderTemplate != null)
				{
					if (vp.Tag == null)
					{
						vp.Tag = orderTemplate.guid;
					}
				}
				else
				{					
					FTOrder newOrderTemplate = MakeFtOrderTemplateFromShortcut(vpData);
					// PosType is forced to 0 whatever order type the shortcut has.
					newOrderTemplate.settings.PosType = 0;
					
					// One template instance goes into both lists.
					ForexTesterWorker.Instance.defaultFtOrders.DefaultSellOrders.Add(newOrderTemplate);
					ForexTesterWorker.Instance.defaultFtOrders.DefaultBuyOrders.Add(newOrderTemplate);
					
					vp.Tag = newOrderTemplate.guid;
					needToSave = true;
				}
			}
			
			if (needToSave)
				ForexTesterWorker.Instance.defaultFtOrders.SaveDefaultOrdersSettings();
		}

		/// <summary>
		/// Delete order templates that no longer have a matching shortcut
		/// </summary>
		private void DeleteOldFtOrderTemplate()
		{
			List<FTOrder> defaultFtOrders = new List<FTOrder>();
			defaultFtOrders.AddRange(ForexTesterWorker.Instance.defaultFtOrders.DefaultBuyOrders);
			defaultFtOrders.AddRange(ForexTesterWorker.Instance.defaultFtOrders.DefaultSellOrders);
			
			List<FTOrder> ordersToDelete = new List<FTOrder>();
			
			foreach (FTOrder ftOrderTemplate in defaultFtOrders)
			{
				if (IsShortcutExistsWithFtOrder(ftOrderTemplate))
					continue;
				
				ordersToDelete.Add(ftOrderTemplate);
			}

			// Removal goes by Equals in both lists, and the file is saved only when something was
			// removed.
			if (ordersToDelete.Count > 0)
				
			{
				foreach (FTOrder ftOrder in ordersToDelete)
				{
					ForexTesterWorker.Instance.defaultFtOrders.DefaultBuyOrders.RemoveAll
						(x => ftOrder.Equals(x));
					ForexTesterWorker.Instance.defaultFtOrders.DefaultSellOrders.RemoveAll
						(x => ftOrder.Equals(x));
				}

				ForexTesterWorker.Instance.defaultFtOrders.SaveDefaultOrdersSettings();
			}
		}
		
		private bool IsShortcutExistsWithFtOrder(FTOrder ftOrder)
		{
			foreach (ValutePairShortcut valutePair in _valPairs)
			{
				if (valutePair.IsSimilarWithOrderTemplate(ftOrder))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Converts shortcut data to template settings: the decimal lot is cast to float and a null
		/// comment becomes an empty string.
		/// </summary>
		private FTOrder MakeFtOrderTemplateFromShortcut(ValutePairData shortcutData)
		{
			FTOrder template = new FTOrder();
			template.settings.PosType = GetFtPosTypeByOrderType(shortcutData.OrderType);
			template.settings.lot = (float)shortcutData.Lot;
			template.settings.StopLoss = shortcutData.StopLossPips;
			template.settings.TakeProfit = shortcutData.TakeProfitPips;
			template.settings.offset = shortcutData.PriceOffsetPips;
			template.settings.comments = shortcutData.Comment ?? "";
			return template;
		}

		/// <summary>
		/// Hands every existing buy and sell template to the added handler as one snapshot.
		/// </summary>
		private void AddMissingShortcutsFromFtSettings()
		{
			List<FTOrder> templates = new List<FTOrder>();
			templates.AddRange(ForexTesterWorker.Instance.defaultFtOrders.DefaultBuyOrders);
			templates.AddRange(ForexTesterWorker.Instance.defaultFtOrders.DefaultSellOrders);
			DefaultFtOrders_OnDefaultOrderAdded(templates);
		}
		
		/// <summary>
		/// Groups recurse into their orders. A single order becomes an "Active" market shortcut
		/// with pips, real lot and no risk, and its price offset is copied only for limit and stop
		/// types.
		/// </summary>
		private ValutePairData GenerateValutePairDataByOrderTemplate(IFtOrderTemplate ftOrderTemplate)
		{
			ValutePairData pairData;
			
			if (ftOrderTemplate.IsGroupOfOrders)
			{
				pairData = new ValutePairData
				{
					isGroupOrders = true,
					ValutePairName = ftOrderTemplate.GroupOfOrdersTemplate.Info.ListName
				};

				pairData.GroupParts = new List<ValutePairData>();
				
				foreach (FTOrder ftOrder in ftOrderTemplate.GroupOfOrdersTemplate.Orders)
				{
					pairData.GroupParts.Add(GenerateValutePairDataByOrderTemplate(ftOrder));
				}
			}
			else
			{
				pairData = new ValutePairData
				{
					OrderType = (OrderType)ftOrderTemplate.OrderTemplate.settings.PosType,
					Lot = (decimal)ftOrderTemplate.OrderTemplate.settings.lot,
					StopLossPips = ftOrderTemplate.OrderTemplate.settings.StopLoss,
					TakeProfitPips = ftOrderTemplate.OrderTemplate.settings.TakeProfit,
					ValutePairName = "Active",
					IsMarket = true,
					UsePips = true,
					UseRealLot = true,
					UseRisk = false
				};

				// Replaces the raw cast above with the mapped type; an unmapped PosType becomes
				// Unknown.
				pairData.OrderType = GetOrderTypeByFtPosType(ftOrderTemplate.OrderTemplate.settings.PosType);

				if (pairData.OrderType == OrderType.BuyLimit
				    || pairData.OrderType == OrderType.BuyStop
				    || pairData.OrderType == OrderType.SellLimit
				    || pairData.OrderType == OrderType.SellStop)
				    	
					pairData.PriceOffsetPips = ftOrderTemplate.OrderTemplate.settings.offset;
			}

			return pairData;
		}

		/// <summary>
		/// Buy 0, Sell 1, BuyLimit 2, SellLimit 3, BuyStop 4, SellStop 5; anything else maps to 0,
		/// so Unknown becomes Buy.
		/// </summary>
		private int GetFtPosTypeByOrderType(OrderType orderType)
		{
			switch (orderType)
			{
				case OrderType.Buy:
					return 0;
				case OrderType.Sell:
					return 1;
				case OrderType.BuyLimit:
					return 2;
				case OrderType.SellLimit:
					return 3;
				case OrderType.BuyStop:
					return 4;
				case OrderType.SellStop:
					return 5;
				default:
					return 0;
			}
		}
			
		/// <summary>
		/// Inverse of GetFtPosTypeByOrderType; values outside 0 to 5 give Unknown.
		/// </summary>
		private OrderType GetOrderTypeByFtPosType(int ftPosType)
		{
			switch (ftPosType)
			{
					case 0:
						return OrderType.Buy;
					case 1:
						return OrderType.Sell;
					case 2:
						return OrderType.BuyLimit;
					case 3:
						return OrderType.SellLimit;
					case 4:
						return OrderType.BuyStop;
					case 5:
						return OrderType.SellStop;
					default:
						return OrderType.Unknown;
			}
		}

		/// <summary>
		/// Single templates pass their guid as the shortcut's Tag; groups pass none. The
		/// marshalling overload lets Forex Tester events arrive from any thread.
		/// </summary>
		private void AddShortcutByTemplate(IFtOrderTemplate orderTemplate)
		{
			object tag = null;
			
			if (!orderTemplate.IsGroupOfOrders)
				tag = orderTemplate.OrderTemplate.guid;
			
			var valutePairData = GenerateValutePairDataByOrderTemplate(orderTemplate);
			AddNewPairControl(this, valutePairData, tag);
		}

		/// <summary>
		/// Returns the first shortcut matching the template, or null.
		/// </summary>
		private ValutePairShortcut GetShortcutByFtTemplate(IFtOrderTemplate orderTemplate)
		{
			foreach (ValutePairShortcut vp in _valPairs)
			{
				if (vp.IsSimilarWithOrderTemplate(orderTemplate))
					return vp;
			}
			
			return null;
		}

		/// <summary>
		/// Searches the buy list before the sell list and returns the first match.
		/// </summary>
		private FTOrder GetFtOrderByShortcut(ValutePairShortcut shortcut)
		{
			foreach (FTOrder orderTemplate in ForexTesterWorker.Instance.defaultFtOrders.DefaultBuyOrders)
			{
				if (shortcut.IsSimilarWithOrderTemplate(orderTemplate))
					return orderTemplate;
			}
			
			foreach (FTOrder orderTemplate in ForexTesterWorker.Instance.defaultFtOrders.DefaultSellOrders)
			{
				if (shortcut.IsSimilarWithOrderTemplate(orderTemplate))
					return orderTemplate;
			}
			
			return null;
		}
		
		#endregion ---Add Event Handlers---
		
		#region Updaters
		
		/// <summary>
		/// Update shortcut controls when the list of available symbols was changed
		/// </summary>
		void ForexTester_ProjectSymbolsChanged()
		{
			// Collected first because DeleteValutePair changes _valPairs, which cannot be modified
			// while it is being looped.
			var pairsToDelete = new List<ValutePairShortcut>();
			
			foreach (var vp in _valPairs)
			{
				string symbol = vp.GetValutePairData().ValutePairName;
				
				// Shortcuts on the current or active symbol and group shortcuts are always kept.
				if (ForexTesterWorker.Instance.IsSymbolCurrentOrActive(symbol))
					continue;
				
				if (vp.GetValutePairData().isGroupOrders)
					continue;
				
				if (!ForexTesterWorker.Instance.ProjectSymbols.Contains(symbol))
					pairsToDelete.Add(vp);
			}
			
			// Deleted shortcuts are not disposed, and their Forex Tester templates stay.
			foreach (var vp in pairsToDelete)
				DeleteValutePair(vp);
			
			// An empty box gets one blank shortcut again.
			if (_valPairs.Count == 0)
				AddNewPairControl();
		}
		#endregion
		
		#endregion
	}
}
