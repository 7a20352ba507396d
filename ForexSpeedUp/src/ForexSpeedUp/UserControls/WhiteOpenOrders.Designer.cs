using System;
using System.Windows.Forms;
using ForexSpeedUp.Properties;

namespace ForexSpeedUp.UserControls
{
    partial class WhiteOpenOrders
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.OrdersDGV = new System.Windows.Forms.DataGridView();
            this.OrderNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Currency = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Lot = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EntryPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OpenTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Profit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CloseB = new System.Windows.Forms.DataGridViewImageColumn();
            this.lbNoOrders = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.panelEquityAndProfit = new System.Windows.Forms.Panel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblAccountEquity = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.lblAccountEquityValue = new System.Windows.Forms.Label();
            this.lblTotalProfitValue = new System.Windows.Forms.Label();
            this.lblTotalProfit = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panelCloseOrders = new System.Windows.Forms.Panel();
            this.cbCloseOrdersType = new System.Windows.Forms.ComboBox();
            this.btnCloseOrders = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton();
            ((System.ComponentModel.ISupportInitialize)(this.OrdersDGV)).BeginInit();
            this.panelEquityAndProfit.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panelCloseOrders.SuspendLayout();
            this.SuspendLayout();
            // 
            // OrdersDGV
            // 
            this.OrdersDGV.AllowUserToAddRows = false;
            this.OrdersDGV.AllowUserToResizeRows = false;
            this.OrdersDGV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.OrdersDGV.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.OrdersDGV.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.OrdersDGV.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.OrdersDGV.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.OrdersDGV.ColumnHeadersHeight = 25;
            this.OrdersDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.OrdersDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.OrderNumber,
            this.OrderType,
            this.Currency,
            this.Lot,
            this.SL,
            this.TP,
            this.EntryPrice,
            this.OpenTime,
            this.Profit,
            this.CloseB});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.OrdersDGV.DefaultCellStyle = dataGridViewCellStyle2;
            this.OrdersDGV.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.OrdersDGV.EnableHeadersVisualStyles = false;
            this.OrdersDGV.GridColor = System.Drawing.Color.White;
            this.OrdersDGV.Location = new System.Drawing.Point(0, 36);
            this.OrdersDGV.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.OrdersDGV.Name = "OrdersDGV";
            this.OrdersDGV.RowHeadersVisible = false;
            this.OrdersDGV.RowHeadersWidth = 20;
            this.OrdersDGV.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.OrdersDGV.RowTemplate.Height = 35;
            this.OrdersDGV.RowTemplate.ReadOnly = true;
            this.OrdersDGV.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.OrdersDGV.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.OrdersDGV.Size = new System.Drawing.Size(347, 46);
            this.OrdersDGV.TabIndex = 2;
            this.OrdersDGV.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OrdersDgvCellClick);
            this.OrdersDGV.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OrdersDgvCellContentClick);
            this.OrdersDGV.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OrdersDgvCellContentDoubleClick);
            this.OrdersDGV.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OrdersDGV_CellMouseDoubleClick);
            this.OrdersDGV.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.OrdersDGV_DataError);
            this.OrdersDGV.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.OrdersDgvRowsAdded);
            this.OrdersDGV.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.OrdersDgvRowsRemoved);
            this.OrdersDGV.SizeChanged += new System.EventHandler(this.OrdersDgvSizeChanged);
            // 
            // OrderNumber
            // 
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.OrderNumber.DefaultCellStyle = dataGridViewCellStyle3;
            this.OrderNumber.HeaderText = "#";
            this.OrderNumber.Name = "OrderNumber";
            this.OrderNumber.Width = 30;
            // 
            // OrderType
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.OrderType.DefaultCellStyle = dataGridViewCellStyle4;
            this.OrderType.HeaderText = "TYPE";
            this.OrderType.MinimumWidth = 20;
            this.OrderType.Name = "OrderType";
            this.OrderType.Width = 25;
            // 
            // Currency
            // 
            this.Currency.HeaderText = "CUR";
            this.Currency.MinimumWidth = 20;
            this.Currency.Name = "Currency";
            this.Currency.Width = 27;
            // 
            // Lot
            // 
            this.Lot.HeaderText = "LOT";
            this.Lot.MinimumWidth = 29;
            this.Lot.Name = "Lot";
            this.Lot.Width = 29;
            // 
            // SL
            // 
            this.SL.HeaderText = "SL";
            this.SL.Name = "SL";
            this.SL.Width = 40;
            // 
            // TP
            // 
            this.TP.HeaderText = "TP";
            this.TP.Name = "TP";
            this.TP.Width = 40;
            // 
            // EntryPrice
            // 
            this.EntryPrice.HeaderText = "ENTRY";
            this.EntryPrice.Name = "EntryPrice";
            this.EntryPrice.Width = 50;
            // 
            // OpenTime
            // 
            this.OpenTime.HeaderText = "OPEN";
            this.OpenTime.Name = "OpenTime";
            this.OpenTime.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.OpenTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.OpenTime.Width = 35;
            // 
            // Profit
            // 
            this.Profit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Profit.HeaderText = "PROFIT";
            this.Profit.MinimumWidth = 20;
            this.Profit.Name = "Profit";
            this.Profit.ReadOnly = true;
            // 
            // CloseB
            // 
            this.CloseB.HeaderText = " ";
            this.CloseB.Image = global::ForexSpeedUp.Properties.Resources.SmallClose_MouseLeave;
            this.CloseB.MinimumWidth = 18;
            this.CloseB.Name = "CloseB";
            this.CloseB.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.CloseB.ToolTipText = "Press to close order";
            this.CloseB.Width = 20;
            // 
            // lbNoOrders
            // 
            this.lbNoOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbNoOrders.AutoSize = true;
            this.lbNoOrders.BaseText = "No orders";
            this.lbNoOrders.DefaultValue = "No orders";
            this.lbNoOrders.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbNoOrders.LocalizeID = 71;
            this.lbNoOrders.Location = new System.Drawing.Point(130, 12);
            this.lbNoOrders.Name = "lbNoOrders";
            this.lbNoOrders.Size = new System.Drawing.Size(80, 21);
            this.lbNoOrders.TabIndex = 3;
            // 
            // panelEquityAndProfit
            // 
            this.panelEquityAndProfit.BackColor = System.Drawing.Color.White;
            this.panelEquityAndProfit.Controls.Add(this.flowLayoutPanel2);
            this.panelEquityAndProfit.Controls.Add(this.lblTotalProfitValue);
            this.panelEquityAndProfit.Controls.Add(this.lblTotalProfit);
            this.panelEquityAndProfit.Location = new System.Drawing.Point(0, 90);
            this.panelEquityAndProfit.Margin = new System.Windows.Forms.Padding(0, 8, 0, 8);
            this.panelEquityAndProfit.Name = "panelEquityAndProfit";
            this.panelEquityAndProfit.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.panelEquityAndProfit.Size = new System.Drawing.Size(369, 19);
            this.panelEquityAndProfit.TabIndex = 4;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.lblAccountEquity);
            this.flowLayoutPanel2.Controls.Add(this.lblAccountEquityValue);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(3, 4);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(191, 19);
            this.flowLayoutPanel2.TabIndex = 4;
            // 
            // lblAccountEquity
            // 
            this.lblAccountEquity.AutoSize = true;
            this.lblAccountEquity.BaseText = "Account Equity:";
            this.lblAccountEquity.DefaultValue = "Account Equity:";
            this.lblAccountEquity.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccountEquity.LocalizeID = 73;
            this.lblAccountEquity.Location = new System.Drawing.Point(3, 0);
            this.lblAccountEquity.Name = "lblAccountEquity";
            this.lblAccountEquity.Size = new System.Drawing.Size(87, 13);
            this.lblAccountEquity.TabIndex = 0;
            // 
            // lblAccountEquityValue
            // 
            this.lblAccountEquityValue.AutoSize = true;
            this.lblAccountEquityValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccountEquityValue.Location = new System.Drawing.Point(96, 0);
            this.lblAccountEquityValue.Name = "lblAccountEquityValue";
            this.lblAccountEquityValue.Size = new System.Drawing.Size(12, 15);
            this.lblAccountEquityValue.TabIndex = 1;
            this.lblAccountEquityValue.Text = "-";
            // 
            // lblTotalProfitValue
            // 
            this.lblTotalProfitValue.AutoSize = true;
            this.lblTotalProfitValue.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalProfitValue.Location = new System.Drawing.Point(282, 2);
            this.lblTotalProfitValue.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.lblTotalProfitValue.Name = "lblTotalProfitValue";
            this.lblTotalProfitValue.Size = new System.Drawing.Size(13, 17);
            this.lblTotalProfitValue.TabIndex = 3;
            this.lblTotalProfitValue.Text = "-";
            this.lblTotalProfitValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotalProfit
            // 
            this.lblTotalProfit.BaseText = "Total profit:";
            this.lblTotalProfit.DefaultValue = "Total profit:";
            this.lblTotalProfit.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalProfit.LocalizeID = 72;
            this.lblTotalProfit.Location = new System.Drawing.Point(177, 5);
            this.lblTotalProfit.Name = "lblTotalProfit";
            this.lblTotalProfit.Size = new System.Drawing.Size(106, 13);
            this.lblTotalProfit.TabIndex = 2;
            this.lblTotalProfit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanel1.Controls.Add(this.panelCloseOrders);
            this.flowLayoutPanel1.Controls.Add(this.OrdersDGV);
            this.flowLayoutPanel1.Controls.Add(this.panelEquityAndProfit);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(349, 118);
            this.flowLayoutPanel1.TabIndex = 5;
            this.flowLayoutPanel1.SizeChanged += new System.EventHandler(this.flowLayoutPanel1_SizeChanged);
            // 
            // panelCloseOrders
            // 
            this.panelCloseOrders.BackColor = System.Drawing.Color.White;
            this.panelCloseOrders.Controls.Add(this.cbCloseOrdersType);
            this.panelCloseOrders.Controls.Add(this.btnCloseOrders);
            this.panelCloseOrders.Location = new System.Drawing.Point(0, 0);
            this.panelCloseOrders.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.panelCloseOrders.Name = "panelCloseOrders";
            this.panelCloseOrders.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.panelCloseOrders.Size = new System.Drawing.Size(347, 34);
            this.panelCloseOrders.TabIndex = 5;
            // 
            // cbCloseOrdersType
            // 
            this.cbCloseOrdersType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbCloseOrdersType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCloseOrdersType.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbCloseOrdersType.Location = new System.Drawing.Point(15, 8);
            this.cbCloseOrdersType.Name = "cbCloseOrdersType";
            this.cbCloseOrdersType.Size = new System.Drawing.Size(163, 23);
            this.cbCloseOrdersType.TabIndex = 1;
            this.cbCloseOrdersType.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.CbCloseOrdersType_DrawItem);
            this.cbCloseOrdersType.SelectedIndexChanged += new System.EventHandler(this.cbCloseOrdersType_SelectedIndexChanged);
            // 
            // btnCloseOrders
            // 
            this.btnCloseOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCloseOrders.BaseText = "Close orders";
            this.btnCloseOrders.DefaultValue = "Close orders";
            this.btnCloseOrders.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCloseOrders.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCloseOrders.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCloseOrders.LocalizeID = 74;
            this.btnCloseOrders.Location = new System.Drawing.Point(186, 7);
            this.btnCloseOrders.Name = "btnCloseOrders";
            this.btnCloseOrders.Size = new System.Drawing.Size(150, 25);
            this.btnCloseOrders.TabIndex = 0;
            this.btnCloseOrders.UseVisualStyleBackColor = false;
            this.btnCloseOrders.Click += new System.EventHandler(this.btnCloseOrders_Click);
            // 
            // WhiteOpenOrders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.lbNoOrders);
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.Name = "WhiteOpenOrders";
            this.Size = new System.Drawing.Size(349, 118);
            this.Load += new System.EventHandler(this.OpenOrders_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OrdersDGV)).EndInit();
            this.panelEquityAndProfit.ResumeLayout(false);
            this.panelEquityAndProfit.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panelCloseOrders.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

#endregion

        private DataGridView OrdersDGV;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lbNoOrders;
        private Panel panelEquityAndProfit;
        private Label lblTotalProfitValue;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lblTotalProfit;
        private Label lblAccountEquityValue;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lblAccountEquity;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel panelCloseOrders;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton btnCloseOrders;
        private DataGridViewTextBoxColumn OrderNumber;
        private DataGridViewTextBoxColumn OrderType;
        private DataGridViewTextBoxColumn Currency;
        private DataGridViewTextBoxColumn Lot;
        private DataGridViewTextBoxColumn SL;
        private DataGridViewTextBoxColumn TP;
        private DataGridViewTextBoxColumn EntryPrice;
        private DataGridViewTextBoxColumn OpenTime;
        private DataGridViewTextBoxColumn Profit;
        private DataGridViewImageColumn CloseB;
        private ComboBox cbCloseOrdersType;
        private FlowLayoutPanel flowLayoutPanel2;
    }
}
