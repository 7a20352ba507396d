using ForexTesterSoftware.Lib.LocalizableControls;
using ForexTesterSoftware.Lib.UserControls;

namespace ForexSpeedUp.Forms
{
    partial class RegisterForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegisterForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblYellowMessage = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.llbName = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.llbEmail = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.btnActivate = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton();
            this.lbKey = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tbKey = new System.Windows.Forms.TextBox();
            this.btnPaste = new System.Windows.Forms.Button();
            this.helpIconRegKey = new ForexTesterSoftware.Lib.UserControls.HelpIcon();
            this.lnklblBuy = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLinkLabel();
            this.llManualAutoActivation = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLinkLabel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.tbName = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.tbActivationKey = new System.Windows.Forms.TextBox();
            this.btnPasteActivationKey = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton();
            this.hiActivationKey = new ForexTesterSoftware.Lib.UserControls.HelpIcon();
            this.lblHardwareId = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.tbHardwareId = new System.Windows.Forms.TextBox();
            this.btnCopyHID = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton();
            this.tlpManual = new System.Windows.Forms.TableLayoutPanel();
            this.llActivationKey = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.btnRegistrer = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton();
            this.lbActivate = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.tlpManual.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.panel1.Controls.Add(this.lblYellowMessage);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblYellowMessage
            // 
            this.lblYellowMessage.BaseText = "Use this option only if you was not able to activate the program automatically (se" +
    "e above).";
            this.lblYellowMessage.DefaultValue = "Use this option only if you was not able to activate the program automatically (se" +
    "e above).";
            resources.ApplyResources(this.lblYellowMessage, "lblYellowMessage");
            this.lblYellowMessage.LocalizeID = 216;
            this.lblYellowMessage.Name = "lblYellowMessage";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.llbName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.llbEmail, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnActivate, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lbKey, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lnklblBuy, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.llManualAutoActivation, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel3, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // llbName
            // 
            resources.ApplyResources(this.llbName, "llbName");
            this.llbName.BaseText = "Please, enter your name";
            this.llbName.DefaultValue = "Please, enter your name";
            this.llbName.LocalizeID = 210;
            this.llbName.Name = "llbName";
            // 
            // llbEmail
            // 
            resources.ApplyResources(this.llbEmail, "llbEmail");
            this.llbEmail.BaseText = "Please, enter your valid email";
            this.llbEmail.DefaultValue = "Please, enter your valid email";
            this.llbEmail.LocalizeID = 211;
            this.llbEmail.Name = "llbEmail";
            // 
            // btnActivate
            // 
            this.btnActivate.BaseText = "Activate";
            this.btnActivate.DefaultValue = "Activate";
            resources.ApplyResources(this.btnActivate, "btnActivate");
            this.btnActivate.LocalizeID = -1;
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.UseVisualStyleBackColor = true;
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            // 
            // lbKey
            // 
            resources.ApplyResources(this.lbKey, "lbKey");
            this.lbKey.BaseText = "License key";
            this.lbKey.DefaultValue = "License key";
            this.lbKey.LocalizeID = 212;
            this.lbKey.Name = "lbKey";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.tbKey);
            this.flowLayoutPanel1.Controls.Add(this.btnPaste);
            this.flowLayoutPanel1.Controls.Add(this.helpIconRegKey);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // tbKey
            // 
            this.tbKey.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbKey, "tbKey");
            this.tbKey.Name = "tbKey";
            // 
            // btnPaste
            // 
            resources.ApplyResources(this.btnPaste, "btnPaste");
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.UseVisualStyleBackColor = true;
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // helpIconRegKey
            // 
            resources.ApplyResources(this.helpIconRegKey, "helpIconRegKey");
            this.helpIconRegKey.Name = "helpIconRegKey";
            this.helpIconRegKey.ShowDefaultMessage = true;
            this.helpIconRegKey.TooltipMessage = "Registration key which you have received after purchasing the program.";
            // 
            // lnklblBuy
            // 
            resources.ApplyResources(this.lnklblBuy, "lnklblBuy");
            this.lnklblBuy.BaseText = "Purchase ForexSpeedUp now";
            this.lnklblBuy.DefaultValue = "Purchase ForexSpeedUp now";
            this.lnklblBuy.LocalizeID = 217;
            this.lnklblBuy.Name = "lnklblBuy";
            this.lnklblBuy.TabStop = true;
            this.lnklblBuy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblBuy_LinkClicked);
            // 
            // llManualAutoActivation
            // 
            resources.ApplyResources(this.llManualAutoActivation, "llManualAutoActivation");
            this.llManualAutoActivation.BaseText = "Manual activation";
            this.llManualAutoActivation.DefaultValue = "Manual activation";
            this.llManualAutoActivation.LocalizeID = 215;
            this.llManualAutoActivation.Name = "llManualAutoActivation";
            this.llManualAutoActivation.TabStop = true;
            this.llManualAutoActivation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llManualAutoActivation_LinkClicked);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.tbName);
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // tbName
            // 
            this.tbName.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbName, "tbName");
            this.tbName.Name = "tbName";
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.tbEmail);
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // tbEmail
            // 
            this.tbEmail.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbEmail, "tbEmail");
            this.tbEmail.Name = "tbEmail";
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.Controls.Add(this.tbActivationKey);
            this.flowLayoutPanel4.Controls.Add(this.btnPasteActivationKey);
            this.flowLayoutPanel4.Controls.Add(this.hiActivationKey);
            resources.ApplyResources(this.flowLayoutPanel4, "flowLayoutPanel4");
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            // 
            // tbActivationKey
            // 
            this.tbActivationKey.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbActivationKey, "tbActivationKey");
            this.tbActivationKey.Name = "tbActivationKey";
            // 
            // btnPasteActivationKey
            // 
            this.btnPasteActivationKey.BaseText = "Paste";
            this.btnPasteActivationKey.DefaultValue = "Paste";
            resources.ApplyResources(this.btnPasteActivationKey, "btnPasteActivationKey");
            this.btnPasteActivationKey.LocalizeID = -1;
            this.btnPasteActivationKey.Name = "btnPasteActivationKey";
            this.btnPasteActivationKey.UseVisualStyleBackColor = true;
            this.btnPasteActivationKey.Click += new System.EventHandler(this.btnPasteActivationKey_Click);
            // 
            // hiActivationKey
            // 
            resources.ApplyResources(this.hiActivationKey, "hiActivationKey");
            this.hiActivationKey.Name = "hiActivationKey";
            this.hiActivationKey.ShowDefaultMessage = true;
            this.hiActivationKey.TooltipMessage = "Please enter the key which is specific to this computer, you should use this opti" +
    "on only if you was not able to activate program automatically with permanent Lic" +
    "ense Key.";
            // 
            // lblHardwareId
            // 
            resources.ApplyResources(this.lblHardwareId, "lblHardwareId");
            this.lblHardwareId.BaseText = "Hardware ID";
            this.lblHardwareId.DefaultValue = "Hardware ID";
            this.lblHardwareId.LocalizeID = 309;
            this.lblHardwareId.Name = "lblHardwareId";
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.Controls.Add(this.tbHardwareId);
            this.flowLayoutPanel5.Controls.Add(this.btnCopyHID);
            resources.ApplyResources(this.flowLayoutPanel5, "flowLayoutPanel5");
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            // 
            // tbHardwareId
            // 
            this.tbHardwareId.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbHardwareId, "tbHardwareId");
            this.tbHardwareId.Name = "tbHardwareId";
            // 
            // btnCopyHID
            // 
            this.btnCopyHID.BaseText = "Copy";
            this.btnCopyHID.DefaultValue = "Copy";
            resources.ApplyResources(this.btnCopyHID, "btnCopyHID");
            this.btnCopyHID.LocalizeID = -1;
            this.btnCopyHID.Name = "btnCopyHID";
            this.btnCopyHID.UseVisualStyleBackColor = true;
            this.btnCopyHID.Click += new System.EventHandler(this.btnCopyHID_Click);
            // 
            // tlpManual
            // 
            resources.ApplyResources(this.tlpManual, "tlpManual");
            this.tlpManual.Controls.Add(this.lblHardwareId, 0, 1);
            this.tlpManual.Controls.Add(this.llActivationKey, 0, 0);
            this.tlpManual.Controls.Add(this.flowLayoutPanel4, 1, 0);
            this.tlpManual.Controls.Add(this.flowLayoutPanel5, 1, 1);
            this.tlpManual.Controls.Add(this.btnRegistrer, 1, 2);
            this.tlpManual.Name = "tlpManual";
            // 
            // llActivationKey
            // 
            resources.ApplyResources(this.llActivationKey, "llActivationKey");
            this.llActivationKey.BaseText = "Activation key (for this computer)";
            this.llActivationKey.DefaultValue = "Activation key (for this computer)";
            this.llActivationKey.LocalizeID = 220;
            this.llActivationKey.Name = "llActivationKey";
            // 
            // btnRegistrer
            // 
            this.btnRegistrer.BaseText = "Register program";
            this.btnRegistrer.DefaultValue = "Register program";
            resources.ApplyResources(this.btnRegistrer, "btnRegistrer");
            this.btnRegistrer.LocalizeID = -1;
            this.btnRegistrer.Name = "btnRegistrer";
            this.btnRegistrer.UseVisualStyleBackColor = true;
            this.btnRegistrer.Click += new System.EventHandler(this.btnRegistrer_Click);
            // 
            // lbActivate
            // 
            resources.ApplyResources(this.lbActivate, "lbActivate");
            this.lbActivate.BaseText = "Please fill the form below to register program";
            this.lbActivate.DefaultValue = "Please fill the form below to register program";
            this.lbActivate.LocalizeID = 209;
            this.lbActivate.Name = "lbActivate";
            // 
            // RegisterForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tlpManual);
            this.Controls.Add(this.lbActivate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegisterForm";
            this.Load += new System.EventHandler(this.RegisterForm_Load);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel4.PerformLayout();
            this.flowLayoutPanel5.ResumeLayout(false);
            this.flowLayoutPanel5.PerformLayout();
            this.tlpManual.ResumeLayout(false);
            this.tlpManual.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private LocalizableLabel lblYellowMessage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private LocalizableLabel llbName;
        private LocalizableLabel llbEmail;
        private LocalizableLabel lbKey;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private HelpIcon helpIconRegKey;
        private System.Windows.Forms.Button btnPaste;
        private LocalizableLinkLabel lnklblBuy;
        private LocalizableLinkLabel llManualAutoActivation;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private HelpIcon hiActivationKey;
        private LocalizableLabel lblHardwareId;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tlpManual;
        private LocalizableLabel llActivationKey;
        private LocalizableButton btnActivate;
        private LocalizableButton btnCopyHID;
        private LocalizableButton btnPasteActivationKey;
        private LocalizableButton btnRegistrer;
        private LocalizableLabel lbActivate;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.TextBox tbKey;
        private System.Windows.Forms.TextBox tbEmail;
        private System.Windows.Forms.TextBox tbHardwareId;
        private System.Windows.Forms.TextBox tbActivationKey;
    }
}
