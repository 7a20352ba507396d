/*
 * Shows one trading row for one symbol. In that row the user picks the symbol, sets stop-loss and
 * take-profit either as pip distances or as exact prices, and sizes the lot either directly or
 * from a risk percentage of account equity, then sends buy or sell market or pending orders. Price
 * ticks and equity changes from MarketInfoFetcher, and PriceChanged events from the three
 * TextboxPrice editors, all lead into UpdateInfoInRiskLabels and the button-enabling checks. The
 * mode is held in paired boolean properties that ShowCorrectControls reads to choose visible
 * controls, so those properties must be set before it runs. A Buy or Sell click installs the
 * platform component, derives the OpType from the mode and the button caption, computes the lot
 * and passes an Order to OrdersExecuter. Row state goes out through GetValutePairData and back in
 * through SetValutePairData as a ValutePairData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ForexSpeedUp.Installation;
using ForexSpeedUp.Interfaces;
using ForexTesterSoftware.Lib;
using OrdersEngine;

namespace ForexSpeedUp.UserControls
{
    /// <summary>
    /// Overrides the ValutePairShortcut data getter and setter so a host can save and rebuild rows.
    /// Delete clicks are forwarded to the inherited DelPairs_Click.
    /// </summary>
    public class ValutePair : ValutePairShortcut
    {
        /// <summary>
        /// Failure codes that CalculateExpectedLotSize records whenever it returns -1. OK is the
        /// value reset at the start of every calculation, and GetReasonOfFailedRiskCalc turns each
        /// code into tooltip text.
        /// </summary>
        private enum RiskCalculationResult
        {
            OK,
            StoplossWasNotSet,
            ZeroPrice,
            StoplossBetweenAskAndBid,
            ZeroEquity,
            ZeroPipValue,
            ZeroRiskValue
        }

        /// <summary>
        /// Used in two roles: as the equity floor in CalculateExpectedLotSize and as the fallback
        /// percentage when the risk text cannot be parsed.
        /// </summary>
        private const double MinimalRiskValue = 0.01;
        /// <summary>
        /// The four captions double as order-type markers. Buy_Click and Sell_Click compare button
        /// text with them, and the tooltip setters look for "lim" in the lowercased caption, which
        /// only BLim and SLim contain.
        /// </summary>
        private const string BUY_LIMIT_NAME = "BLim";
        private const string BUY_STOP_NAME = "BStop";
        private const string SELL_LIMIT_NAME = "SLim";
        private const string SELL_STOP_NAME = "SStop";

        /// <summary>
        /// Time the risk editor last collapsed into labels. The 500 ms checks in NewOrder,
        /// lbRiskMessage_MouseDoubleClick and lbRiskPercent_MouseEnter measure from it; it starts
        /// at construction time.
        /// </summary>
        private DateTime _lastTimeOfShowingRiskEdit = DateTime.Now;

        private bool _useRiskControls;
        private bool _useRealLotValue;
        /// <summary>
        /// Holds the reason from the most recent CalculateExpectedLotSize call. It is only
        /// meaningful right after a -1 result.
        /// </summary>
        private RiskCalculationResult _riskCalculationResult;
        private Button btnBuy;
        private Button btnSell;
        private Label lbValutePairName;
        private NumericUpDown nudLot;
        private Button DelPairs;
        private TextBox tbEditValutePairs;
        private Button btnSetCurrency;
        private Label label3;
        private ContextMenuStrip SLTPContextMenu;
        private ToolStripMenuItem applyChangesToolStripMenuItem;
        private ToolStripMenuItem cancelChangesToolStripMenuItem;
        private TextboxPrice tbpStopLoss;
        private TextboxPrice tbpTakeProfit;
        private NumericUpDown nudStopLoss;
        private NumericUpDown nudTakeProfit;
        private Label lbEntryPrice;
        private Label lbBid;
        private Label lbAsk;
        private TextboxPrice tbpEntryPrice;
        private Label lbRiskMessage;
        private Label lbRiskLot;
        private TextBox tbRiskPercent;
        private Label lbRiskPercent;
        private Label lbRiskLotValue;

        /// <summary>
        /// Filled once by InitPipetEditors with the stop-loss, take-profit and entry editors.
        /// FollowPrices uses it to retarget their symbol, and StopEditors uses it to end their
        /// editing together.
        /// </summary>
        private List<IPipetEditor> _pipetEditors = new List<IPipetEditor>();
        /// <summary>
        /// Current price subscription. FollowPrices replaces it, and its Symbol, not the label
        /// text, is the symbol sent with orders and used to look up Bid and Ask.
        /// </summary>
        private SymbolPrices symbolPrices = null;
        /// <summary>
        /// Each pair of flags below is kept opposite by its property setters, so write them through
        /// the properties and not these fields.
        /// </summary>
        private bool _isMarket = false;
        private bool _isPending = false;
        private bool _isLimitOrder = false;
        private bool _isStopOrder = false;
        private bool _usePips = false;
        private bool _useExactPrice = false;
        private bool _showAsk = false;
        private bool _showBid = true;

        private Color _defaultMarketButtonForeColor = Color.White;
        private Color _defaultPendingButtonForeColor = Color.White;

        private Color _defaultBuyButtonColor = Color.DodgerBlue;
        private Color _defaultSellButtonColor = Color.Tomato;

        private Color _defaultBuyStopButtonColor = Color.CornflowerBlue;
        private Color _defaultSellStopButtonColor = Color.FromArgb(255, 120, 120);

        private Color _defaultBuyLimitButtonColor = Color.FromArgb(100, 149, 200);
        private Color _defaultSellLimitButtonColor = Color.LightCoral;

        private Color _defaultAskLabelColor = Color.Tomato;
        private Color _defaultBidLabelColor = Color.DeepSkyBlue;
        private Color _defaultDisableLabelColor = Color.LightGray;

        private Color _defaultDisabledButtonTextColor = Color.LightGray;

        /// <summary>
        /// Balloon owned by this row, configured in ShowRiskTooltip and cleared with RemoveAll each
        /// time the risk editor collapses into labels.
        /// </summary>
        private ToolTip lotTooltip = new ToolTip();

        /// <summary>
        /// Set only by the restoring constructor when risk mode is on. It is consumed by
        /// ValutePairs_Load or by the first Enter on tbRiskPercent, whichever clears it first.
        /// </summary>
        private bool _waitForRiskTooltip = false;

        private IContainer components = null;

        /// <summary>
        /// Defaults to a market order with exact-price SL/TP on EURUSD when no symbol is set. The
        /// row starts in symbol-edit mode (ChangeValutePairs(false)).
        /// </summary>
        public ValutePair()
        {
            // Reset before anything can run a risk calculation, so GetReasonOfFailedRiskCalc never
            // sees an unset reason.
            _riskCalculationResult = RiskCalculationResult.OK;
            InitializeComponent();
            // Also clears IsPending through the setter, so the row starts with BUY and SELL
            // captions and the live price labels.
            IsMarket = true;
			UseExactPriceInSlTp = true;
            // The designer gives tbEditValutePairs no text, so this fallback supplies the first
            // subscription symbol.
            var symbol = tbEditValutePairs.Text;
			if (String.IsNullOrEmpty(symbol))
				symbol = "EURUSD";
            // A price subscription has to exist before ShowBidPrice runs, because that setter
            // reads symbolPrices.Symbol.
            symbolPrices = MarketInfoFetcher.Instance.GetSymbolPrices(symbol);
            symbolPrices.PriceWasChanged += symbPrice_PriceWasChanged;
            MarketInfoFetcher.Instance.AccountEquityChanged += Instance_AccountEquityChanged;
            // Hooked here so entry edits reach UpdatePendingButtons once the row is switched to
            // pending.
            tbpEntryPrice.PriceChanged += tbpEntryPrice_PriceChanged;
            ShowBidPrice = true;
            // Neither UseRiskControls nor UseRealLotValue is set in this constructor, so
            // ShowLotControls only sets the lot spinner's visibility here.
            ShowedRiskLabels = false;
            ShowCorrectControls();
            InitPipetEditors();
            // Passing false shows the symbol text box and SET CURRENCY and hides the trade
            // buttons, so a new row asks for its symbol first.
            ChangeValutePairs(false);
        }

        /// <summary>
        /// Only the risk labels are refreshed. When the lot text switches to or from "NA", the
        /// TextChanged handler on lbRiskLotValue updates the buttons.
        /// </summary>
        private void Instance_AccountEquityChanged()
        {
            UpdateInfoInRiskLabels();
        }

		/// <summary>
		/// In market mode the selected side is shown with five decimals (Bid 1.1025 appears as
		/// 1.10250), then the lot and the buttons are refreshed. In pending mode only the captions
		/// change, because the pending lot depends on the entry and stop editors and not on the
		/// market price.
		/// </summary>
		private void symbPrice_PriceWasChanged(SymbolPrices newprices)
        {
            if (IsMarket)
            {
                var price = ShowBidPrice ? newprices.Bid : newprices.Ask;
                lbEntryPrice.Text = String.Format("{0:0.00000}", price);

                UpdateInfoInRiskLabels();
                CheckButtonsBuySellEnabling();
            }
            else
            {
                UpdatePendingButtons(newprices.Bid);
            }
        }

        /// <summary>
        /// Example: entry 1.10500 with Bid 1.10200 gives BStop/SLim. A Bid of 1.10500 or higher
        /// gives BLim/SStop, so equal prices count as limit-for-buy.
        /// </summary>
        private void UpdatePendingButtons(double bid)
        {
            if (IsMarket)
                return;

            string buyBtnNewText, sellBtnNewText;

            // A bid below the entry means the entry is above the market, so a buy needs a stop
            // order and a sell a limit order; otherwise the roles swap. Bid is used for both
            // sides, not Ask.
            if (bid < tbpEntryPrice.CurrentPrice)
            {
                buyBtnNewText = BUY_STOP_NAME;
                sellBtnNewText = SELL_LIMIT_NAME;
            }
            else
            {
                buyBtnNewText = BUY_LIMIT_NAME;
                sellBtnNewText = SELL_STOP_NAME;
            }

            // The tooltip is rewritten only when the label actually changes, because this runs on
            // every price tick.
            if (btnBuy.Text != buyBtnNewText)
            {
                btnBuy.Text = buyBtnNewText;
                SetToolTipForBuyButton();
            }

            if (btnSell.Text != sellBtnNewText)
            {
                btnSell.Text = sellBtnNewText;
                SetToolTipForSellButton();
            }
        }

        /// <summary>
        /// Restores a saved row. The flag setters come first because ShowCorrectControls reads them
        /// to choose which controls are visible.
        /// </summary>
        public ValutePair(ValutePairData valutePairData)
        {
            InitializeComponent();
            // Must be filled before ChangeValutePairName below, which reads and trims this text.
            tbEditValutePairs.Text = valutePairData.ValutePairName;
            UsePipsInSlTp = valutePairData.UsePips;
            IsMarket = valutePairData.IsMarket;
            IsLimitOrder = valutePairData.IsLimitOrder;
            // Also sets UseRealLotValue to the opposite, which ShowLotControls uses to choose
            // between the lot spinner and the risk controls.
            UseRiskControls = valutePairData.UseRisk;
            ShowedRiskLabels = valutePairData.ShowRiskLabels;
			symbolPrices = MarketInfoFetcher.Instance.GetSymbolPrices(valutePairData.ValutePairName);
			symbolPrices.PriceWasChanged += symbPrice_PriceWasChanged;
            MarketInfoFetcher.Instance.AccountEquityChanged += Instance_AccountEquityChanged;
            // The saved ShowAsk choice is not applied here; SetValutePairData is the path that
            // restores the chosen side.
            ShowBidPrice = true;
            ShowCorrectControls();
            InitPipetEditors();
            // Moves the subscription to the restored name and switches the row out of symbol-edit
            // mode. An empty saved name shows a message box instead and leaves the row in its
            // current mode.
            ChangeValutePairName();

            // The risk tooltip is deferred until Load, when the control can show it.
            if (UseRiskControls)
            {
                _waitForRiskTooltip = true;
            }
            // Entry-price edits are tracked for every row, as one may switch to pending later; the
            // handler ignores them while the row is a market one.
            tbpEntryPrice.PriceChanged += tbpEntryPrice_PriceChanged;

            // Resets the button text colour after the setup calls above have adjusted the buttons.
            btnBuy.ForeColor = _defaultMarketButtonForeColor;
            btnSell.ForeColor = _defaultMarketButtonForeColor;
        }

        /// <summary>
        /// Prices are fetched by symbol from MarketInfoFetcher here. The order matters: captions
        /// are relabelled first, then the lot is recomputed, then the SL/TP rules run against the
        /// new entry.
        /// </summary>
        void tbpEntryPrice_PriceChanged()
        {
            if (IsMarket)
                return;
            UpdatePendingButtons(MarketInfoFetcher.Instance.GetSymbolPrices(symbolPrices.Symbol).Bid);
            UpdateInfoInRiskLabels();
            CheckActionButtonsBySlTp();
        }

        /// <summary>
        /// SetButtonsTextAndColor must run before SetToolTipForActionButtons, because the tooltips
        /// read the captions it writes.
        /// </summary>
        private void ShowCorrectControls()
        {
            ShowSlTpControl();
            ShowEntryPriceControl();
            SetButtonsTextAndColor();
            SetToolTipForActionButtons();
            ShowLotControls();
        }

        /// <summary>
        /// The lot spinner, the risk editor and the risk labels share the same spot in the row, so
        /// only one of them is meant to show at a time. ShowRiskEdit here also focuses the risk box
        /// through ShowRiskTooltip.
        /// </summary>
        private void ShowLotControls()
        {
            nudLot.Visible = UseRealLotValue;
            if (UseRiskControls)
            {
                CheckButtonsBuySellEnabling();
                if (ShowedRiskLabels)
                {
                    ShowRiskLabels();
                }
                else
                {
                    ShowRiskEdit();
                }
            }
        }

        /// <summary>
        /// True while the collapsed risk labels are showing and false while the percentage editor
        /// is open. It is saved with the row, and NewOrder reads it for the confirmation prompt.
        /// </summary>
        protected bool ShowedRiskLabels { get; set; }
        
        private void SetToolTipForActionButtons()
        {
            SetToolTipForBuyButton();
            SetToolTipForSellButton();
        }

        /// <summary>
        /// Example: caption SLim gives "Click to open SELL LIMIT Order", and any market row gives
        /// "Click to open SELL Order".
        /// </summary>
        private void SetToolTipForSellButton()
        {
            string type = IsMarket ? "" : (btnSell.Text.ToLower().Contains("lim") ? " LIMIT" : " STOP");
            string operationName = "SELL" + type;
            AllTooltip.Instance.TT.SetToolTip(btnSell, "Click to open " + operationName + " Order");
        }

        private void SetToolTipForBuyButton()
        {
            string type = IsMarket ? "" : (btnBuy.Text.ToLower().Contains("lim") ? " LIMIT" : " STOP");
            string operationName = "BUY" + type;
            AllTooltip.Instance.TT.SetToolTip(btnBuy, "Click to open " + operationName + " Order");
        }

        /// <summary>
        /// IsMarket/IsPending, IsLimitOrder/IsStopOrder, UseRiskControls/UseRealLotValue and the
        /// SL/TP mode pairs are kept mutually exclusive: setting one side always sets its partner
        /// to the opposite value.
        /// </summary>
        public bool IsMarket
        {
            get 
            { 
                return _isMarket; 
            }
            set 
            { 
                _isMarket = value; 
                _isPending = !_isMarket;
            }
        }

        public bool IsPending
        {
            get 
            { 
                return _isPending; 
            }
            set
            {
                _isPending = value;
                _isMarket = !_isPending;
            }
        }

        public bool IsLimitOrder
        {
            get 
            { 
                return _isLimitOrder; 
            }
            set 
            { 
                _isLimitOrder = value; 
                _isStopOrder = !_isLimitOrder; 
            }
        }

        public bool IsStopOrder
        {
            get 
            { 
                return _isStopOrder; 
            }
            set 
            { 
                _isStopOrder = value; 
                _isLimitOrder = !_isStopOrder; 
            }
        }

        public bool UseRiskControls
        {
            get 
            { 
                return _useRiskControls; 
            }
            set
            {
                _useRiskControls = value;
                _useRealLotValue = !_useRiskControls;
            }
        }

        public bool UseRealLotValue
        {
            get 
            { 
                return _useRealLotValue;
            }
            set
            {
                _useRealLotValue = value;
                _useRiskControls = !_useRealLotValue;
            }
        }

        public bool UsePipsInSlTp
        {
            get
            {
                return _usePips;
            }
            set
            {
                _usePips = value;
                _useExactPrice = !_usePips;
            }
        }

        public bool UseExactPriceInSlTp
        {
            get
            {
                return _useExactPrice;
            }
            set
            {
                _useExactPrice = value;
                _usePips = !_useExactPrice;
            }
        }

        /// <summary>
        /// Percent of equity to risk, so 2 means 2%. CalculateExpectedLotSize reads only this
        /// value; it is refreshed from tbRiskPercent in UpdateInfoInRiskLabels and set from saved
        /// data in SetValutePairData.
        /// </summary>
        public double RiskPercentage
        {
            get;
            set;
        }

        /// <summary>
        /// Highlights the Ask label and shows the Ask price. The colours are applied whatever value
        /// is assigned, so assigning false still highlights Ask.
        /// </summary>
        public bool ShowAskPrice
        {
            get
            {
                return _showAsk;
            }
            set
            {
                _showAsk = value;
                lbAsk.BackColor = _defaultAskLabelColor;
                lbAsk.ForeColor = Color.White;
                lbBid.BackColor = _defaultDisableLabelColor;
                lbBid.ForeColor = Color.Black;

                lbEntryPrice.BackColor = _defaultAskLabelColor;
                // Prices are looked up again by symbol, so symbolPrices must already be assigned
                // when this setter runs.
                var prices = MarketInfoFetcher.Instance.GetSymbolPrices(symbolPrices.Symbol);
                lbEntryPrice.Text = String.Format("{0:0.00000}", _showAsk ? prices.Ask : prices.Bid);
                _showBid = !_showAsk;
            }
        }

        /// <summary>
        /// Bid counterpart of ShowAskPrice, with the same rule that the colours follow the call,
        /// not the value.
        /// </summary>
        public bool ShowBidPrice
        {
            get
            {
                return _showBid;
            }
            set
            {
                _showBid = value;
                lbAsk.BackColor = _defaultDisableLabelColor;
                lbAsk.ForeColor = Color.Black;
                lbBid.BackColor = _defaultBidLabelColor;
                lbBid.ForeColor = Color.White;

                lbEntryPrice.BackColor = _defaultBidLabelColor;
                var prices = MarketInfoFetcher.Instance.GetSymbolPrices(symbolPrices.Symbol);
                lbEntryPrice.Text = String.Format("{0:0.00000}", _showBid ? prices.Bid : prices.Ask);
                _showAsk = !_showBid;
            }
        }

        /// <summary>
        /// A pending row starts as BStop/SLim until the first tick or entry edit runs
        /// UpdatePendingButtons. Colours are the same for market and pending.
        /// </summary>
        private void SetButtonsTextAndColor()
        {
            var btnBuyText = "BUY";
            var btnSellText = "SELL";

            var btnBuyForeColor = _defaultBuyButtonColor;
            var btnSellForeColor = _defaultSellButtonColor;

            var foreColor = _defaultMarketButtonForeColor;

            if (IsPending)
            {
                btnBuyText = BUY_STOP_NAME;
                btnSellText = SELL_LIMIT_NAME;
            }

            btnBuy.Text = btnBuyText;
            btnBuy.BackColor = btnBuyForeColor;
            btnBuy.ForeColor = foreColor;

            btnSell.Text = btnSellText;
            btnSell.BackColor = btnSellForeColor;
            btnSell.ForeColor = foreColor;
        }

        /// <summary>
        /// Market rows show the live price with the Ask/Bid switch; pending rows show the editable
        /// entry price instead.
        /// </summary>
        private void ShowEntryPriceControl()
        {
            lbEntryPrice.Visible = IsMarket;
            lbAsk.Visible = IsMarket;
            lbBid.Visible = IsMarket;
            tbpEntryPrice.Visible = !IsMarket;
        }

        /// <summary>
        /// Only visibility changes, so both the pip spinners and the price editors keep their
        /// values, and both are saved by GetValutePairData.
        /// </summary>
        private void ShowSlTpControl()
        {
            nudStopLoss.Visible = UsePipsInSlTp;
            nudTakeProfit.Visible = UsePipsInSlTp;
            tbpStopLoss.Visible = !UsePipsInSlTp;
            tbpTakeProfit.Visible = !UsePipsInSlTp;
        }

        private void InitPipetEditors()
        {
            _pipetEditors.Add(tbpStopLoss);
            _pipetEditors.Add(tbpTakeProfit);
            _pipetEditors.Add(tbpEntryPrice);
        }

        private void ValutePairs_Load(object sender, EventArgs e)
        {
            // LostFocus is attached here rather than in InitializeComponent. It commits the risk
            // value in the same way as the Leave handler.
            tbRiskPercent.LostFocus += tbRiskPercent_LostFocus;
            AllTooltip.Instance.TT.SetToolTip(lbValutePairName, "DoubleClick to Edit Symbol");
            AllTooltip.Instance.TT.SetToolTip(DelPairs, "Click to delete shortcut");
            SetToolTipForActionButtons();
            AllTooltip.Instance.TT.SetToolTip(tbEditValutePairs, "Press Enter to save Symbol");
            if (_waitForRiskTooltip)
            {
                ShowRiskTooltip();
                this._waitForRiskTooltip = false;
            }
            // lbRiskLotValue is "NA" until a successful calculation, but the warning only shows
            // while the risk labels are visible.
            if (lbRiskLotValue.Text == "NA" && lbRiskLotValue.Visible)
            {
                ToolTipManager.Instance.ShowToolTip("Cannot calculate lot", lbRiskLotValue, " ");
            }
            else
            {
                ToolTipManager.Instance.HideToolTip();
            }
            // Runs again after the tooltips are set, so a mode restored by SetValutePairData
            // before Load is reflected in the visible controls.
            ShowCorrectControls();
        }

        private void ValutePairs_MouseLeave(object sender, EventArgs e)
        {
        }

        void tbRiskPercent_LostFocus(object sender, EventArgs e)
        {
            // Same steps as tbRiskPercent_Leave: drop the balloon, recompute with the typed value,
            // stamp the collapse time and show the labels.
            lotTooltip.RemoveAll();
            UpdateInfoInRiskLabels();
            _lastTimeOfShowingRiskEdit = DateTime.Now;
            ShowRiskLabels();
        }

        /// <summary>
        /// true shows the symbol label and the trade buttons and enables the lot and price editors;
        /// false shows the symbol box with SET CURRENCY. The enable check runs before visibility
        /// changes, so hidden buttons still carry a current enabled state.
        /// </summary>
        private void ChangeValutePairs(bool edit)
        {
            lbValutePairName.Visible = edit;

            nudLot.Enabled = edit;
            tbpTakeProfit.Enabled = edit;
            tbpStopLoss.Enabled = edit;

            CheckButtonsBuySellEnabling();

            btnBuy.Visible = edit;
            btnSell.Visible = edit;

            tbEditValutePairs.Visible = !edit;
            btnSetCurrency.Visible = !edit;
        }

        private void LbValutePairNameDoubleClick(object sender, EventArgs e)
        {
            // Reopens symbol editing and puts the caret in the box, so Enter or SET CURRENCY
            // commits the new name.
            ChangeValutePairs(false);
            tbEditValutePairs.Focus();
        }

        private void ChangeValutePairName()
        {
            // The length is checked before trimming, so whitespace-only input passes this check
            // and becomes an empty symbol.
            if (tbEditValutePairs.Text.Length < 1)
                MessageBox.Show("Currency must have 1 or more chars.");
            else
            {
                string symbol = tbEditValutePairs.Text.Trim();
                // The label keeps the typed name even when prices below follow a different active
                // symbol.
                lbValutePairName.Text = symbol;
                // In Forex Tester, a row matching the current symbol follows the tester's active
                // symbol, and the row then subscribes to symbol changes. A rename first drops the
                // subscription of the previous name.
                if (Global.Instance.IsForexTesterVersion)
                    ForexTesterWorker.Instance.ActiveSymbolWasChanged -= ForexTester_ActiveSymbolWasChanged;
                if (Global.Instance.IsForexTesterVersion
                    && ForexTesterWorker.Instance.IsSymbolCurrentOrActive(symbol))
                {
                    ForexTesterWorker.Instance.StartFollowingActiveSymbol();
                    ForexTesterWorker.Instance.ActiveSymbolWasChanged += ForexTester_ActiveSymbolWasChanged;
                    var activeSymbol = ForexTesterWorker.Instance.GetActiveSymbol();
                    if (!string.IsNullOrEmpty(activeSymbol))
                    {
                        symbol = activeSymbol;
                    }
                }
                // Rebinds the editors and the tick subscription, so later orders use this symbol.
                FollowPrices(symbol);

                // Only a non-empty name reaches this point and leaves symbol-edit mode.
                ChangeValutePairs(true);
            }
        }

        /// <summary>
        /// Points the price editors at the new symbol and moves the price subscription. The old
        /// handler is removed first so ticks from the previous symbol stop updating this row.
        /// </summary>
        private void FollowPrices(string newSymbol)
        {
            foreach (var editor in this._pipetEditors)
            {
                editor.SymbolName = newSymbol;
            }

			symbolPrices.PriceWasChanged -= symbPrice_PriceWasChanged;			
			symbolPrices = MarketInfoFetcher.Instance.GetSymbolPrices(newSymbol);
			symbolPrices.PriceWasChanged += symbPrice_PriceWasChanged;
        }

        /// <summary>
        /// Only prices and editors follow the change; lbValutePairName keeps its text.
        /// </summary>
        private void ForexTester_ActiveSymbolWasChanged(string newSymbol)
        {
            FollowPrices(newSymbol);
        }

        private void EditValutePairs_KeyDown(object sender, KeyEventArgs e)
        {
            // 13 is the Enter key code, so Enter in the symbol box commits the same way as SET
            // CURRENCY.
            if (e.KeyValue.Equals(13))
            {
                ChangeValutePairName();
            }
        }

        private void SetCurrency_Click(object sender, EventArgs e)
        {
            ChangeValutePairName();
        }

        private void NewOrder(OpType operation)
        {
            // If the validator fails, no order is built and only the folder message is shown.
            if (Validator.Instance.ValidateMtFolder())
            {
                // Market orders are sent with a nonzero placeholder price; only pending orders
                // carry the real entry.
                double price = 0.00001;
                if (IsPending)
                {
                    price = tbpEntryPrice.CurrentPrice;
                }
                double slPips = 0.0;
                double tpPips = 0.0;

                // Example: 30 and 60 pip spinners are sent as -30 and -60, while price mode sends
                // a stop of 1.10000 unchanged.
                if (this.UsePipsInSlTp)
                {
                    // In pips mode the distances are sent negated. In price mode the absolute
                    // prices are sent in the same fields, so the sign is what distinguishes pips
                    // from prices.
                    slPips = (double)nudStopLoss.Value * -1;
                    tpPips = (double)nudTakeProfit.Value * -1;

                }
                else
                {
                    slPips = tbpStopLoss.CurrentPrice;
                    tpPips = tbpTakeProfit.CurrentPrice;

                }
                // In risk mode the lot is recalculated at click time from the current
                // RiskPercentage and prices, not read from the label text.
                var lot = UseRiskControls ? CalculateExpectedLotSize() : (double)nudLot.Value;
                if (lot > 0)
                {
                    // A click arriving within 500 ms of the risk editor collapsing into labels
                    // most likely came from the same gesture, so the lot is confirmed with the
                    // user first.
                    if (ShowedRiskLabels && (DateTime.Now - this._lastTimeOfShowingRiskEdit).TotalMilliseconds < 500)
                    {
                        if (System.Windows.Forms.MessageBox.Show("Do you want to open the order with lot size " + lot.ToString(), "Openning order", System.Windows.Forms.MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
                        {
                            this.StopEditors();
                            return;
                        }
                    }
                    // The symbol comes from symbolPrices, which is the followed active symbol when
                    // one applies, not necessarily the label text.
                    var order = new Order(operation, symbolPrices.Symbol, price, lot, slPips, tpPips);
                    var exe = new OrdersExecuter();
                    exe.ExecuteOrder(order, TradingPlatform.MT4);
                }
                else
                {
                    // Any lot of zero or less, including the -1 failure value, aborts the order
                    // and ends pending edits in the price editors.
                    this.StopEditors();
                    MessageBox.Show("Can't calculate lot size");
                }
            }
            else
            {
                UserMessages.Instance.ShowMessage("Could not find destination folder. Please specify MetaTrader 4 folder in Settings form.");
            }
        }

        /// <summary>
        /// Ends editing in all three price editors with false. It is used when an order is
        /// abandoned, so no editor is left mid-edit.
        /// </summary>
        private void StopEditors()
        {
            foreach (var pipetEditor in this._pipetEditors)
            {
                pipetEditor.FinishEditing(false);
            }
        }

        /// <summary>
        /// The sequence is install, build and send the order, then, in the tester version, call
        /// PokeStrategyDLL. The install runs even when NewOrder later abandons the order.
        /// </summary>
        private void Buy_Click(object sender, EventArgs e)
        {
			// The platform-side component is installed before each order, ahead of NewOrder.
			if (Global.Instance.IsForexTesterVersion)
				Installer.Instance.InstallInForexTester(false);
			else
	            Installer.Instance.InstallInMt4();

            if (IsPending)
            {
                // The order type is read back from the button caption, so the captions must stay
                // equal to the *_NAME constants set by UpdatePendingButtons.
                NewOrder(btnBuy.Text == BUY_LIMIT_NAME ? OpType.BuyLimit : OpType.BuyStop);
            }
            else
            {
                NewOrder(OpType.Buy);
            }

			if (Global.Instance.IsForexTesterVersion)
				ForexTesterWorker.Instance.PokeStrategyDLL();
        }

        private void Sell_Click(object sender, EventArgs e)
        {
			if (Global.Instance.IsForexTesterVersion)
				Installer.Instance.InstallInForexTester(false);
			else
	            Installer.Instance.InstallInMt4();

            if (IsPending)
            {
                // Any caption other than SLim is treated as SellStop.
                NewOrder(btnSell.Text == SELL_LIMIT_NAME ? OpType.SellLimit : OpType.SellStop);
            }
            else
            {
                NewOrder(OpType.Sell);
            }

			if (Global.Instance.IsForexTesterVersion)
				ForexTesterWorker.Instance.PokeStrategyDLL();
        }

        /// <summary>
        /// Both SL/TP representations are saved whatever the mode, and the name is taken from the
        /// label rather than the edit box. In risk mode the percentage is parsed straight from the
        /// text box, so text "abc" saves 0.01; outside risk mode 5.0 is saved. Pip values are cast
        /// to int.
        /// </summary>
        protected internal override ValutePairData GetValutePairData()
        {
            return new ValutePairData
            {
                    Lot = nudLot.Value,
                    ValutePairName = lbValutePairName.Text,
                    TakeProfit = tbpTakeProfit.CurrentPrice,
                    StopLoss = tbpStopLoss.CurrentPrice,
                    EntryPrice = tbpEntryPrice.CurrentPrice,

                    TakeProfitPips = (int)nudTakeProfit.Value,
                    StopLossPips = (int)nudStopLoss.Value,
                    UsePips = UsePipsInSlTp,
                    UseExactPrice = UseExactPriceInSlTp,

                    RiskPercentage = UseRiskControls ? GetRiskValueOrMinimalValue() : 5.0,
                    ShowRiskLabels = this.ShowedRiskLabels,

                    UseRisk = UseRiskControls,
                    UseRealLot = UseRealLotValue,

                    IsMarket = IsMarket,
                    IsPending = IsPending,
                    IsLimitOrder = IsLimitOrder,
                    IsStopOrder = IsStopOrder,
                    ShowAsk = ShowAskPrice,
                    ShowBid = ShowBidPrice
            };
        }

        /// <summary>
        /// The order matters: the mode flags must be set before ShowCorrectControls, and the symbol
        /// is applied last so prices follow the restored name.
        /// </summary>
        protected internal override void SetValutePairData(ValutePairData valutePairData)
        {
            // The spinners throw if a saved value lies outside their range: lot 0 to 1000000, pips
            // 0 to 10000000.
            nudLot.Value = valutePairData.Lot;
            tbEditValutePairs.Text = valutePairData.ValutePairName;
            tbpTakeProfit.CurrentPrice = valutePairData.TakeProfit;
            tbpStopLoss.CurrentPrice = valutePairData.StopLoss;
            tbpEntryPrice.CurrentPrice = valutePairData.EntryPrice;
            nudStopLoss.Value = valutePairData.StopLossPips;
            nudTakeProfit.Value = valutePairData.TakeProfitPips;

            RiskPercentage = valutePairData.RiskPercentage;
            // Also sets UseRealLotValue to the opposite, which the ShowCorrectControls call below
            // relies on.
            UseRiskControls = valutePairData.UseRisk;

            UsePipsInSlTp = valutePairData.UsePips;

            IsMarket = valutePairData.IsMarket;
            IsLimitOrder = valutePairData.IsLimitOrder;

            ShowedRiskLabels = valutePairData.ShowRiskLabels;
            // The saved Bid/Ask choice only matters for market rows, which are the only rows that
            // show the live price.
            if (IsMarket)
            {
                if (valutePairData.ShowBid)
                    ShowBidPrice = true;
                else
                    ShowAskPrice = true;
            }
            if (UseRiskControls)
            {
                // The box is only filled in risk mode; otherwise it keeps whatever it held before.
                tbRiskPercent.Text = RiskPercentage.ToString();
            }
            ShowCorrectControls();
            ChangeValutePairName();

            btnBuy.ForeColor = _defaultMarketButtonForeColor;
            btnSell.ForeColor = _defaultMarketButtonForeColor;
        }

        private void lbAsk_Click(object sender, EventArgs e)
        {
            ShowAskPrice = true;
        }

        private void lbBid_Click(object sender, EventArgs e)
        {
            ShowBidPrice = true;
        }

        /// <summary>
        /// Hovering Buy previews the Ask price and hovering Sell previews the Bid price, but only
        /// while the live price is visible.
        /// </summary>
        private void btnBuy_MouseHover(object sender, EventArgs e)
        {
            if (IsMarket)
            {
                ShowAskPrice = true;
            }
        }

        private void btnSell_MouseHover(object sender, EventArgs e)
        {
            if (IsMarket)
            {
                ShowBidPrice = true;
            }
        }

        private void lbRiskMessage_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The 500 ms gap after the labels appear keeps the same click from immediately
            // reopening the editor.
            if ((DateTime.Now - this._lastTimeOfShowingRiskEdit).TotalMilliseconds > 500)
                ShowRiskEdit();
        }

        /// <summary>
        /// Callers pass false from mouse-enter, because ShowRiskTooltip focuses the box and
        /// hovering alone should not take focus.
        /// </summary>
        private void ShowRiskEdit(bool showTooltip = true)
        {
            ShowedRiskLabels = false;
            lbRiskLot.Visible = false;
            lbRiskLotValue.Visible = false;
            lbRiskMessage.Visible = false;
            tbRiskPercent.Visible = true;
            lbRiskPercent.Visible = true;
            if (showTooltip)
                ShowRiskTooltip();
        }

        private void nudLot_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ShowRiskLabels();
            this.lotTooltip.RemoveAll();
        }

        /// <summary>
        /// Unparsable text falls back to MinimalRiskValue (0.01%) rather than failing.
        /// </summary>
        private double GetRiskValueOrMinimalValue()
        {
            try
            {
                return Utils.ParseDoubleENUS(tbRiskPercent.Text, 2);
            }
            catch ( Exception )
            {
                return MinimalRiskValue;
            }
        }

        /// <summary>
        /// UpdateInfoInRiskLabels runs before the message is built, so a box holding "2.5" produces
        /// "Risk: 2.5%". Outside risk mode the previous RiskPercentage is shown.
        /// </summary>
        private void ShowRiskLabels()
        {

            ShowedRiskLabels = true;

            UpdateInfoInRiskLabels();

            lbRiskMessage.Text = "Risk: " + RiskPercentage.ToString() + "%";

            // show labels
            this.lbRiskLot.Visible = true;
            this.lbRiskLotValue.Visible = true;
            this.lbRiskMessage.Visible = true;
            this.tbRiskPercent.Visible = false;
            this.lbRiskPercent.Visible = false;
        }

        /// <summary>
        /// Recomputes the lot and refreshes RiskPercentage from the text box. A negative lot shows
        /// "NA" in red, which also disables both buttons through the TextChanged handler on
        /// lbRiskLotValue.
        /// </summary>
        private void UpdateInfoInRiskLabels()
        {
            // Outside risk mode the labels and the button lock are left as they are.
            if (!this.UseRiskControls)
                return;
            var tooltipText = "";
            // Rounding keeps -1 at -1, so the negative check below still catches failures; 4.004
            // becomes 4.
            double currLot = Math.Round(GetRiskLot(), 2);
            // This is the only place RiskPercentage is synced from tbRiskPercent. It runs after
            // GetRiskLot, so that lot uses the previous percentage; the new value takes effect on
            // the next update.
            RiskPercentage = Math.Round(GetRiskValueOrMinimalValue(), 2);
            if (currLot < 0)
            {
                UiInvoker.Instance.ChangeLabelForeColor(this, lbRiskLotValue, Color.Red);
                lbRiskLotValue.Text = "NA";
                tooltipText = "Can't calculate lot. Reason: " + GetReasonOfFailedRiskCalc();
            }
            else
            {
                UiInvoker.Instance.ChangeLabelForeColor(this, lbRiskLotValue, Color.Black);
                ToolTipManager.Instance.HideToolTip();
                lbRiskLotValue.Text = currLot.ToString();
                tooltipText = "Open order with " + currLot.ToString() + " Lots(Risk " + RiskPercentage.ToString() + "% of Equity)";
            }

            // Both labels carry the same text, so hovering either one explains the lot or the
            // failure.
            AllTooltip.Instance.TT.SetToolTip(lbRiskLot, tooltipText);
            AllTooltip.Instance.TT.SetToolTip(lbRiskLotValue, tooltipText);
        }

        /// <summary>
        /// OK has no failure to describe, so generic text is returned. Codes outside the enum
        /// throw.
        /// </summary>
        private string GetReasonOfFailedRiskCalc()
        {
            switch (_riskCalculationResult)
            {
                case RiskCalculationResult.OK:
                    return "Unknown problem";
                case RiskCalculationResult.StoplossWasNotSet:
                    return "Stop Loss was not set";
                case RiskCalculationResult.ZeroPrice:
                    return IsMarket ? "Unknown price" : "Entry price was not set";
                case RiskCalculationResult.StoplossBetweenAskAndBid:
                    return "Can't use your stoploss (between Ask and Bid)";
                case RiskCalculationResult.ZeroEquity:
                    return "Can't get Equity value";
                case RiskCalculationResult.ZeroPipValue:
                    return "Can't get Pip value";
                case RiskCalculationResult.ZeroRiskValue:
                    return "Doesn't set risk in percent value";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private double GetRiskLot()
        {
            // Delegates unchanged, so the label and NewOrder use the same calculation.
            return CalculateExpectedLotSize();
        }

        private void nudLot_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Enter commits the value as if focus had left the box. Only digits, control keys and one
        /// '.' or one ',' are accepted; '.' and ',' are each counted separately, so both can appear
        /// together.
        /// </summary>
        private void tbRiskPercent_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
                tbRiskPercent_Leave(sender, e);
            else
            {
                // Example: 'a' or '%' is rejected, while Backspace passes as a control key.
                if (!Char.IsControl(e.KeyChar)
                    && !Char.IsDigit(e.KeyChar)
                    && e.KeyChar != '.'
                    && e.KeyChar != ',')
                {
                    e.Handled = true;
                }

                // only allow one decimal point
                string oldValue = (sender as TextBox).Text;
                // Example: with "1.5" in the box, a second '.' is rejected but a ',' is still
                // accepted.
                if ((e.KeyChar == '.'
                    && oldValue.IndexOf('.') > -1)
                    ||
                    ((e.KeyChar == ','
                      && oldValue.IndexOf(',') > -1)))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Sizes the lot so that hitting the stop loses RiskPercentage of equity. Returns -1 on any
        /// failure and records the reason in _riskCalculationResult, which
        /// GetReasonOfFailedRiskCalc turns into tooltip text. Example: equity 10000 at 2% gives 200
        /// at risk; a 50 pip stop at tick value 1 costs 50 per lot, so the lot is 200 / 50 = 4.00.
        /// </summary>
        private double CalculateExpectedLotSize()
        {
            // Reset first so a stale failure reason from an earlier call is never reported after a
            // successful run.
            _riskCalculationResult = RiskCalculationResult.OK;
            double accountEquity = MarketInfoFetcher.Instance.AccountEquity;
            // Equity is compared against MinimalRiskValue (0.01), so any equity below one cent
            // counts as zero.
            if (accountEquity < MinimalRiskValue)
            {
                _riskCalculationResult = RiskCalculationResult.ZeroEquity;
                return -1;
            }
            // RiskPercentage is read here, not the text box; callers must refresh it from
            // tbRiskPercent beforehand, as UpdateInfoInRiskLabels does.
            if (RiskPercentage < 0.0001)
            {
                _riskCalculationResult = RiskCalculationResult.ZeroRiskValue;
                return -1;
            }

            // Example: equity 5000 at 1.5% gives 75 money at risk.
            var moneyRisk = accountEquity * RiskPercentage / 100;

            double stopLossInPips = 0;
            // In pips mode the spinner value is used directly as the stop distance, with no check
            // against current prices.
            if (UsePipsInSlTp)
            {
                // The spinner value is multiplied by TickValue below just like the Point-based
                // distance in price mode. Example: 30 at TickValue 1 costs 30 per lot.
                stopLossInPips = (double)nudStopLoss.Value;
                if (stopLossInPips < 0.0001)
                {
                    _riskCalculationResult = RiskCalculationResult.StoplossWasNotSet;
                    return -1;
                }
            }
            else
            {
                if (IsMarket)
                {
                    if (Math.Abs(this.tbpStopLoss.CurrentPrice) < 0.00001)
                    {
                        _riskCalculationResult = RiskCalculationResult.StoplossWasNotSet;
                        return -1;
                    }
                    // Both sides must be known, because the side of the spread the stop sits on
                    // decides the direction.
                    if (Math.Abs(symbolPrices.Ask) < 0.00001 || Math.Abs(symbolPrices.Bid) < 0.00001)
                    {
                        _riskCalculationResult = RiskCalculationResult.ZeroPrice;
                        return -1;
                    }
                    // For a market order the side is inferred from where the stop sits: below Ask
                    // is treated as a buy stop measured from Ask, above Bid as a sell stop
                    // measured from Bid. A stop at or inside the spread cannot be attributed to
                    // either side.
                    if (tbpStopLoss.CurrentPrice < symbolPrices.Ask)
                    {
                        // Rounding to 5 decimals removes floating noise before dividing by Point.
                        // Example: Ask 1.10250 with stop 1.10000 gives 0.00250 / 0.00001 = 250
                        // points.
                        stopLossInPips = (Math.Round(symbolPrices.Ask - this.tbpStopLoss.CurrentPrice, 5)) / symbolPrices.Point;
                    }
                    else if (tbpStopLoss.CurrentPrice > symbolPrices.Bid)
                    {
                        stopLossInPips = (Math.Round(tbpStopLoss.CurrentPrice - symbolPrices.Bid, 5)) / symbolPrices.Point;
                    }
                    else
                    {
                        _riskCalculationResult = RiskCalculationResult.StoplossBetweenAskAndBid;
                        return -1;
                    }
                }
                else
                {
                    if (Math.Abs(this.tbpStopLoss.CurrentPrice) < 0.00001)
                    {
                        _riskCalculationResult = RiskCalculationResult.StoplossWasNotSet;
                        return -1;
                    }
                    // An unset entry would otherwise measure the stop against zero and give a
                    // distance about as large as the stop price itself.
                    if (Math.Abs(this.tbpEntryPrice.CurrentPrice) < 0.00001)
                    {
                        _riskCalculationResult = RiskCalculationResult.ZeroPrice;
                        return -1;
                    }

                    // For a pending order the distance is taken from the entry price in either
                    // direction, so the buy/sell side does not matter here.
                    stopLossInPips = (Math.Round(Math.Abs(tbpStopLoss.CurrentPrice - tbpEntryPrice.CurrentPrice), 5)) / symbolPrices.Point;
                }
            }

            // This catches a price-mode distance that rounded to zero, for example a stop equal to
            // the entry price.
            if (stopLossInPips < 0.0001)
            {
                _riskCalculationResult = RiskCalculationResult.StoplossWasNotSet;
                return -1;
            }

            // A missing tick value would make the money at risk per lot zero and the division
            // meaningless.
            if (symbolPrices.TickValue < 0.0001)
            {
                _riskCalculationResult = RiskCalculationResult.ZeroPipValue;
                return -1;
            }
            // Stays -1 only when stopLoss_money is zero, which callers treat as a failure.
            double expectedLotSize = -1;
            // The stop distance is multiplied by TickValue, so the distance must be in the same
            // unit as a tick (Point) for the money figure to be right.
            var stopLoss_money = stopLossInPips * symbolPrices.TickValue;
            if (stopLoss_money != 0)
            {
                // Precision shrinks as the lot grows: two decimals below 10, one decimal from 10,
                // whole lots from 100, and the result is capped at 999. Example: 1234.567 rounds
                // to 1235, then is capped to 999.
                expectedLotSize = Math.Round(moneyRisk / (stopLoss_money), 2);
                // Example: 200 at risk over 12 per lot is 16.67, which reaches 10, so it is redone
                // at one decimal as 16.7.
                if (expectedLotSize >= 10)
                {
                    expectedLotSize = Math.Round(moneyRisk / (stopLoss_money), 1);
                }
                if (expectedLotSize >= 100)
                {
                    expectedLotSize = Math.Round(moneyRisk / (stopLoss_money), 0);
                }
                if (expectedLotSize > 999)
                {
                    expectedLotSize = 999;
                }
            }
            return expectedLotSize;
        }

        private void tbRiskPercent_Leave(object sender, EventArgs e)
        {
            // Drops the balloon before the editor hides so it does not stay on screen over the
            // labels.
            this.lotTooltip.RemoveAll();
            UpdateInfoInRiskLabels();
            // Stamped before the labels appear, so the 500 ms guards treat the collapse as fresh.
            _lastTimeOfShowingRiskEdit = DateTime.Now;
            ShowRiskLabels();
        }

        private void nudStopLoss_ValueChanged(object sender, EventArgs e)
        {
            // Only the lot changes here; the SL/TP price rules do not depend on the pip spinners.
            UpdateInfoInRiskLabels();
        }

        void tbpStopLoss_PriceChanged()
        {
            // The stop price affects both the lot and the SL/TP rules, so both are refreshed.
            UpdateInfoInRiskLabels();
            CheckButtonsBuySellEnabling();
        }

        private void lbRiskLotValue_TextChanged(object sender, EventArgs e)
        {
            CheckButtonsBuySellEnabling();
        }

        private void CheckButtonsBuySellEnabling()
        {
            // The "NA" text is the shared failure signal between the risk labels and the action
            // buttons; changing that text would break the button lock.
            if (this.UseRiskControls && lbRiskLotValue.Text == "NA")
            {
                DisableBuyButton();
                DisableSellButton();
            }
            else
            {
                EnableBuyButton();
                EnableSellButton();
                // The stop-loss and take-profit checks start from the just-enabled state, so they
                // can only disable buttons again.
                this.CheckActionButtonsBySlTp();
            }
        }

        /// <summary>
        /// Applies only in exact-price mode. A buy is blocked when its stop sits at or above the
        /// reference price or its take-profit at or below it; a sell is the mirror image. The
        /// reference is the entry price for pending orders and Bid/Ask for market orders. A zero
        /// price means the field is unset and is skipped.
        /// </summary>
        private void CheckActionButtonsBySlTp()
        {
            // In pips mode nothing is checked, and the buttons keep the state
            // CheckButtonsBuySellEnabling left.
            if (this.UseExactPriceInSlTp)
            {
                bool enableBuy = this.btnBuy.Enabled;
                bool enableSell = this.btnSell.Enabled;
                // Example: market Bid 1.10200, Ask 1.10220, stop 1.10250 blocks Buy because the
                // stop is at or above Bid, and allows Sell because it is above Ask.
                if (this.tbpStopLoss.CurrentPrice > 0.00001)
                {
                    if (!this.IsMarket)
                    {
                        enableBuy = enableBuy && !(this.tbpStopLoss.CurrentPrice >= this.tbpEntryPrice.CurrentPrice);
                        enableSell = enableSell && !(this.tbpStopLoss.CurrentPrice <= this.tbpEntryPrice.CurrentPrice);
                    }
                    else
                    {
                        enableBuy = !(this.tbpStopLoss.CurrentPrice >= MarketInfoFetcher.Instance.GetSymbolPrices(symbolPrices.Symbol).Bid);
                        enableSell = !(this.tbpStopLoss.CurrentPrice <= MarketInfoFetcher.Instance.GetSymbolPrices(symbolPrices.Symbol).Ask);
                    }
                }
                if (this.tbpTakeProfit.CurrentPrice > 0.00001)
                {
                    if (!this.IsMarket)
                    {
                        // The take-profit check is ANDed onto the stop-loss result, so either
                        // check alone can disable a side.
                        enableBuy = enableBuy && !(this.tbpTakeProfit.CurrentPrice <= this.tbpEntryPrice.CurrentPrice);
                        enableSell = enableSell && !(this.tbpTakeProfit.CurrentPrice >= this.tbpEntryPrice.CurrentPrice);
                    }
                    else
                    {
                        enableBuy = enableBuy && !(this.tbpTakeProfit.CurrentPrice <= MarketInfoFetcher.Instance.GetSymbolPrices(symbolPrices.Symbol).Bid);
                        enableSell = enableSell && !(this.tbpTakeProfit.CurrentPrice >= MarketInfoFetcher.Instance.GetSymbolPrices(symbolPrices.Symbol).Ask);
                    }
                }
                if (enableBuy)
                    this.EnableBuyButton();
                else
                    this.DisableBuyButton();

                if (enableSell)
                    this.EnableSellButton();
                else
                    this.DisableSellButton();
            }
        }


        /// <summary>
        /// Enabling restores both the colour and the white text; disabling only greys the
        /// background.
        /// </summary>
        private void EnableSellButton()
        {
            this.btnSell.Enabled = true;
            this.btnSell.BackColor = _defaultSellButtonColor;
            this.btnSell.ForeColor = _defaultMarketButtonForeColor;
        }

        private void EnableBuyButton()
        {
            this.btnBuy.Enabled = true;
            this.btnBuy.BackColor = _defaultBuyButtonColor;
            this.btnBuy.ForeColor = _defaultMarketButtonForeColor;
        }

        private void DisableSellButton()
        {
            this.btnSell.Enabled = false;
            this.btnSell.BackColor = Color.LightGray;
        }

        private void DisableBuyButton()
        {
            this.btnBuy.Enabled = false;
            this.btnBuy.BackColor = Color.LightGray;
        }

        /// <summary>
        /// The balloon is attached with a single-space text, which is enough to make the tooltip
        /// show its title. Focusing the box puts the user straight into editing.
        /// </summary>
        public void ShowRiskTooltip()
        {
            // RemoveAll first, so settings are applied to a fresh association. ShowAlways lets the
            // balloon appear even when the form is not active.
            lotTooltip.RemoveAll();
            lotTooltip.InitialDelay = 250;
            lotTooltip.ToolTipIcon = ToolTipIcon.Info;
            lotTooltip.ToolTipTitle = "Enter risk percentage of equity";
            lotTooltip.IsBalloon = true;
            lotTooltip.ReshowDelay = 10000;
            lotTooltip.ShowAlways = true;
            lotTooltip.Active = true;
            lotTooltip.SetToolTip(tbRiskPercent, " ");
            this.tbRiskPercent.Focus();
        }

        private void tbRiskPercent_Enter(object sender, EventArgs e)
        {
            // Shows a one-off three-second balloon at the box's top-left corner. The flag is
            // cleared either way, so this happens at most once per flag set.
            if (this._waitForRiskTooltip)
            {
                var tb = (TextBox)sender;
                var myToolTip = new ToolTip()
                {
                    ToolTipIcon = ToolTipIcon.Info,
                    ToolTipTitle = "Enter risk percentage of equity",
                    IsBalloon = true
                };
                myToolTip.Show(" test ", tb, 0, 0, 3000);
            }
            this._waitForRiskTooltip = false;
        }

        private void lbRiskPercent_MouseEnter(object sender, EventArgs e)
        {
            // Wired to the risk message and the lot caption, so hovering them reopens the editor
            // once the 500 ms guard after collapsing has passed.
            if ((DateTime.Now - this._lastTimeOfShowingRiskEdit).TotalMilliseconds > 500)
                ShowRiskEdit(showTooltip: false);
        }

        /// <summary>
        /// While the box has focus, leaving it with the mouse does not collapse the editor, so
        /// typing is not interrupted.
        /// </summary>
        private void tbRiskPercent_MouseLeave_1(object sender, EventArgs e)
        {
            if (this.tbRiskPercent.Focused)
                return;
            this.lotTooltip.RemoveAll();
            UpdateInfoInRiskLabels();
            _lastTimeOfShowingRiskEdit = DateTime.Now;
            ShowRiskLabels();
        }

        void tbpTakeProfit_PriceChanged()
        {
            // The take-profit affects only the SL/TP rules, not the risk lot, so the labels are
            // not recomputed.
            CheckButtonsBuySellEnabling();
        }

        private void DelPairs_Click_1(object sender, EventArgs e)
        {
            // Forwards to the base handler so deletion is handled by the shortcut class.
            this.DelPairs_Click(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The price, equity and active-symbol feeds outlive the row, so their handlers go with it.
            if (disposing)
            {
                symbolPrices.PriceWasChanged -= symbPrice_PriceWasChanged;
                MarketInfoFetcher.Instance.AccountEquityChanged -= Instance_AccountEquityChanged;
                if (Global.Instance.IsForexTesterVersion)
                    ForexTesterWorker.Instance.ActiveSymbolWasChanged -= ForexTester_ActiveSymbolWasChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the row. Buy, Sell and the lot spinner start disabled and lbRiskLotValue starts
        /// as "NA", so risk mode stays locked until the first successful calculation. The pip
        /// spinners overlap the price editors, and the risk box, risk labels and lot spinner share
        /// one spot; the mode setters decide which of each group is visible. nudTakeProfit has no
        /// change handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.btnBuy = new Button();
            this.btnSell = new Button();
            this.lbValutePairName = new Label();
            this.nudLot = new NumericUpDown();
            this.DelPairs = new Button();
            this.tbEditValutePairs = new TextBox();
            this.btnSetCurrency = new Button();
            this.label3 = new Label();
            this.SLTPContextMenu = new ContextMenuStrip(this.components);
            this.applyChangesToolStripMenuItem = new ToolStripMenuItem();
            this.cancelChangesToolStripMenuItem = new ToolStripMenuItem();
            this.nudStopLoss = new NumericUpDown();
            this.nudTakeProfit = new NumericUpDown();
            this.lbEntryPrice = new Label();
            this.lbBid = new Label();
            this.lbAsk = new Label();
            this.lbRiskMessage = new Label();
            this.lbRiskLot = new Label();
            this.tbRiskPercent = new TextBox();
            this.lbRiskPercent = new Label();
            this.lbRiskLotValue = new Label();
            this.tbpEntryPrice = new TextboxPrice();
            this.tbpTakeProfit = new TextboxPrice();
            this.tbpStopLoss = new TextboxPrice();
            ((ISupportInitialize)(this.nudLot)).BeginInit();
            ((ISupportInitialize)(this.nudStopLoss)).BeginInit();
            ((ISupportInitialize)(this.nudTakeProfit)).BeginInit();
            this.SuspendLayout();
            // 
            // btnBuy
            // 
            this.btnBuy.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnBuy.BackColor = SystemColors.MenuHighlight;
            this.btnBuy.Enabled = false;
            this.btnBuy.FlatAppearance.BorderSize = 0;
            this.btnBuy.FlatStyle = FlatStyle.Flat;
            this.btnBuy.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.btnBuy.ForeColor = Color.White;
            this.btnBuy.Location = new Point(278, 3);
            this.btnBuy.Margin = new Padding(0);
            this.btnBuy.Name = "btnBuy";
            this.btnBuy.Size = new Size(58, 23);
            this.btnBuy.TabIndex = 0;
            this.btnBuy.Text = "BUY";
            this.btnBuy.UseVisualStyleBackColor = false;
            this.btnBuy.Click += this.Buy_Click;
            this.btnBuy.MouseHover += this.btnBuy_MouseHover;
            // 
            // btnSell
            // 
            this.btnSell.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSell.BackColor = Color.FromArgb(255, 128, 128);
            this.btnSell.Enabled = false;
            this.btnSell.FlatAppearance.BorderSize = 0;
            this.btnSell.FlatStyle = FlatStyle.Flat;
            this.btnSell.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.btnSell.ForeColor = Color.White;
            this.btnSell.Location = new Point(339, 3);
            this.btnSell.Margin = new Padding(0);
            this.btnSell.Name = "btnSell";
            this.btnSell.Size = new Size(60, 23);
            this.btnSell.TabIndex = 1;
            this.btnSell.Text = "SELL";
            this.btnSell.UseVisualStyleBackColor = false;
            this.btnSell.Click += this.Sell_Click;
            this.btnSell.MouseHover += this.btnSell_MouseHover;
            // 
            // lbValutePairName
            // 
            this.lbValutePairName.AutoSize = true;
            this.lbValutePairName.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lbValutePairName.Location = new Point(13, 8);
            this.lbValutePairName.Name = "lbValutePairName";
            this.lbValutePairName.Size = new Size(53, 13);
            this.lbValutePairName.TabIndex = 8;
            this.lbValutePairName.Text = "EURUSD";
            this.lbValutePairName.TextAlign = ContentAlignment.MiddleCenter;
            this.lbValutePairName.Visible = false;
            this.lbValutePairName.DoubleClick += this.LbValutePairNameDoubleClick;
            // 
            // nudLot
            // 
            this.nudLot.DecimalPlaces = 2;
            this.nudLot.Enabled = false;
            this.nudLot.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.nudLot.Increment = 0.01m;
            this.nudLot.Location = new Point(66, 4);
            this.nudLot.Maximum = 1000000m;
            this.nudLot.Name = "nudLot";
            this.nudLot.Size = new Size(48, 21);
            this.nudLot.TabIndex = 9;
            this.nudLot.Value = 0.11m;
            this.nudLot.KeyPress += this.nudLot_KeyPress;
            // 
            // DelPairs
            // 
            this.DelPairs.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.DelPairs.Location = new Point(0, 2);
            this.DelPairs.Name = "DelPairs";
            this.DelPairs.Padding = new Padding(2, 0, 0, 0);
            this.DelPairs.Size = new Size(15, 23);
            this.DelPairs.TabIndex = 11;
            this.DelPairs.Text = "X";
            this.DelPairs.UseVisualStyleBackColor = true;
            this.DelPairs.Click += this.DelPairs_Click_1;
            // 
            // tbEditValutePairs
            // 
            this.tbEditValutePairs.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tbEditValutePairs.Location = new Point(16, 5);
            this.tbEditValutePairs.Name = "tbEditValutePairs";
            this.tbEditValutePairs.Size = new Size(48, 18);
            this.tbEditValutePairs.TabIndex = 16;
            this.tbEditValutePairs.KeyDown += this.EditValutePairs_KeyDown;
            // 
            // btnSetCurrency
            // 
            this.btnSetCurrency.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnSetCurrency.Location = new Point(281, 4);
            this.btnSetCurrency.Name = "btnSetCurrency";
            this.btnSetCurrency.Size = new Size(120, 21);
            this.btnSetCurrency.TabIndex = 17;
            this.btnSetCurrency.Text = "SET CURRENCY";
            this.btnSetCurrency.UseVisualStyleBackColor = true;
            this.btnSetCurrency.Click += this.SetCurrency_Click;
            // 
            // label3
            // 
            this.label3.BackColor = Color.Black;
            this.label3.BorderStyle = BorderStyle.FixedSingle;
            this.label3.Dock = DockStyle.Bottom;
            this.label3.Location = new Point(0, 31);
            this.label3.Name = "label3";
            this.label3.Size = new Size(402, 1);
            this.label3.TabIndex = 20;
            // 
            // SLTPContextMenu
            // 
            this.SLTPContextMenu.Name = "SLTPContextMenu";
            this.SLTPContextMenu.Size = new Size(61, 4);
            // 
            // applyChangesToolStripMenuItem
            // 
            this.applyChangesToolStripMenuItem.Name = "applyChangesToolStripMenuItem";
            this.applyChangesToolStripMenuItem.Size = new Size(32, 19);
            // 
            // cancelChangesToolStripMenuItem
            // 
            this.cancelChangesToolStripMenuItem.Name = "cancelChangesToolStripMenuItem";
            this.cancelChangesToolStripMenuItem.Size = new Size(32, 19);
            // 
            // nudStopLoss
            // 
            this.nudStopLoss.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.nudStopLoss.Location = new Point(116, 4);
            this.nudStopLoss.Maximum = 10000000m;
            this.nudStopLoss.Name = "nudStopLoss";
            this.nudStopLoss.Size = new Size(49, 21);
            this.nudStopLoss.TabIndex = 25;
            this.nudStopLoss.ValueChanged += this.nudStopLoss_ValueChanged;
            // 
            // nudTakeProfit
            // 
            this.nudTakeProfit.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.nudTakeProfit.Location = new Point(168, 4);
            this.nudTakeProfit.Maximum = 10000000m;
            this.nudTakeProfit.Name = "nudTakeProfit";
            this.nudTakeProfit.Size = new Size(49, 21);
            this.nudTakeProfit.TabIndex = 26;
            // 
            // lbEntryPrice
            // 
            this.lbEntryPrice.BackColor = Color.DeepSkyBlue;
            this.lbEntryPrice.ForeColor = Color.White;
            this.lbEntryPrice.Location = new Point(226, 13);
            this.lbEntryPrice.Name = "lbEntryPrice";
            this.lbEntryPrice.Size = new Size(45, 13);
            this.lbEntryPrice.TabIndex = 28;
            this.lbEntryPrice.Text = "-";
            this.lbEntryPrice.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbBid
            // 
            this.lbBid.AutoSize = true;
            this.lbBid.BackColor = Color.DeepSkyBlue;
            this.lbBid.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lbBid.ForeColor = Color.White;
            this.lbBid.Location = new Point(249, 2);
            this.lbBid.Margin = new Padding(0);
            this.lbBid.Name = "lbBid";
            this.lbBid.Size = new Size(22, 12);
            this.lbBid.TabIndex = 29;
            this.lbBid.Text = " Bid ";
            this.lbBid.TextAlign = ContentAlignment.BottomCenter;
            this.lbBid.Click += this.lbBid_Click;
            // 
            // lbAsk
            // 
            this.lbAsk.AutoSize = true;
            this.lbAsk.BackColor = Color.Tomato;
            this.lbAsk.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lbAsk.ForeColor = Color.White;
            this.lbAsk.Location = new Point(226, 2);
            this.lbAsk.Margin = new Padding(0);
            this.lbAsk.Name = "lbAsk";
            this.lbAsk.Size = new Size(22, 12);
            this.lbAsk.TabIndex = 30;
            this.lbAsk.Text = "Ask";
            this.lbAsk.TextAlign = ContentAlignment.BottomCenter;
            this.lbAsk.Click += this.lbAsk_Click;
            // 
            // lbRiskMessage
            // 
            this.lbRiskMessage.AutoSize = true;
            this.lbRiskMessage.BackColor = Color.Transparent;
            this.lbRiskMessage.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lbRiskMessage.ForeColor = Color.Black;
            this.lbRiskMessage.Location = new Point(65, 2);
            this.lbRiskMessage.Margin = new Padding(0);
            this.lbRiskMessage.Name = "lbRiskMessage";
            this.lbRiskMessage.Size = new Size(50, 12);
            this.lbRiskMessage.TabIndex = 32;
            this.lbRiskMessage.Text = "Risk: 5.5%";
            this.lbRiskMessage.TextAlign = ContentAlignment.BottomCenter;
            this.lbRiskMessage.Visible = false;
            this.lbRiskMessage.MouseDoubleClick += this.lbRiskMessage_MouseDoubleClick;
            this.lbRiskMessage.MouseEnter += this.lbRiskPercent_MouseEnter;
            // 
            // lbRiskLot
            // 
            this.lbRiskLot.AutoSize = true;
            this.lbRiskLot.BackColor = Color.Transparent;
            this.lbRiskLot.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lbRiskLot.ForeColor = Color.Black;
            this.lbRiskLot.Location = new Point(65, 13);
            this.lbRiskLot.Margin = new Padding(0);
            this.lbRiskLot.Name = "lbRiskLot";
            this.lbRiskLot.Size = new Size(21, 12);
            this.lbRiskLot.TabIndex = 33;
            this.lbRiskLot.Text = "Lot:";
            this.lbRiskLot.TextAlign = ContentAlignment.BottomCenter;
            this.lbRiskLot.Visible = false;
            this.lbRiskLot.MouseDoubleClick += this.lbRiskMessage_MouseDoubleClick;
            this.lbRiskLot.MouseEnter += this.lbRiskPercent_MouseEnter;
            // 
            // tbRiskPercent
            // 
            this.tbRiskPercent.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tbRiskPercent.Location = new Point(65, 4);
            this.tbRiskPercent.Name = "tbRiskPercent";
            this.tbRiskPercent.Size = new Size(35, 21);
            this.tbRiskPercent.TabIndex = 34;
            this.tbRiskPercent.Visible = false;
            this.tbRiskPercent.Enter += this.tbRiskPercent_Enter;
            this.tbRiskPercent.KeyPress += this.tbRiskPercent_KeyPress;
            this.tbRiskPercent.Leave += this.tbRiskPercent_Leave;
            this.tbRiskPercent.MouseLeave += this.tbRiskPercent_MouseLeave_1;
            // 
            // lbRiskPercent
            // 
            this.lbRiskPercent.AutoSize = true;
            this.lbRiskPercent.Location = new Point(100, 8);
            this.lbRiskPercent.Margin = new Padding(0);
            this.lbRiskPercent.Name = "lbRiskPercent";
            this.lbRiskPercent.Size = new Size(15, 13);
            this.lbRiskPercent.TabIndex = 35;
            this.lbRiskPercent.Text = "%";
            this.lbRiskPercent.Visible = false;
            // 
            // lbRiskLotValue
            // 
            this.lbRiskLotValue.AutoSize = true;
            this.lbRiskLotValue.Location = new Point(85, 12);
            this.lbRiskLotValue.Margin = new Padding(0);
            this.lbRiskLotValue.Name = "lbRiskLotValue";
            this.lbRiskLotValue.Size = new Size(22, 13);
            this.lbRiskLotValue.TabIndex = 36;
            this.lbRiskLotValue.Text = "NA";
            this.lbRiskLotValue.Visible = false;
            this.lbRiskLotValue.TextChanged += this.lbRiskLotValue_TextChanged;
            this.lbRiskLotValue.MouseDoubleClick += this.lbRiskMessage_MouseDoubleClick;
            // 
            // tbpEntryPrice
            // 
            this.tbpEntryPrice.CurrentPrice = 0D;
            this.tbpEntryPrice.Location = new Point(220, 5);
            this.tbpEntryPrice.Name = "tbpEntryPrice";
            this.tbpEntryPrice.Size = new Size(55, 24);
            this.tbpEntryPrice.TabIndex = 31;
            this.tbpEntryPrice.Type = PipetkaType.EntryPrice;
            // 
            // tbpTakeProfit
            // 
            this.tbpTakeProfit.CurrentPrice = 0D;
            this.tbpTakeProfit.Location = new Point(170, 5);
            this.tbpTakeProfit.Name = "tbpTakeProfit";
            this.tbpTakeProfit.Size = new Size(47, 20);
            this.tbpTakeProfit.TabIndex = 24;
            this.tbpTakeProfit.Type = PipetkaType.TakeProfit;
            this.tbpTakeProfit.PriceChanged += this.tbpTakeProfit_PriceChanged;
            // 
            // tbpStopLoss
            // 
            this.tbpStopLoss.CurrentPrice = 0D;
            this.tbpStopLoss.Location = new Point(118, 5);
            this.tbpStopLoss.Name = "tbpStopLoss";
            this.tbpStopLoss.Size = new Size(47, 20);
            this.tbpStopLoss.TabIndex = 23;
            this.tbpStopLoss.Type = PipetkaType.StopLoss;
            this.tbpStopLoss.PriceChanged += this.tbpStopLoss_PriceChanged;
            // 
            // ValutePair
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.lbRiskLotValue);
            this.Controls.Add(this.lbRiskPercent);
            this.Controls.Add(this.tbRiskPercent);
            this.Controls.Add(this.lbRiskLot);
            this.Controls.Add(this.lbRiskMessage);
            this.Controls.Add(this.tbpEntryPrice);
            this.Controls.Add(this.lbAsk);
            this.Controls.Add(this.lbBid);
            this.Controls.Add(this.lbEntryPrice);
            this.Controls.Add(this.nudTakeProfit);
            this.Controls.Add(this.nudStopLoss);
            this.Controls.Add(this.tbpTakeProfit);
            this.Controls.Add(this.tbpStopLoss);
            this.Controls.Add(this.btnSetCurrency);
            this.Controls.Add(this.DelPairs);
            this.Controls.Add(this.nudLot);
            this.Controls.Add(this.btnBuy);
            this.Controls.Add(this.btnSell);
            this.Controls.Add(this.lbValutePairName);
            this.Controls.Add(this.tbEditValutePairs);
            this.Controls.Add(this.label3);
            this.Name = "ValutePair";
            this.Size = new Size(402, 32);
            this.Load += this.ValutePairs_Load;
            this.MouseLeave += this.ValutePairs_MouseLeave;
            ((ISupportInitialize)(this.nudLot)).EndInit();
            ((ISupportInitialize)(this.nudStopLoss)).EndInit();
            ((ISupportInitialize)(this.nudTakeProfit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
