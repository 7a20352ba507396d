/*
 * A WinForms row control for a named group of order templates: the OPEN button places each
 * template in the group, Edit lets the user rename the group and change its list, and X removes
 * the shortcut. The group name lives in the label text and the templates in vpValutePairDatas; the
 * data constructor, SetValutePairData and the edit dialog callback fill these, and
 * GetValutePairData packs them back with isGroupOrders set. Buy_Click runs the installer and
 * checks the demo limit, then passes each template to NewOrder. NewOrder turns the template into
 * an Order with a pending offset and relative SL/TP and sends it to MetaTrader 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ForexSpeedUp.Interfaces;
using ForexSpeedUp.Properties;
using OrdersEngine;
using ForexTesterSoftware.Lib;
using ForexTesterSoftware.Lib.Forms;

namespace ForexSpeedUp.UserControls
{
    public class ValutePairGroup : ValutePairShortcut
    {
        private bool _useRiskControls;
        private bool _useRealLotValue;
        private List<IPipetEditor> _pipetEditors = new List<IPipetEditor>();
        private bool _isMarket = false;
        private bool _isPending = false;
        private bool _isLimitOrder = false;
        private bool _isStopOrder = false;
        private bool _usePips = false;
        private bool _useExactPrice = false;
        private bool _showAsk = false;
        private bool _showBid = true;
        private Button btnOpenGroup;
        private Button btnEditGroup;
        private Label lbValutePairGroupName;
        private Button DelPairs;
        private Label label3;
        private ContextMenuStrip SLTPContextMenu;
        private ToolStripMenuItem applyChangesToolStripMenuItem;
        private ToolStripMenuItem cancelChangesToolStripMenuItem;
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
        private ToolTip lotTooltip = new ToolTip();
        private bool _waitForRiskTooltip = false;
        /// <summary>
        /// Order templates of the group; NewOrder reads them one by one, and the same list
        /// reference is handed to the edit form and returned by GetValutePairData.
        /// </summary>
        private List<ValutePairData> vpValutePairDatas = new List<ValutePairData>();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Calls ChangeValutePairs(false), which hides both the name label and the OPEN button; the
        /// data constructor below never calls it, so there both stay visible as the designer
        /// creates them.
        /// </summary>
        public ValutePairGroup()
        {
            InitializeComponent();
            ShowCorrectControls();
            ChangeValutePairs(false);
        }

        public ValutePairGroup(ValutePairData valutePairData)
        {
            InitializeComponent();
            MarketInfoFetcher.Instance.GetSymbolPrices(valutePairData.ValutePairName);
            ShowCorrectControls();
            lbValutePairGroupName.Text = valutePairData.ValutePairName;
            vpValutePairDatas = valutePairData.GroupParts;
            btnOpenGroup.ForeColor = _defaultMarketButtonForeColor;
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
            AllTooltip.Instance.TT.SetToolTip(btnEditGroup, "Click to change settings of group of orders");
        }

        private void SetToolTipForOpenButton()
        {
            AllTooltip.Instance.TT.SetToolTip(btnOpenGroup, "Click to open group of orders");
        }
        /// <summary>
        /// Styles only the OPEN button, with the buy colour and white text; the Edit button keeps
        /// its designer colours.
        /// </summary>
        private void SetButtonsTextAndColor()
        {
            string textBuy = "OPEN";
            string textSell = "EDIT";
            Color colorBuy = _defaultBuyButtonColor;
            Color colorSell = _defaultSellButtonColor;
            Color foreColor = _defaultMarketButtonForeColor;
            btnOpenGroup.Text = textBuy;
            btnOpenGroup.BackColor = colorBuy;
            btnOpenGroup.ForeColor = foreColor;
        }
        private void ValutePairs_Load(object sender, EventArgs e)
        {
            AllTooltip.Instance.TT.SetToolTip(DelPairs, "Click to delete group shortcut");
            SetToolTipForActionButtons();
            ShowCorrectControls();
        }

        /// <summary>
        /// The edit flag sets whether the name label and OPEN button are visible, while
        /// CheckButtonsBuySellEnabling re-enables OPEN whatever the flag is.
        /// </summary>
        private void ChangeValutePairs(bool edit)
        {
            lbValutePairGroupName.Visible = edit;
            CheckButtonsBuySellEnabling();
            btnOpenGroup.Visible = edit;
        }

        /// <summary>
        /// Maps each OrderType member to the OpType of the same meaning, with Unknown going to
        /// UNKN; any other value throws ArgumentOutOfRangeException.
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
                    return OpType.UNKN;
                default:
                    throw new ArgumentOutOfRangeException("orderType", orderType, null);
            }
        }
       

        /// <summary>
        /// Does nothing but show a message when the MetaTrader 4 folder check fails; Buy_Click
        /// calls it once per template, so that message can appear once per template.
        /// </summary>
        private void NewOrder(ValutePairData orderData)
        {
            if (Validator.Instance.ValidateMtFolder())
            {
                var opType = GetOpType(orderData.OrderType);

                double price = 0.00001;
                double ask = MarketInfoFetcher.Instance.GetSymbolPrices(orderData.ValutePairName).Ask;
                double bid = MarketInfoFetcher.Instance.GetSymbolPrices(orderData.ValutePairName).Bid;
                // Long types are priced at the ask and all others at the bid, before any pending
                // offset.
                price = opType.IsLong() ? ask : bid;
                double pendingOffset = 0;
                if (!opType.IsMarketOrderType())
                {
                    // BuyLimit and SellStop shift the entry by negative pips, putting it below the
                    // current price. BuyStop and SellLimit shift it by positive pips, putting it
                    // above. Market types keep an offset of 0.
                    if (opType == OpType.BuyLimit || opType == OpType.SellStop)
                    {
                        pendingOffset = Utils.ConvertPipsToPriceDiff(-orderData.PriceOffsetPips, orderData.ValutePairName);
                    }
                    if (opType == OpType.BuyStop || opType == OpType.SellLimit)
                    {
                        pendingOffset = Utils.ConvertPipsToPriceDiff(orderData.PriceOffsetPips, orderData.ValutePairName);
                    }
                }

                double sl = 0;
                double tp = 0;
                // SL and TP are computed from the unshifted market price; with zero or negative
                // pips they stay 0 and are not shifted below.
                if (orderData.StopLossPips > 0)
                {
                    sl = Utils.CalculateRelativeSL(opType, orderData.ValutePairName, price, orderData.StopLossPips);
                }
                if (orderData.TakeProfitPips > 0)
                {
                    tp = Utils.CalculateRelativeTP(opType, orderData.ValutePairName, price, orderData.TakeProfitPips);
                }

                // The entry, SL and TP all move by the same offset, so their pip distances from
                // the entry stay as set. Example: ask 1.1000, offset 0.0020 and a computed SL of
                // 1.0950 give entry 1.1020 and SL 1.0970.
                price += pendingOffset;
                if (orderData.StopLossPips > 0) sl += pendingOffset;
                if (orderData.TakeProfitPips > 0) tp += pendingOffset;

                // The lot is cast to double, and the order always goes to
                // TradingPlatform.MetaTrader4 here.
                var toSend = new Order(opType, orderData.ValutePairName, price, (double)orderData.Lot, sl, tp);
                var executer = new OrdersExecuter();
                executer.ExecuteOrder(toSend, TradingPlatform.MetaTrader4);
            }
            else
            {
                UserMessages.Instance.ShowMessage("Could not find destination folder. Please specify MetaTrader 4 folder in Settings form.");
            }
        }
        /// <summary>
        /// Installs into Forex Tester or MT4 first. An unregistered copy then refuses the whole
        /// group if the currently open orders plus the group size exceed 2. Example: 1 open plus 2
        /// templates gives 3, so the dialog shows and nothing is sent, while 0 plus 2 is allowed.
        /// </summary>
        private void Buy_Click(object sender, EventArgs e)
        {
            if (Global.Instance.IsForexTesterVersion) ForexSpeedUp.Installation.Installer.Instance.InstallInForexTester(false);
            else ForexSpeedUp.Installation.Installer.Instance.InstallInMt4();
            if (!Global.Instance.Registered)
            {
                var openedOrdersCount = OrdersManager.Instance.LastOrdersCount();
                var expectedOpenedOrdersCount = openedOrdersCount + vpValutePairDatas.Count;
                if (expectedOpenedOrdersCount > 2)
                {
                    const string message = "You can't open this group of orders, because the expected number of orders exceeds the demo limit. Please buy the full version to remove the limitation.";
                    const string caption = "Demo limitation";
                    new MagicMB(message, caption, MessageType.hasntGotOptions).ShowDialog();
                    return;
                }
            }
            if (vpValutePairDatas != null)
                foreach (var orderData in vpValutePairDatas)
                {
                    NewOrder(orderData);
                }
            // The strategy DLL is poked once, after all templates have been sent, and only in the
            // Forex Tester version.
            if (Global.Instance.IsForexTesterVersion) ForexTesterWorker.Instance.PokeStrategyDLL();


        }
        /// <summary>
        /// SetValutePairData reverses this: the label text becomes the name and the template list
        /// becomes GroupParts.
        /// </summary>
        protected override internal ValutePairData GetValutePairData()
        {
            return new ValutePairData()
            {
                isGroupOrders = true,
                ValutePairName = lbValutePairGroupName.Text,
                GroupParts = vpValutePairDatas
            };
        }
        /// <summary>
        /// Restores the OPEN button styling before loading the name and the template list.
        /// </summary>
        protected override internal void SetValutePairData(ValutePairData valutePairData)
        {
            ShowCorrectControls();
            btnOpenGroup.ForeColor = _defaultMarketButtonForeColor;
            lbValutePairGroupName.Text = valutePairData.ValutePairName;
            vpValutePairDatas = valutePairData.GroupParts;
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
        /// Clears any texts already set on lotTooltip and configures it as an always-shown info
        /// balloon with a 250 ms initial delay; no control text is assigned here.
        /// </summary>
        public void ShowRiskTooltip()
        {
            lotTooltip.RemoveAll();
            lotTooltip.InitialDelay = 250;
            lotTooltip.ToolTipIcon = ToolTipIcon.Info;
            lotTooltip.ToolTipTitle = "Enter risk percentage of equity";
            lotTooltip.IsBalloon = true;
            lotTooltip.ReshowDelay = 10000;
            lotTooltip.ShowAlways = true;
            lotTooltip.Active = true;
        }


        /// <summary>
        /// Forwards the click, with the same sender and arguments, to DelPairs_Click, which
        /// performs the deletion.
        /// </summary>
        private void DelPairs_Click_1(object sender, EventArgs e)
        {
            DelPairs_Click(sender, e);
        }

        /// <summary>
        /// The dialog gets the current name and list. The change handler is subscribed before
        /// ShowDialog so that it can fire while the modal dialog is open, and the using block
        /// disposes the form afterwards.
        /// </summary>
        private void btnEditGroup_Click(object sender, EventArgs e)
        {
            Forms.GroupOfOrders groupOfOrders = new Forms.GroupOfOrders()
            {
                Name = lbValutePairGroupName.Text,
                OrderValutePairDatas = vpValutePairDatas
            };
            using (var form = new Forms.GroupOrdersForm(groupOfOrders))
            {
                form.GroupSettingAreFilled += GroupForm_GroupWasChanged;
                form.ShowDialog();
            }
        }
       
        /// <summary>
        /// Replaces the group name and template list with what the dialog returned; button styling
        /// is left unchanged.
        /// </summary>
        void GroupForm_GroupWasChanged(Forms.GroupOfOrders groupoforders)
        {
            lbValutePairGroupName.Text = groupoforders.Name;
            vpValutePairDatas = groupoforders.OrderValutePairDatas;
        }
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the context menu, and only on an
            // explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// OPEN and Edit are anchored to the top right and X sits at the left edge. label3 is a
        /// 1-pixel black line docked at the bottom. OPEN is wired to Buy_Click, X to
        /// DelPairs_Click_1, Edit to btnEditGroup_Click, and Load to ValutePairs_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOpenGroup = new System.Windows.Forms.Button();
            this.lbValutePairGroupName = new System.Windows.Forms.Label();
            this.DelPairs = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.SLTPContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.applyChangesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelChangesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnEditGroup = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnOpenGroup
            // 
            this.btnOpenGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenGroup.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.btnOpenGroup.FlatAppearance.BorderSize = 0;
            this.btnOpenGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnOpenGroup.ForeColor = System.Drawing.Color.White;
            this.btnOpenGroup.Location = new System.Drawing.Point(278, 3);
            this.btnOpenGroup.Margin = new System.Windows.Forms.Padding(0);
            this.btnOpenGroup.Name = "btnOpenGroup";
            this.btnOpenGroup.Size = new System.Drawing.Size(58, 23);
            this.btnOpenGroup.TabIndex = 0;
            this.btnOpenGroup.Text = "OPEN";
            this.btnOpenGroup.UseVisualStyleBackColor = false;
            this.btnOpenGroup.Click += new System.EventHandler(this.Buy_Click);
            // 
            // lbValutePairGroupName
            // 
            this.lbValutePairGroupName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbValutePairGroupName.Location = new System.Drawing.Point(17, 1);
            this.lbValutePairGroupName.Name = "lbValutePairGroupName";
            this.lbValutePairGroupName.Size = new System.Drawing.Size(261, 30);
            this.lbValutePairGroupName.TabIndex = 8;
            this.lbValutePairGroupName.Text = "EURUSD";
            this.lbValutePairGroupName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DelPairs
            // 
            this.DelPairs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.DelPairs.Location = new System.Drawing.Point(0, 2);
            this.DelPairs.Name = "DelPairs";
            this.DelPairs.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.DelPairs.Size = new System.Drawing.Size(15, 23);
            this.DelPairs.TabIndex = 11;
            this.DelPairs.Text = "X";
            this.DelPairs.UseVisualStyleBackColor = true;
            this.DelPairs.Click += new System.EventHandler(this.DelPairs_Click_1);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Black;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label3.Location = new System.Drawing.Point(0, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(402, 1);
            this.label3.TabIndex = 20;
            // 
            // SLTPContextMenu
            // 
            this.SLTPContextMenu.Name = "SLTPContextMenu";
            this.SLTPContextMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // applyChangesToolStripMenuItem
            // 
            this.applyChangesToolStripMenuItem.Name = "applyChangesToolStripMenuItem";
            this.applyChangesToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // cancelChangesToolStripMenuItem
            // 
            this.cancelChangesToolStripMenuItem.Name = "cancelChangesToolStripMenuItem";
            this.cancelChangesToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // btnEditGroup
            // 
            this.btnEditGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditGroup.BackColor = System.Drawing.SystemColors.Info;
            this.btnEditGroup.FlatAppearance.BorderSize = 0;
            this.btnEditGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEditGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnEditGroup.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.btnEditGroup.Location = new System.Drawing.Point(339, 3);
            this.btnEditGroup.Margin = new System.Windows.Forms.Padding(0);
            this.btnEditGroup.Name = "btnEditGroup";
            this.btnEditGroup.Size = new System.Drawing.Size(60, 23);
            this.btnEditGroup.TabIndex = 31;
            this.btnEditGroup.Text = "Edit";
            this.btnEditGroup.UseVisualStyleBackColor = false;
            this.btnEditGroup.Click += new System.EventHandler(this.btnEditGroup_Click);
            // 
            // ValutePairGroup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnEditGroup);
            this.Controls.Add(this.DelPairs);
            this.Controls.Add(this.btnOpenGroup);
            this.Controls.Add(this.lbValutePairGroupName);
            this.Controls.Add(this.label3);
            this.Name = "ValutePairGroup";
            this.Size = new System.Drawing.Size(402, 32);
            this.Load += new System.EventHandler(this.ValutePairs_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
