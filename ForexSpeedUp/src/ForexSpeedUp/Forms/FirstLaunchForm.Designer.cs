namespace ForexSpeedUp.Forms
{
    partial class FirstLaunchForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirstLaunchForm));
            this.btnContinue = new System.Windows.Forms.Button();
            this.lbChooseYourPlatform = new System.Windows.Forms.Label();
            this.CBTradingPlatform = new ForexTesterSoftware.Lib.UserControls.MtFoldersUc();
            this.SuspendLayout();
            // 
            // btnContinue
            // 
            this.btnContinue.BackColor = System.Drawing.Color.FromArgb(47, 128, 237);
            this.btnContinue.Enabled = false;
            this.btnContinue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnContinue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnContinue.ForeColor = System.Drawing.Color.White;
            this.btnContinue.Location = new System.Drawing.Point(109, 111);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(161, 36);
            this.btnContinue.TabIndex = 1;
            this.btnContinue.Text = "CONTINUE";
            this.btnContinue.UseVisualStyleBackColor = false;
            this.btnContinue.EnabledChanged += new System.EventHandler(this.btnContinue_EnabledChanged);
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // lbChooseYourPlatform
            // 
            this.lbChooseYourPlatform.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbChooseYourPlatform.Location = new System.Drawing.Point(12, 9);
            this.lbChooseYourPlatform.Name = "lbChooseYourPlatform";
            this.lbChooseYourPlatform.Size = new System.Drawing.Size(354, 25);
            this.lbChooseYourPlatform.TabIndex = 2;
            this.lbChooseYourPlatform.Text = "Choose your Metatrader";
            this.lbChooseYourPlatform.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CBTradingPlatform
            // 
            this.CBTradingPlatform.LabelText = "Please specify Metatrader folder";
            this.CBTradingPlatform.Location = new System.Drawing.Point(16, 40);
            this.CBTradingPlatform.Margin = new System.Windows.Forms.Padding(0);
            this.CBTradingPlatform.Name = "CBTradingPlatform";
            this.CBTradingPlatform.Platform = ForexTesterSoftware.Lib.TradingPlatform.Mt4;
            this.CBTradingPlatform.Size = new System.Drawing.Size(350, 68);
            this.CBTradingPlatform.TabIndex = 0;
            this.CBTradingPlatform.MtFolderValidChanged += new ForexTesterSoftware.Lib.UserControls.MtFoldersUc.MtFolderValidChangedDelegate(this.CBTradingPlatform_MtFolderValidChanged);
            // 
            // FirstLaunchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(378, 163);
            this.Controls.Add(this.lbChooseYourPlatform);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.CBTradingPlatform);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirstLaunchForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Start configuring";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FirstLaunchForm_FormClosing);
            this.Load += new System.EventHandler(this.FirstLaunchForm_Load);
            this.ResumeLayout(false);
        }

        private ForexTesterSoftware.Lib.UserControls.MtFoldersUc CBTradingPlatform;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.Label lbChooseYourPlatform;
    }
}
