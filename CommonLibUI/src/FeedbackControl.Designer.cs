using ForexTesterSoftware.Lib.LocalizableControls;

namespace CommonLib.UI
{
    partial class FeedbackControl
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
            this.btnSend = new LocalizableButton();
            this.lbHowDoYouKnow = new LocalizableLabel();
            this.tbMessage = new System.Windows.Forms.TextBox();
            this.btnSkip = new LocalizableButton();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lbName = new LocalizableLabel();
            this.lbEmail = new LocalizableLabel();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.lbMessage = new LocalizableLabel();
            this.SuspendLayout();
            // 
            // btnSend
            // 
            this.btnSend.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnSend.BaseText = "Send";
            this.btnSend.DefaultValue = "Send";
            this.btnSend.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSend.LocalizeID = -1;
            this.btnSend.Location = new System.Drawing.Point(6, 158);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(220, 31);
            this.btnSend.TabIndex = 3;
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.BtnSendClick);
            // 
            // lbHowDoYouKnow
            // 
            this.lbHowDoYouKnow.BaseText = "How did you know about us?";
            this.lbHowDoYouKnow.DefaultValue = "How did you know about us?";
            this.lbHowDoYouKnow.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbHowDoYouKnow.LocalizeID = 63;
            this.lbHowDoYouKnow.Location = new System.Drawing.Point(6, -1);
            this.lbHowDoYouKnow.Name = "lbHowDoYouKnow";
            this.lbHowDoYouKnow.Size = new System.Drawing.Size(349, 29);
            this.lbHowDoYouKnow.TabIndex = 2;
            this.lbHowDoYouKnow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbMessage
            // 
            this.tbMessage.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.tbMessage.Location = new System.Drawing.Point(6, 72);
            this.tbMessage.Multiline = true;
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.Size = new System.Drawing.Size(349, 80);
            this.tbMessage.TabIndex = 2;
            // 
            // btnSkip
            // 
            this.btnSkip.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnSkip.BaseText = "Skip";
            this.btnSkip.DefaultValue = "Skip";
            this.btnSkip.Enabled = false;
            this.btnSkip.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSkip.LocalizeID = -1;
            this.btnSkip.Location = new System.Drawing.Point(232, 158);
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Size = new System.Drawing.Size(123, 31);
            this.btnSkip.TabIndex = 4;
            this.btnSkip.UseVisualStyleBackColor = true;
            this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(41, 28);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(100, 20);
            this.tbName.TabIndex = 0;
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.BaseText = "Name:";
            this.lbName.DefaultValue = "Name:";
            this.lbName.LocalizeID = 74;
            this.lbName.Location = new System.Drawing.Point(3, 31);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(38, 13);
            this.lbName.TabIndex = 7;
            // 
            // lbEmail
            // 
            this.lbEmail.AutoSize = true;
            this.lbEmail.BaseText = "Email:";
            this.lbEmail.DefaultValue = "Email:";
            this.lbEmail.LocalizeID = 75;
            this.lbEmail.Location = new System.Drawing.Point(142, 31);
            this.lbEmail.Name = "lbEmail";
            this.lbEmail.Size = new System.Drawing.Size(35, 13);
            this.lbEmail.TabIndex = 9;
            // 
            // tbEmail
            // 
            this.tbEmail.Location = new System.Drawing.Point(177, 28);
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new System.Drawing.Size(178, 20);
            this.tbEmail.TabIndex = 1;
            // 
            // lbMessage
            // 
            this.lbMessage.AutoSize = true;
            this.lbMessage.BaseText = "Message*:";
            this.lbMessage.DefaultValue = "Message*:";
            this.lbMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbMessage.LocalizeID = -1;
            this.lbMessage.Location = new System.Drawing.Point(142, 56);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(66, 13);
            this.lbMessage.TabIndex = 10;
            // 
            // FeedbackControl
            // 
            this.BackColor = System.Drawing.Color.FromArgb(153, 180, 209);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.lbEmail);
            this.Controls.Add(this.tbEmail);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.btnSkip);
            this.Controls.Add(this.tbMessage);
            this.Controls.Add(this.lbHowDoYouKnow);
            this.Controls.Add(this.btnSend);
            this.Name = "FeedbackControl";
            this.Size = new System.Drawing.Size(362, 194);
            this.Load += new System.EventHandler(this.Feedback_Load);
            this.Disposed += new System.EventHandler(this.FeedbackControl_Disposed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public LocalizableButton btnSend;
        public LocalizableLabel lbHowDoYouKnow;
        public System.Windows.Forms.TextBox tbMessage;
        public LocalizableButton btnSkip;
        public System.Windows.Forms.TextBox tbName;
        public LocalizableLabel lbName;
        public LocalizableLabel lbMessage;
        public LocalizableLabel lbEmail;
        public System.Windows.Forms.TextBox tbEmail;
    }
}
