namespace Updater.Forms
{
    partial class UpdaterProgress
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdaterProgress));
            this.mainProgressBar = new System.Windows.Forms.ProgressBar();
            this.lbCurrentOperationValue = new System.Windows.Forms.Label();
            this.lbCurrentOperationInfo = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // mainProgressBar
            // 
            this.mainProgressBar.Location = new System.Drawing.Point(12, 45);
            this.mainProgressBar.Name = "mainProgressBar";
            this.mainProgressBar.Size = new System.Drawing.Size(540, 31);
            this.mainProgressBar.TabIndex = 0;
            this.mainProgressBar.Value = 70;
            // 
            // lbCurrentOperationValue
            // 
            this.lbCurrentOperationValue.AutoSize = true;
            this.lbCurrentOperationValue.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCurrentOperationValue.Location = new System.Drawing.Point(133, 9);
            this.lbCurrentOperationValue.Name = "lbCurrentOperationValue";
            this.lbCurrentOperationValue.Size = new System.Drawing.Size(78, 17);
            this.lbCurrentOperationValue.TabIndex = 2;
            this.lbCurrentOperationValue.Text = "Initializing ...";
            // 
            // lbCurrentOperationInfo
            // 
            this.lbCurrentOperationInfo.AutoSize = true;
            this.lbCurrentOperationInfo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCurrentOperationInfo.Location = new System.Drawing.Point(12, 9);
            this.lbCurrentOperationInfo.Name = "lbCurrentOperationInfo";
            this.lbCurrentOperationInfo.Size = new System.Drawing.Size(119, 17);
            this.lbCurrentOperationInfo.TabIndex = 1;
            this.lbCurrentOperationInfo.Text = "Current operation: ";
            // 
            // btnClose
            // 
            this.btnClose.Image = Properties.Resources.CloseMouseLeave;
            this.btnClose.Location = new System.Drawing.Point(524, 6);
            this.btnClose.Margin = new System.Windows.Forms.Padding(0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(28, 28);
            this.btnClose.TabIndex = 4;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.MouseEnter += new System.EventHandler(this.BtnClose_MouseEnter);
            this.btnClose.MouseLeave += new System.EventHandler(this.BtnClose_MouseLeave);
            // 
            // UpdaterProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(564, 88);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lbCurrentOperationValue);
            this.Controls.Add(this.lbCurrentOperationInfo);
            this.Controls.Add(this.mainProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UpdaterProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VelriLia updater";
            this.Shown += new System.EventHandler(this.UpdaterProgress_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ProgressBar mainProgressBar;
        private System.Windows.Forms.Label lbCurrentOperationInfo;
        private System.Windows.Forms.Label lbCurrentOperationValue;
        private System.Windows.Forms.PictureBox btnClose;
    }
}
