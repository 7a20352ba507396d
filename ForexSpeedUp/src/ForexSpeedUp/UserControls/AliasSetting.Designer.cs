namespace ForexSpeedUp.UserControls
{
    partial class AliasSetting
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
            this.tbAlias = new System.Windows.Forms.TextBox();
            this.lbSymbol = new System.Windows.Forms.Label();
            this.tbSymbol = new System.Windows.Forms.TextBox();
            this.btnRemoveControl = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbAlias
            // 
            this.tbAlias.Location = new System.Drawing.Point(89, 0);
            this.tbAlias.Name = "tbAlias";
            this.tbAlias.Size = new System.Drawing.Size(43, 20);
            this.tbAlias.TabIndex = 5;
            // 
            // lbSymbol
            // 
            this.lbSymbol.AutoSize = true;
            this.lbSymbol.Location = new System.Drawing.Point(3, 3);
            this.lbSymbol.Name = "lbSymbol";
            this.lbSymbol.Size = new System.Drawing.Size(53, 13);
            this.lbSymbol.TabIndex = 4;
            this.lbSymbol.Text = "<Symbol>";
            // 
            // tbSymbol
            // 
            this.tbSymbol.Location = new System.Drawing.Point(0, 0);
            this.tbSymbol.Name = "tbSymbol";
            this.tbSymbol.Size = new System.Drawing.Size(68, 20);
            this.tbSymbol.TabIndex = 6;
            this.tbSymbol.Visible = false;
            // 
            // btnRemoveControl
            // 
            this.btnRemoveControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnRemoveControl.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnRemoveControl.Location = new System.Drawing.Point(136, -1);
            this.btnRemoveControl.Margin = new System.Windows.Forms.Padding(0);
            this.btnRemoveControl.Name = "btnRemoveControl";
            this.btnRemoveControl.Size = new System.Drawing.Size(22, 22);
            this.btnRemoveControl.TabIndex = 7;
            this.btnRemoveControl.Text = "X";
            this.btnRemoveControl.UseVisualStyleBackColor = false;
            this.btnRemoveControl.Click += new System.EventHandler(this.BtnRemoveControlClick);
            // 
            // AliasSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnRemoveControl);
            this.Controls.Add(this.tbSymbol);
            this.Controls.Add(this.tbAlias);
            this.Controls.Add(this.lbSymbol);
            this.Name = "AliasSetting";
            this.Size = new System.Drawing.Size(161, 20);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.TextBox tbAlias;
        private System.Windows.Forms.Label lbSymbol;
        private System.Windows.Forms.TextBox tbSymbol;
        private System.Windows.Forms.Button btnRemoveControl;
    }
}
