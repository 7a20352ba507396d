namespace ForexSpeedUp.UserControls
{
    partial class WhiteValutePairGroup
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WhiteValutePairGroup));
            this.btnOpenGroup = new System.Windows.Forms.Button();
            this.lbValutePairGroupName = new System.Windows.Forms.Label();
            this.lbBottomLine = new System.Windows.Forms.Label();
            this.SLTPContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.applyChangesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelChangesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnEditGroup = new System.Windows.Forms.Button();
            this.smallCloseButton1 = new ForexSpeedUp.UserControls.Components.SmallCloseButton();
            ((System.ComponentModel.ISupportInitialize)(this.smallCloseButton1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOpenGroup
            // 
            this.btnOpenGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenGroup.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.btnOpenGroup.FlatAppearance.BorderSize = 0;
            this.btnOpenGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenGroup.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnOpenGroup.ForeColor = System.Drawing.Color.White;
            this.btnOpenGroup.Location = new System.Drawing.Point(7, 28);
            this.btnOpenGroup.Margin = new System.Windows.Forms.Padding(0);
            this.btnOpenGroup.Name = "btnOpenGroup";
            this.btnOpenGroup.Size = new System.Drawing.Size(150, 28);
            this.btnOpenGroup.TabIndex = 0;
            this.btnOpenGroup.Text = "OPEN";
            this.btnOpenGroup.UseVisualStyleBackColor = false;
            this.btnOpenGroup.Click += new System.EventHandler(this.Buy_Click);
            // 
            // lbValutePairGroupName
            // 
            this.lbValutePairGroupName.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbValutePairGroupName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lbValutePairGroupName.Location = new System.Drawing.Point(23, 3);
            this.lbValutePairGroupName.Name = "lbMainValutePairGroupName";
            this.lbValutePairGroupName.Size = new System.Drawing.Size(272, 23);
            this.lbValutePairGroupName.TabIndex = 8;
            this.lbValutePairGroupName.Text = "EURUSD";
            this.lbValutePairGroupName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbBottomLine
            // 
            this.lbBottomLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lbBottomLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbBottomLine.Location = new System.Drawing.Point(0, 62);
            this.lbBottomLine.Name = "lbBottomLine";
            this.lbBottomLine.Size = new System.Drawing.Size(320, 1);
            this.lbBottomLine.TabIndex = 20;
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
            this.btnEditGroup.BackColor = System.Drawing.Color.White;
            this.btnEditGroup.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnEditGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEditGroup.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnEditGroup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnEditGroup.Location = new System.Drawing.Point(165, 28);
            this.btnEditGroup.Margin = new System.Windows.Forms.Padding(0);
            this.btnEditGroup.Name = "btnEditGroup";
            this.btnEditGroup.Size = new System.Drawing.Size(150, 28);
            this.btnEditGroup.TabIndex = 31;
            this.btnEditGroup.Text = "Edit";
            this.btnEditGroup.UseVisualStyleBackColor = false;
            this.btnEditGroup.Click += new System.EventHandler(this.btnEditGroup_Click);
            // 
            // smallCloseButton1
            // 
            this.smallCloseButton1.Image = ((System.Drawing.Image)(resources.GetObject("smallCloseButton1.Image")));
            this.smallCloseButton1.Location = new System.Drawing.Point(305, 4);
            this.smallCloseButton1.MaximumSize = new System.Drawing.Size(12, 12);
            this.smallCloseButton1.MinimumSize = new System.Drawing.Size(12, 12);
            this.smallCloseButton1.Name = "smallCloseButton1";
            this.smallCloseButton1.Size = new System.Drawing.Size(12, 12);
            this.smallCloseButton1.TabIndex = 32;
            this.smallCloseButton1.TabStop = false;
            this.smallCloseButton1.Click += new System.EventHandler(this.DelPairs_Click_1);
            // 
            // WhiteValutePairGroup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.smallCloseButton1);
            this.Controls.Add(this.btnEditGroup);
            this.Controls.Add(this.btnOpenGroup);
            this.Controls.Add(this.lbValutePairGroupName);
            this.Controls.Add(this.lbBottomLine);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.Name = "WhiteValutePairGroup";
            this.Size = new System.Drawing.Size(320, 63);
            this.Load += new System.EventHandler(this.ValutePairs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.smallCloseButton1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnOpenGroup;
        private System.Windows.Forms.Label lbValutePairGroupName;
        private System.Windows.Forms.Label lbBottomLine;
        private System.Windows.Forms.ContextMenuStrip SLTPContextMenu;
        private System.Windows.Forms.ToolStripMenuItem applyChangesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cancelChangesToolStripMenuItem;
        private System.Windows.Forms.Button btnEditGroup;
        private ForexSpeedUp.UserControls.Components.SmallCloseButton smallCloseButton1;
    }
}
