/*
 * Runs a one-symbol trading shortcut panel that follows live prices and sends BUY, SELL, LIMIT and
 * STOP orders through OrdersExecuter. The user sets the lot either directly or as a percent of
 * equity at risk, sets stop loss and take profit either as pip spinners or as exact-price editors,
 * and sets an entry price for pending orders. Price ticks from SymbolPrices and equity changes
 * from MarketInfoFetcher drive UpdateInfoInRiskLabels, which computes the risk lot with
 * CalculateExpectedLotSize and writes "NA" on failure. CheckButtonsBuySellEnabling reads that text
 * and the SL/TP positions to enable or grey out the buttons. Several bool pairs are kept opposite
 * by their setters, and ShowCorrectControls lays out the visible controls from them. State
 * round-trips through GetValutePairData and SetValutePairData, and Dispose detaches the handlers
 * registered on the shared singletons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ForexSpeedUp.FTWorkers;
using ForexSpeedUp.FTWorkers.FTOrderClasses;
using ForexSpeedUp.Interfaces;
using ForexSpeedUp.UserControls.Components;
using ForexTesterSoftware.Lib;
using ForexTesterSoftware.Lib.LocalizableControls;
using ForexTesterSoftware.Lib.Localizator;
using OrdersEngine;

namespace ForexSpeedUp.UserControls
{
    public class WhiteValutePair : ValutePairShortcut
    {
        /// <summary>
        /// Price editors that receive the followed symbol name in FollowPrices and are told to
        /// finish editing in StopEditors; InitPipetEditors fills the list.
        /// </summary>
        private List<IPipetEditor> _pipetEditors = new List<IPipetEditor>();
        /// <summary>
        /// Serves three purposes: the fallback risk percent when the box can't be parsed, the
        /// smallest equity the lot calculation accepts, and the tolerance in
        /// IsSimilarWithOrderTemplate.
        /// </summary>
        private const double MinimalRiskValue = 0.01;
        /// <summary>
        /// Time the percent editor was last swapped back to the summary labels. Handlers compare
        /// against it with a 500 ms window, both to ignore reopening the editor and to ask for
        /// confirmation of an order clicked right after.
        /// </summary>
        private DateTime _lastTimeOfShowingRiskEdit = DateTime.Now;

        /// <summary>
        /// Pending button captions. Buy_Click and Sell_Click compare the button text against these
        /// to pick the order type, so the captions must match exactly.
        /// </summary>
        private const string BUY_LIMIT_NAME = "BUY LIMIT";
        private const string BUY_STOP_NAME = "BUY STOP";
        private const string SELL_LIMIT_NAME = "SELL LIMIT";
        private const string SELL_STOP_NAME = "SELL STOP";

        /// <summary>
        /// Price feed for the followed symbol. Its PriceWasChanged event drives the price label and
        /// button state, and its Symbol is what orders and price lookups use.
        /// </summary>
        private SymbolPrices symbolPrices = null;
        /// <summary>
        /// The market/pending, limit/stop, pips/exact and risk/real-lot pairs all start with both
        /// members false until one of their setters runs; only ask/bid start opposite.
        /// </summary>
        private bool _isMarket = false;
        private bool _isPending = false;
        private bool _isLimitOrder = false;
        private bool _isStopOrder = false;
        private bool _usePips = false;
        private bool _useExactPrice = false;
        private bool _showAsk = false;
        private bool _showBid = true;
        private bool _useRiskControls;
        private bool _useRealLotValue;
        private Color _defaultMarketButtonForeColor = Color.White;
        private Color _defaultPendingButtonForeColor = Color.White;
        private Color _defaultBuyButtonColor = Color.FromArgb(47, 128, 237);
        private Color _defaultSellButtonColor = Color.FromArgb(255, 72, 70);
        private Color _defaultBuyStopButtonColor = Color.CornflowerBlue;
        private Color _defaultSellStopButtonColor = Color.FromArgb(255, 120, 120);
        private Color _defaultBuyLimitButtonColor = Color.FromArgb(100, 149, 200);
        private Color _defaultSellLimitButtonColor = Color.LightCoral;
        private Color _defaultAskLabelColor = Color.FromArgb(255, 72, 70);
        private Color _defaultBidLabelColor = Color.FromArgb(47, 128, 237);
        private Color _defaultDisableLabelColor = Color.FromArgb(51, 51, 51);
        private Color _defaultDisabledButtonTextColor = Color.LightGray;
        private ToolTip lotTooltip = new ToolTip();
        /// <summary>
        /// Set by the data constructor when risk controls are used. It makes the first Load, or the
        /// first entry into the percent box, show the risk balloon once.
        /// </summary>
        private bool _waitForRiskTooltip = false;
        /// <summary>
        /// Reason recorded by the last CalculateExpectedLotSize call; GetReasonOfFailedRiskCalc
        /// turns it into tooltip text.
        /// </summary>
        private RiskCalculationResult _riskCalculationResult;
        /// <summary>
        /// True while the risk summary labels are shown in place of the percent editor; also
        /// persisted in ValutePairData.
        /// </summary>
        protected bool ShowedRiskLabels { get; set; }

        private System.ComponentModel.IContainer components = null;
        private Button btnBuy;
        private Button btnSell;
        private Label lbValutePairName;
        private NumericUpDown nudLot;
        private Label lbBottomLine;
        private ContextMenuStrip SLTPContextMenu;
        private ToolStripMenuItem applyChangesToolStripMenuItem;
        private ToolStripMenuItem cancelChangesToolStripMenuItem;
        private TextboxPrice tbpStopLoss;
        private TextboxPrice tbpTakeProfit;
        private NumericUpDown nudStopLoss;
        private NumericUpDown nudTakeProfit;
        private Label lbEntryPrice;
        private LocalizableLabel lbBid;
        private LocalizableLabel lbAsk;
        private TextboxPrice tbpEntryPrice;
        private LocalizableLabel lbRiskMessage;
        private LocalizableLabel lbRiskLot;
        private TextBox tbRiskPercent;
        private Label lbRiskPercent;
        private Label lbRiskLotValue;
        private LocalizableLabel lbSL;
        private LocalizableLabel lbTP;
        private LocalizableLabel lbLot;
        private SmallCloseButton smallCloseButton1;
        private Label lbRiskValue;

        /// <summary>
        /// Builds a market shortcut with exact-price SL/TP. symbolPrices must be assigned before
        /// ShowBidPrice, because its setter reads symbolPrices.Symbol; the symbol comes from the
        /// label text, which the designer sets to "EURUSD", or from the same fallback.
        /// ChangeValutePairs(false) leaves the name label and buttons hidden, and this constructor
        /// never calls ChangeValutePairName.
        /// </summary>
        public WhiteValutePair()
        {
            _riskCalculationResult = RiskCalculationResult.OK;
            InitializeComponent();
            Localizator.Instance.OnLanguageChanged += OnLanguageChanged;
            SetLocalizationSpecific();
            IsMarket = true;
            UseExactPriceInSlTp = true;
            string symbol = lbValutePairName.Text;
            if (string.IsNullOrEmpty(symbol))
                symbol = "EURUSD";
            symbolPrices = MarketInfoFetcher.Instance.GetSymbolPrices(symbol);
            symbolPrices.PriceWasChanged += symbPrice_PriceWasChanged;
            MarketInfoFetcher.Instance.AccountEquityChanged += Instance_AccountEquityChanged;
            ShowBidPrice = true;
            ShowedRiskLabels = false;
            ShowCorrectControls();
            InitPipetEditors();
            ChangeValutePairs(false);
        }

        /// <summary>
        /// Rebuilds the language-dependent parts when the localizer switches language. The
        /// localizable labels are reset and the close-button and risk-prompt texts are fetched
        /// again through GetPhrase. UpdateInfoInRiskLabels rebuilds the lot tooltips, and fonts are
        /// chosen again for the new LanguageID.
        /// </summary>
        private void OnLanguageChanged()
        {
            lbAsk.ResetText();
            lbBid.ResetText();
            lbRiskLot.ResetText();
            lbRiskMessage.ResetText();
            lbLot.ResetText();
            lbSL.ResetText();
            lbTP.ResetText();

            AllTooltip.Instance.TT.SetToolTip(smallCloseButton1, Localizator.Instance.GetPhrase(ShortcutPhrases.ClickToDeleteShortcut, "Click to delete shortcut"));
            UpdateInfoInRiskLabels();

            lotTooltip.ToolTipTitle = Localizator.Instance.GetPhrase(ShortcutPhrases.EnterRiskPercentageOfEquity, "Enter risk percentage of equity");
            SetLocalizationSpecific();
        }

        /// <summary>
        /// Picks fonts by LanguageID. IDs 1 and 5 get a regular 6.75 pt Ask/Bid font and 8.75 pt
        /// SL/TP/Lot labels; any other ID gets a bold 6.75 pt Ask/Bid font and 9.75 pt labels.
        /// </summary>
        private void SetLocalizationSpecific()
        {
            Font oneLetterHorizontalFont;
            Font labelFont;

            switch (Localizator.Instance.LanguageID)
            {
                case 1:
                    oneLetterHorizontalFont = new Font(lbAsk.Font.FontFamily, 6.75f, FontStyle.Regular);
                    labelFont = new Font(lbSL.Font.FontFamily, 8.75f, FontStyle.Regular);
                    break;
                case 5:
                    oneLetterHorizontalFont = new Font(lbAsk.Font.FontFamily, 6.75f, FontStyle.Regular);
                    labelFont = new Font(lbSL.Font.FontFamily, 8.75f, FontStyle.Regular);
                    break;
                default:
                    oneLetterHorizontalFont = new Font(lbAsk.Font.FontFamily, 6.75f, FontStyle.Bold);
                    labelFont = new Font(lbSL.Font.FontFamily, 9.75f, FontStyle.Regular);
                    break;
            }

            lbAsk.Font = oneLetterHorizontalFont;
            lbBid.Font = oneLetterHorizontalFont;

            lbSL.Font = labelFont;
            lbTP.Font = labelFont;
            lbLot.Font = labelFont;
        }

        public override int GetHeight()
        {
            return Height;
        }

        /// <summary>
        /// Equity feeds the risk lot, so every equity change recomputes the risk labels; this does
        /// nothing when risk controls are off.
        /// </summary>
        private void Instance_AccountEquityChanged()
        {
            UpdateInfoInRiskLabels();
        }

        /// <summary>
        /// Runs on each tick of the followed symbol. In market mode the entry label shows Bid or
        /// Ask according to ShowBidPrice, then the risk labels and button enabling follow the new
        /// prices. In pending mode only the pending captions are chosen again from the new Bid.
        /// </summary>
        private void symbPrice_PriceWasChanged(SymbolPrices newprices)
        {
            if (IsMarket)
            {
                double value = ShowBidPrice ? newprices.Bid : newprices.Ask;
                lbEntryPrice.Text = String.Format("{0:0.00000}", value);
                UpdateInfoInRiskLabels();
                CheckButtonsBuySellEnabling();
            }
            else
            {
                UpdatePendingButtons(newprices.Bid);
            }
        }

        /// <summary>
        /// Chooses pending captions from where the entry sits against Bid. With Bid 1.1000 and
        /// entry 1.1050 the buy is a BUY STOP and the sell a SELL LIMIT; an entry at or below Bid
        /// gives BUY LIMIT and SELL STOP. Captions and their tooltips are only rewritten when they
        /// change, and these captions later decide the order type in Buy_Click and Sell_Click.
        /// </summary>
        private void UpdatePendingButtons(double bid)
        {
            if (IsMarket) return;

            string BuyName;
            string SellName;
            if (bid < tbpEntryPrice.CurrentPrice)
            {
                BuyName = WhiteValutePair.BUY_STOP_NAME;
                SellName = WhiteValutePair.SELL_LIMIT_NAME;
            }
            else
            {
                BuyName = WhiteValutePair.BUY_LIMIT_NAME;
                SellName = WhiteValutePair.SELL_STOP_NAME;
            }

            if (btnBuy.Text != BuyName)
            {
                btnBuy.Text = BuyName;
                SetToolTipForBuyButton();
            }

            if (btnSell.Text != SellName)
            {
                btnSell.Text = SellName;
                SetToolTipForSellButton();
            }
        }

        /// <summary>
        /// Rebuilds a saved shortcut. InitPipetEditors must run before ChangeValutePairName, whose
        /// FollowPrices hands the symbol to those editors and assigns symbolPrices. That assignment
        /// must in turn come before ShowBidPrice, which reads symbolPrices.Symbol.
        /// </summary>
        public WhiteValutePair(ValutePairData valutePairData)
        {
            InitializeComponent();
            Localizator.Instance.OnLanguageChanged += OnLanguageChanged;
            SetLocalizationSpecific();
            lbValutePairName.Text = valutePairData.ValutePairName;
            UsePipsInSlTp = valutePairData.UsePips;
            IsMarket = valutePairData.IsMarket;
            IsLimitOrder = valutePairData.IsLimitOrder;
            UseRiskControls = valutePairData.UseRisk;
            ShowedRiskLabels = valutePairData.ShowRiskLabels;
            InitPipetEditors();
            ChangeValutePairName();
            MarketInfoFetcher.Instance.AccountEquityChanged += Instance_AccountEquityChanged;
            ShowBidPrice = true;
            ShowCorrectControls();
            if (UseRiskControls)
            {
                _waitForRiskTooltip = true;
            }

            // Entry-price edits re-run the pending captions, risk labels and button enabling only
            // for a shortcut created as pending here; the designer does not wire this event.
            if (!IsMarket)
            {
                tbpEntryPrice.PriceChanged += new TextboxPrice.PriceChangedDelegate(tbpEntryPrice_PriceChanged);
            }
            // Resets the text colour to white after the layout calls above have run.
            btnBuy.ForeColor = _defaultMarketButtonForeColor;
            btnSell.ForeColor = _defaultMarketButtonForeColor;
        }

        /// <summary>
        /// Looks the Bid up from the fetcher by the followed symbol, since no tick is passed in
        /// here.
        /// </summary>
        private void tbpEntryPrice_PriceChanged()
        {
            if (IsMarket) return;

            UpdatePendingButtons(MarketInfoFetcher.Instance.GetSymbolPrices(symbolPrices.Symbol).Bid);
            UpdateInfoInRiskLabels();
            CheckButtonsBuySellEnabling();
        }

        /// <summary>
        /// Order matters: button captions are set before their tooltips, because
        /// SetToolTipForBuyButton and SetToolTipForSellButton derive the tooltip text from the
        /// caption.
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
        /// The lot spinner is visible only in real-lot mode. In risk mode the lot label takes the
        /// risk caption, and the risk area starts as the summary labels or as the percent editor
        /// depending on ShowedRiskLabels. Buttons are rechecked first, since the risk lot text may
        /// be "NA".
        /// </summary>
        private void ShowLotControls()
        {
            nudLot.Visible = UseRealLotValue;
            if (UseRiskControls)
            {
                lbLot.BaseText = "Risk:";
                lbLot.DefaultValue = "Risk:";
                lbLot.LocalizeID = 79;
                CheckButtonsBuySellEnabling();

                if (ShowedRiskLabels)
                {
                    ShowRiskLabels();
                }
                else
                {
                    ShowRiskEdit(true);
                }    
            }
        }

        private void SetToolTipForActionButtons()
        {
            SetToolTipForBuyButton();
            SetToolTipForSellButton();
        }

        /// <summary>
        /// Builds the tooltip from the caption. In pending mode a caption containing "lim" in any
        /// case adds " LIMIT" and anything else adds " STOP"; market mode adds nothing, giving
        /// "Click to open SELL Order".
        /// </summary>
        private void SetToolTipForSellButton()
        {
            string StopOrLimit = IsMarket ? "" : (btnSell.Text.ToLower().Contains("lim") ? " LIMIT" : " STOP");
            string operationName = "SELL" + StopOrLimit;
            AllTooltip.Instance.TT.SetToolTip(btnSell, "Click to open " + operationName + " Order");
        }

        /// <summary>
        /// Applies the sell tooltip rule to the buy caption; "BUY STOP" yields "Click to open BUY
        /// STOP Order".
        /// </summary>
        private void SetToolTipForBuyButton()
        {
            string StopOrLimit = IsMarket ? "" : (btnBuy.Text.ToLower().Contains("lim") ? " LIMIT" : " STOP");
            string operationName = "BUY" + StopOrLimit;
            AllTooltip.Instance.TT.SetToolTip(btnBuy, "Click to open " + operationName + " Order");
        }

        /// <summary>
        /// Setting either IsMarket or IsPending also sets the other to the opposite value. Other
        /// code reads both, so assign only through these setters.
        /// </summary>
        public bool IsMarket
        {
            get { return _isMarket; }
            set
            {
                _isMarket = value;
                _isPending = !_isMarket;
            }
        }

        public bool IsPending
        {
            get { return _isPending; }
            set
            {
                _isPending = value;
                _isMarket = !_isPending;
            }
        }

        /// <summary>
        /// Limit and stop are kept opposite the same way. These flags are saved in ValutePairData,
        /// while the order type actually sent comes from the button captions.
        /// </summary>
        public bool IsLimitOrder
        {
            get { return _isLimitOrder; }
            set
            {
                _isLimitOrder = value;
                _isStopOrder = !_isLimitOrder;
            }
        }

        public bool IsStopOrder
        {
            get { return _isStopOrder; }
            set
            {
                _isStopOrder = value;
                _isLimitOrder = !_isStopOrder;
            }
        }

        /// <summary>
        /// Risk mode and real-lot mode exclude each other. Risk mode sizes the lot from
        /// RiskPercentage and equity; real-lot mode uses nudLot.
        /// </summary>
        public bool UseRiskControls
        {
            get { return _useRiskControls; }
            set
            {
                _useRiskControls = value;
                _useRealLotValue = !_useRiskControls;
            }
        }

        public bool UseRealLotValue
        {
            get { return _useRealLotValue; }
            set
            {
                _useRealLotValue = value;
                _useRiskControls = !_useRealLotValue;
            }
        }

        /// <summary>
        /// Pips mode shows the spinners and sends negated pip distances. Exact mode shows the price
        /// editors and sends their prices, and it is the only mode in which SL/TP positions gate
        /// the buttons.
        /// </summary>
        public bool UsePipsInSlTp
        {
            get { return _usePips; }
            set
            {
                _usePips = value;
                _useExactPrice = !_usePips;
            }
        }

        public bool UseExactPriceInSlTp
        {
            get { return _useExactPrice; }
            set
            {
                _useExactPrice = value;
                _usePips = !_useExactPrice;
            }
        }

        /// <summary>
        /// Percent of equity to risk. UpdateInfoInRiskLabels overwrites it with the text box value,
        /// rounded to 2 decimals, before each lot calculation.
        /// </summary>
        public double RiskPercentage { get; set; }

        /// <summary>
        /// Each setter recolours the labels as if its own price is selected, whatever value is
        /// assigned, so they are only ever set to true. They read symbolPrices.Symbol, so
        /// symbolPrices must be assigned before the first call.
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
                lbBid.BackColor = _defaultDisableLabelColor;
                lbEntryPrice.BackColor = _defaultAskLabelColor;
                var prices = MarketInfoFetcher.Instance.GetSymbolPrices(symbolPrices.Symbol);
                lbEntryPrice.Text = String.Format("{0:0.00000}", (_showAsk ? prices.Ask : prices.Bid));
                _showBid = !_showAsk;
            }
        }

        /// <summary>
        /// Mirrors ShowAskPrice with the Bid colours; afterwards _showAsk is the opposite of the
        /// assigned value.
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
                lbBid.BackColor = _defaultBidLabelColor;
                lbEntryPrice.BackColor = _defaultBidLabelColor;
                var prices = MarketInfoFetcher.Instance.GetSymbolPrices(symbolPrices.Symbol);
                lbEntryPrice.Text = String.Format("{0:0.00000}", (_showBid ? prices.Bid : prices.Ask));
                _showAsk = !_showBid;
            }
        }

        /// <summary>
        /// Pending mode always starts from BUY STOP and SELL LIMIT. UpdatePendingButtons swaps them
        /// on the next tick or entry edit when the entry is at or below Bid.
        /// </summary>
        private void SetButtonsTextAndColor()
        {
            string buyText = "BUY";
            string sellText = "SELL";

            Color buyColor = _defaultBuyButtonColor;
            Color sellColor = _defaultSellButtonColor;
            Color buttonsFcolor = _defaultMarketButtonForeColor;

            if (IsPending)
            {
                buyText = WhiteValutePair.BUY_STOP_NAME;
                sellText = WhiteValutePair.SELL_LIMIT_NAME;
            }

            btnBuy.Text = buyText;
            btnBuy.BackColor = buyColor;
            btnBuy.ForeColor = buttonsFcolor;

            btnSell.Text = sellText;
            btnSell.BackColor = sellColor;
            btnSell.ForeColor = buttonsFcolor;
        }

        /// <summary>
        /// Market mode shows the live price with its Ask/Bid selectors; pending mode shows the
        /// editable entry price in the same area.
        /// </summary>
        private void ShowEntryPriceControl()
        {
            lbEntryPrice.Visible = IsMarket;
            lbAsk.Visible = IsMarket;
            lbBid.Visible = IsMarket;
            tbpEntryPrice.Visible = !IsMarket;
        }

        private void ShowSlTpControl()
        {
            nudStopLoss.Visible = UsePipsInSlTp;
            nudTakeProfit.Visible = UsePipsInSlTp;

            tbpStopLoss.Visible = !UsePipsInSlTp;
            tbpTakeProfit.Visible = !UsePipsInSlTp;
        }

        /// <summary>
        /// Called once from each constructor. Only the three price editors are listed, not the pip
        /// spinners.
        /// </summary>
        private void InitPipetEditors()
        {
            _pipetEditors.Add(tbpStopLoss);
            _pipetEditors.Add(tbpTakeProfit);
            _pipetEditors.Add(tbpEntryPrice);
        }

        /// <summary>
        /// On first load this sets the close-button and action tooltips and shows the pending risk
        /// balloon. It raises the "Cannot calculate lot" tip over a visible "NA" lot, then applies
        /// the layout again.
        /// </summary>
        private void ValutePairs_Load(object sender, EventArgs e)
        {
            // LostFocus is wired here and Leave in InitializeComponent; both handlers run the same
            // steps to close the percent editor.
            tbRiskPercent.LostFocus += new EventHandler(tbRiskPercent_LostFocus);
            AllTooltip.Instance.TT.SetToolTip(smallCloseButton1, Localizator.Instance.GetPhrase(ShortcutPhrases.ClickToDeleteShortcut, "Click to delete shortcut"));
            SetToolTipForActionButtons();
            if (_waitForRiskTooltip)
            {
                ShowRiskTooltip();
                _waitForRiskTooltip = false;
            }
            if (lbRiskLotValue.Text == "NA" && lbRiskLotValue.Visible)
            {
                string message = Localizator.Instance.GetPhrase(ShortcutPhrases.CantCalculateLot, "Cannot calculate lot");
                ToolTipManager.Instance.ShowToolTip(message, lbRiskLotValue, " ");
            }
            else
            {
                ToolTipManager.Instance.HideToolTip();
            }
            ShowCorrectControls();
        }

        private void ValutePairs_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Closes the percent editor: the balloon is removed and the lot is recomputed from the
        /// typed percent. The timestamp is set before the summary labels appear, so the 500 ms
        /// guards can measure from this moment.
        /// </summary>
        private void tbRiskPercent_LostFocus(object sender, EventArgs e)
        {
            lotTooltip.RemoveAll();
            UpdateInfoInRiskLabels();
            _lastTimeOfShowingRiskEdit = DateTime.Now;
            ShowRiskLabels();
        }

        /// <summary>
        /// edit true shows the name label and buttons and enables the lot and SL/TP editors; false
        /// hides and disables them. Button enabling is rechecked before the buttons are shown.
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
        }

        private void LbValutePairNameDoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Trims the typed name and starts following it. In the tester version, a name that is the
        /// current or active symbol switches to following the tester's active symbol. The handler
        /// is removed before being added, so repeated calls from the Enter key or a click keep a
        /// single subscription. The label keeps the typed name even when the followed symbol
        /// differs.
        /// </summary>
        private void ChangeValutePairName()
        {
            // An empty name only raises a message; no symbol is followed and the controls stay as
            // they were.
            if (lbValutePairName.Text.Length < 1)
                MessageBox.Show("Currency must have 1 or more chars.");
            else
            {
                var symbolName = lbValutePairName.Text.Trim();
                lbValutePairName.Text = symbolName;

                if (Global.Instance.IsForexTesterVersion)
                {
                    if (ForexTesterWorker.Instance.IsSymbolCurrentOrActive(symbolName))
                    {
                        ForexTesterWorker.Instance.StartFollowingActiveSymbol();
                        ForexTesterWorker.Instance.ActiveSymbolWasChanged -= ForexTester_ActiveSymbolWasChanged;
                        ForexTesterWorker.Instance.ActiveSymbolWasChanged += ForexTester_ActiveSymbolWasChanged;
                        string activeSymb = ForexTesterWorker.Instance.GetActiveSymbol();
                        if (!String.IsNullOrEmpty(activeSymb))
                        {
                            symbolName = activeSymb;
                        }
                    }
                }

                FollowPrices(symbolName);

                ChangeValutePairs(true);
            }
        }

        /// <summary>
        /// Moves everything to a new symbol. The price editors get its name, and the tick handler
        /// is taken off the old SymbolPrices before being attached to the new one, so ticks of the
        /// old symbol stop reaching this control.
        /// </summary>
        private void FollowPrices(string newSymbol)
        {
            foreach (IPipetEditor pe in _pipetEditors)
            {
                pe.SymbolName = newSymbol;
            }

            if (symbolPrices != null)
            {
                symbolPrices.PriceWasChanged -= symbPrice_PriceWasChanged;
            }

            symbolPrices = MarketInfoFetcher.Instance.GetSymbolPrices(newSymbol);
            symbolPrices.PriceWasChanged += symbPrice_PriceWasChanged;
        }

        /// <summary>
        /// Keeps following the tester's active symbol as it changes; the name label is not updated.
        /// </summary>
        private void ForexTester_ActiveSymbolWasChanged(string newSymbol)
        {
            FollowPrices(newSymbol);
        }

        private void EditValutePairs_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter.
            if (e.KeyValue.Equals(13))
            {
                ChangeValutePairName();
            }
        }

        private void SetCurrency_Click(object sender, EventArgs e)
        {
            ChangeValutePairName();
        }

        /// <summary>
        /// Collects the order from the controls and sends it to the MT platform through
        /// OrdersExecuter. A market order carries the fixed expected price set below; a pending
        /// order carries the entry editor's price. A lot of 0 or less stops editing and shows the
        /// cannot-calculate message instead; a failed risk calculation returns -1 and a zero
        /// spinner gives 0.
        /// </summary>
        private void NewOrder(OpType operation)
        {
            if (Validator.Instance.ValidateMtFolder())
            {
                double ExpectedPrice = 0.00001;

                if (IsPending)
                {
                    ExpectedPrice = tbpEntryPrice.CurrentPrice;
                }

                double expStoploss = 0;
                double expTakeprofit = 0;

                // In pips mode the spinner values are passed negated; in exact mode the editor
                // prices are passed as they are.
                if (UsePipsInSlTp)
                {
                    expStoploss = (double)nudStopLoss.Value * (-1);
                    expTakeprofit = (double)nudTakeProfit.Value * (-1);
                }
                else
                {
                    expStoploss = tbpStopLoss.CurrentPrice;
                    expTakeprofit = tbpTakeProfit.CurrentPrice;
                }

                double expectedLot = UseRiskControls ? CalculateExpectedLotSize() : ((double)nudLot.Value);


                if (expectedLot > 0)
                {

                    // If the percent editor was closed less than 500 ms ago, the computed lot is
                    // shown for confirmation. This happens, for example, when the click on this
                    // button is what took focus from the percent box. Any answer but Yes stops the
                    // editors and sends nothing.
                    if (ShowedRiskLabels
                        && (DateTime.Now - _lastTimeOfShowingRiskEdit).TotalMilliseconds < 500)
                    {
                        string msg = Localizator.Instance.GetPhrase(ShortcutPhrases.DoYouWantToOpenTheOrderWithLotsize, "Do you want to open the order with lot size {0}?");
                        string msgTitle = Localizator.Instance.GetPhrase(ShortcutPhrases.OpenningOrder, "Openning order");
                        if (MessageBox.Show(String.Format(msg, expectedLot), msgTitle, MessageBoxButtons.YesNo) != DialogResult.Yes)
                        {
                            StopEditors();
                            return;
                        }
                    }

                    // The order uses symbolPrices.Symbol, which in the tester version may be the
                    // active symbol rather than the label text.
                    var order = new Order(operation, symbolPrices.Symbol, ExpectedPrice, expectedLot, expStoploss, expTakeprofit);
                    var execOrder = new OrdersExecuter();

                    execOrder.ExecuteOrder(order, TradingPlatform.Mt);
                }
                else
                {
                    StopEditors();
                    MessageBox.Show(Localizator.Instance.GetPhrase(ShortcutPhrases.CantCalculateLot, "Can't calculate lot size"));
                }
            }
            else
            {
                UserMessages.Instance.ShowMessage("Could not find destination folder. Please specify MetaTrader 4 folder in Settings form.");
            }

        }

        private void StopEditors()
        {
            foreach (IPipetEditor pe in _pipetEditors)
            {
                pe.FinishEditing(false);
            }
        }
        
        /// <summary>
        /// The pending order type is read from the caption, so it depends on UpdatePendingButtons
        /// having run. In the tester version the strategy DLL is poked after every click, whether
        /// or not an order was sent.
        /// </summary>
        private void Buy_Click(object sender, EventArgs e)
        {
            if (IsPending)
            {
                NewOrder(btnBuy.Text == BUY_LIMIT_NAME ? OpType.BUY_LIMIT : OpType.BUY_STOP);
            }
            else
            {
                NewOrder(OpType.BUY);
            }
            if (Global.Instance.IsForexTesterVersion)
                ForexTesterWorker.Instance.PokeStrategyDLL();
        }

        /// <summary>
        /// Mirrors Buy_Click for the sell side, reading the sell caption.
        /// </summary>
        private void Sell_Click(object sender, EventArgs e)
        {
            if (IsPending)
            {
                NewOrder(btnSell.Text == SELL_LIMIT_NAME ? OpType.SELL_LIMIT : OpType.SELL_STOP);
            }
            else
            {
                NewOrder(OpType.SELL);
            }
            if (Global.Instance.IsForexTesterVersion)
                ForexTesterWorker.Instance.PokeStrategyDLL();
        }

        /// <summary>
        /// Takes a snapshot for saving, writing both members of every flag pair. Outside risk mode
        /// the risk percent is stored as 5.0; in risk mode it is parsed from the box, falling back
        /// to 0.01.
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
                ShowRiskLabels = ShowedRiskLabels,
                UseRisk = UseRiskControls,
                UseRealLot =  UseRealLotValue,
                IsMarket = IsMarket,
                IsPending = IsPending,
                IsLimitOrder = IsLimitOrder,
                IsStopOrder = IsStopOrder,
                ShowAsk = ShowAskPrice,
                ShowBid = ShowBidPrice
            };
        }



        /// <summary>
        /// Restores a snapshot. Mode setters run before ShowCorrectControls so the layout reflects
        /// the restored modes, and IsPending and IsStopOrder follow from IsMarket and IsLimitOrder.
        /// ChangeValutePairName runs after the layout to trim and follow the restored name and to
        /// show the buttons.
        /// </summary>
        protected internal override void SetValutePairData(ValutePairData valutePairData)
        {
            nudLot.Value = valutePairData.Lot;
            lbValutePairName.Text = valutePairData.ValutePairName;
            tbpTakeProfit.CurrentPrice = valutePairData.TakeProfit;
            tbpStopLoss.CurrentPrice = valutePairData.StopLoss;
            tbpEntryPrice.CurrentPrice = valutePairData.EntryPrice;

            nudStopLoss.Value = valutePairData.StopLossPips;
            nudTakeProfit.Value = valutePairData.TakeProfitPips;
            RiskPercentage = valutePairData.RiskPercentage;
            
            UseRiskControls = valutePairData.UseRisk;
            UsePipsInSlTp = valutePairData.UsePips;
            IsMarket = valutePairData.IsMarket;
            IsLimitOrder = valutePairData.IsLimitOrder;

            ShowedRiskLabels = valutePairData.ShowRiskLabels;

            // Ask/Bid selection is only restored in market mode; each setter reads the price of
            // whichever symbol is currently followed.
            if (IsMarket)
            {
                if (valutePairData.ShowBid)
                    ShowBidPrice = true;
                else
                    ShowAskPrice = true;
            }

            // The box is filled only in risk mode; otherwise it keeps its current text.
            if (UseRiskControls)
            {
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
        /// Hovering BUY in market mode switches the price display to Ask; hovering SELL switches it
        /// to Bid.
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

        /// <summary>
        /// Double-clicking any risk summary label reopens the percent editor; this is ignored
        /// within 500 ms of the editor closing.
        /// </summary>
        private void lbRiskMessage_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if ((DateTime.Now - _lastTimeOfShowingRiskEdit).TotalMilliseconds > 500)
                ShowRiskEdit();
        }

        /// <summary>
        /// Swaps the risk summary labels for the percent box, its % sign and the lot caption. The
        /// balloon is shown unless showTooltip is false, as on the mouse-enter path.
        /// </summary>
        private void ShowRiskEdit(bool showTooltip = true)
        {
            ShowedRiskLabels = false;
            lbRiskLot.Visible = false;
            lbRiskValue.Visible = false;
            lbRiskLotValue.Visible = false;
            lbRiskMessage.Visible = false;
            tbRiskPercent.Visible = true;
            lbLot.Visible = true;
            lbRiskPercent.Visible = true;
            if (showTooltip)
                ShowRiskTooltip();
        }

        /// <summary>
        /// A double-click on the lot spinner switches to the risk summary and removes the balloon.
        /// </summary>
        private void nudLot_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ShowRiskLabels();
            lotTooltip.RemoveAll();
        }

        /// <summary>
        /// Any parse exception yields 0.01, so an empty or malformed box still gives a positive
        /// percent.
        /// </summary>
        private double GetRiskValueOrMinimalValue()
        {
            try
            {
                return ForexTesterSoftware.Lib.Utils.ParseDoubleENUS(tbRiskPercent.Text, 2);
            }
            catch (Exception)
            {
                return MinimalRiskValue;
            }
        }

        /// <summary>
        /// Refreshes the lot before showing the summary. The percent label shows RiskPercentage as
        /// UpdateInfoInRiskLabels just set it, so 2 displays as "2%".
        /// </summary>
        private void ShowRiskLabels()
        {
            ShowedRiskLabels = true;
            UpdateInfoInRiskLabels();

            lbRiskValue.Text = this.RiskPercentage.ToString() + "%";

            lbRiskValue.Visible = true;
            lbRiskLot.Visible = true;
            lbRiskLotValue.Visible = true;
            lbRiskMessage.Visible = true;
            tbRiskPercent.Visible = false;
            lbRiskPercent.Visible = false;
            lbLot.Visible = false;
        }

        /// <summary>
        /// RiskPercentage is refreshed from the text box before the lot is computed, so the shown
        /// lot uses the percentage in the box. An unparsable box falls back to 0.01 %.
        /// </summary>
        private void UpdateInfoInRiskLabels()
        {
            if (!UseRiskControls)
                return;

            var tooltipText = "";
            RiskPercentage = Math.Round(GetRiskValueOrMinimalValue(), 2);
            double expectedLot = Math.Round(GetRiskLot(), 2);

            // CalculateExpectedLotSize returns -1 on failure, and rounding keeps it negative. The
            // "NA" text written here is what CheckButtonsBuySellEnabling tests, and the text
            // change re-runs that check through lbRiskLotValue_TextChanged.
            if (expectedLot < 0)
            {
                UiInvoker.Instance.ChangeLabelForeColor(this, lbRiskLotValue, Color.Red);
                lbRiskLotValue.Text = "NA";
                tooltipText = Localizator.Instance.GetPhrase(ShortcutPhrases.CantCalculateLotReason, "Can't calculate lot. Reason: ") + GetReasonOfFailedRiskCalc();
            }
            else
            {
                UiInvoker.Instance.ChangeLabelForeColor(this, lbRiskLotValue, Color.Black);

                ToolTipManager.Instance.HideToolTip();

                lbRiskLotValue.Text = expectedLot.ToString();

                // A lot of 0.38 at 2% gives "Open order with 0.38 Lots (Risk 2% of Equity)".
                string tooltipTemplate = Localizator.Instance.GetPhrase(ShortcutPhrases.OpenOrderWithNLotsRiskNOfEquity, "Open order with {0} Lots (Risk {1}% of Equity)");
                tooltipText = String.Format(tooltipTemplate, expectedLot, this.RiskPercentage);
            }

            AllTooltip.Instance.TT.SetToolTip(lbRiskLot, tooltipText);
            AllTooltip.Instance.TT.SetToolTip(lbRiskLotValue, tooltipText);
        }

        /// <summary>
        /// Maps the recorded reason to localized text. OK here means the lot came out negative
        /// without a recorded reason; an unlisted value throws.
        /// </summary>
        private string GetReasonOfFailedRiskCalc()
        {
            switch (_riskCalculationResult)
            {
                case RiskCalculationResult.OK:
                    return Localizator.Instance.GetPhrase(ShortcutPhrases.UnknownProblem, "Unknown problem");
                case RiskCalculationResult.StoplossWasNotSet:
                    return Localizator.Instance.GetPhrase(ShortcutPhrases.StoplossWasNotSet, "Stop Loss was not set");
                case RiskCalculationResult.ZeroPrice:
                    return IsMarket ? Localizator.Instance.GetPhrase(ShortcutPhrases.UnknownPrice, "Unknown price") : Localizator.Instance.GetPhrase(ShortcutPhrases.EntryPriceWasNotSet, "Entry price was not set");
                case RiskCalculationResult.StoplossBetweenAskAndBid:
                    return Localizator.Instance.GetPhrase(ShortcutPhrases.CantUseYourStoploss, "Can't use your stoploss (between Ask and Bid)");
                case RiskCalculationResult.ZeroEquity:
                    return Localizator.Instance.GetPhrase(ShortcutPhrases.CantGetEquity, "Can't get Equity value");
                case RiskCalculationResult.ZeroPipValue:
                    return Localizator.Instance.GetPhrase(ShortcutPhrases.CantGetPip, "Can't get Pip value");
                case RiskCalculationResult.ZeroRiskValue:
                    return Localizator.Instance.GetPhrase(ShortcutPhrases.DoesntSetRiskInPercentValue, "Doesn't set risk in percent value");
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Thin wrapper through which the risk labels reach the same calculation NewOrder uses.
        /// </summary>
        private double GetRiskLot()
        {
            return CalculateExpectedLotSize();
        }

        private void nudLot_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Enter closes the editor through the Leave handler. Otherwise only control keys, digits,
        /// '.' and ',' pass. A separator is rejected if the text already holds one of the same
        /// kind; '.' and ',' are counted separately.
        /// </summary>
        private void tbRiskPercent_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.tbRiskPercent_Leave(sender, e);
            }
            else
            {
                if (!Char.IsControl(e.KeyChar)
                    && !Char.IsDigit(e.KeyChar)
                    && (e.KeyChar != '.')
                    && (e.KeyChar != ','))
                {
                    e.Handled = true;
                }

                // only allow one decimal point
                string textBoxValue = (sender as TextBox).Text;
                if ((e.KeyChar == '.' && textBoxValue.IndexOf('.') > -1) ||
                    (e.KeyChar == ',' && textBoxValue.IndexOf(',') > -1))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Returns the lot that risks RiskPercentage of equity over the stop distance, or -1 with
        /// _riskCalculationResult naming the failed check. Equity 10000 at 2% gives 200 to risk; a
        /// pip-mode stop of 50 at TickValue 1 costs 50 per lot, so the lot is 4.00.
        /// </summary>
        private double CalculateExpectedLotSize()
        {

            // Reset first, so a success leaves OK rather than the reason from an earlier failure.
            _riskCalculationResult = RiskCalculationResult.OK;
            double accountEquity = MarketInfoFetcher.Instance.AccountEquity;
            if (accountEquity < MinimalRiskValue)
            {
                _riskCalculationResult = RiskCalculationResult.ZeroEquity;
                return -1;
            }

            if (RiskPercentage < 0.0001)
            {
                _riskCalculationResult = RiskCalculationResult.ZeroRiskValue;
                return -1;
            }

            //Equity * Risk(current) / 100% = Stoploss(current) * Result(symbol unit cost)
            double valueInDollars = accountEquity * RiskPercentage / 100;
            double stoplossInPips = 0;
            if (UsePipsInSlTp) //pips
            {
                // Pip mode takes the spinner value directly, without dividing by Point.
                stoplossInPips = (double)nudStopLoss.Value;
                if (stoplossInPips < 0.0001)
                {
                    _riskCalculationResult = RiskCalculationResult.StoplossWasNotSet;
                    return -1;
                }
            }
            else //exact value
            {

                if (IsMarket)
                {
                    if (Math.Abs(tbpStopLoss.CurrentPrice) < 0.00001)
                    {
                        _riskCalculationResult = RiskCalculationResult.StoplossWasNotSet;
                        return -1;
                    }

                    if (Math.Abs(symbolPrices.Ask) < 0.00001 || Math.Abs(symbolPrices.Bid) < 0.00001)
                    {
                        _riskCalculationResult = RiskCalculationResult.ZeroPrice;
                        return -1;
                    }

                    // A stop below Bid (a buy's) is measured from Ask, a stop above Ask (a sell's)
                    // from Bid. A stop lying between Bid and Ask (inclusive) falls through to the
                    // error.
                    if (tbpStopLoss.CurrentPrice < symbolPrices.Bid)
                    {
                        // With Bid 1.10000, Ask 1.10020, Point 0.00001 and a stop at 1.09500, the
                        // distance is 1.10020 - 1.09500 = 0.00520, and 0.00520 / 0.00001 = 520.
                        // Rounding to 5 decimals first drops digits below that precision before
                        // the division.
                        stoplossInPips = Math.Round(symbolPrices.Ask - tbpStopLoss.CurrentPrice, 5) / symbolPrices.Point;
                    }
                    else if (tbpStopLoss.CurrentPrice > symbolPrices.Ask)
                    {
                        stoplossInPips = Math.Round(tbpStopLoss.CurrentPrice - symbolPrices.Bid, 5) / symbolPrices.Point;
                    }
                    else
                    {
                        _riskCalculationResult = RiskCalculationResult.StoplossBetweenAskAndBid;
                        return -1;
                    }
                }
                else
                {
                    if (Math.Abs(tbpStopLoss.CurrentPrice) < 0.00001)
                    {
                        _riskCalculationResult = RiskCalculationResult.StoplossWasNotSet;
                        return -1;
                    }
                    if (Math.Abs(tbpEntryPrice.CurrentPrice) < 0.00001)
                    {
                        _riskCalculationResult = RiskCalculationResult.ZeroPrice;
                        return -1;
                    }
                    // Pending orders measure from the entry price on either side, so a stop
                    // 0.00300 from the entry with Point 0.00001 gives 300.
                    stoplossInPips = Math.Round(Math.Abs(tbpStopLoss.CurrentPrice - tbpEntryPrice.CurrentPrice), 5) / symbolPrices.Point;
                }
            }
            // Catches a zero distance from any branch, for example a pending stop equal to the
            // entry.
            if (stoplossInPips < 0.0001)
            {
                _riskCalculationResult = RiskCalculationResult.StoplossWasNotSet;
                return -1;
            }

            if(symbolPrices.TickValue < 0.0001)
            {
                _riskCalculationResult = RiskCalculationResult.ZeroPipValue;
                return -1;
            }


            // Precision falls as size grows: 200 / 520 gives 0.38, 200 / 15 = 13.33 gives 13.3,
            // 200 / 1.5 = 133.3 gives 133, and anything above 999 is capped at 999.
            double lot = -1;
            double stopLossCost = stoplossInPips * symbolPrices.TickValue;
            if (stopLossCost != 0)
            {
                lot = Math.Round(valueInDollars / stopLossCost, 2);
                if (lot >= 10)
                {
                    lot = Math.Round(valueInDollars / stopLossCost, 1);
                }
                if (lot >= 100)
                {
                    lot = Math.Round(valueInDollars / stopLossCost, 0);
                }
                if (lot > 999)
                {
                    lot = 999;
                }
            }
            return lot;
        }

        /// <summary>
        /// Runs the same closing steps as tbRiskPercent_LostFocus; also reached from Enter in
        /// tbRiskPercent_KeyPress.
        /// </summary>
        private void tbRiskPercent_Leave(object sender, EventArgs e)
        {
            lotTooltip.RemoveAll();
            UpdateInfoInRiskLabels();
            _lastTimeOfShowingRiskEdit = DateTime.Now;
            ShowRiskLabels();
        }

        /// <summary>
        /// Spinner changes recompute the risk lot and tell the base class the saved data changed;
        /// the buttons follow through the lot label's TextChanged.
        /// </summary>
        private void nudStopLoss_ValueChanged(object sender, EventArgs e)
        {
            UpdateInfoInRiskLabels();
            OnShortcutDataChanged(this);
        }

        /// <summary>
        /// A stop price edit changes both the risk lot and whether each side's stop lies on its
        /// valid side.
        /// </summary>
        private void tbpStopLoss_PriceChanged()
        {
            UpdateInfoInRiskLabels();
            CheckButtonsBuySellEnabling();
        }

        private void lbRiskLotValue_TextChanged(object sender, EventArgs e)
        {
            CheckButtonsBuySellEnabling();
        }

        /// <summary>
        /// In risk mode a failed lot ("NA") disables both sides whatever the SL/TP; otherwise the
        /// SL/TP check decides. The "NA" test also holds before the first calculation, since the
        /// designer text is "NA".
        /// </summary>
        private void CheckButtonsBuySellEnabling()
        {
            if (UseRiskControls && lbRiskLotValue.Text == "NA")
            {
                DisableBuyButton();
                DisableSellButton();
            }
            else
                CheckActionButtonsBySlTp();
        }

        /// <summary>
        /// Only exact prices are checked; in pips mode both buttons are enabled.
        /// </summary>
        private void CheckActionButtonsBySlTp()
        {
            if (UseExactPriceInSlTp)
            {
                bool buyShouldBeEnabled = IsBuyShouldBeEnabled();
                bool sellShouldBeEnabled = IsSellShouldBeEnabled();
                if (buyShouldBeEnabled)
                    EnableBuyButton();
                else
                    DisableBuyButton();
                if (sellShouldBeEnabled)
                    EnableSellButton();
                else
                    DisableSellButton();
            }
            else
            {
                EnableBuyButton();
                EnableSellButton();
            }
        }

        /// <summary>
        /// A buy needs its stop below and its take profit above the reference price. The reference
        /// is the live Bid for market orders and the entry price for pending ones. Values of
        /// 0.00001 or less count as unset and are skipped. With Bid 1.1000, stop 1.0950 and target
        /// 1.1100 the buy is enabled; a target of 1.0900 disables it.
        /// </summary>
        private bool IsBuyShouldBeEnabled()
        {
            bool result = true;

            if (tbpStopLoss.CurrentPrice > 0.00001)
            {
                if (IsMarket)
                {
                    result = tbpStopLoss.CurrentPrice < MarketInfoFetcher.Instance.GetSymbolPrices(symbolPrices.Symbol).Bid;
                }
                else
                {
                    result = tbpStopLoss.CurrentPrice < tbpEntryPrice.CurrentPrice;
                }
            }
            if (tbpTakeProfit.CurrentPrice > 0.00001)
            {
                if (IsMarket)
                {
                    result = result && (tbpTakeProfit.CurrentPrice > MarketInfoFetcher.Instance.GetSymbolPrices(symbolPrices.Symbol).Bid);
                }
                else
                {
                    result = result && (tbpTakeProfit.CurrentPrice > tbpEntryPrice.CurrentPrice);
                }
            }

            return result;
        }

        /// <summary>
        /// Reverses the buy rule, with Ask as the market reference: the stop must be above and the
        /// take profit below. With Ask 1.1002, the stop of 1.0950 from the buy example disables the
        /// sell.
        /// </summary>
        private bool IsSellShouldBeEnabled()
        {
            bool result = true;

            if (tbpStopLoss.CurrentPrice > 0.00001)
            {
                if (IsMarket)
                {
                    result = tbpStopLoss.CurrentPrice > MarketInfoFetcher.Instance.GetSymbolPrices(symbolPrices.Symbol).Ask;
                }
                else
                {
                    result = tbpStopLoss.CurrentPrice > tbpEntryPrice.CurrentPrice;
                }
            }
            if (tbpTakeProfit.CurrentPrice > 0.00001)
            {
                if (IsMarket)
                {
                    result = result && (tbpTakeProfit.CurrentPrice < MarketInfoFetcher.Instance.GetSymbolPrices(symbolPrices.Symbol).Ask);
                }
                else
                {
                    result = result && (tbpTakeProfit.CurrentPrice < tbpEntryPrice.CurrentPrice);
                }
            }

            return result;
        }

        /// <summary>
        /// Enabling restores both colours; disabling changes only the back colour to light gray.
        /// </summary>
        private void EnableSellButton()
        {
            btnSell.Enabled = true;
            btnSell.BackColor = _defaultSellButtonColor;
            btnSell.ForeColor = _defaultMarketButtonForeColor;
        }

        private void EnableBuyButton()
        {
            btnBuy.Enabled = true;
            btnBuy.BackColor = _defaultBuyButtonColor;
            btnBuy.ForeColor = _defaultMarketButtonForeColor;
        }

        private void DisableSellButton()
        {
            btnSell.Enabled = false;
            btnSell.BackColor = Color.LightGray;
        }

        private void DisableBuyButton()
        {
            btnBuy.Enabled = false;
            btnBuy.BackColor = Color.LightGray;
        }

        /// <summary>
        /// Configures the shared lotTooltip as an info balloon titled with the risk prompt,
        /// attaches it to the percent box with one-space text and focuses the box. RemoveAll runs
        /// first to drop any earlier association.
        /// </summary>
        public void ShowRiskTooltip()
        {
            lotTooltip.RemoveAll();

            lotTooltip.InitialDelay = 250;
            lotTooltip.ToolTipIcon = ToolTipIcon.Info;
            lotTooltip.ToolTipTitle = Localizator.Instance.GetPhrase(ShortcutPhrases.EnterRiskPercentageOfEquity, "Enter risk percentage of equity");
            lotTooltip.IsBalloon = true;
            lotTooltip.ReshowDelay = 10000;
            lotTooltip.ShowAlways = true;
            lotTooltip.Active = true;
            lotTooltip.SetToolTip(tbRiskPercent, " ");
            tbRiskPercent.Focus();
        }
        
        /// <summary>
        /// Shows a separate 3-second balloon at the box's corner only while _waitForRiskTooltip is
        /// set. The flag is cleared on every entry, so this happens at most once each time the flag
        /// is set.
        /// </summary>
        private void tbRiskPercent_Enter(object sender, EventArgs e)
        {
            if (_waitForRiskTooltip)
            {
                var box = (TextBox)sender;
                ToolTip toolTip = new ToolTip();
                toolTip.ToolTipIcon = ToolTipIcon.Info;
                toolTip.ToolTipTitle = Localizator.Instance.GetPhrase(ShortcutPhrases.EnterRiskPercentageOfEquity, "Enter risk percentage of equity");
                toolTip.IsBalloon = true;
                toolTip.Show(" test ", box, 0, 0, 3000);
            }

            _waitForRiskTooltip = false;
        }

        /// <summary>
        /// Hovering the risk summary opens the percent editor without a balloon; this is ignored
        /// within 500 ms after the editor closed.
        /// </summary>
        private void lbRiskPercent_MouseEnter(object sender, EventArgs e)
        {
            if ((DateTime.Now - _lastTimeOfShowingRiskEdit).TotalMilliseconds > 500)
                ShowRiskEdit(false);
        }

        /// <summary>
        /// Moving the pointer off an unfocused percent box closes it the same way as losing focus;
        /// while the box has focus the editor stays open.
        /// </summary>
        private void tbRiskPercent_MouseLeave_1(object sender, EventArgs e)
        {
            if (tbRiskPercent.Focused)
                return;
            lotTooltip.RemoveAll();
            UpdateInfoInRiskLabels();
            _lastTimeOfShowingRiskEdit = DateTime.Now;
            ShowRiskLabels();
        }

        private void tbpTakeProfit_PriceChanged()
        {
            CheckButtonsBuySellEnabling();
        }

        /// <summary>
        /// Routes the close button to the base class's delete handler.
        /// </summary>
        private void DelPairs_Click_1(object sender, EventArgs e)
        {
            DelPairs_Click(sender, e);
        }

        /// <summary>
        /// Matches only a single-order template against a plain market shortcut in pips mode
        /// without risk sizing. Lot, stop and take profit must each differ by less than 0.01, so a
        /// lot of 0.10 against a template lot of 0.12 differs by 0.02 and is not similar.
        /// </summary>
        public override bool IsSimilarWithOrderTemplate(IFtOrderTemplate orderTemplate)
        {
            if (orderTemplate.IsGroupOfOrders)
                return false;
            if (UseRiskControls)
                return false;
            if (!IsMarket)
                return false;
            if (!UsePipsInSlTp)
                return false;
            if (Math.Abs((float)nudLot.Value - orderTemplate.OrderTemplate.settings.lot) >= MinimalRiskValue)
                return false;
            if (Math.Abs((float)nudStopLoss.Value - orderTemplate.OrderTemplate.settings.StopLoss) >= MinimalRiskValue)
                return false;
            if (Math.Abs((float)nudTakeProfit.Value - orderTemplate.OrderTemplate.settings.TakeProfit) >= MinimalRiskValue)
                return false;

            return true;
        }

        /// <summary>
        /// Reasons a risk lot calculation stopped; OK also stands for no recorded failure.
        /// </summary>
        private enum RiskCalculationResult
        {
            OK,
            StoplossWasNotSet,
            ZeroPrice,
            StoplossBetweenAskAndBid,
            ZeroEquity,
            ZeroPipValue,
            ZeroRiskValue,
        }

        /// <summary>
        /// Lot and take-profit changes only tell the base class the saved data changed; neither
        /// enters the risk lot calculation.
        /// </summary>
        private void nudLot_ValueChanged(object sender, EventArgs e)
        {
            OnShortcutDataChanged(this);
        }

        private void nudTakeProfit_ValueChanged(object sender, EventArgs e)
        {
            OnShortcutDataChanged(this);
        }

        /// <summary>
        /// Detaches the handlers registered on the localizer, the fetcher, the followed
        /// SymbolPrices and the tester worker, which would otherwise keep calling into this control
        /// after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Localizator.Instance.OnLanguageChanged -= OnLanguageChanged;
                MarketInfoFetcher.Instance.AccountEquityChanged -= Instance_AccountEquityChanged;
                if (symbolPrices != null)
                    symbolPrices.PriceWasChanged -= symbPrice_PriceWasChanged;
                if (Global.Instance.IsForexTesterVersion)
                    ForexTesterWorker.Instance.ActiveSymbolWasChanged -= ForexTester_ActiveSymbolWasChanged;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the designer controls; several mode-dependent controls overlap and are shown or
        /// hidden by the Show methods. The buttons start disabled, the name label hidden and the
        /// risk lot text "NA".
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WhiteValutePair));
            this.btnBuy = new Button();
            this.btnSell = new Button();
            this.lbValutePairName = new Label();
            this.nudLot = new NumericUpDown();
            this.lbBottomLine = new Label();
            this.SLTPContextMenu = new ContextMenuStrip(this.components);
            this.applyChangesToolStripMenuItem = new ToolStripMenuItem();
            this.cancelChangesToolStripMenuItem = new ToolStripMenuItem();
            this.nudStopLoss = new NumericUpDown();
            this.nudTakeProfit = new NumericUpDown();
            this.lbEntryPrice = new Label();
            this.lbBid = new LocalizableLabel();
            this.lbAsk = new LocalizableLabel();
            this.lbRiskMessage = new LocalizableLabel();
            this.lbRiskLot = new LocalizableLabel();
            this.tbRiskPercent = new TextBox();
            this.lbRiskPercent = new Label();
            this.lbRiskLotValue = new Label();
            this.tbpEntryPrice = new TextboxPrice();
            this.tbpTakeProfit = new TextboxPrice();
            this.tbpStopLoss = new TextboxPrice();
            this.lbSL = new LocalizableLabel();
            this.lbTP = new LocalizableLabel();
            this.lbLot = new LocalizableLabel();
            this.smallCloseButton1 = new SmallCloseButton();
            this.lbRiskValue = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudLot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStopLoss)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTakeProfit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallCloseButton1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnBuy
            // 
            this.btnBuy.BackColor = Color.FromArgb(47, 128, 237);
            this.btnBuy.Enabled = false;
            this.btnBuy.FlatAppearance.BorderSize = 0;
            this.btnBuy.FlatStyle = FlatStyle.Flat;
            this.btnBuy.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.btnBuy.ForeColor = Color.White;
            this.btnBuy.Location = new Point(7, 58);
            this.btnBuy.Margin = new Padding(0);
            this.btnBuy.Name = "btnBuy";
            this.btnBuy.Size = new Size(150, 28);
            this.btnBuy.TabIndex = 0;
            this.btnBuy.Text = "BUY";
            this.btnBuy.UseVisualStyleBackColor = false;
            this.btnBuy.Click += new EventHandler(this.Buy_Click);
            this.btnBuy.MouseHover += new EventHandler(this.btnBuy_MouseHover);
            // 
            // btnSell
            // 
            this.btnSell.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnSell.BackColor = Color.FromArgb(255, 72, 70);
            this.btnSell.Enabled = false;
            this.btnSell.FlatAppearance.BorderSize = 0;
            this.btnSell.FlatStyle = FlatStyle.Flat;
            this.btnSell.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.btnSell.ForeColor = Color.White;
            this.btnSell.Location = new Point(165, 58);
            this.btnSell.Margin = new Padding(0);
            this.btnSell.Name = "btnSell";
            this.btnSell.Size = new Size(150, 28);
            this.btnSell.TabIndex = 1;
            this.btnSell.Text = "SELL";
            this.btnSell.UseVisualStyleBackColor = false;
            this.btnSell.Click += new EventHandler(this.Sell_Click);
            this.btnSell.MouseHover += new EventHandler(this.btnSell_MouseHover);
            // 
            // lbValutePairName
            // 
            this.lbValutePairName.AutoSize = true;
            this.lbValutePairName.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.lbValutePairName.ForeColor = Color.FromArgb(51, 51, 51);
            this.lbValutePairName.Location = new Point(8, 4);
            this.lbValutePairName.Name = "lbMainValutePairName";
            this.lbValutePairName.Size = new Size(55, 15);
            this.lbValutePairName.TabIndex = 8;
            this.lbValutePairName.Text = "EURUSD";
            this.lbValutePairName.TextAlign = ContentAlignment.MiddleCenter;
            this.lbValutePairName.Visible = false;
            this.lbValutePairName.DoubleClick += new EventHandler(this.LbValutePairNameDoubleClick);
            // 
            // nudLot
            // 
            this.nudLot.DecimalPlaces = 2;
            this.nudLot.Enabled = false;
            this.nudLot.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.nudLot.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.nudLot.Location = new Point(37, 25);
            this.nudLot.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.nudLot.Name = "nudLot";
            this.nudLot.Size = new Size(48, 21);
            this.nudLot.TabIndex = 9;
            this.nudLot.Value = new decimal(new int[] { 11, 0, 0, 131072 });
            this.nudLot.ValueChanged += new EventHandler(this.nudLot_ValueChanged);
            this.nudLot.KeyPress += new KeyPressEventHandler(this.nudLot_KeyPress);
            // 
            // lbBottomLine
            // 
            this.lbBottomLine.BackColor = Color.FromArgb(242, 242, 242);
            this.lbBottomLine.Dock = DockStyle.Bottom;
            this.lbBottomLine.ForeColor = Color.FromArgb(242, 242, 242);
            this.lbBottomLine.Location = new Point(0, 93);
            this.lbBottomLine.Name = "lbBottomLine";
            this.lbBottomLine.Size = new Size(320, 1);
            this.lbBottomLine.TabIndex = 20;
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
            this.nudStopLoss.Location = new Point(188, 25);
            this.nudStopLoss.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.nudStopLoss.Name = "nudStopLoss";
            this.nudStopLoss.Size = new Size(49, 21);
            this.nudStopLoss.TabIndex = 25;
            this.nudStopLoss.TextAlign = HorizontalAlignment.Center;
            this.nudStopLoss.ValueChanged += new EventHandler(this.nudStopLoss_ValueChanged);
            // 
            // nudTakeProfit
            // 
            this.nudTakeProfit.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.nudTakeProfit.Location = new Point(266, 25);
            this.nudTakeProfit.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.nudTakeProfit.Name = "nudTakeProfit";
            this.nudTakeProfit.Size = new Size(49, 21);
            this.nudTakeProfit.TabIndex = 26;
            this.nudTakeProfit.TextAlign = HorizontalAlignment.Center;
            this.nudTakeProfit.ValueChanged += new EventHandler(this.nudTakeProfit_ValueChanged);
            // 
            // lbEntryPrice
            // 
            this.lbEntryPrice.BackColor = Color.FromArgb(47, 128, 237);
            this.lbEntryPrice.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.lbEntryPrice.ForeColor = Color.White;
            this.lbEntryPrice.Location = new Point(92, 34);
            this.lbEntryPrice.Name = "lbEntryPrice";
            this.lbEntryPrice.Size = new Size(65, 15);
            this.lbEntryPrice.TabIndex = 28;
            this.lbEntryPrice.Text = "-";
            this.lbEntryPrice.TextAlign = ContentAlignment.TopCenter;
            // 
            // lbBid
            // 
            this.lbBid.BackColor = Color.FromArgb(47, 128, 237);
            this.lbBid.BaseText = " Bid ";
            this.lbBid.DefaultValue = " Bid ";
            this.lbBid.Font = new Font("Segoe UI", 6.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.lbBid.ForeColor = Color.White;
            this.lbBid.LocalizeID = 98;
            this.lbBid.Location = new Point(122, 21);
            this.lbBid.Margin = new Padding(0);
            this.lbBid.Name = "lbBid";
            this.lbBid.Size = new Size(35, 17);
            this.lbBid.TabIndex = 29;
            this.lbBid.TextAlign = ContentAlignment.TopCenter;
            this.lbBid.Click += new EventHandler(this.lbBid_Click);
            // 
            // lbAsk
            // 
            this.lbAsk.BackColor = Color.FromArgb(51, 51, 51);
            this.lbAsk.BaseText = "Ask";
            this.lbAsk.DefaultValue = "Ask";
            this.lbAsk.Font = new Font("Segoe UI", 6.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.lbAsk.ForeColor = Color.White;
            this.lbAsk.LocalizeID = 97;
            this.lbAsk.Location = new Point(92, 21);
            this.lbAsk.Margin = new Padding(0);
            this.lbAsk.Name = "lbAsk";
            this.lbAsk.Size = new Size(30, 17);
            this.lbAsk.TabIndex = 30;
            this.lbAsk.TextAlign = ContentAlignment.TopCenter;
            this.lbAsk.Click += new EventHandler(this.lbAsk_Click);
            // 
            // lbRiskMessage
            // 
            this.lbRiskMessage.AutoSize = true;
            this.lbRiskMessage.BackColor = Color.Transparent;
            this.lbRiskMessage.BaseText = "Risk:";
            this.lbRiskMessage.DefaultValue = "Risk:";
            this.lbRiskMessage.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lbRiskMessage.ForeColor = Color.Black;
            this.lbRiskMessage.LocalizeID = 79;
            this.lbRiskMessage.Location = new Point(8, 23);
            this.lbRiskMessage.Margin = new Padding(0);
            this.lbRiskMessage.Name = "lbRiskMessage";
            this.lbRiskMessage.Size = new Size(31, 13);
            this.lbRiskMessage.TabIndex = 32;
            this.lbRiskMessage.TextAlign = ContentAlignment.MiddleLeft;
            this.lbRiskMessage.Visible = false;
            this.lbRiskMessage.MouseDoubleClick += new MouseEventHandler(this.lbRiskMessage_MouseDoubleClick);
            this.lbRiskMessage.MouseEnter += new EventHandler(this.lbRiskPercent_MouseEnter);
            // 
            // lbRiskLot
            // 
            this.lbRiskLot.AutoSize = true;
            this.lbRiskLot.BackColor = Color.Transparent;
            this.lbRiskLot.BaseText = "Lot:";
            this.lbRiskLot.DefaultValue = "Lot:";
            this.lbRiskLot.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lbRiskLot.ForeColor = Color.Black;
            this.lbRiskLot.LocalizeID = 141;
            this.lbRiskLot.Location = new Point(8, 36);
            this.lbRiskLot.Margin = new Padding(0);
            this.lbRiskLot.Name = "lbRiskLot";
            this.lbRiskLot.Size = new Size(26, 13);
            this.lbRiskLot.TabIndex = 33;
            this.lbRiskLot.TextAlign = ContentAlignment.BottomCenter;
            this.lbRiskLot.Visible = false;
            this.lbRiskLot.MouseDoubleClick += new MouseEventHandler(this.lbRiskMessage_MouseDoubleClick);
            this.lbRiskLot.MouseEnter += new EventHandler(this.lbRiskPercent_MouseEnter);
            // 
            // tbRiskPercent
            // 
            this.tbRiskPercent.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tbRiskPercent.Location = new Point(39, 25);
            this.tbRiskPercent.Name = "tbRiskPercent";
            this.tbRiskPercent.Size = new Size(35, 21);
            this.tbRiskPercent.TabIndex = 34;
            this.tbRiskPercent.Visible = false;
            this.tbRiskPercent.Enter += new EventHandler(this.tbRiskPercent_Enter);
            this.tbRiskPercent.KeyPress += new KeyPressEventHandler(this.tbRiskPercent_KeyPress);
            this.tbRiskPercent.Leave += new EventHandler(this.tbRiskPercent_Leave);
            this.tbRiskPercent.MouseLeave += new EventHandler(this.tbRiskPercent_MouseLeave_1);
            // 
            // lbRiskPercent
            // 
            this.lbRiskPercent.AutoSize = true;
            this.lbRiskPercent.Location = new Point(74, 29);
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
            this.lbRiskLotValue.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lbRiskLotValue.Location = new Point(49, 34);
            this.lbRiskLotValue.Margin = new Padding(0);
            this.lbRiskLotValue.Name = "lbRiskLotValue";
            this.lbRiskLotValue.Size = new Size(22, 13);
            this.lbRiskLotValue.TabIndex = 36;
            this.lbRiskLotValue.Text = "NA";
            this.lbRiskLotValue.Visible = false;
            this.lbRiskLotValue.TextChanged += new EventHandler(this.lbRiskLotValue_TextChanged);
            this.lbRiskLotValue.MouseDoubleClick += new MouseEventHandler(this.lbRiskMessage_MouseDoubleClick);
            // 
            // tbpEntryPrice
            // 
            this.tbpEntryPrice.CurrentPrice = 0D;
            this.tbpEntryPrice.Location = new Point(96, 25);
            this.tbpEntryPrice.Name = "tbpEntryPrice";
            this.tbpEntryPrice.Size = new Size(55, 20);
            this.tbpEntryPrice.TabIndex = 31;
            this.tbpEntryPrice.Type = PipetkaType.EntryPrice;
            // 
            // tbpTakeProfit
            // 
            this.tbpTakeProfit.CurrentPrice = 0D;
            this.tbpTakeProfit.Location = new Point(267, 26);
            this.tbpTakeProfit.Name = "tbpTakeProfit";
            this.tbpTakeProfit.Size = new Size(47, 20);
            this.tbpTakeProfit.TabIndex = 24;
            this.tbpTakeProfit.Type = PipetkaType.TakeProfit;
            this.tbpTakeProfit.PriceChanged += new TextboxPrice.PriceChangedDelegate(this.tbpTakeProfit_PriceChanged);
            // 
            // tbpStopLoss
            // 
            this.tbpStopLoss.CurrentPrice = 0D;
            this.tbpStopLoss.Location = new Point(188, 26);
            this.tbpStopLoss.Name = "tbpStopLoss";
            this.tbpStopLoss.Size = new Size(47, 20);
            this.tbpStopLoss.TabIndex = 23;
            this.tbpStopLoss.Type = PipetkaType.StopLoss;
            this.tbpStopLoss.PriceChanged += new TextboxPrice.PriceChangedDelegate(this.tbpStopLoss_PriceChanged);
            // 
            // lbSL
            // 
            this.lbSL.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right)));
            this.lbSL.BaseText = "SL:";
            this.lbSL.DefaultValue = "SL:";
            this.lbSL.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lbSL.LocalizeID = 139;
            this.lbSL.Location = new Point(157, 27);
            this.lbSL.Margin = new Padding(3, 0, 50, 0);
            this.lbSL.Name = "lbMainSL";
            this.lbSL.Size = new Size(34, 17);
            this.lbSL.TabIndex = 37;
            this.lbSL.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lbTP
            // 
            this.lbTP.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right)));
            this.lbTP.BaseText = "TP:";
            this.lbTP.DefaultValue = "TP:";
            this.lbTP.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lbTP.LocalizeID = 140;
            this.lbTP.Location = new Point(237, 26);
            this.lbTP.Margin = new Padding(0);
            this.lbTP.Name = "lbMainTP";
            this.lbTP.Size = new Size(32, 19);
            this.lbTP.TabIndex = 38;
            this.lbTP.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lbLot
            // 
            this.lbLot.AutoSize = true;
            this.lbLot.BaseText = "Lot:";
            this.lbLot.DefaultValue = "Lot:";
            this.lbLot.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbLot.LocalizeID = 141;
            this.lbLot.Location = new Point(8, 27);
            this.lbLot.Margin = new Padding(3, 0, 50, 0);
            this.lbLot.Name = "lbMainLot";
            this.lbLot.Size = new Size(29, 17);
            this.lbLot.TabIndex = 39;
            // 
            // smallCloseButton1
            // 
            this.smallCloseButton1.Image = ((Image)(resources.GetObject("smallCloseButton1.Image")));
            this.smallCloseButton1.Location = new Point(304, 4);
            this.smallCloseButton1.MaximumSize = new Size(12, 12);
            this.smallCloseButton1.MinimumSize = new Size(12, 12);
            this.smallCloseButton1.Name = "smallCloseButton1";
            this.smallCloseButton1.Size = new Size(12, 12);
            this.smallCloseButton1.TabIndex = 40;
            this.smallCloseButton1.TabStop = false;
            this.smallCloseButton1.Click += new EventHandler(this.DelPairs_Click_1);
            // 
            // lbRiskValue
            // 
            this.lbRiskValue.AutoSize = true;
            this.lbRiskValue.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lbRiskValue.Location = new Point(49, 23);
            this.lbRiskValue.Margin = new Padding(0);
            this.lbRiskValue.Name = "lbRiskValue";
            this.lbRiskValue.Size = new Size(22, 13);
            this.lbRiskValue.TabIndex = 41;
            this.lbRiskValue.Text = "NA";
            this.lbRiskValue.Visible = false;
            // 
            // WhiteValutePair
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.tbpEntryPrice);
            this.Controls.Add(this.lbEntryPrice);
            this.Controls.Add(this.lbRiskValue);
            this.Controls.Add(this.smallCloseButton1);
            this.Controls.Add(this.nudTakeProfit);
            this.Controls.Add(this.tbpTakeProfit);
            this.Controls.Add(this.lbTP);
            this.Controls.Add(this.nudStopLoss);
            this.Controls.Add(this.tbpStopLoss);
            this.Controls.Add(this.lbSL);
            this.Controls.Add(this.lbRiskLotValue);
            this.Controls.Add(this.lbRiskPercent);
            this.Controls.Add(this.tbRiskPercent);
            this.Controls.Add(this.lbRiskLot);
            this.Controls.Add(this.lbRiskMessage);
            this.Controls.Add(this.lbAsk);
            this.Controls.Add(this.lbBid);
            this.Controls.Add(this.nudLot);
            this.Controls.Add(this.btnBuy);
            this.Controls.Add(this.btnSell);
            this.Controls.Add(this.lbValutePairName);
            this.Controls.Add(this.lbBottomLine);
            this.Controls.Add(this.lbLot);
            this.Name = "WhiteValutePair";
            this.Size = new Size(320, 94);
            this.Load += new EventHandler(this.ValutePairs_Load);
            this.MouseLeave += new EventHandler(this.ValutePairs_MouseLeave);
            ((System.ComponentModel.ISupportInitialize)(this.nudLot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStopLoss)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTakeProfit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallCloseButton1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
