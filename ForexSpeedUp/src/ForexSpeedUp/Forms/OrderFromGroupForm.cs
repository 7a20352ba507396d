/*
 * Collects the settings for one or more orders and hands them to subscribers of OrderWasSaved:
 * symbol, order type, number of copies, price offset, lot, stop loss, take profit and comment. On
 * Load, and again on each change of order type, CheckPriceOffsetControls enables the price offset
 * only for pending types. OK builds one ValutePairData per requested copy from the read-only
 * properties, raises the event for each, then closes the form. Cancel closes the form without
 * raising the event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ForexSpeedUp.Properties;
using ForexTesterSoftware.Lib;
using ForexTesterSoftware.Lib.UserControls;

namespace ForexSpeedUp.Forms
{
    public class OrderFromGroupForm : Form
    {
        /// <summary>
        /// Handlers receive one settings object per order; the form keeps no reference to it after
        /// raising.
        /// </summary>
        public delegate void NewOrderWasSavedDelegate(ValutePairData orderSettings);

        /// <summary>
        /// With no subscribers, OK still closes the form, and the settings go nowhere.
        /// </summary>
        public event NewOrderWasSavedDelegate OrderWasSaved;

        private Label label1;
        private ComboBox cbOrderTypes;
        private Label lbPriceOffset;
        private NumericUpDown nudOffset;
        private ValutePairTextBox valutePairTextBox1;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private TextBox tbComment;
        private Button btnCancel;
        private Button btnOk;
        private NumericUpDown nudStopLoss;
        private NumericUpDown nudTakeProfit;
        private NumericUpDown nudLot;
        private Label label7;
        private Label label8;
        private Label lbPriceOffsetPips;
        private NumericUpDown nudNumberOfOrders;
        private Label label2;
        private IContainer components = null;

        public OrderFromGroupForm()
        {
            InitializeComponent();
        }

        protected virtual void OnNewOrderWasSaved(ValutePairData ordersettings)
        {
            OrderWasSaved?.Invoke(ordersettings);
        }

        /// <summary>
        /// These properties read their controls on every access, so they give the form's current
        /// state, not a snapshot.
        /// </summary>
        public string Symbol => valutePairTextBox1.ValutePair;

        public OrderType TOrderType => SelectedOrderType();

        /// <summary>
        /// The int cast drops any fraction; offset, stop loss and take profit range from 0 to
        /// 99999, which fits an int.
        /// </summary>
        public int PriceOffset => (int) nudOffset.Value;

        /// <summary>
        /// Keeps the decimal: 0.01 to 1000 in steps of 0.01.
        /// </summary>
        public decimal Lot => nudLot.Value;

        public int StopLoss => (int) nudStopLoss.Value;

        public int TakeProfit => (int) nudTakeProfit.Value;

        public string Comment => tbComment.Text;

        private void NewOrderFromGroupForm_Load(object sender, EventArgs e)
        {
            // Selects "Buy" by default so the offset controls start in the market-order state.
            if (cbOrderTypes.Items.Count > 0) cbOrderTypes.SelectedIndex = 0;

            CheckPriceOffsetControls();
        }

        /// <summary>
        /// Called on every TOrderType read, so btnOk_Click converts the index once per copy it
        /// builds.
        /// </summary>
        private OrderType SelectedOrderType()
        {
            try
            {
                // The combo items must stay in the same order as the OrderType values, because the
                // index is cast straight to the enum.
                return (OrderType) cbOrderTypes.SelectedIndex;
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
            }

            return OrderType.Unknown;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Reports between 1 and 99 copies, each with the same settings and each as its own
            // object. For example, 3 orders give 3 OrderWasSaved calls before the dialog closes.
            for (int i = 0; i < (int)nudNumberOfOrders.Value; i++)
            {
                // A new object for each copy means a handler that changes or stores one copy
                // leaves the others untouched.
                var ordersettings = new ValutePairData
                {
                    ValutePairName = Symbol,
                    OrderType = TOrderType,
                    Lot = this.Lot,
                    PriceOffsetPips = PriceOffset,
                    StopLossPips = StopLoss,
                    TakeProfitPips = TakeProfit,
                    Comment = Comment
                };

                OnNewOrderWasSaved(ordersettings);
            }

            // Reached only after every copy is raised; an exception from a handler ends the click
            // before Close, and the form stays open.
            Close();
        }

        private void cbOrderTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckPriceOffsetControls();
        }

        /// <summary>
        /// Keeps nudOffset's Minimum, Value and Enabled in step with the chosen type. For example,
        /// Buy to Buy stop with offset 0 gives Value 1 and Minimum 1, and going back to Buy resets
        /// it to 0 and disables it.
        /// </summary>
        private void CheckPriceOffsetControls()
        {
            // SelectedItem is null until an index is set; Load selects index 0 before the first
            // call, or ToString would throw.
            string selectedItem = cbOrderTypes.SelectedItem.ToString().Trim().ToLower();

            // Pending types are told apart by their display text, so renaming "limit" or "stop"
            // entries changes which types enable the offset.
            bool isPending = selectedItem.Contains("limit") || selectedItem.Contains("stop");

            if (isPending)
            {
                // Runs only when switching from a market type, so moving between pending types
                // keeps the offset the user entered.
                if (!nudOffset.Enabled)
                {
                    // A pending order gets at least 1 pip of offset; a non-zero value is kept as
                    // it is.
                    if (nudOffset.Value == 0)
                    {
                        nudOffset.Value = 1;
                        nudOffset.Minimum = 1;
                    }

                    nudOffset.Enabled = true;
                    lbPriceOffset.Enabled = true;
                    lbPriceOffsetPips.Enabled = true;
                }
            }
            else
            {
                // Minimum is lowered before Value is set to 0; the reverse order would throw,
                // since NumericUpDown rejects a value below its Minimum.
                nudOffset.Minimum = 0;
                nudOffset.Value = 0;
                nudOffset.Enabled = false;
                lbPriceOffset.Enabled = false;
                lbPriceOffsetPips.Enabled = false;
            }
        }

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose, not during finalization.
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
        /// BeginInit/EndInit on the NumericUpDowns defer their range checks until EndInit. The
        /// combo items added here fix the index-to-OrderType mapping. The offset controls start
        /// disabled to match the market-order default set on Load.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(OrderFromGroupForm));
            label1 = new Label();
            cbOrderTypes = new ComboBox();
            lbPriceOffset = new Label();
            nudOffset = new NumericUpDown();
            valutePairTextBox1 = new ValutePairTextBox();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            label6 = new Label();
            tbComment = new TextBox();
            btnCancel = new Button();
            btnOk = new Button();
            nudStopLoss = new NumericUpDown();
            nudTakeProfit = new NumericUpDown();
            nudLot = new NumericUpDown();
            label7 = new Label();
            label8 = new Label();
            lbPriceOffsetPips = new Label();
            nudNumberOfOrders = new NumericUpDown();
            label2 = new Label();
            ((ISupportInitialize) nudOffset).BeginInit();
            ((ISupportInitialize) nudStopLoss).BeginInit();
            ((ISupportInitialize) nudTakeProfit).BeginInit();
            ((ISupportInitialize) nudLot).BeginInit();
            ((ISupportInitialize) nudNumberOfOrders).BeginInit();
            SuspendLayout();

            label1.AutoSize = true;
            label1.Location = new Point(42, 44);
            label1.Name = "label1";
            label1.Size = new Size(66, 15);
            label1.TabIndex = 0;
            label1.Text = "Order type:";

            cbOrderTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            cbOrderTypes.FormattingEnabled = true;
            cbOrderTypes.Items.AddRange(new object[] {"Buy", "Sell", "Buy limit", "Buy stop", "Sell limit", "Sell stop"});
            cbOrderTypes.Location = new Point(111, 41);
            cbOrderTypes.Name = "cbOrderTypes";
            cbOrderTypes.Size = new Size(120, 23);
            cbOrderTypes.TabIndex = 1;
            cbOrderTypes.SelectedIndexChanged += cbOrderTypes_SelectedIndexChanged;

            lbPriceOffset.AutoSize = true;
            lbPriceOffset.Enabled = false;
            lbPriceOffset.Location = new Point(39, 99);
            lbPriceOffset.Name = "lbPriceOffset";
            lbPriceOffset.Size = new Size(69, 15);
            lbPriceOffset.TabIndex = 2;
            lbPriceOffset.Text = "Price offset:";

            nudOffset.Enabled = false;
            nudOffset.Location = new Point(111, 97);
            nudOffset.Margin = new Padding(10, 3, 3, 3);
            nudOffset.Maximum = 99999;
            nudOffset.Name = "nudOffset";
            nudOffset.Size = new Size(120, 23);
            nudOffset.TabIndex = 3;

            valutePairTextBox1.DefaultValutePair = "EURUSD";
            valutePairTextBox1.LabelText = "Valute pair: ";
            valutePairTextBox1.Location = new Point(40, 12);
            valutePairTextBox1.Name = "valutePairTextBox1";
            valutePairTextBox1.Size = new Size(191, 21);
            valutePairTextBox1.TabIndex = 6;
            valutePairTextBox1.TerminalPath = null;

            label3.AutoSize = true;
            label3.Location = new Point(81, 127);
            label3.Name = "label3";
            label3.Size = new Size(27, 15);
            label3.TabIndex = 7;
            label3.Text = "Lot:";

            label4.AutoSize = true;
            label4.Location = new Point(51, 156);
            label4.Name = "label4";
            label4.Size = new Size(57, 15);
            label4.TabIndex = 8;
            label4.Text = "Stop loss:";

            label5.AutoSize = true;
            label5.Location = new Point(42, 185);
            label5.Name = "label5";
            label5.Size = new Size(65, 15);
            label5.TabIndex = 9;
            label5.Text = "Take profit:";

            label6.AutoSize = true;
            label6.Location = new Point(44, 214);
            label6.Name = "label6";
            label6.Size = new Size(64, 15);
            label6.TabIndex = 10;
            label6.Text = "Comment:";

            tbComment.Location = new Point(111, 211);
            tbComment.Margin = new Padding(10, 3, 3, 3);
            tbComment.Name = "tbComment";
            tbComment.Size = new Size(192, 23);
            tbComment.TabIndex = 11;

            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Location = new Point(170, 253);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(104, 27);
            btnCancel.TabIndex = 13;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;

            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.Location = new Point(46, 253);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(104, 27);
            btnOk.TabIndex = 12;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;

            nudStopLoss.Location = new Point(111, 154);
            nudStopLoss.Margin = new Padding(10, 3, 3, 3);
            nudStopLoss.Maximum = 99999;
            nudStopLoss.Name = "nudStopLoss";
            nudStopLoss.Size = new Size(120, 23);
            nudStopLoss.TabIndex = 14;

            nudTakeProfit.Location = new Point(111, 183);
            nudTakeProfit.Margin = new Padding(10, 3, 3, 3);
            nudTakeProfit.Maximum = 99999;
            nudTakeProfit.Name = "nudTakeProfit";
            nudTakeProfit.Size = new Size(120, 23);
            nudTakeProfit.TabIndex = 15;

            nudLot.DecimalPlaces = 2;
            nudLot.Increment = 0.01m;
            nudLot.Location = new Point(111, 125);
            nudLot.Margin = new Padding(10, 3, 3, 3);
            nudLot.Maximum = 1000;
            nudLot.Minimum = 0.01m;
            nudLot.Name = "nudLot";
            nudLot.Size = new Size(120, 23);
            nudLot.TabIndex = 16;
            nudLot.Value = 0.01m;

            label7.AutoSize = true;
            label7.Location = new Point(233, 185);
            label7.Name = "label7";
            label7.Size = new Size(29, 15);
            label7.TabIndex = 17;
            label7.Text = "pips";

            label8.AutoSize = true;
            label8.Location = new Point(233, 156);
            label8.Name = "label8";
            label8.Size = new Size(29, 15);
            label8.TabIndex = 18;
            label8.Text = "pips";

            lbPriceOffsetPips.AutoSize = true;
            lbPriceOffsetPips.Enabled = false;
            lbPriceOffsetPips.Location = new Point(233, 99);
            lbPriceOffsetPips.Name = "lbPriceOffsetPips";
            lbPriceOffsetPips.Size = new Size(29, 15);
            lbPriceOffsetPips.TabIndex = 19;
            lbPriceOffsetPips.Text = "pips";

            nudNumberOfOrders.Location = new Point(111, 69);
            nudNumberOfOrders.Margin = new Padding(10, 3, 3, 3);
            nudNumberOfOrders.Maximum = 99;
            nudNumberOfOrders.Minimum = 1;
            nudNumberOfOrders.Name = "nudNumberOfOrders";
            nudNumberOfOrders.Size = new Size(120, 23);
            nudNumberOfOrders.TabIndex = 21;
            nudNumberOfOrders.Value = 1;

            label2.AutoSize = true;
            label2.Location = new Point(4, 73);
            label2.Name = "label2";
            label2.Size = new Size(104, 15);
            label2.TabIndex = 20;
            label2.Text = "Number of orders:";
            label2.TextAlign = ContentAlignment.MiddleRight;

            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(316, 292);
            Controls.Add(nudNumberOfOrders);
            Controls.Add(label2);
            Controls.Add(lbPriceOffsetPips);
            Controls.Add(label8);
            Controls.Add(label7);
            Controls.Add(nudLot);
            Controls.Add(nudTakeProfit);
            Controls.Add(nudStopLoss);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(tbComment);
            Controls.Add(label6);
            Controls.Add(label5);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(valutePairTextBox1);
            Controls.Add(nudOffset);
            Controls.Add(lbPriceOffset);
            Controls.Add(cbOrderTypes);
            Controls.Add(label1);
            Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 204);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon) resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "OrderFromGroupForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Order properties";
            TopMost = true;
            Load += NewOrderFromGroupForm_Load;
            ((ISupportInitialize) nudOffset).EndInit();
            ((ISupportInitialize) nudStopLoss).EndInit();
            ((ISupportInitialize) nudTakeProfit).EndInit();
            ((ISupportInitialize) nudLot).EndInit();
            ((ISupportInitialize) nudNumberOfOrders).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
