using System.ComponentModel;
using System.Windows.Forms;

namespace ForexSpeedUp.Forms
{
    partial class NewOrderShortcutForm
    {
        private RadioButton rbMarket;
        private RadioButton rbPending;
        private Label lbSetSlTpIn;
        private RadioButton rbPips;
        private RadioButton rbExactPrice;
        private RadioButton rbStopOrder;
        private RadioButton rbLimitOrder;
        private Button btnAddOrderShortcut;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel panelLimitStop;
        private ForexTesterSoftware.Lib.UserControls.ValutePairTextBox valutePairTextBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panelPipsExactLot;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label1;
        private Panel panel1;
        private RadioButton rbUseRisk;
        private RadioButton rbUseRealValue;
        private Button btnAddGroupOfOrders;

        private IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewOrderShortcutForm));
            this.rbMarket = new System.Windows.Forms.RadioButton();
            this.rbPending = new System.Windows.Forms.RadioButton();
            this.lbSetSlTpIn = new System.Windows.Forms.Label();
            this.rbPips = new System.Windows.Forms.RadioButton();
            this.rbExactPrice = new System.Windows.Forms.RadioButton();
            this.rbStopOrder = new System.Windows.Forms.RadioButton();
            this.rbLimitOrder = new System.Windows.Forms.RadioButton();
            this.btnAddOrderShortcut = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panelLimitStop = new System.Windows.Forms.Panel();
            this.valutePairTextBox1 = new ForexTesterSoftware.Lib.UserControls.ValutePairTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelPipsExactLot = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbUseRisk = new System.Windows.Forms.RadioButton();
            this.rbUseRealValue = new System.Windows.Forms.RadioButton();
            this.btnAddGroupOfOrders = new System.Windows.Forms.Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.panelLimitStop.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelPipsExactLot.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbMarket
            // 
            this.rbMarket.AutoSize = true;
            this.rbMarket.Checked = true;
            this.rbMarket.Location = new System.Drawing.Point(19, 44);
            this.rbMarket.Name = "rbMarket";
            this.rbMarket.Size = new System.Drawing.Size(58, 17);
            this.rbMarket.TabIndex = 0;
            this.rbMarket.TabStop = true;
            this.rbMarket.Text = "Market";
            this.rbMarket.UseVisualStyleBackColor = true;
            this.rbMarket.CheckedChanged += new System.EventHandler(this.RbMarketCheckedChanged);
            // 
            // rbPending
            // 
            this.rbPending.AutoSize = true;
            this.rbPending.Location = new System.Drawing.Point(146, 44);
            this.rbPending.Name = "rbPending";
            this.rbPending.Size = new System.Drawing.Size(64, 17);
            this.rbPending.TabIndex = 1;
            this.rbPending.TabStop = true;
            this.rbPending.Text = "Pending";
            this.rbPending.UseVisualStyleBackColor = true;
            // 
            // lbSetSlTpIn
            // 
            this.lbSetSlTpIn.AutoSize = true;
            this.lbSetSlTpIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbSetSlTpIn.Location = new System.Drawing.Point(3, 0);
            this.lbSetSlTpIn.Name = "lbSetSlTpIn";
            this.lbSetSlTpIn.Size = new System.Drawing.Size(75, 43);
            this.lbSetSlTpIn.TabIndex = 4;
            this.lbSetSlTpIn.Text = "Set SL / TP in";
            this.lbSetSlTpIn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rbPips
            // 
            this.rbPips.AutoSize = true;
            this.rbPips.Checked = true;
            this.rbPips.Location = new System.Drawing.Point(3, 0);
            this.rbPips.Name = "rbPips";
            this.rbPips.Size = new System.Drawing.Size(44, 17);
            this.rbPips.TabIndex = 5;
            this.rbPips.TabStop = true;
            this.rbPips.Text = "pips";
            this.rbPips.UseVisualStyleBackColor = true;
            // 
            // rbExactPrice
            // 
            this.rbExactPrice.AutoSize = true;
            this.rbExactPrice.Location = new System.Drawing.Point(3, 17);
            this.rbExactPrice.Name = "rbExactPrice";
            this.rbExactPrice.Size = new System.Drawing.Size(77, 17);
            this.rbExactPrice.TabIndex = 6;
            this.rbExactPrice.Text = "exact price";
            this.rbExactPrice.UseVisualStyleBackColor = true;
            // 
            // rbStopOrder
            // 
            this.rbStopOrder.AutoSize = true;
            this.rbStopOrder.Location = new System.Drawing.Point(123, 0);
            this.rbStopOrder.Name = "rbStopOrder";
            this.rbStopOrder.Size = new System.Drawing.Size(74, 17);
            this.rbStopOrder.TabIndex = 8;
            this.rbStopOrder.Text = "Stop order";
            this.rbStopOrder.UseVisualStyleBackColor = true;
            // 
            // rbLimitOrder
            // 
            this.rbLimitOrder.AutoSize = true;
            this.rbLimitOrder.Checked = true;
            this.rbLimitOrder.Location = new System.Drawing.Point(15, 0);
            this.rbLimitOrder.Name = "rbLimitOrder";
            this.rbLimitOrder.Size = new System.Drawing.Size(73, 17);
            this.rbLimitOrder.TabIndex = 7;
            this.rbLimitOrder.TabStop = true;
            this.rbLimitOrder.Text = "Limit order";
            this.rbLimitOrder.UseVisualStyleBackColor = true;
            // 
            // btnAddOrderShortcut
            // 
            this.btnAddOrderShortcut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAddOrderShortcut.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnAddOrderShortcut.Location = new System.Drawing.Point(3, 157);
            this.btnAddOrderShortcut.Name = "btnAddOrderShortcut";
            this.btnAddOrderShortcut.Size = new System.Drawing.Size(206, 23);
            this.btnAddOrderShortcut.TabIndex = 9;
            this.btnAddOrderShortcut.Text = "Add order shortcut";
            this.btnAddOrderShortcut.UseVisualStyleBackColor = true;
            this.btnAddOrderShortcut.LocationChanged += new System.EventHandler(this.BtnAddOrderShortcutLocationChanged);
            this.btnAddOrderShortcut.Click += new System.EventHandler(this.BtnAddOrderShortcutClick);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.panelLimitStop);
            this.flowLayoutPanel1.Controls.Add(this.valutePairTextBox1);
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel1);
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel2);
            this.flowLayoutPanel1.Controls.Add(this.btnAddOrderShortcut);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(10, 67);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(209, 188);
            this.flowLayoutPanel1.TabIndex = 10;
            this.flowLayoutPanel1.SizeChanged += new System.EventHandler(this.FlowLayoutPanel1SizeChanged);
            // 
            // panelLimitStop
            // 
            this.panelLimitStop.Controls.Add(this.rbLimitOrder);
            this.panelLimitStop.Controls.Add(this.rbStopOrder);
            this.panelLimitStop.Location = new System.Drawing.Point(3, 3);
            this.panelLimitStop.Name = "panelLimitStop";
            this.panelLimitStop.Size = new System.Drawing.Size(200, 23);
            this.panelLimitStop.TabIndex = 12;
            this.panelLimitStop.Visible = false;
            // 
            // valutePairTextBox1
            // 
            this.valutePairTextBox1.DefaultValutePair = "EURUSD";
            this.valutePairTextBox1.LabelText = "Symbol";
            this.valutePairTextBox1.Location = new System.Drawing.Point(3, 32);
            this.valutePairTextBox1.Name = "valutePairTextBox1";
            this.valutePairTextBox1.Size = new System.Drawing.Size(193, 21);
            this.valutePairTextBox1.TabIndex = 11;
            this.valutePairTextBox1.TerminalPath = null;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lbSetSlTpIn, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelPipsExactLot, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 59);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(206, 43);
            this.tableLayoutPanel1.TabIndex = 12;
            // 
            // panelPipsExactLot
            // 
            this.panelPipsExactLot.Controls.Add(this.rbPips);
            this.panelPipsExactLot.Controls.Add(this.rbExactPrice);
            this.panelPipsExactLot.Location = new System.Drawing.Point(84, 3);
            this.panelPipsExactLot.Name = "panelPipsExactLot";
            this.panelPipsExactLot.Size = new System.Drawing.Size(86, 37);
            this.panelPipsExactLot.TabIndex = 11;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 108);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(206, 43);
            this.tableLayoutPanel2.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 43);
            this.label1.TabIndex = 4;
            this.label1.Text = "Lot management";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbUseRisk);
            this.panel1.Controls.Add(this.rbUseRealValue);
            this.panel1.Location = new System.Drawing.Point(95, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(102, 37);
            this.panel1.TabIndex = 11;
            // 
            // rbUseRisk
            // 
            this.rbUseRisk.AutoSize = true;
            this.rbUseRisk.Checked = true;
            this.rbUseRisk.Location = new System.Drawing.Point(3, 0);
            this.rbUseRisk.Name = "rbUseRisk";
            this.rbUseRisk.Size = new System.Drawing.Size(72, 17);
            this.rbUseRisk.TabIndex = 5;
            this.rbUseRisk.TabStop = true;
            this.rbUseRisk.Text = "use risk %";
            this.rbUseRisk.UseVisualStyleBackColor = true;
            // 
            // rbUseRealValue
            // 
            this.rbUseRealValue.AutoSize = true;
            this.rbUseRealValue.Location = new System.Drawing.Point(3, 17);
            this.rbUseRealValue.Name = "rbUseRealValue";
            this.rbUseRealValue.Size = new System.Drawing.Size(81, 17);
            this.rbUseRealValue.TabIndex = 6;
            this.rbUseRealValue.Text = "use fixed lot";
            this.rbUseRealValue.UseVisualStyleBackColor = true;
            // 
            // btnAddGroupOfOrders
            // 
            this.btnAddGroupOfOrders.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnAddGroupOfOrders.Location = new System.Drawing.Point(30, 6);
            this.btnAddGroupOfOrders.Name = "btnAddGroupOfOrders";
            this.btnAddGroupOfOrders.Size = new System.Drawing.Size(171, 23);
            this.btnAddGroupOfOrders.TabIndex = 11;
            this.btnAddGroupOfOrders.Text = "Add group of orders shortcut";
            this.btnAddGroupOfOrders.UseVisualStyleBackColor = true;
            this.btnAddGroupOfOrders.Click += new System.EventHandler(this.btnAddGroupOfOrders_Click);
            // 
            // NewOrderShortcutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(231, 260);
            this.Controls.Add(this.btnAddGroupOfOrders);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.rbPending);
            this.Controls.Add(this.rbMarket);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewOrderShortcutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add order shortcut";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NewOrderShortcutForm_FormClosed);
            this.Load += new System.EventHandler(this.NewOrderShortcutFormLoad);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panelLimitStop.ResumeLayout(false);
            this.panelLimitStop.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panelPipsExactLot.ResumeLayout(false);
            this.panelPipsExactLot.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
