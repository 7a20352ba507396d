namespace ForexSpeedUp.UserControls
{
	partial class AllPairs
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
            this.AddPairs = new System.Windows.Forms.Button();
            this.lbMainTakeProfit = new System.Windows.Forms.Label();
            this.lbMainStopLoss = new System.Windows.Forms.Label();
            this.lbMainLot = new System.Windows.Forms.Label();
            this.lbMainEntryPrice = new System.Windows.Forms.Label();
            this.btnCloseAll = new System.Windows.Forms.Button();
            this.lbMainActions = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // AddPairs
            // 
            this.AddPairs.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AddPairs.Location = new System.Drawing.Point(1, -1);
            this.AddPairs.Margin = new System.Windows.Forms.Padding(0);
            this.AddPairs.Name = "AddPairs";
            this.AddPairs.Size = new System.Drawing.Size(81, 20);
            this.AddPairs.TabIndex = 20;
            this.AddPairs.Text = "New shortcut";
            this.AddPairs.UseVisualStyleBackColor = true;
            this.AddPairs.Click += new System.EventHandler(this.AddPairs_Click);
            // 
            // lbMainTakeProfit
            // 
            this.lbMainTakeProfit.AutoSize = true;
            this.lbMainTakeProfit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbMainTakeProfit.Location = new System.Drawing.Point(184, 1);
            this.lbMainTakeProfit.Name = "lbMainTakeProfit";
            this.lbMainTakeProfit.Size = new System.Drawing.Size(21, 13);
            this.lbMainTakeProfit.TabIndex = 24;
            this.lbMainTakeProfit.Text = "TP";
            this.lbMainTakeProfit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbMainStopLoss
            // 
            this.lbMainStopLoss.AutoSize = true;
            this.lbMainStopLoss.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbMainStopLoss.Location = new System.Drawing.Point(134, 1);
            this.lbMainStopLoss.Name = "lbMainStopLoss";
            this.lbMainStopLoss.Size = new System.Drawing.Size(20, 13);
            this.lbMainStopLoss.TabIndex = 23;
            this.lbMainStopLoss.Text = "SL";
            this.lbMainStopLoss.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbMainLot
            // 
            this.lbMainLot.AutoSize = true;
            this.lbMainLot.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lbMainLot.Location = new System.Drawing.Point(81, 1);
            this.lbMainLot.Name = "lbMainLot";
            this.lbMainLot.Size = new System.Drawing.Size(22, 13);
            this.lbMainLot.TabIndex = 22;
            this.lbMainLot.Text = "Lot";
            // 
            // lbMainEntryPrice
            // 
            this.lbMainEntryPrice.AutoSize = true;
            this.lbMainEntryPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lbMainEntryPrice.Location = new System.Drawing.Point(222, 1);
            this.lbMainEntryPrice.Name = "lbMainEntryPrice";
            this.lbMainEntryPrice.Size = new System.Drawing.Size(57, 13);
            this.lbMainEntryPrice.TabIndex = 26;
            this.lbMainEntryPrice.Text = "Entry price";
            // 
            // btnCloseAll
            // 
            this.btnCloseAll.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCloseAll.Location = new System.Drawing.Point(291, 0);
            this.btnCloseAll.Margin = new System.Windows.Forms.Padding(0);
            this.btnCloseAll.Name = "btnCloseAll";
            this.btnCloseAll.Size = new System.Drawing.Size(61, 18);
            this.btnCloseAll.TabIndex = 27;
            this.btnCloseAll.Text = "CLOSE ALL";
            this.btnCloseAll.UseVisualStyleBackColor = true;
            this.btnCloseAll.Visible = false;
            this.btnCloseAll.Click += new System.EventHandler(this.btnCloseAll_Click);
            // 
            // lbMainActions
            // 
            this.lbMainActions.AutoSize = true;
            this.lbMainActions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lbMainActions.Location = new System.Drawing.Point(316, 2);
            this.lbMainActions.Name = "lbMainActions";
            this.lbMainActions.Size = new System.Drawing.Size(42, 13);
            this.lbMainActions.TabIndex = 28;
            this.lbMainActions.Text = "Actions";
            // 
            // AllPairs
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.Controls.Add(this.lbMainActions);
            this.Controls.Add(this.btnCloseAll);
            this.Controls.Add(this.lbMainEntryPrice);
            this.Controls.Add(this.lbMainTakeProfit);
            this.Controls.Add(this.lbMainStopLoss);
            this.Controls.Add(this.lbMainLot);
            this.Controls.Add(this.AddPairs);
            this.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.Name = "AllPairs";
            this.Size = new System.Drawing.Size(385, 18);
            this.Load += new System.EventHandler(this.AllPairs_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button AddPairs;
        private System.Windows.Forms.Label lbMainTakeProfit;
        private System.Windows.Forms.Label lbMainStopLoss;
        private System.Windows.Forms.Label lbMainLot;
        private System.Windows.Forms.Label lbMainEntryPrice;
        private System.Windows.Forms.Button btnCloseAll;
        private System.Windows.Forms.Label lbMainActions;
    }
}
