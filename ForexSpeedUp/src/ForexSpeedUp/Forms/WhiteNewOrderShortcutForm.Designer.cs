namespace ForexSpeedUp.Forms
{
    partial class WhiteNewOrderShortcutForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WhiteNewOrderShortcutForm));
            this.rbPending = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableRadioButton();
            this.lbSetSlTpIn = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.rbPips = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableRadioButton();
            this.rbExactPrice = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableRadioButton();
            this.panelPipsExactLot = new System.Windows.Forms.Panel();
            this.label1 = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbUseRisk = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableRadioButton();
            this.rbUseRealValue = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableRadioButton();
            this.lbAddShortcut = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.lbAddGroup = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.rbMarket = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableRadioButton();
            this.btnAddOrderShortcut = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton();
            this.btnCancel = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlOneShortcut = new System.Windows.Forms.Panel();
            this.tbSymbol = new System.Windows.Forms.TextBox();
            this.lbSymbol = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.lbBottomLine = new System.Windows.Forms.Label();
            this.valutePairTextBox1 = new ForexTesterSoftware.Lib.UserControls.ValutePairTextBox();
            this.pnlGroupShortcut = new System.Windows.Forms.Panel();
            this.lbOrdersTable = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.btnAddOrders = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton();
            this.dgvOrders = new System.Windows.Forms.DataGridView();
            this.OrderType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderOffset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderLot = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderTP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeleteOrder = new System.Windows.Forms.DataGridViewImageColumn();
            this.tbGroupName = new System.Windows.Forms.TextBox();
            this.lbGroupName = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.btnCancelGroup = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton();
            this.btnSaveGroup = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton();
            this.panelPipsExactLot.SuspendLayout();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.pnlOneShortcut.SuspendLayout();
            this.pnlGroupShortcut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).BeginInit();
            this.SuspendLayout();
            // 
            // rbPending
            // 
            this.rbPending.AutoSize = true;
            this.rbPending.BaseText = "Pending order";
            this.rbPending.DefaultValue = "Pending order";
            this.rbPending.LocalizeID = 27;
            this.rbPending.Location = new System.Drawing.Point(24, 50);
            this.rbPending.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbPending.Name = "rbPending";
            this.rbPending.Size = new System.Drawing.Size(139, 27);
            this.rbPending.TabIndex = 1;
            this.rbPending.TabStop = true;
            this.rbPending.UseVisualStyleBackColor = true;
            // 
            // lbSetSlTpIn
            // 
            this.lbSetSlTpIn.BaseText = "Set SL / TP in";
            this.lbSetSlTpIn.DefaultValue = "Set SL / TP in";
            this.lbSetSlTpIn.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbSetSlTpIn.LocalizeID = 28;
            this.lbSetSlTpIn.Location = new System.Drawing.Point(25, 174);
            this.lbSetSlTpIn.Name = "lbSetSlTpIn";
            this.lbSetSlTpIn.Size = new System.Drawing.Size(128, 35);
            this.lbSetSlTpIn.TabIndex = 4;
            this.lbSetSlTpIn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rbPips
            // 
            this.rbPips.AutoSize = true;
            this.rbPips.BaseText = "points";
            this.rbPips.Checked = true;
            this.rbPips.DefaultValue = "points";
            this.rbPips.LocalizeID = 29;
            this.rbPips.Location = new System.Drawing.Point(3, 0);
            this.rbPips.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbPips.Name = "rbPips";
            this.rbPips.Size = new System.Drawing.Size(78, 27);
            this.rbPips.TabIndex = 5;
            this.rbPips.TabStop = true;
            this.rbPips.UseVisualStyleBackColor = true;
            // 
            // rbExactPrice
            // 
            this.rbExactPrice.BaseText = "exact price";
            this.rbExactPrice.DefaultValue = "exact price";
            this.rbExactPrice.LocalizeID = 30;
            this.rbExactPrice.Location = new System.Drawing.Point(3, 22);
            this.rbExactPrice.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbExactPrice.Name = "rbExactPrice";
            this.rbExactPrice.Size = new System.Drawing.Size(97, 39);
            this.rbExactPrice.TabIndex = 6;
            this.rbExactPrice.UseVisualStyleBackColor = true;
            // 
            // panelPipsExactLot
            // 
            this.panelPipsExactLot.Controls.Add(this.rbPips);
            this.panelPipsExactLot.Controls.Add(this.rbExactPrice);
            this.panelPipsExactLot.Location = new System.Drawing.Point(28, 208);
            this.panelPipsExactLot.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelPipsExactLot.Name = "panelPipsExactLot";
            this.panelPipsExactLot.Size = new System.Drawing.Size(124, 61);
            this.panelPipsExactLot.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.BaseText = "Lot management";
            this.label1.DefaultValue = "Lot management";
            this.label1.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this.label1.LocalizeID = 34;
            this.label1.Location = new System.Drawing.Point(171, 174);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 31);
            this.label1.TabIndex = 4;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbUseRisk);
            this.panel1.Controls.Add(this.rbUseRealValue);
            this.panel1.Location = new System.Drawing.Point(171, 207);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(133, 61);
            this.panel1.TabIndex = 11;
            // 
            // rbUseRisk
            // 
            this.rbUseRisk.AutoSize = true;
            this.rbUseRisk.BaseText = "use risk %";
            this.rbUseRisk.Checked = true;
            this.rbUseRisk.DefaultValue = "use risk %";
            this.rbUseRisk.LocalizeID = 35;
            this.rbUseRisk.Location = new System.Drawing.Point(3, 0);
            this.rbUseRisk.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbUseRisk.Name = "rbUseRisk";
            this.rbUseRisk.Size = new System.Drawing.Size(106, 27);
            this.rbUseRisk.TabIndex = 5;
            this.rbUseRisk.TabStop = true;
            this.rbUseRisk.UseVisualStyleBackColor = true;
            // 
            // rbUseRealValue
            // 
            this.rbUseRealValue.BaseText = "use fixed lot";
            this.rbUseRealValue.DefaultValue = "use fixed lot";
            this.rbUseRealValue.LocalizeID = 36;
            this.rbUseRealValue.Location = new System.Drawing.Point(3, 22);
            this.rbUseRealValue.Margin = new System.Windows.Forms.Padding(3, 8, 3, 4);
            this.rbUseRealValue.Name = "rbUseRealValue";
            this.rbUseRealValue.Size = new System.Drawing.Size(97, 39);
            this.rbUseRealValue.TabIndex = 6;
            this.rbUseRealValue.UseVisualStyleBackColor = true;
            // 
            // lbAddShortcut
            // 
            this.lbAddShortcut.BackColor = System.Drawing.Color.White;
            this.lbAddShortcut.BaseText = "SINGLE";
            this.lbAddShortcut.DefaultValue = "SINGLE";
            this.lbAddShortcut.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbAddShortcut.LocalizeID = 129;
            this.lbAddShortcut.Location = new System.Drawing.Point(9, 9);
            this.lbAddShortcut.Name = "lbAddShortcut";
            this.lbAddShortcut.Size = new System.Drawing.Size(155, 36);
            this.lbAddShortcut.TabIndex = 12;
            this.lbAddShortcut.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbAddShortcut.Click += new System.EventHandler(this.LbAddShortcut_Click);
            // 
            // lbAddGroup
            // 
            this.lbAddGroup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lbAddGroup.BaseText = "GROUP";
            this.lbAddGroup.DefaultValue = "GROUP";
            this.lbAddGroup.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbAddGroup.LocalizeID = 37;
            this.lbAddGroup.Location = new System.Drawing.Point(164, 9);
            this.lbAddGroup.Name = "lbAddGroup";
            this.lbAddGroup.Size = new System.Drawing.Size(155, 36);
            this.lbAddGroup.TabIndex = 13;
            this.lbAddGroup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbAddGroup.Click += new System.EventHandler(this.LbAddGroup_Click);
            // 
            // rbMarket
            // 
            this.rbMarket.AutoSize = true;
            this.rbMarket.BaseText = "Market order";
            this.rbMarket.Checked = true;
            this.rbMarket.DefaultValue = "Market order";
            this.rbMarket.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbMarket.LocalizeID = 26;
            this.rbMarket.Location = new System.Drawing.Point(25, 18);
            this.rbMarket.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbMarket.Name = "rbMarket";
            this.rbMarket.Size = new System.Drawing.Size(130, 27);
            this.rbMarket.TabIndex = 0;
            this.rbMarket.TabStop = true;
            this.rbMarket.UseVisualStyleBackColor = true;
            this.rbMarket.CheckedChanged += new System.EventHandler(this.RbMarketCheckedChanged);
            // 
            // btnAddOrderShortcut
            // 
            this.btnAddOrderShortcut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(128)))), ((int)(((byte)(237)))));
            this.btnAddOrderShortcut.BaseText = "CREATE";
            this.btnAddOrderShortcut.DefaultValue = "CREATE";
            this.btnAddOrderShortcut.FlatAppearance.BorderSize = 0;
            this.btnAddOrderShortcut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddOrderShortcut.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnAddOrderShortcut.ForeColor = System.Drawing.Color.White;
            this.btnAddOrderShortcut.LocalizeID = 131;
            this.btnAddOrderShortcut.Location = new System.Drawing.Point(163, 308);
            this.btnAddOrderShortcut.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAddOrderShortcut.Name = "btnAddOrderShortcut";
            this.btnAddOrderShortcut.Size = new System.Drawing.Size(129, 36);
            this.btnAddOrderShortcut.TabIndex = 9;
            this.btnAddOrderShortcut.UseVisualStyleBackColor = false;
            this.btnAddOrderShortcut.LocationChanged += new System.EventHandler(this.BtnAddOrderShortcutLocationChanged);
            this.btnAddOrderShortcut.Click += new System.EventHandler(this.BtnAddOrderShortcutClick);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.BaseText = "Cancel";
            this.btnCancel.DefaultValue = "Cancel";
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnCancel.LocalizeID = 110;
            this.btnCancel.Location = new System.Drawing.Point(21, 308);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(129, 36);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.Controls.Add(this.pnlOneShortcut);
            this.flowLayoutPanel2.Controls.Add(this.pnlGroupShortcut);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(9, 45);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(641, 368);
            this.flowLayoutPanel2.TabIndex = 15;
            // 
            // pnlOneShortcut
            // 
            this.pnlOneShortcut.BackColor = System.Drawing.Color.White;
            this.pnlOneShortcut.Controls.Add(this.tbSymbol);
            this.pnlOneShortcut.Controls.Add(this.lbSymbol);
            this.pnlOneShortcut.Controls.Add(this.lbBottomLine);
            this.pnlOneShortcut.Controls.Add(this.btnCancel);
            this.pnlOneShortcut.Controls.Add(this.panel1);
            this.pnlOneShortcut.Controls.Add(this.label1);
            this.pnlOneShortcut.Controls.Add(this.btnAddOrderShortcut);
            this.pnlOneShortcut.Controls.Add(this.rbMarket);
            this.pnlOneShortcut.Controls.Add(this.rbPending);
            this.pnlOneShortcut.Controls.Add(this.lbSetSlTpIn);
            this.pnlOneShortcut.Controls.Add(this.panelPipsExactLot);
            this.pnlOneShortcut.Controls.Add(this.valutePairTextBox1);
            this.pnlOneShortcut.Location = new System.Drawing.Point(0, 0);
            this.pnlOneShortcut.Margin = new System.Windows.Forms.Padding(0);
            this.pnlOneShortcut.Name = "pnlOneShortcut";
            this.pnlOneShortcut.Size = new System.Drawing.Size(310, 364);
            this.pnlOneShortcut.TabIndex = 0;
            // 
            // tbSymbol
            // 
            this.tbSymbol.Location = new System.Drawing.Point(25, 118);
            this.tbSymbol.Name = "tbSymbol";
            this.tbSymbol.Size = new System.Drawing.Size(247, 29);
            this.tbSymbol.TabIndex = 23;
            // 
            // lbSymbol
            // 
            this.lbSymbol.BaseText = "Symbol:";
            this.lbSymbol.DefaultValue = "Symbol:";
            this.lbSymbol.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbSymbol.LocalizeID = 130;
            this.lbSymbol.Location = new System.Drawing.Point(25, 96);
            this.lbSymbol.Name = "lbSymbol";
            this.lbSymbol.Size = new System.Drawing.Size(96, 29);
            this.lbSymbol.TabIndex = 22;
            // 
            // lbBottomLine
            // 
            this.lbBottomLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lbBottomLine.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lbBottomLine.Location = new System.Drawing.Point(155, 179);
            this.lbBottomLine.Name = "lbBottomLine";
            this.lbBottomLine.Size = new System.Drawing.Size(1, 89);
            this.lbBottomLine.TabIndex = 21;
            // 
            // valutePairTextBox1
            // 
            this.valutePairTextBox1.DefaultValutePair = "EURUSD";
            this.valutePairTextBox1.LabelText = "Symbol";
            this.valutePairTextBox1.Location = new System.Drawing.Point(175, 27);
            this.valutePairTextBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.valutePairTextBox1.Name = "valutePairTextBox1";
            this.valutePairTextBox1.Size = new System.Drawing.Size(123, 27);
            this.valutePairTextBox1.TabIndex = 11;
            this.valutePairTextBox1.TerminalPath = null;
            this.valutePairTextBox1.Visible = false;
            // 
            // pnlGroupShortcut
            // 
            this.pnlGroupShortcut.BackColor = System.Drawing.Color.White;
            this.pnlGroupShortcut.Controls.Add(this.lbOrdersTable);
            this.pnlGroupShortcut.Controls.Add(this.btnAddOrders);
            this.pnlGroupShortcut.Controls.Add(this.dgvOrders);
            this.pnlGroupShortcut.Controls.Add(this.tbGroupName);
            this.pnlGroupShortcut.Controls.Add(this.lbGroupName);
            this.pnlGroupShortcut.Controls.Add(this.btnCancelGroup);
            this.pnlGroupShortcut.Controls.Add(this.btnSaveGroup);
            this.pnlGroupShortcut.Location = new System.Drawing.Point(310, 0);
            this.pnlGroupShortcut.Margin = new System.Windows.Forms.Padding(0);
            this.pnlGroupShortcut.Name = "pnlGroupShortcut";
            this.pnlGroupShortcut.Size = new System.Drawing.Size(310, 364);
            this.pnlGroupShortcut.TabIndex = 1;
            this.pnlGroupShortcut.Visible = false;
            // 
            // lbOrdersTable
            // 
            this.lbOrdersTable.BaseText = "Orders";
            this.lbOrdersTable.DefaultValue = "Orders";
            this.lbOrdersTable.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this.lbOrdersTable.LocalizeID = 100;
            this.lbOrdersTable.Location = new System.Drawing.Point(23, 91);
            this.lbOrdersTable.Name = "lbOrdersTable";
            this.lbOrdersTable.Size = new System.Drawing.Size(127, 31);
            this.lbOrdersTable.TabIndex = 27;
            this.lbOrdersTable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnAddOrders
            // 
            this.btnAddOrders.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(128)))), ((int)(((byte)(237)))));
            this.btnAddOrders.BaseText = "ADD ORDERS";
            this.btnAddOrders.DefaultValue = "ADD ORDERS";
            this.btnAddOrders.FlatAppearance.BorderSize = 0;
            this.btnAddOrders.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddOrders.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnAddOrders.ForeColor = System.Drawing.Color.White;
            this.btnAddOrders.LocalizeID = 132;
            this.btnAddOrders.Location = new System.Drawing.Point(163, 89);
            this.btnAddOrders.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAddOrders.Name = "btnAddOrders";
            this.btnAddOrders.Size = new System.Drawing.Size(129, 36);
            this.btnAddOrders.TabIndex = 26;
            this.btnAddOrders.UseVisualStyleBackColor = false;
            this.btnAddOrders.Click += new System.EventHandler(this.BtnAddOrders_Click);
            // 
            // dgvOrders
            // 
            this.dgvOrders.AllowUserToAddRows = false;
            this.dgvOrders.AllowUserToDeleteRows = false;
            this.dgvOrders.AllowUserToResizeColumns = false;
            this.dgvOrders.AllowUserToResizeRows = false;
            this.dgvOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvOrders.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvOrders.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvOrders.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvOrders.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvOrders.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvOrders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.OrderType,
            this.OrderOffset,
            this.OrderLot,
            this.OrderSL,
            this.OrderTP,
            this.DeleteOrder});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvOrders.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvOrders.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvOrders.EnableHeadersVisualStyles = false;
            this.dgvOrders.GridColor = System.Drawing.SystemColors.Control;
            this.dgvOrders.Location = new System.Drawing.Point(21, 132);
            this.dgvOrders.MultiSelect = false;
            this.dgvOrders.Name = "dgvOrders";
            this.dgvOrders.ReadOnly = true;
            this.dgvOrders.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvOrders.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvOrders.RowHeadersVisible = false;
            this.dgvOrders.RowHeadersWidth = 51;
            this.dgvOrders.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvOrders.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvOrders.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvOrders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrders.Size = new System.Drawing.Size(271, 169);
            this.dgvOrders.TabIndex = 25;
            this.dgvOrders.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvOrders_CellContentClick);
            // 
            // OrderType
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.OrderType.DefaultCellStyle = dataGridViewCellStyle4;
            this.OrderType.FillWeight = 60F;
            this.OrderType.Frozen = true;
            this.OrderType.HeaderText = "TYPE";
            this.OrderType.MinimumWidth = 60;
            this.OrderType.Name = "OrderType";
            this.OrderType.ReadOnly = true;
            this.OrderType.Width = 60;
            // 
            // OrderOffset
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.OrderOffset.DefaultCellStyle = dataGridViewCellStyle5;
            this.OrderOffset.FillWeight = 50F;
            this.OrderOffset.Frozen = true;
            this.OrderOffset.HeaderText = "OFFSET";
            this.OrderOffset.MinimumWidth = 50;
            this.OrderOffset.Name = "OrderOffset";
            this.OrderOffset.ReadOnly = true;
            this.OrderOffset.Width = 50;
            // 
            // OrderLot
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.OrderLot.DefaultCellStyle = dataGridViewCellStyle6;
            this.OrderLot.FillWeight = 40F;
            this.OrderLot.Frozen = true;
            this.OrderLot.HeaderText = "LOT";
            this.OrderLot.MinimumWidth = 40;
            this.OrderLot.Name = "OrderLot";
            this.OrderLot.ReadOnly = true;
            this.OrderLot.Width = 40;
            // 
            // OrderSL
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.OrderSL.DefaultCellStyle = dataGridViewCellStyle7;
            this.OrderSL.FillWeight = 50F;
            this.OrderSL.Frozen = true;
            this.OrderSL.HeaderText = "SL";
            this.OrderSL.MinimumWidth = 50;
            this.OrderSL.Name = "OrderSL";
            this.OrderSL.ReadOnly = true;
            this.OrderSL.Width = 50;
            // 
            // OrderTP
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.OrderTP.DefaultCellStyle = dataGridViewCellStyle8;
            this.OrderTP.FillWeight = 50F;
            this.OrderTP.Frozen = true;
            this.OrderTP.HeaderText = "TP";
            this.OrderTP.MinimumWidth = 50;
            this.OrderTP.Name = "OrderTP";
            this.OrderTP.ReadOnly = true;
            this.OrderTP.Width = 50;
            // 
            // DeleteOrder
            // 
            this.DeleteOrder.FillWeight = 20F;
            this.DeleteOrder.Frozen = true;
            this.DeleteOrder.HeaderText = "";
            this.DeleteOrder.Image = global::ForexSpeedUp.Properties.Resources.SmallClose_MouseLeave;
            this.DeleteOrder.MinimumWidth = 20;
            this.DeleteOrder.Name = "DeleteOrder";
            this.DeleteOrder.ReadOnly = true;
            this.DeleteOrder.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DeleteOrder.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.DeleteOrder.ToolTipText = "Click to delete order from the list";
            this.DeleteOrder.Width = 20;
            // 
            // tbGroupName
            // 
            this.tbGroupName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbGroupName.Location = new System.Drawing.Point(21, 38);
            this.tbGroupName.Name = "tbGroupName";
            this.tbGroupName.Size = new System.Drawing.Size(271, 29);
            this.tbGroupName.TabIndex = 24;
            // 
            // lbGroupName
            // 
            this.lbGroupName.BaseText = "Group name:";
            this.lbGroupName.DefaultValue = "Group name:";
            this.lbGroupName.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbGroupName.LocalizeID = 99;
            this.lbGroupName.Location = new System.Drawing.Point(22, 18);
            this.lbGroupName.Name = "lbGroupName";
            this.lbGroupName.Size = new System.Drawing.Size(96, 29);
            this.lbGroupName.TabIndex = 23;
            // 
            // btnCancelGroup
            // 
            this.btnCancelGroup.BackColor = System.Drawing.Color.White;
            this.btnCancelGroup.BaseText = "Cancel";
            this.btnCancelGroup.DefaultValue = "Cancel";
            this.btnCancelGroup.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCancelGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelGroup.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancelGroup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnCancelGroup.LocalizeID = 110;
            this.btnCancelGroup.Location = new System.Drawing.Point(21, 308);
            this.btnCancelGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancelGroup.Name = "btnCancelGroup";
            this.btnCancelGroup.Size = new System.Drawing.Size(129, 36);
            this.btnCancelGroup.TabIndex = 16;
            this.btnCancelGroup.UseVisualStyleBackColor = false;
            this.btnCancelGroup.Click += new System.EventHandler(this.BtnCancelGroup_Click);
            // 
            // btnSaveGroup
            // 
            this.btnSaveGroup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(128)))), ((int)(((byte)(237)))));
            this.btnSaveGroup.BaseText = "SAVE";
            this.btnSaveGroup.DefaultValue = "SAVE";
            this.btnSaveGroup.FlatAppearance.BorderSize = 0;
            this.btnSaveGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveGroup.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSaveGroup.ForeColor = System.Drawing.Color.White;
            this.btnSaveGroup.LocalizeID = 109;
            this.btnSaveGroup.Location = new System.Drawing.Point(163, 308);
            this.btnSaveGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSaveGroup.Name = "btnSaveGroup";
            this.btnSaveGroup.Size = new System.Drawing.Size(129, 36);
            this.btnSaveGroup.TabIndex = 15;
            this.btnSaveGroup.UseVisualStyleBackColor = false;
            this.btnSaveGroup.Click += new System.EventHandler(this.BtnSaveGroup_Click);
            // 
            // WhiteNewOrderShortcutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 21F);
            // Not scaled: Mono shrinks the orders grid but not its columns, which hides the delete
            // column.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.BaseText = "Add order shortcut";
            this.ClientSize = new System.Drawing.Size(327, 418);
            this.Controls.Add(this.flowLayoutPanel2);
            this.Controls.Add(this.lbAddGroup);
            this.Controls.Add(this.lbAddShortcut);
            this.DefaultValue = "Add order shortcut";
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LocalizeID = 33;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WhiteNewOrderShortcutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NewOrderShortcutForm_FormClosed);
            this.Load += new System.EventHandler(this.NewOrderShortcutFormLoad);
            this.panelPipsExactLot.ResumeLayout(false);
            this.panelPipsExactLot.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.pnlOneShortcut.ResumeLayout(false);
            this.pnlOneShortcut.PerformLayout();
            this.pnlGroupShortcut.ResumeLayout(false);
            this.pnlGroupShortcut.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).EndInit();
            this.ResumeLayout(false);

        }

        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableRadioButton rbMarket;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableRadioButton rbPending;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lbSetSlTpIn;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableRadioButton rbPips;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableRadioButton rbExactPrice;
        private ForexTesterSoftware.Lib.UserControls.ValutePairTextBox valutePairTextBox1;
        private System.Windows.Forms.Panel panelPipsExactLot;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel label1;
        private System.Windows.Forms.Panel panel1;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableRadioButton rbUseRisk;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableRadioButton rbUseRealValue;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lbAddShortcut;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lbAddGroup;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton btnAddOrderShortcut;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton btnCancel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Panel pnlOneShortcut;
        private System.Windows.Forms.Panel pnlGroupShortcut;
        private System.Windows.Forms.TextBox tbSymbol;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lbSymbol;
        private System.Windows.Forms.Label lbBottomLine;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton btnCancelGroup;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton btnSaveGroup;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lbGroupName;
        private System.Windows.Forms.TextBox tbGroupName;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lbOrdersTable;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton btnAddOrders;
        private System.Windows.Forms.DataGridView dgvOrders;
        private System.Windows.Forms.DataGridViewTextBoxColumn OrderType;
        private System.Windows.Forms.DataGridViewTextBoxColumn OrderOffset;
        private System.Windows.Forms.DataGridViewTextBoxColumn OrderLot;
        private System.Windows.Forms.DataGridViewTextBoxColumn OrderSL;
        private System.Windows.Forms.DataGridViewTextBoxColumn OrderTP;
        private System.Windows.Forms.DataGridViewImageColumn DeleteOrder;
    }
}
