namespace ForexSpeedUp.Forms
{
    partial class WhiteOrderFromGroupForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WhiteOrderFromGroupForm));
            this.lbOrderType = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.cbOrderTypes = new System.Windows.Forms.ComboBox();
            this.lbPriceOffset = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.nudOffset = new System.Windows.Forms.NumericUpDown();
            this.lbLot = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.lbStoploss = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.lbTakeprofit = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.lbComment = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.nudStopLoss = new System.Windows.Forms.NumericUpDown();
            this.nudTakeProfit = new System.Windows.Forms.NumericUpDown();
            this.nudLot = new System.Windows.Forms.NumericUpDown();
            this.lbTakeprofitPips = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.lbStoplossPips = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.lbPriceOffsetPips = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.btnOk = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton();
            this.btnCancel = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton();
            this.tbSymbol = new System.Windows.Forms.TextBox();
            this.lbSymbol = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.nudNumberOfOrders = new System.Windows.Forms.NumericUpDown();
            this.lbNumberOfOrders = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            ((System.ComponentModel.ISupportInitialize)(this.nudOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStopLoss)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTakeProfit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumberOfOrders)).BeginInit();
            this.SuspendLayout();
            // 
            // lbOrderType
            // 
            this.lbOrderType.BaseText = "Order type:";
            this.lbOrderType.DefaultValue = "Order type:";
            this.lbOrderType.LocalizeID = 112;
            this.lbOrderType.Location = new System.Drawing.Point(12, 46);
            this.lbOrderType.Name = "lbOrderType";
            this.lbOrderType.Size = new System.Drawing.Size(112, 23);
            this.lbOrderType.TabIndex = 0;
            this.lbOrderType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbOrderTypes
            // 
            this.cbOrderTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOrderTypes.FormattingEnabled = true;
            this.cbOrderTypes.Items.AddRange(new object[] {
            "Buy",
            "Sell",
            "Buy limit",
            "Buy stop",
            "Sell limit",
            "Sell stop"});
            this.cbOrderTypes.Location = new System.Drawing.Point(127, 46);
            this.cbOrderTypes.Name = "cbOrderTypes";
            this.cbOrderTypes.Size = new System.Drawing.Size(120, 28);
            this.cbOrderTypes.TabIndex = 1;
            this.cbOrderTypes.SelectedIndexChanged += new System.EventHandler(this.cbOrderTypes_SelectedIndexChanged);
            // 
            // lbPriceOffset
            // 
            this.lbPriceOffset.BaseText = "Price offset:";
            this.lbPriceOffset.DefaultValue = "Price offset:";
            this.lbPriceOffset.Enabled = false;
            this.lbPriceOffset.LocalizeID = 118;
            this.lbPriceOffset.Location = new System.Drawing.Point(12, 115);
            this.lbPriceOffset.Name = "lbPriceOffset";
            this.lbPriceOffset.Size = new System.Drawing.Size(111, 23);
            this.lbPriceOffset.TabIndex = 2;
            this.lbPriceOffset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudOffset
            // 
            this.nudOffset.Enabled = false;
            this.nudOffset.Location = new System.Drawing.Point(127, 115);
            this.nudOffset.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.nudOffset.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nudOffset.Name = "nudOffset";
            this.nudOffset.Size = new System.Drawing.Size(120, 27);
            this.nudOffset.TabIndex = 3;
            // 
            // lbLot
            // 
            this.lbLot.BaseText = "Lot:";
            this.lbLot.DefaultValue = "Lot:";
            this.lbLot.LocalizeID = 103;
            this.lbLot.Location = new System.Drawing.Point(12, 149);
            this.lbLot.Name = "lbLot";
            this.lbLot.Size = new System.Drawing.Size(112, 23);
            this.lbLot.TabIndex = 7;
            this.lbLot.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbStoploss
            // 
            this.lbStoploss.BaseText = "Stop loss:";
            this.lbStoploss.DefaultValue = "Stop loss:";
            this.lbStoploss.LocalizeID = 149;
            this.lbStoploss.Location = new System.Drawing.Point(12, 183);
            this.lbStoploss.Name = "lbStoploss";
            this.lbStoploss.Size = new System.Drawing.Size(111, 23);
            this.lbStoploss.TabIndex = 8;
            this.lbStoploss.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbTakeprofit
            // 
            this.lbTakeprofit.BaseText = "Take profit:";
            this.lbTakeprofit.DefaultValue = "Take profit:";
            this.lbTakeprofit.LocalizeID = 150;
            this.lbTakeprofit.Location = new System.Drawing.Point(12, 219);
            this.lbTakeprofit.Name = "lbTakeprofit";
            this.lbTakeprofit.Size = new System.Drawing.Size(111, 23);
            this.lbTakeprofit.TabIndex = 9;
            this.lbTakeprofit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbComment
            // 
            this.lbComment.BaseText = "Comment:";
            this.lbComment.DefaultValue = "Comment:";
            this.lbComment.LocalizeID = 120;
            this.lbComment.Location = new System.Drawing.Point(12, 255);
            this.lbComment.Name = "lbComment";
            this.lbComment.Size = new System.Drawing.Size(112, 23);
            this.lbComment.TabIndex = 10;
            this.lbComment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbComment
            // 
            this.tbComment.Location = new System.Drawing.Point(127, 255);
            this.tbComment.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new System.Drawing.Size(191, 27);
            this.tbComment.TabIndex = 11;
            // 
            // nudStopLoss
            // 
            this.nudStopLoss.Location = new System.Drawing.Point(127, 183);
            this.nudStopLoss.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.nudStopLoss.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nudStopLoss.Name = "nudStopLoss";
            this.nudStopLoss.Size = new System.Drawing.Size(120, 27);
            this.nudStopLoss.TabIndex = 14;
            // 
            // nudTakeProfit
            // 
            this.nudTakeProfit.Location = new System.Drawing.Point(127, 219);
            this.nudTakeProfit.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.nudTakeProfit.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nudTakeProfit.Name = "nudTakeProfit";
            this.nudTakeProfit.Size = new System.Drawing.Size(119, 27);
            this.nudTakeProfit.TabIndex = 15;
            // 
            // nudLot
            // 
            this.nudLot.DecimalPlaces = 2;
            this.nudLot.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudLot.Location = new System.Drawing.Point(127, 149);
            this.nudLot.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.nudLot.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudLot.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudLot.Name = "nudLot";
            this.nudLot.Size = new System.Drawing.Size(120, 27);
            this.nudLot.TabIndex = 16;
            this.nudLot.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            // 
            // lbTakeprofitPips
            // 
            this.lbTakeprofitPips.AutoSize = true;
            this.lbTakeprofitPips.BaseText = "points";
            this.lbTakeprofitPips.DefaultValue = "points";
            this.lbTakeprofitPips.LocalizeID = 121;
            this.lbTakeprofitPips.Location = new System.Drawing.Point(248, 221);
            this.lbTakeprofitPips.Name = "lbTakeprofitPips";
            this.lbTakeprofitPips.Size = new System.Drawing.Size(50, 20);
            this.lbTakeprofitPips.TabIndex = 17;
            // 
            // lbStoplossPips
            // 
            this.lbStoplossPips.AutoSize = true;
            this.lbStoplossPips.BaseText = "points";
            this.lbStoplossPips.DefaultValue = "points";
            this.lbStoplossPips.LocalizeID = 121;
            this.lbStoplossPips.Location = new System.Drawing.Point(249, 185);
            this.lbStoplossPips.Name = "lbStoplossPips";
            this.lbStoplossPips.Size = new System.Drawing.Size(50, 20);
            this.lbStoplossPips.TabIndex = 18;
            // 
            // lbPriceOffsetPips
            // 
            this.lbPriceOffsetPips.AutoSize = true;
            this.lbPriceOffsetPips.BaseText = "points";
            this.lbPriceOffsetPips.DefaultValue = "points";
            this.lbPriceOffsetPips.Enabled = false;
            this.lbPriceOffsetPips.LocalizeID = 121;
            this.lbPriceOffsetPips.Location = new System.Drawing.Point(249, 117);
            this.lbPriceOffsetPips.Name = "lbPriceOffsetPips";
            this.lbPriceOffsetPips.Size = new System.Drawing.Size(50, 20);
            this.lbPriceOffsetPips.TabIndex = 19;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(128)))), ((int)(((byte)(237)))));
            this.btnOk.BaseText = "OK";
            this.btnOk.DefaultValue = "OK";
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.LocalizeID = 151;
            this.btnOk.Location = new System.Drawing.Point(189, 304);
            this.btnOk.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(129, 36);
            this.btnOk.TabIndex = 32;
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.BaseText = "Cancel";
            this.btnCancel.DefaultValue = "Cancel";
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnCancel.LocalizeID = 110;
            this.btnCancel.Location = new System.Drawing.Point(28, 304);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(129, 36);
            this.btnCancel.TabIndex = 33;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tbSymbol
            // 
            this.tbSymbol.Location = new System.Drawing.Point(127, 12);
            this.tbSymbol.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.tbSymbol.Name = "tbSymbol";
            this.tbSymbol.Size = new System.Drawing.Size(119, 27);
            this.tbSymbol.TabIndex = 35;
            this.tbSymbol.Text = "EURUSD";
            // 
            // lbSymbol
            // 
            this.lbSymbol.BaseText = "Symbol:";
            this.lbSymbol.DefaultValue = "Symbol:";
            this.lbSymbol.LocalizeID = 119;
            this.lbSymbol.Location = new System.Drawing.Point(11, 12);
            this.lbSymbol.Name = "lbSymbol";
            this.lbSymbol.Size = new System.Drawing.Size(112, 23);
            this.lbSymbol.TabIndex = 34;
            this.lbSymbol.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudNumberOfOrders
            // 
            this.nudNumberOfOrders.Location = new System.Drawing.Point(127, 80);
            this.nudNumberOfOrders.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.nudNumberOfOrders.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudNumberOfOrders.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudNumberOfOrders.Name = "nudNumberOfOrders";
            this.nudNumberOfOrders.Size = new System.Drawing.Size(120, 27);
            this.nudNumberOfOrders.TabIndex = 37;
            this.nudNumberOfOrders.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lbNumberOfOrders
            // 
            this.lbNumberOfOrders.BaseText = "Number of orders:";
            this.lbNumberOfOrders.DefaultValue = "Number of orders:";
            this.lbNumberOfOrders.LocalizeID = 162;
            this.lbNumberOfOrders.Location = new System.Drawing.Point(12, 78);
            this.lbNumberOfOrders.Name = "lbNumberOfOrders";
            this.lbNumberOfOrders.Size = new System.Drawing.Size(111, 23);
            this.lbNumberOfOrders.TabIndex = 36;
            this.lbNumberOfOrders.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // WhiteOrderFromGroupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BaseText = "Order properties";
            this.ClientSize = new System.Drawing.Size(343, 353);
            this.Controls.Add(this.nudNumberOfOrders);
            this.Controls.Add(this.lbNumberOfOrders);
            this.Controls.Add(this.tbSymbol);
            this.Controls.Add(this.lbSymbol);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lbPriceOffsetPips);
            this.Controls.Add(this.lbStoplossPips);
            this.Controls.Add(this.lbTakeprofitPips);
            this.Controls.Add(this.nudLot);
            this.Controls.Add(this.nudTakeProfit);
            this.Controls.Add(this.nudStopLoss);
            this.Controls.Add(this.tbComment);
            this.Controls.Add(this.lbComment);
            this.Controls.Add(this.lbTakeprofit);
            this.Controls.Add(this.lbStoploss);
            this.Controls.Add(this.lbLot);
            this.Controls.Add(this.nudOffset);
            this.Controls.Add(this.lbPriceOffset);
            this.Controls.Add(this.cbOrderTypes);
            this.Controls.Add(this.lbOrderType);
            this.DefaultValue = "Order properties";
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LocalizeID = 122;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WhiteOrderFromGroupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.NewOrderFromGroupForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStopLoss)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTakeProfit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumberOfOrders)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lbOrderType;
        private System.Windows.Forms.ComboBox cbOrderTypes;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lbPriceOffset;
        private System.Windows.Forms.NumericUpDown nudOffset;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lbLot;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lbStoploss;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lbTakeprofit;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lbComment;
        private System.Windows.Forms.TextBox tbComment;
        private System.Windows.Forms.NumericUpDown nudStopLoss;
        private System.Windows.Forms.NumericUpDown nudTakeProfit;
        private System.Windows.Forms.NumericUpDown nudLot;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lbTakeprofitPips;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lbStoplossPips;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lbPriceOffsetPips;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton btnOk;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton btnCancel;
        private System.Windows.Forms.TextBox tbSymbol;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lbSymbol;
        private System.Windows.Forms.NumericUpDown nudNumberOfOrders;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lbNumberOfOrders;
    }
}
