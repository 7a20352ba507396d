namespace CommonLib.UI
{
    partial class FeedbackForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.feedbackControl = new CommonLib.UI.FeedbackControl();
            this.SuspendLayout();
            // 
            // feedbackControl
            // 
            this.feedbackControl.BackColor = System.Drawing.Color.FromArgb(153, 180, 209);
            this.feedbackControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.feedbackControl.Location = new System.Drawing.Point(0, 0);
            this.feedbackControl.Name = "feedbackControl";
            this.feedbackControl.Size = new System.Drawing.Size(362, 198);
            this.feedbackControl.TabIndex = 0;
            // 
            // FeedbackForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 198);
            this.Controls.Add(this.feedbackControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FeedbackForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FeedbackForm";
            this.ResumeLayout(false);
        }

        private FeedbackControl feedbackControl;
    }
}
