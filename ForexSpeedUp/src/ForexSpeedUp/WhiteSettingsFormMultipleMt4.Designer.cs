namespace ForexSpeedUp {
    partial class WhiteSettingsFormMultipleMt4 {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ForexSpeedUp.WhiteSettingsFormMultipleMt4));
            this.btnAddAlias = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton();
            this.label2 = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.lbSymbol = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.cbApplicationChecker = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableCheckBox();
            this.btnStartEa = new System.Windows.Forms.Button();
            this.chbShowOrders = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableCheckBox();
            this.MTFolderLabel = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.lblOpacity = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.cbAlwaysOnTop = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableCheckBox();
            this.tbOpacity = new System.Windows.Forms.TrackBar();
            this.flpTabContent = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlGeneral = new System.Windows.Forms.Panel();
            this.flpMtControlsAndAddButton = new System.Windows.Forms.FlowLayoutPanel();
            this.mtFolderControls = new System.Windows.Forms.FlowLayoutPanel();
            this.mtFoldersUc1 = new ForexTesterSoftware.Lib.UserControls.MtFoldersUc();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAddMtFolder = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton();
            this.cbLanguages = new System.Windows.Forms.ComboBox();
            this.lbLanguage = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.pnlAliasesTab = new System.Windows.Forms.Panel();
            this.pnlAliases = new System.Windows.Forms.Panel();
            this.lbAliasesTab = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.lbGeneralTab = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel();
            this.btnSaveSettings = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton();
            this.btnCancel = new ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton();
            this.pnlCancelSAVE = new System.Windows.Forms.Panel();
            this.flpContentAndButtons = new System.Windows.Forms.FlowLayoutPanel();            
            ((System.ComponentModel.ISupportInitialize)(this.tbOpacity)).BeginInit();
            this.flpTabContent.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            this.flpMtControlsAndAddButton.SuspendLayout();
            this.mtFolderControls.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlAliasesTab.SuspendLayout();
            this.pnlAliases.SuspendLayout();
            this.pnlCancelSAVE.SuspendLayout();
            this.flpContentAndButtons.SuspendLayout();
            this.SuspendLayout();        
            // 
            // btnAddAlias
            // 
            this.btnAddAlias.BaseText = "Add new";
            this.btnAddAlias.DefaultValue = "Add new";
            this.btnAddAlias.LocalizeID = 10;
            this.btnAddAlias.Location = new System.Drawing.Point(67, 47);
            this.btnAddAlias.Margin = new System.Windows.Forms.Padding(4);
            this.btnAddAlias.Name = "btnAddAlias";
            this.btnAddAlias.Size = new System.Drawing.Size(100, 28);
            this.btnAddAlias.TabIndex = 15;
            this.btnAddAlias.UseVisualStyleBackColor = true;
            this.btnAddAlias.Click += new System.EventHandler(this.BtnAddAliasClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BaseText = "Alias";
            this.label2.DefaultValue = "Alias";
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.LocalizeID = 9;
            this.label2.Location = new System.Drawing.Point(149, 7);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 20);
            this.label2.TabIndex = 1;
            // 
            // lbSymbol
            // 
            this.lbSymbol.AutoSize = true;
            this.lbSymbol.BaseText = "Symbol";
            this.lbSymbol.DefaultValue = "Symbol";
            this.lbSymbol.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbSymbol.LocalizeID = 11;
            this.lbSymbol.Location = new System.Drawing.Point(32, 7);
            this.lbSymbol.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbSymbol.Name = "lbSymbol";
            this.lbSymbol.Size = new System.Drawing.Size(59, 20);
            this.lbSymbol.TabIndex = 0;
            // 
            // cbApplicationChecker
            // 
            this.cbApplicationChecker.AutoSize = true;
            this.cbApplicationChecker.BaseText = "Run application from EA";
            this.cbApplicationChecker.DefaultValue = "Run application from EA";
            this.cbApplicationChecker.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbApplicationChecker.LocalizeID = 137;
            this.cbApplicationChecker.Location = new System.Drawing.Point(199, 101);
            this.cbApplicationChecker.Margin = new System.Windows.Forms.Padding(4);
            this.cbApplicationChecker.Name = "cbApplicationChecker";
            this.cbApplicationChecker.Size = new System.Drawing.Size(189, 22);
            this.cbApplicationChecker.TabIndex = 30;
            this.cbApplicationChecker.UseVisualStyleBackColor = true;
            this.cbApplicationChecker.Visible = false;
            this.cbApplicationChecker.CheckedChanged += new System.EventHandler(this.CbApplicationChecker_CheckedChanged);
            // 
            // btnStartEa
            // 
            this.btnStartEa.Location = new System.Drawing.Point(241, 7);
            this.btnStartEa.Margin = new System.Windows.Forms.Padding(4);
            this.btnStartEa.Name = "btnStartEa";
            this.btnStartEa.Size = new System.Drawing.Size(100, 28);
            this.btnStartEa.TabIndex = 29;
            this.btnStartEa.Text = "Start EA";
            this.btnStartEa.UseVisualStyleBackColor = true;
            this.btnStartEa.Visible = false;
            // 
            // chbShowOrders
            // 
            this.chbShowOrders.AutoSize = true;
            this.chbShowOrders.BaseText = "Show orders table";
            this.chbShowOrders.DefaultValue = "Show orders table";
            this.chbShowOrders.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chbShowOrders.LocalizeID = 13;
            this.chbShowOrders.Location = new System.Drawing.Point(24, 158);
            this.chbShowOrders.Margin = new System.Windows.Forms.Padding(4);
            this.chbShowOrders.Name = "chbShowOrders";
            this.chbShowOrders.Size = new System.Drawing.Size(151, 24);
            this.chbShowOrders.TabIndex = 27;
            this.chbShowOrders.UseVisualStyleBackColor = true;
            this.chbShowOrders.CheckedChanged += new System.EventHandler(this.ShowOrdersChbCheckedChanged);
            // 
            // MTFolderLabel
            // 
            this.MTFolderLabel.BaseText = "MT Folder";
            this.MTFolderLabel.DefaultValue = "MT Folder";
            this.MTFolderLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.MTFolderLabel.LocalizeID = 138;
            this.MTFolderLabel.Location = new System.Drawing.Point(21, 230);
            this.MTFolderLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.MTFolderLabel.Name = "MTFolderLabel";
            this.MTFolderLabel.Size = new System.Drawing.Size(365, 27);
            this.MTFolderLabel.TabIndex = 24;
            this.MTFolderLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblOpacity
            // 
            this.lblOpacity.AutoSize = true;
            this.lblOpacity.BaseText = "Opacity: ";
            this.lblOpacity.DefaultValue = "Opacity: ";
            this.lblOpacity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lblOpacity.LocalizeID = 8;
            this.lblOpacity.Location = new System.Drawing.Point(20, 21);
            this.lblOpacity.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblOpacity.Name = "lblOpacity";
            this.lblOpacity.Size = new System.Drawing.Size(76, 20);
            this.lblOpacity.TabIndex = 23;
            // 
            // cbAlwaysOnTop
            // 
            this.cbAlwaysOnTop.BaseText = "Always On Top";
            this.cbAlwaysOnTop.DefaultValue = "Always On Top";
            this.cbAlwaysOnTop.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbAlwaysOnTop.LocalizeID = 15;
            this.cbAlwaysOnTop.Location = new System.Drawing.Point(24, 101);
            this.cbAlwaysOnTop.Margin = new System.Windows.Forms.Padding(4);
            this.cbAlwaysOnTop.Name = "cbAlwaysOnTop";
            this.cbAlwaysOnTop.Size = new System.Drawing.Size(157, 25);
            this.cbAlwaysOnTop.TabIndex = 21;
            this.cbAlwaysOnTop.CheckedChanged += new System.EventHandler(this.CbAlwaysOnTopCheckedChanged1);
            // 
            // tbOpacity
            // 
            this.tbOpacity.LargeChange = 10;
            this.tbOpacity.Location = new System.Drawing.Point(20, 38);
            this.tbOpacity.Margin = new System.Windows.Forms.Padding(4, 4, 26, 4);
            this.tbOpacity.Maximum = 100;
            this.tbOpacity.Name = "tbOpacity";
            this.tbOpacity.Size = new System.Drawing.Size(367, 56);
            this.tbOpacity.SmallChange = 10;
            this.tbOpacity.TabIndex = 22;
            this.tbOpacity.Value = 100;
            this.tbOpacity.ValueChanged += new System.EventHandler(this.TbOpacityScroll);
            // 
            // flpTabContent
            // 
            this.flpTabContent.AutoSize = true;
            this.flpTabContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flpTabContent.BackColor = System.Drawing.Color.White;
            this.flpTabContent.Controls.Add(this.pnlGeneral);
            this.flpTabContent.Controls.Add(this.pnlAliasesTab);
            this.flpTabContent.Location = new System.Drawing.Point(0, 0);
            this.flpTabContent.Margin = new System.Windows.Forms.Padding(0);
            this.flpTabContent.Name = "flpTabContent";
            this.flpTabContent.Size = new System.Drawing.Size(826, 374);
            this.flpTabContent.TabIndex = 24;
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.AutoSize = true;
            this.pnlGeneral.BackColor = System.Drawing.Color.White;
            this.pnlGeneral.Controls.Add(this.flpMtControlsAndAddButton);
            this.pnlGeneral.Controls.Add(this.cbLanguages);
            this.pnlGeneral.Controls.Add(this.lbLanguage);
            this.pnlGeneral.Controls.Add(this.cbApplicationChecker);
            this.pnlGeneral.Controls.Add(this.MTFolderLabel);
            this.pnlGeneral.Controls.Add(this.btnStartEa);
            this.pnlGeneral.Controls.Add(this.chbShowOrders);
            this.pnlGeneral.Controls.Add(this.lblOpacity);
            this.pnlGeneral.Controls.Add(this.tbOpacity);
            this.pnlGeneral.Controls.Add(this.cbAlwaysOnTop);
            this.pnlGeneral.Location = new System.Drawing.Point(0, 0);
            this.pnlGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.pnlGeneral.MaximumSize = new System.Drawing.Size(413, 5000);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(413, 374);
            this.pnlGeneral.TabIndex = 0;
            //
            // flpMtControlsAndAddButton
            // 
            this.flpMtControlsAndAddButton.AutoSize = true;
            this.flpMtControlsAndAddButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flpMtControlsAndAddButton.Controls.Add(this.mtFolderControls);
            this.flpMtControlsAndAddButton.Controls.Add(this.panel1);
            this.flpMtControlsAndAddButton.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpMtControlsAndAddButton.Location = new System.Drawing.Point(20, 260);
            this.flpMtControlsAndAddButton.Name = "flpMtControlsAndAddButton";
            this.flpMtControlsAndAddButton.Size = new System.Drawing.Size(371, 111);
            this.flpMtControlsAndAddButton.TabIndex = 36;
            // 
            // mtFolderControls
            // 
            this.mtFolderControls.AutoSize = true;
            this.mtFolderControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mtFolderControls.Controls.Add(this.mtFoldersUc1);
            this.mtFolderControls.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.mtFolderControls.Location = new System.Drawing.Point(3, 3);
            this.mtFolderControls.MaximumSize = new System.Drawing.Size(365, 4500);
            this.mtFolderControls.Name = "mtFolderControls";
            this.mtFolderControls.Size = new System.Drawing.Size(365, 55);
            this.mtFolderControls.TabIndex = 34;
            //
            // mtFoldersUc1
            // 
            this.mtFoldersUc1.LabelText = "Invalid folder";
            this.mtFoldersUc1.Location = new System.Drawing.Point(0, 0);
            this.mtFoldersUc1.Margin = new System.Windows.Forms.Padding(0);
            this.mtFoldersUc1.Name = "mtFoldersUc1";
            this.mtFoldersUc1.Platform = ForexTesterSoftware.Lib.TradingPlatform.Mt4;
            this.mtFoldersUc1.Size = new System.Drawing.Size(365, 55);
            this.mtFoldersUc1.TabIndex = 28;
            this.mtFoldersUc1.MtFolderValidChanged += new ForexTesterSoftware.Lib.UserControls.MtFoldersUc.MtFolderValidChangedDelegate(this.MtFoldersUc1MtFolderValidChanged);
            //
            // panel1
            //             
            this.panel1.Controls.Add(this.btnAddMtFolder);
            this.panel1.Location = new System.Drawing.Point(3, 64);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(356, 44);
            this.panel1.TabIndex = 35;            
            //
            // btnAddMtFolder
            //
            this.btnAddMtFolder.BackColor = System.Drawing.Color.White;
            this.btnAddMtFolder.BaseText = "Add MT";
            this.btnAddMtFolder.DefaultValue = "Add MT";
            this.btnAddMtFolder.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnAddMtFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddMtFolder.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnAddMtFolder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));            
            this.btnAddMtFolder.LocalizeID = 9999999;
            this.btnAddMtFolder.Location = new System.Drawing.Point(95, 8);
            this.btnAddMtFolder.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnAddMtFolder.Name = "btnAddMtFolder";
            this.btnAddMtFolder.Size = new System.Drawing.Size(172, 31);
            this.btnAddMtFolder.TabIndex = 32;
            this.btnAddMtFolder.UseVisualStyleBackColor = false;
            this.btnAddMtFolder.Click += new System.EventHandler(this.btnAddMtFolder_Click);
            //
            // cbLanguages            
            // 
            this.cbLanguages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguages.FormattingEnabled = true;
            this.cbLanguages.Items.AddRange(new object[] {
            "English"});
            this.cbLanguages.Location = new System.Drawing.Point(133, 202);
            this.cbLanguages.Margin = new System.Windows.Forms.Padding(4);
            this.cbLanguages.Name = "cbLanguages";
            this.cbLanguages.Size = new System.Drawing.Size(248, 24);
            this.cbLanguages.TabIndex = 32;
            // 
            // lbLanguage
            // 
            this.lbLanguage.BaseText = "Language:";
            this.lbLanguage.DefaultValue = "Language:";
            this.lbLanguage.LocalizeID = 152;
            this.lbLanguage.Location = new System.Drawing.Point(16, 202);
            this.lbLanguage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbLanguage.Name = "lbLanguage";
            this.lbLanguage.Size = new System.Drawing.Size(104, 28);
            this.lbLanguage.TabIndex = 31;
            this.lbLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlAliasesTab
            // 
            this.pnlAliasesTab.BackColor = System.Drawing.Color.White;
            this.pnlAliasesTab.Controls.Add(this.pnlAliases);
            this.pnlAliasesTab.Location = new System.Drawing.Point(413, 0);
            this.pnlAliasesTab.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAliasesTab.Name = "pnlAliasesTab";
            this.pnlAliasesTab.Size = new System.Drawing.Size(413, 370);
            this.pnlAliasesTab.TabIndex = 1;
            this.pnlAliasesTab.Visible = false;
            // 
            // pnlAliases
            // 
            this.pnlAliases.AutoScroll = true;
            this.pnlAliases.Controls.Add(this.btnAddAlias);
            this.pnlAliases.Controls.Add(this.lbSymbol);
            this.pnlAliases.Controls.Add(this.label2);
            this.pnlAliases.Location = new System.Drawing.Point(59, 21);
            this.pnlAliases.Margin = new System.Windows.Forms.Padding(4);
            this.pnlAliases.Name = "pnlAliases";
            this.pnlAliases.Size = new System.Drawing.Size(273, 346);
            this.pnlAliases.TabIndex = 16;
            this.pnlAliases.Scroll += new System.Windows.Forms.ScrollEventHandler(this.pnlAliases_Scroll);
            this.pnlAliases.SizeChanged += new System.EventHandler(this.pnlAliases_SizeChanged);
            // 
            // lbAliasesTab
            // 
            this.lbAliasesTab.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.lbAliasesTab.BaseText = "ALIASES";
            this.lbAliasesTab.DefaultValue = "ALIASES";
            this.lbAliasesTab.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbAliasesTab.LocalizeID = 134;
            this.lbAliasesTab.Location = new System.Drawing.Point(215, 6);
            this.lbAliasesTab.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbAliasesTab.Name = "lbAliasesTab";
            this.lbAliasesTab.Size = new System.Drawing.Size(207, 44);
            this.lbAliasesTab.TabIndex = 23;
            this.lbAliasesTab.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbAliasesTab.Click += new System.EventHandler(this.LbAliasesTab_Click);
            // 
            // lbGeneralTab
            // 
            this.lbGeneralTab.BackColor = System.Drawing.Color.White;
            this.lbGeneralTab.BaseText = "GENERAL";
            this.lbGeneralTab.DefaultValue = "GENERAL";
            this.lbGeneralTab.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbGeneralTab.LocalizeID = 12;
            this.lbGeneralTab.Location = new System.Drawing.Point(8, 6);
            this.lbGeneralTab.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbGeneralTab.Name = "lbGeneralTab";
            this.lbGeneralTab.Size = new System.Drawing.Size(207, 44);
            this.lbGeneralTab.TabIndex = 22;
            this.lbGeneralTab.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbGeneralTab.Click += new System.EventHandler(this.LbGeneralTab_Click);
            // 
            // btnSaveSettings
            // 
            this.btnSaveSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(128)))), ((int)(((byte)(237)))));
            this.btnSaveSettings.BaseText = "SAVE";
            this.btnSaveSettings.DefaultValue = "SAVE";
            this.btnSaveSettings.FlatAppearance.BorderSize = 0;
            this.btnSaveSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveSettings.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSaveSettings.ForeColor = System.Drawing.Color.White;
            this.btnSaveSettings.LocalizeID = 135;
            this.btnSaveSettings.Location = new System.Drawing.Point(215, 5);
            this.btnSaveSettings.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSaveSettings.Name = "btnSaveSettings";
            this.btnSaveSettings.Size = new System.Drawing.Size(172, 44);
            this.btnSaveSettings.TabIndex = 25;
            this.btnSaveSettings.UseVisualStyleBackColor = false;
            this.btnSaveSettings.Click += new System.EventHandler(this.SaveSettings_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.BaseText = "Cancel";
            this.btnCancel.DefaultValue = "Cancel";
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnCancel.LocalizeID = 136;
            this.btnCancel.Location = new System.Drawing.Point(21, 5);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(172, 44);
            this.btnCancel.TabIndex = 31;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // pnlCancelSAVE
            // 
            this.pnlCancelSAVE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCancelSAVE.BackColor = System.Drawing.Color.White;
            this.pnlCancelSAVE.Controls.Add(this.btnSaveSettings);
            this.pnlCancelSAVE.Controls.Add(this.btnCancel);
            this.pnlCancelSAVE.Location = new System.Drawing.Point(4, 378);
            this.pnlCancelSAVE.Margin = new System.Windows.Forms.Padding(4);
            this.pnlCancelSAVE.Name = "pnlCancelSAVE";
            this.pnlCancelSAVE.Size = new System.Drawing.Size(818, 70);
            this.pnlCancelSAVE.TabIndex = 32;            
            //
            // flpContentAndButtons
            //             
            this.flpContentAndButtons.AutoSize = true;
            this.flpContentAndButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flpContentAndButtons.BackColor = System.Drawing.Color.White;
            this.flpContentAndButtons.Controls.Add(this.flpTabContent);
            this.flpContentAndButtons.Controls.Add(this.pnlCancelSAVE);
            this.flpContentAndButtons.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpContentAndButtons.Location = new System.Drawing.Point(8, 50);            
            this.flpContentAndButtons.Margin = new System.Windows.Forms.Padding(0, 0, 8, 6);
            this.flpContentAndButtons.Name = "flpContentAndButtons";
            this.flpContentAndButtons.Size = new System.Drawing.Size(826, 452);
            this.flpContentAndButtons.TabIndex = 33; 
            // 
            // WhiteSettingsFormMultipleMt4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BaseText = "Settings";
            this.ClientSize = new System.Drawing.Size(429, 495);
            this.Controls.Add(this.flpContentAndButtons);
            this.Controls.Add(this.lbAliasesTab);
            this.Controls.Add(this.lbGeneralTab);
            this.DefaultValue = "Settings";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LocalizeID = 14;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1661, 805);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(354, 542);
            this.Name = "WhiteSettingsFormMultipleMt4";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SettingsForm_FormClosing);
            this.Load += new System.EventHandler(this.SettingsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tbOpacity)).EndInit();
            this.flpTabContent.ResumeLayout(false);
            this.flpTabContent.PerformLayout();
            this.pnlGeneral.ResumeLayout(false);
            this.pnlGeneral.PerformLayout();
            this.flpMtControlsAndAddButton.ResumeLayout(false);
            this.flpMtControlsAndAddButton.PerformLayout();
            this.mtFolderControls.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlAliasesTab.ResumeLayout(false);
            this.pnlAliases.ResumeLayout(false);
            this.pnlAliases.PerformLayout();            
            this.pnlCancelSAVE.ResumeLayout(false);
            this.flpContentAndButtons.ResumeLayout(false);
            this.flpContentAndButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton btnAddAlias;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel label2;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lbSymbol;
        private System.Windows.Forms.Button btnStartEa;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableCheckBox chbShowOrders;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel MTFolderLabel;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lblOpacity;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableCheckBox cbAlwaysOnTop;
        private System.Windows.Forms.TrackBar tbOpacity;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableCheckBox cbApplicationChecker;
        private System.Windows.Forms.FlowLayoutPanel flpTabContent;
        private System.Windows.Forms.Panel pnlGeneral;
        private System.Windows.Forms.Panel pnlAliasesTab;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lbAliasesTab;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lbGeneralTab;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton btnSaveSettings;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton btnCancel;
        private System.Windows.Forms.Panel pnlAliases;
        private System.Windows.Forms.Panel pnlCancelSAVE;
        private System.Windows.Forms.ComboBox cbLanguages;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableLabel lbLanguage;
        private ForexTesterSoftware.Lib.LocalizableControls.LocalizableButton btnAddMtFolder;
        private System.Windows.Forms.FlowLayoutPanel mtFolderControls;
        private ForexTesterSoftware.Lib.UserControls.MtFoldersUc mtFoldersUc1;
        private System.Windows.Forms.FlowLayoutPanel flpContentAndButtons;
        private System.Windows.Forms.FlowLayoutPanel flpMtControlsAndAddButton;
        private System.Windows.Forms.Panel panel1;
    }
}
