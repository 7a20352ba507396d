/*
 * Hosts a vertical stack of order-shortcut rows under a header. Rows are loaded from Pairs.xml
 * beside the executable when the control loads, and SavePairs writes them back. New rows come from
 * NewOrderShortcutForm; market rows are slotted in just after the last market row, pushing later
 * rows down. Deleting a row pulls the rows under it up and reduces the height. _valPairs holds
 * every row in the order it was added, which layout, saving and symbol checks all walk.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

using ForexTesterSoftware.Lib.Forms;
using ForexTesterSoftware.Lib;
using ForexSpeedUp.Interfaces;
using ForexSpeedUp.Forms;

using ForexTesterSoftware.Lib.Localizator;

namespace ForexSpeedUp.UserControls
{
	public partial class AllPairs : UserControl
	{
		/// <summary>
		/// Insertion order, not screen order, because market rows are placed above rows added
		/// earlier.
		/// </summary>
		private List<ValutePairShortcut> _valPairs;
        /// <summary>
        /// Set while the add dialog is open and read after it closes to decide on the risk tooltip.
        /// </summary>
        private ValutePairShortcut _lastAddedValutePair;
        /// <summary>
        /// Height of the header strip above the first row, matching the designer height of this
        /// control.
        /// </summary>
        private const int HeaderHeight = 18;

        #region // Constructor + load

		public AllPairs()
		{
			InitializeComponent();
			_valPairs = new List<ValutePairShortcut>();
		}

		#endregion Constructor + load
        private string PairsDataFile
        {
            get { return Path.Combine(Application.StartupPath, "Pairs.xml"); }
        }
		private void LoadPairs()
		{
			if (File.Exists(PairsDataFile))
			{
				try
				{
                    List<ValutePairData> pairs = new List<ValutePairData>();
					using (FileStream reader = new FileStream(PairsDataFile, FileMode.Open))
					{
						XmlSerializer serializer = new XmlSerializer(pairs.GetType());
                        pairs = (List<ValutePairData>)serializer.Deserialize(reader);
					}
                    foreach (ValutePairData v in pairs)
                    {
                        // In the embedded build, a single-symbol row is skipped only when its
                        // symbol is neither in the project symbols nor current or active. Group
                        // rows are always kept.
                        if (Global.Instance.IsForexTesterEmbeddedVersion)
                            if (!v.isGroupOrders)
                                if (!ForexTesterWorker.Instance.ProjectSymbols.Contains(v.ValutePairName))
                                    if (!ForexTesterWorker.Instance.IsSymbolCurrentOrActive(v.ValutePairName))
                                        continue;

                        AddNewPairControl(v);
                    }
				}
				catch (Exception ex)
				{
					// Errors are only logged, so rows added before a failure stay on screen.
					Logger.Instance.WriteMessage(ex.Message);
				}
			}
		}
        private List<ValutePairData> GetPairsData(List<ValutePairShortcut> valPairs)
        {
            List<ValutePairData> pairs = new List<ValutePairData>();
            foreach (var pair in valPairs)
            {
                pairs.Add(pair.GetValutePairData());
            }
            return pairs;
        }
        public void SavePairs()
        {
            List<ValutePairData> pairs = GetPairsData(_valPairs);

            // FileMode.Create overwrites the previous file. Errors here are not caught and reach
            // the caller.
            using (FileStream writer = new FileStream(PairsDataFile, FileMode.Create))
            {
                XmlSerializer serializer = new XmlSerializer(pairs.GetType());
                serializer.Serialize(writer, pairs);
            }
        }
        // pair delete event
        private void VpDelPairPress(object sender, EventArgs e)
		{
            ValutePairShortcut vp = (ValutePairShortcut)sender;
            DeleteValutePair(vp);
		}
        private void DeleteValutePair(ValutePairShortcut pairToDelete)
        {
            // Removed from the list first so ShiftPairsAfterDelete does not move the deleted row
            // itself.
            _valPairs.Remove(pairToDelete);

            UiInvoker.Instance.RemoveItemFromControls(this.Parent, this, pairToDelete);

            int parentHeight = UiInvoker.Instance.GetControlHeight(this.Parent, this);
            int myHeight = UiInvoker.Instance.GetControlHeight(this, pairToDelete);
            // Reduces the height read through UiInvoker by the removed row's height.
            UiInvoker.Instance.SetControlHeight(this.Parent, this, parentHeight - myHeight);

            // Must run before Dispose, because the shift reads the deleted row's top and height.
            ShiftPairsAfterDelete(pairToDelete);
            pairToDelete.Dispose();
        }
        private void ShiftPairsAfterDelete(ValutePairShortcut deletedPair)
        {
            foreach (var pair in _valPairs)
            {
                // Only rows lying below the deleted one move up. For example, with 20-pixel rows,
                // a deleted row at 38 pulls a row at 58 up to 38.
                int currY = UiInvoker.Instance.GetControlTop(this, pair);
                // Recomputed on every pass from the removed row, which is already out of the list.
                int deletedPairTop = UiInvoker.Instance.GetControlTop(this, deletedPair);
                if (currY > deletedPairTop)
                {
                    // We need to shift it by deleted pair's height
                    int deletedPairHeight = UiInvoker.Instance.GetControlHeight(this, deletedPair);
                    UiInvoker.Instance.SetControlTop(this, pair, currY - deletedPairHeight);
                }
            }
        }

		#region // Event handlers

        private void AddPairs_Click(object sender, EventArgs e)
        {
            NewOrderShortcutForm orderShortcutForm = new NewOrderShortcutForm();
            orderShortcutForm.ReadyToAdd += OrderShortcutReadyToAdd;
            orderShortcutForm.TopMost = Config.Instance.AlwaysOnTop;
            // ShowDialog blocks, and ReadyToAdd may fire meanwhile, setting _lastAddedValutePair.
            orderShortcutForm.ShowDialog();

            this.Refresh();
            // Shoow tooltip.
            if (_lastAddedValutePair is ValutePair && ((ValutePair)_lastAddedValutePair).UseRiskControls)
            {
                ((ValutePair)_lastAddedValutePair).ShowRiskTooltip();
                // Cleared only after the tooltip is shown, so a value left over from a non-risk
                // row stays until the next add.
                _lastAddedValutePair = null;
            }
        }

        private void OrderShortcutReadyToAdd(NewOrderShortcutForm.OrderShortCutSettings orderShortcutSettings)
        {
            ValutePairShortcut valutePairShortcut;
            // Group shortcuts keep only name and parts; single shortcuts copy the order-type and
            // sizing flags.
            if (orderShortcutSettings.IsGroupOrder)
            {
                ValutePairData valutePairData = new ValutePairData()
                {
                    isGroupOrders = true,
                    ValutePairName = orderShortcutSettings.GroupName,
                    GroupParts = orderShortcutSettings.GroupOrder,
                };
                valutePairShortcut = new ValutePairGroup(valutePairData);
            }
            else
            {
                ValutePairData valutePairData = new ValutePairData()
                {
                    IsMarket = orderShortcutSettings.IsMarket,
                    IsPending = orderShortcutSettings.IsPending,
                    IsLimitOrder = orderShortcutSettings.IsLimitOrder,
                    IsStopOrder = orderShortcutSettings.IsStopOrder,
                    UseExactPrice = orderShortcutSettings.UseExactPrice,

                    UsePips = orderShortcutSettings.UsePips,
                    ValutePairName = orderShortcutSettings.ValutePair,
                    UseRisk = orderShortcutSettings.UseRisk,
                    UseRealLot = orderShortcutSettings.UseRealLotValue
                };
                valutePairShortcut = new ValutePair(valutePairData);
            }
            AddNewPairControl(valutePairShortcut);

            _lastAddedValutePair = valutePairShortcut;
        }

		#endregion Event handlers

		// adding empty control
		private void AddNewPairControl()
		{
            AddNewPairControl(new ValutePair());
		}
        private void AddNewPairControl(ValutePairShortcut valutePair)
        {
            this.Controls.Add(valutePair);
            // Height is computed before SetUpPairControl adds the row to _valPairs, hence the +1.
            // For example, two existing 20-pixel rows give 18 + 3 × 20 = 78.
            this.Height = HeaderHeight + (_valPairs.Count + 1) * valutePair.Height;
            if (this.Width < valutePair.Width) this.Width = valutePair.Width;

            SetUpPairControl(valutePair);
        }
		private void AddNewPairControl(ValutePairData valutePairData)
		{
			ValutePairShortcut valutePair = null;
			if (valutePairData.isGroupOrders)
			{
				valutePair = new ValutePairGroup(valutePairData);
			}
			else
			{
				valutePair = new ValutePair(valutePairData);
			}
			// The data is applied again after construction through SetValutePairData.
			valutePair.SetValutePairData(valutePairData);

			this.Controls.Add(valutePair);
			this.Height = HeaderHeight + (_valPairs.Count + 1) * valutePair.Height;
			if (this.Width < valutePair.Width)
			{
				this.Width = valutePair.Width;
			}

            SetUpPairControl(valutePair);
		}
        // setups pair control
        private void SetUpPairControl(ValutePairShortcut vp)
        {
            // Default position appends the row below all existing rows.
            int YPos = HeaderHeight + _valPairs.Count * vp.Height;

            // if the order is market, shift all other and place it on the place of last market snippet
            ValutePair marketOrderSnippet = vp as ValutePair;
            if (marketOrderSnippet != null && marketOrderSnippet.IsMarket)
            {
                // Shifting happens before the row joins _valPairs, so only existing rows move.
                ShiftPairsAfterAdd(marketOrderSnippet);
                YPos = GetLastYPositionOfMarketOrderSnippet();
                // Zero means no market row exists yet, so the new one goes directly under the
                // header.
                YPos = (YPos == 0) ? HeaderHeight : YPos;
            }

            // Added to the list last, so the list count used above excludes this row.
            vp.SetBounds(0, YPos, vp.Width, vp.Height);
            vp.DelPairPress += VpDelPairPress;
            _valPairs.Add(vp);            
        }
        /// <summary>
        /// Returns the bottom edge of the lowest market row, or 0 when there is none. For example,
        /// a market row at 18 with height 20 gives 38.
        /// </summary>
        private int GetLastYPositionOfMarketOrderSnippet()
        {
            int lastYPosOfMarketSnippet = 0;

            foreach (ValutePairShortcut valPair in _valPairs)
            {
                if (valPair is ValutePair)
                {
                    ValutePair snip = (ValutePair)valPair;
                    if (snip.IsMarket && (snip.Location.Y + snip.Height > lastYPosOfMarketSnippet))
                    {
                        lastYPosOfMarketSnippet = snip.Location.Y + snip.Height;
                    }
                }
            }
            return lastYPosOfMarketSnippet;
        }

        // shifts all pairs below the last market snippet down by the adding pair's height
        private void ShiftPairsAfterAdd(ValutePairShortcut addingPair)
        {
            int YPosThreshold = GetLastYPositionOfMarketOrderSnippet();

            foreach (var pair in _valPairs)
            {
                // With no market rows the threshold is 0, so every row moves down to make room at
                // the top.
                if (pair.Location.Y >= YPosThreshold)
                    pair.Top += addingPair.Height;
            }
        }
        private void AllPairs_Load(object sender, EventArgs e)
        {
            LoadPairs();
            // An empty ValutePair row is added when nothing was loaded, so the list is never shown
            // empty.
            if (_valPairs.Count == 0) AddNewPairControl();
            if (Global.Instance.IsForexTesterEmbeddedVersion)
            {
                ForexTesterWorker.Instance.ProjectSymbolsChanged += ForexTester_ProjectSymbolsChanged;
            }
        }
        private void ForexTester_ProjectSymbolsChanged()
        {
            // Rows are gathered first because DeleteValutePair removes from _valPairs, which
            // cannot change while it is enumerated.
            List<ValutePairShortcut> valToDelete = new List<ValutePairShortcut>();
            foreach (var valPair in _valPairs)
            {
                string symbol = valPair.GetValutePairData().ValutePairName;
                if (!ForexTesterWorker.Instance.IsSymbolCurrentOrActive(symbol))
                {
                    // Group rows are never removed by symbol changes.
                    if (valPair.GetValutePairData().isGroupOrders) continue;
                    if (!ForexTesterWorker.Instance.ProjectSymbols.Contains(symbol))
                        valToDelete.Add(valPair);
                }
            }
            foreach (var valPair in valToDelete)
            {
                DeleteValutePair(valPair);
            }
            // Keeps at least one row after deletions.
            if (_valPairs.Count == 0) AddNewPairControl();
        }

        private void btnCloseAll_Click(object sender, EventArgs e)
        {
            string askCloseOrdersQuestion = Localizator.Instance.GetPhrase(MainFormPhrases.CloseAllOrdersMessage, "Do you realy want to close all market and pending orders?");

            MagicMB askMb = new MagicMB(askCloseOrdersQuestion);
            DialogResult res = askMb.AskYesNo();
            // Orders are closed only on an explicit Yes.
            if (res == DialogResult.Yes)
                OrdersManager.Instance.CloseAllOrders();
        }


	}
}
