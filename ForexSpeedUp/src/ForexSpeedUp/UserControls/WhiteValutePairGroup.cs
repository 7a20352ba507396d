/*
 * Shows a group of orders as one shortcut that can open every order in the group at once or edit
 * the group. Its state is the group name in the label, the list of per-symbol order settings, and
 * the list of MetaTrader folders. The data constructor, SetValutePairData and the edit dialog's
 * callback all set these three, and GetValutePairData reads them back. Clicking Open turns each
 * part into an Order priced from the current ask or bid and hands it to OrdersExecuter for every
 * configured folder that still exists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ForexSpeedUp.FTWorkers;
using ForexSpeedUp.FTWorkers.FTOrderClasses;
using ForexTesterSoftware.Lib;
using ForexTesterSoftware.Lib.Localizator;
using static ForexTesterSoftware.Lib.Utils;
using OrdersEngine;
using ForexSpeedUp.Forms;
using ForexSpeedUp.Interfaces;
using GroupOfOrders = ForexSpeedUp.Forms.GroupOfOrders;

namespace ForexSpeedUp.UserControls
{
    public partial class WhiteValutePairGroup : ValutePairShortcut
    {
        private readonly List<IPipetEditor> _pipetEditors = new List<IPipetEditor>();

        private bool _useRiskControls;
        private bool _useRealLotValue;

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

        /// <summary>
        /// Background of the Open button, applied by SetButtonsTextAndColor and EnableBuyButton.
        /// </summary>
        private Color _defaultBuyButtonColor = Color.FromArgb(47, 128, 237);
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
        /// MetaTrader folders that the group's orders go to. Buy_Click and NewOrder read its Count,
        /// so it must be assigned, by the data constructor, SetValutePairData or the edit callback,
        /// before Open is clicked.
        /// </summary>
        private List<string> mtFolders;

        private ToolTip lotTooltip = new ToolTip();
        private bool _waitForRiskTooltip = false;

        /// <summary>
        /// One entry per order in the group; Buy_Click creates one Order per entry, in list order.
        /// </summary>
        private List<ValutePairData> vpValutePairDatas = new List<ValutePairData>();

        /// <summary>
        /// Sends one Order to several MT4 folders in a single call from NewOrder.
        /// </summary>
        readonly OrdersEngine.OrdersExecuter orderExecuter = new OrdersExecuter();

        /// <summary>
        /// Without data, ChangeValutePairs(false) hides the name label and the Open button, and no
        /// parts or folders are assigned.
        /// </summary>
        public WhiteValutePairGroup()
        {
            InitializeComponent();
            ShowCorrectControls();
            ChangeValutePairs(false);
        }

        //konstruktor s identifikaciu group
        public WhiteValutePairGroup(ValutePairData valutePairData)
        {
            InitializeComponent();

            // Requests prices for every single-symbol part before the UI is filled, walking into
            // nested groups.
            SetCheckingSymbolInformation(valutePairData);

            // Tooltips and button captions are set again whenever the UI language changes, until
            // the control is disposed.
            Action languageChanged = () =>
            {
                ShowCorrectControls();
                SetDeleteShortcutTooltip();
            };
            Localizator.Instance.OnLanguageChanged += languageChanged;
            // Unsubscribing on Disposed keeps the singleton Localizator from holding and calling
            // into a disposed control.
            Disposed += (sender, e) => Localizator.Instance.OnLanguageChanged -= languageChanged;
            ShowCorrectControls();

            lbValutePairGroupName.Text = valutePairData.ValutePairName;
            // The list is shared by reference with the caller's ValutePairData, so later changes
            // to either are seen by both.
            vpValutePairDatas = valutePairData.GroupParts;
            mtFolders = valutePairData.MtFolders;

            btnOpenGroup.ForeColor = _defaultMarketButtonForeColor;
        }

        /// <summary>
        /// Recurses through GroupParts for group entries to any depth and calls GetSymbolPrices
        /// only for leaf symbols. In the ForexTester version, symbols that ForexTesterWorker
        /// reports as current or active are skipped.
        /// </summary>
        private void SetCheckingSymbolInformation(ValutePairData valutePairData)
        {
            if (valutePairData.isGroupOrders)
            {
                foreach (var part in valutePairData.GroupParts)
                {
                    SetCheckingSymbolInformation(part);
                }
            }
            else
            {
                if (Global.Instance.IsForexTesterVersion && ForexTesterWorker.Instance.IsSymbolCurrentOrActive(valutePairData.ValutePairName))
                    return;
                MarketInfoFetcher.Instance.GetSymbolPrices(valutePairData.ValutePairName);
            }
        }

        public override int GetHeight()
        {
            return Height;
        }

        private void ShowCorrectControls()
        {
            SetButtonsTextAndColor();
            SetToolTipForActionButtons();
        }

        private void SetToolTipForActionButtons()
        {
            SetToolTipForOpenButton();
            SetToolTipForEditButton();
        }

        private void SetToolTipForEditButton()
        {
            var text = Localizator.Instance.GetPhrase(GroupShortcutPhrases.ClickToChangeSettingsOfGroupOfOrders, 
                "Click to change settings of group of orders");
            AllTooltip.Instance.SetToolTip(btnEditGroup, text);
        }

        private void SetToolTipForOpenButton()
        {
            var text = Localizator.Instance.GetPhrase(GroupShortcutPhrases.ClickToOpenGroupOfOrders, 
                "Click to open group of orders");
            AllTooltip.Instance.SetToolTip(btnOpenGroup, text);
        }

        /// <summary>
        /// Resets only the Open button: caption OPEN, the buy blue background and white text. It
        /// runs on construction, on Load, on each language change and in SetValutePairData.
        /// </summary>
        private void SetButtonsTextAndColor()
        {
            var text = "OPEN";
            var editText = "EDIT";

            Color buyButtonColor = _defaultBuyButtonColor;
            Color sellButtonColor = _defaultSellButtonColor;
            Color foreColor = _defaultMarketButtonForeColor;

            btnOpenGroup.Text = text;
            btnOpenGroup.BackColor = buyButtonColor;
            btnOpenGroup.ForeColor = foreColor;
        }

        /// <summary>
        /// Re-applies the delete, open and edit tooltips and the Open button style when the control
        /// loads.
        /// </summary>
        private void ValutePairs_Load(object sender, EventArgs e)
        {
            SetDeleteShortcutTooltip();
            SetToolTipForActionButtons();
            ShowCorrectControls();
        }

        private void SetDeleteShortcutTooltip()
        {

            var text = Localizator.Instance.GetPhrase(GroupShortcutPhrases.ClickToDeleteGroupShortcut,
                "Click to delete group shortcut");
            AllTooltip.Instance.TT.SetToolTip(smallCloseButton1, text);
        }

        /// <summary>
        /// The edit flag sets the visibility of both the name label and the Open button, and the
        /// Open button is always re-enabled with its default colours first.
        /// </summary>
        private void ChangeValutePairs(bool edit)
        {
            lbValutePairGroupName.Visible = edit;
            CheckButtonsBuySellEnabling();

            //Nut Otvorit bude viditelne pri editacii
            btnOpenGroup.Visible = edit;
        }

        /// <summary>
        /// Maps each OrderType one-to-one onto OpType; a value outside the listed cases throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private OpType GetOpType(OrderType orderType)
        {
            switch (orderType)
            {
                case OrderType.Buy:
                    return OpType.Buy;
                case OrderType.Sell:
                    return OpType.Sell;
                case OrderType.BuyLimit:
                    return OpType.BuyLimit;
                case OrderType.BuyStop:
                    return OpType.BuyStop;
                case OrderType.SellLimit:
                    return OpType.SellLimit;
                case OrderType.SellStop:
                    return OpType.SellStop;
                case OrderType.Unknown:
                    return OpType.Unknown;
                default:
                    throw new ArgumentOutOfRangeException("orderType", orderType, null);
            }
        }

        /// <summary>
        /// Builds one order from a part's pip settings. The base price is the ask for long types
        /// and the bid otherwise, and SL and TP are measured from that base. For pending types, the
        /// entry, SL and TP are then all shifted by the same offset, so the SL and TP distances
        /// stay the same. Example: a BuyLimit with ask 1.10000, point 0.00001, StopLossPips 200 and
        /// PriceOffsetPips 50 gets SL 1.09800 first, then an offset of -0.00050, ending at price
        /// 1.09950 and SL 1.09750.
        /// </summary>
        private void NewOrder(ValutePairData orderData)
        {            
            if (Validator.Instance.ValidateMtFolder())
            {
                var op = GetOpType(orderData.OrderType);

                var price = 0.00001;
                var symbolPrices = MarketInfoFetcher.Instance.GetSymbolPrices(orderData.ValutePairName);
                var ask = symbolPrices.Ask;
                var bid = symbolPrices.Bid;
                var point = symbolPrices.Point;

                price = OpTypeHelper.IsLong(op) ? ask : bid;

                var priceOffset = 0.0;
                // BuyLimit and SellStop entries are placed below the current price and BuyStop and
                // SellLimit entries above it; market types keep an offset of zero.
                if (!OpTypeHelper.IsMarketOrderType(op))
                {
                    if (op == OpType.BuyLimit || op == OpType.SellStop)
                    {
                        priceOffset = -orderData.PriceOffsetPips * point;
                    }

                    if (op == OpType.BuyStop || op == OpType.SellLimit)
                    {
                        priceOffset = orderData.PriceOffsetPips * point;
                    }
                }

                var stopLoss = 0.0d;
                var takeProfit = 0.0d;

                // Zero or negative pip values leave SL or TP at 0.0, and the later offset step
                // skips them too.
                if (orderData.StopLossPips > 0)
                {
                    stopLoss = OpTypeHelper.IsLong(op) ? price - orderData.StopLossPips * point : price + orderData.StopLossPips * point;
                }
                if (orderData.TakeProfitPips > 0)
                {
                    takeProfit = OpTypeHelper.IsLong(op) ? price + orderData.TakeProfitPips * point : price - orderData.TakeProfitPips * point;
                }

                //position of sl and tp aren't changed with price offset (pips)
                price += priceOffset;
                if (orderData.StopLossPips > 0) stopLoss += priceOffset;
                if (orderData.TakeProfitPips > 0) takeProfit += priceOffset;

                var order = new Order(op, orderData.ValutePairName, price, (double)orderData.Lot, stopLoss, takeProfit);
                // With no folders, no order is executed and no message is shown. The filter
                // overwrites the field, so a folder missing from Config stays removed for later
                // clicks and for GetValutePairData.
                if (mtFolders.Count > 0)
                {
                    //use onlly exesting folders
                    mtFolders = mtFolders.Where(folder => Config.Instance.MtFolders.Contains(folder)).ToList();
                    orderExecuter.ExecuteOrderInFewMt4Folders(order, mtFolders);
                }
            }
            else
            {
                // Shown for each part when ValidateMtFolder fails, so a group of N parts can show
                // it N times.
                UserMessages.Instance.ShowMessage($"Could not find destination folder. Please specify MetaTrader 4 folder in Settings form.");
            }
        }

        /// <summary>
        /// Requires at least one folder and then places the parts one after another. In the
        /// ForexTester version, PokeStrategyDLL is called once after all parts, not after each one.
        /// </summary>
        private void Buy_Click(object sender, EventArgs e)
        {
            if (mtFolders.Count == 0)
            {
                MessageBox.Show("Please select any MT4 in group settings for opening this group of orders");
            }
            else
            {
                if (vpValutePairDatas != null)
                {
                    foreach (var item in vpValutePairDatas)
                    {
                        NewOrder(item);
                    }
                }

                if (Global.Instance.IsForexTesterVersion)
                    ForexTesterWorker.Instance.PokeStrategyDLL();
            }
        }

        /// <summary>
        /// Returns the current label text, parts and folders as a group entry, with the same list
        /// references. SetValutePairData accepts this shape back.
        /// </summary>
        protected internal override ValutePairData GetValutePairData()
        {
            return new ValutePairData
            {
                isGroupOrders = true,
                ValutePairName = lbValutePairGroupName.Text,
                GroupParts = vpValutePairDatas,
                MtFolders = mtFolders
            };
        }
        /// <summary>
        /// Does the same assignments as the data constructor, without the price prefetch or the
        /// language subscription.
        /// </summary>
        protected internal override void SetValutePairData(ValutePairData valutePairData)
        {
            ShowCorrectControls();
            btnOpenGroup.ForeColor = _defaultMarketButtonForeColor;
            lbValutePairGroupName.Text = valutePairData.ValutePairName;

            vpValutePairDatas = valutePairData.GroupParts;
            mtFolders = valutePairData.MtFolders;
        }
        private void CheckButtonsBuySellEnabling()
        {
            EnableBuyButton();
        }
        private void EnableBuyButton()
        {
            btnOpenGroup.Enabled = true;
            btnOpenGroup.BackColor = _defaultBuyButtonColor;
            btnOpenGroup.ForeColor = _defaultMarketButtonForeColor;
        }
        private void DisableBuyButton()
        {
            btnOpenGroup.Enabled = false;
            btnOpenGroup.BackColor = Color.LightGray;
        }

        /// <summary>
        /// Clears all tooltip assignments on lotTooltip and sets it up as an always-shown info
        /// balloon with a 250 ms initial delay. It assigns no text to any control.
        /// </summary>
        public void ShowRiskTooltip()
        {
            lotTooltip.RemoveAll();
            lotTooltip.InitialDelay = 250;
            lotTooltip.ToolTipIcon = ToolTipIcon.Info;
            lotTooltip.ToolTipTitle = @"Enter risk percentage of equity";
            lotTooltip.IsBalloon = true;
            lotTooltip.ReshowDelay = 10000;
            lotTooltip.ShowAlways = true;
            lotTooltip.Active = true;
        }

        /// <summary>
        /// Forwards the close button click to the inherited DelPairs_Click.
        /// </summary>
        private void DelPairs_Click_1(object sender, EventArgs e)
        {
            DelPairs_Click(sender, e);
        }

        /// <summary>
        /// Passes the current name, parts and folders to the dialog by reference. The dialog type
        /// depends on IsMultipleMtVersion. Accepted changes come back only through
        /// GroupSettingAreFilled, and each dialog is disposed once ShowDialog returns.
        /// </summary>
        private void btnEditGroup_Click(object sender, EventArgs e)
        {
            var groupOfOrders = new GroupOfOrders
            {
                Name = lbValutePairGroupName.Text,
                OrderValutePairDatas = vpValutePairDatas,
                MtFolders = mtFolders
            };

            if (Global.Instance.IsMultipleMtVersion)
            {
                using (var frm = new WhiteNewOrderShortcutForm_MultipleMt(groupOfOrders))
                {
                    frm.GroupSettingAreFilled += GroupForm_GroupWasChanged;
                    frm.ShowDialog();
                }
            }
            else
            {
                using (var frm = new WhiteNewOrderShortcutForm(groupOfOrders))
                {
                    frm.GroupSettingAreFilled += GroupForm_GroupWasChanged;
                    frm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Replaces all three pieces of state with the dialog's values, then raises
        /// OnShortcutDataChanged so the owner sees the new data.
        /// </summary>
        private void GroupForm_GroupWasChanged(GroupOfOrders groupoforders)
        {
         lbValutePairGroupName.Text = groupoforders.Name;
         vpValutePairDatas = groupoforders.OrderValutePairDatas;
         mtFolders = groupoforders.MtFolders;
         OnShortcutDataChanged(this);
        }

        /// <summary>
        /// Matches only a group template whose list name equals the label text and whose order
        /// count equals the number of parts; the orders themselves are not compared.
        /// </summary>
        public override bool IsSimilarWithOrderTemplate(IFtOrderTemplate orderTemplate)
        {
            if (orderTemplate == null || !orderTemplate.IsGroupOfOrders)
                return false;
            if (orderTemplate.GroupOfOrdersTemplate.Info.ListName != lbValutePairGroupName.Text)
                return false;
            if (!(orderTemplate.GroupOfOrdersTemplate.Orders.Count == vpValutePairDatas.Count))
                return false;              
            return true;
        }
    }
}
