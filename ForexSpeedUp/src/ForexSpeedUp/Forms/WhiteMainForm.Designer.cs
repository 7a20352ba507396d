using ForexSpeedUp.UserControls.Components;
using System.Windows.Forms;

namespace ForexSpeedUp.Forms {
    partial class WhiteMainForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WhiteMainForm));
            this.btnNewShortcut = new System.Windows.Forms.Button();
            this.btnSettings = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.PictureBox();
            this.btnDemo = new System.Windows.Forms.Button();
            this.btnSetFtAsParent = new System.Windows.Forms.Button();
            this.btnMinimize = new MinimizeButton();
            this.whiteOpenOrders1 = new ForexSpeedUp.UserControls.WhiteOpenOrders();
            this.shortcutsContainer = new ForexSpeedUp.UserControls.WhiteAllPairs();
            ((System.ComponentModel.ISupportInitialize)(this.btnSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMinimize)).BeginInit();
            this.SuspendLayout();
            // 
            // btnNewShortcut
            // 
            this.btnNewShortcut.AutoEllipsis = true;
            this.btnNewShortcut.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.btnNewShortcut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNewShortcut.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnNewShortcut.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.btnNewShortcut.Location = new System.Drawing.Point(105, 9);
            this.btnNewShortcut.Margin = new System.Windows.Forms.Padding(0);
            this.btnNewShortcut.Name = "btnNewShortcut";
            this.btnNewShortcut.Size = new System.Drawing.Size(161, 28);
            this.btnNewShortcut.TabIndex = 2;
            this.btnNewShortcut.Text = "New Shortcut";
            this.btnNewShortcut.UseVisualStyleBackColor = true;
            this.btnNewShortcut.Click += new System.EventHandler(this.BtnNewShortcut_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Image = global::ForexSpeedUp.Properties.Resources.Setting_MouseLeave;
            this.btnSettings.Location = new System.Drawing.Point(9, 9);
            this.btnSettings.Margin = new System.Windows.Forms.Padding(0);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(28, 28);
            this.btnSettings.TabIndex = 1;
            this.btnSettings.TabStop = false;
            this.btnSettings.Click += new System.EventHandler(this.BtnSettings_Click);
            this.btnSettings.MouseEnter += new System.EventHandler(this.BtnSettings_MouseEnter);
            this.btnSettings.MouseLeave += new System.EventHandler(this.BtnSettings_MouseLeave);
            // 
            // btnClose
            // 
            this.btnClose.Image = global::ForexSpeedUp.Properties.Resources.CloseMouseLeave;
            this.btnClose.Location = new System.Drawing.Point(303, 9);
            this.btnClose.Margin = new System.Windows.Forms.Padding(0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(28, 28);
            this.btnClose.TabIndex = 0;
            this.btnClose.TabStop = false;
            this.btnClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BtnClose_MouseClick);
            this.btnClose.MouseEnter += new System.EventHandler(this.BtnClose_MouseEnter);
            this.btnClose.MouseLeave += new System.EventHandler(this.BtnClose_MouseLeave);
            // 
            // btnDemo
            // 
            this.btnDemo.BackColor = System.Drawing.Color.OrangeRed;
            this.btnDemo.FlatAppearance.BorderSize = 0;
            this.btnDemo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDemo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDemo.ForeColor = System.Drawing.Color.White;
            this.btnDemo.Location = new System.Drawing.Point(47, 9);
            this.btnDemo.Margin = new System.Windows.Forms.Padding(0);
            this.btnDemo.Name = "btnDemo";
            this.btnDemo.Size = new System.Drawing.Size(46, 28);
            this.btnDemo.TabIndex = 6;
            this.btnDemo.Text = "demo";
            this.btnDemo.UseVisualStyleBackColor = false;
            this.btnDemo.Click += new System.EventHandler(this.btnDemo_Click);
            // 
            // btnSetFtAsParent
            // 
            this.btnSetFtAsParent.Location = new System.Drawing.Point(171, 31);
            this.btnSetFtAsParent.Name = "btnSetFtAsParent";
            this.btnSetFtAsParent.Size = new System.Drawing.Size(75, 25);
            this.btnSetFtAsParent.TabIndex = 8;
            this.btnSetFtAsParent.Text = "Parent";
            this.btnSetFtAsParent.UseVisualStyleBackColor = true;
            this.btnSetFtAsParent.Visible = false;
            this.btnSetFtAsParent.Click += new System.EventHandler(this.btnSetFtAsParent_Click);
            // 
            // btnMinimize
            // 
            this.btnMinimize.Image = ((System.Drawing.Image)(resources.GetObject("btnMinimize.Image")));
            this.btnMinimize.Location = new System.Drawing.Point(272, 9);
            this.btnMinimize.MaximumSize = new System.Drawing.Size(28, 28);
            this.btnMinimize.MinimumSize = new System.Drawing.Size(28, 28);
            this.btnMinimize.Name = "btnMinimize";
            this.btnMinimize.Size = new System.Drawing.Size(28, 28);
            this.btnMinimize.TabIndex = 9;
            this.btnMinimize.TabStop = false;
            this.btnMinimize.Click += new System.EventHandler(this.btnMinimize_Click);
            // 
            // whiteOpenOrders1
            // 
            this.whiteOpenOrders1.Location = new System.Drawing.Point(4, 157);
            this.whiteOpenOrders1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.whiteOpenOrders1.Name = "whiteOpenOrders1";
            this.whiteOpenOrders1.Size = new System.Drawing.Size(342, 0);
            this.whiteOpenOrders1.TabIndex = 4;
            this.whiteOpenOrders1.SizeChanged += new System.EventHandler(this.WhiteOpenOrders1_SizeChanged);
            // 
            // shortcutsContainer
            // 
            this.shortcutsContainer.BackColor = System.Drawing.Color.White;
            this.shortcutsContainer.Location = new System.Drawing.Point(9, 47);
            this.shortcutsContainer.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.shortcutsContainer.Name = "shortcutsContainer";
            this.shortcutsContainer.Size = new System.Drawing.Size(326, 95);
            this.shortcutsContainer.TabIndex = 3;
            this.shortcutsContainer.SizeChanged += new System.EventHandler(this.ShortcutsContainerSizeChanged);
            // 
            // WhiteMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            // Not scaled: Mono scales the shortcuts container's place but not its size, which leaves
            // the close button beyond the width the form takes from the container.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(344, 217);
            this.Controls.Add(this.btnMinimize);
            this.Controls.Add(this.btnSetFtAsParent);
            this.Controls.Add(this.btnDemo);
            this.Controls.Add(this.whiteOpenOrders1);
            this.Controls.Add(this.shortcutsContainer);
            this.Controls.Add(this.btnNewShortcut);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.btnClose);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WhiteMainForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Forex Speed Up";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WhiteMainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WhiteMainForm_FormClosed);
            this.Load += new System.EventHandler(this.WhiteMainForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.WhiteMainForm_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.btnSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMinimize)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
