/*
 * Lets the user define either a single-order shortcut or a group-of-orders shortcut, and reports
 * the result to subscribers through the ReadyToAdd event, with a group save also raising
 * GroupSettingAreFilled. One constructor opens an existing group for editing and the other starts
 * empty. The group being edited lives in _groupOfOrders. The add-order dialog appends to its order
 * list and delete clicks remove from it, and after each change the grid is rebuilt from that list.
 * Two clickable labels act as tabs that swap which panel is visible. Column headers follow
 * language changes through a localizer subscription that is removed when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ForexSpeedUp;
using ForexTesterSoftware.Lib.Localizator;
using ForexSpeedUp.Forms;
using ForexTesterSoftware.Lib.LocalizableControls;
using ForexTesterSoftware.Lib.UserControls;
using ForexTesterSoftware.Lib;


namespace ForexSpeedUp.Forms
{
    public class WhiteNewOrderShortcutForm2MT : LocalizableForm
    {
        /// <summary>
        /// Holds the dialog opened by the most recent ADD ORDERS click; it is disposed when that
        /// dialog's ShowDialog returns.
        /// </summary>
        private WhiteOrderFromGroupForm _newOrderForGroup;
        /// <summary>
        /// The group being built or edited. It is null in create mode until the first order is
        /// added or the group is saved.
        /// </summary>
        private GroupOfOrders _groupOfOrders;
        private LocalizableRadioButton rbMarket;
        private LocalizableRadioButton rbPending;
        private LocalizableLabel lbSetSlTpIn;
        private LocalizableRadioButton rbPips;
        private LocalizableRadioButton rbExactPrice;
        private ValutePairTextBox valutePairTextBox1;
        private Panel panelPipsExactLot;
        private LocalizableLabel label1;
        private Panel panel1;
        private LocalizableRadioButton rbUseRisk;
        private LocalizableRadioButton rbUseRealValue;
        private LocalizableLabel lbAddShortcut;
        private LocalizableLabel lbAddGroup;
        private LocalizableButton btnAddOrderShortcut;
        private LocalizableButton btnCancel;
        private FlowLayoutPanel flowLayoutPanel2;
        private Panel pnlOneShortcut;
        private Panel pnlGroupShortcut;
        private TextBox tbSymbol;
        private LocalizableLabel lbSymbol;
        private Label lbBottomLine;
        private LocalizableButton btnCancelGroup;
        private LocalizableButton btnSaveGroup;
        private LocalizableLabel lbGroupName;
        private TextBox tbGroupName;
        private LocalizableLabel lbOrdersTable;
        private LocalizableButton btnAddOrders;
        private DataGridView dgvOrders;
        private DataGridViewTextBoxColumn OrderType;
        private DataGridViewTextBoxColumn OrderOffset;
        private DataGridViewTextBoxColumn OrderLot;
        private DataGridViewTextBoxColumn OrderSL;
        private DataGridViewTextBoxColumn OrderTP;
        private DataGridViewImageColumn DeleteOrder;
        private CheckBox cbExecuteInMt2;
        private CheckBox cbExecuteInMt1;
        /// <summary>
        /// Colors and fonts swapped between the two tab labels by SetGroupOrderTabAsActive and
        /// SetSingleOrderTabAsActive.
        /// </summary>
        private Color _activeTabColor = Color.White;
        private Color _inActiveTabColor = Color.FromArgb(242, 242, 242);
        private Font _activeTabFont = new Font("Segoe UI", 9.75F, FontStyle.Bold);
        private Font _inActiveTabFont = new Font("Segoe UI", 9.75F, FontStyle.Regular);
        private IContainer components = null;

        /// <summary>
        /// Signature of GroupSettingAreFilled, which hands out the saved group.
        /// </summary>
        public delegate void GroupOfOrdersSettingsDelegate(GroupOfOrders groupOfOrders);

        /// <summary>
        /// Signature of ReadyToAdd, which carries the finished shortcut settings for either tab.
        /// </summary>
        public delegate void ReadyToAddDelegate(OrderShortCutSettings orderShortcutSettings);


        /// <summary>
        /// Edit mode: the form opens on the group tab with the group's name, folders and orders
        /// loaded. The single tab label is disabled so the user cannot switch away from the group.
        /// </summary>
        public WhiteNewOrderShortcutForm2MT(GroupOfOrders groupOfOrders)
        {
            InitializeComponent();

            // The field must be set before the next two calls, because LoadGroupData reads
            // _groupOfOrders.Name without a null check.
            _groupOfOrders = groupOfOrders;
            SetGroupOrderTabAsActive();
            LoadGroupData();
            lbAddShortcut.Enabled = false;
            // Replaces the designer title with the localized update title, passing the English
            // text as the second argument.
            Text = Localizator.Instance.GetPhrase(NewShortcutFormPhrases.UpdateOrderShortcut, "Update order shortcut");
            // Headers are set once here because the language event only covers later changes.
            SetLocalizationTableColumns();
            // Removed again when the form closes (see NewOrderShortcutForm_FormClosed).
            Localizator.Instance.OnLanguageChanged += SetLocalizationTableColumns;
        }

        /// <summary>
        /// Create mode: the form starts on the single-order tab, which is the designer default,
        /// with no group. The folder checkboxes start unchecked.
        /// </summary>
        public WhiteNewOrderShortcutForm2MT()
        {
            InitializeComponent();
            // Only the visibility and captions matter here, since with no group both boxes come
            // out unchecked.
            FillMt4Selectors();
            SetLocalizationTableColumns();
            Localizator.Instance.OnLanguageChanged += SetLocalizationTableColumns;
        }

        /// <summary>
        /// Re-reads every grid column header from the localizer except the delete column, which has
        /// an empty header.
        /// </summary>
        private void SetLocalizationTableColumns()
        {
            OrderType.HeaderText = Localizator.Instance.GetPhrase(GroupShortcutPhrases.TypeColumn, "TYPE");
            OrderOffset.HeaderText = Localizator.Instance.GetPhrase(GroupShortcutPhrases.OffsetColumn, "OFFSET");
            OrderLot.HeaderText = Localizator.Instance.GetPhrase(GroupShortcutPhrases.LotColumn, "LOT");
            OrderSL.HeaderText = Localizator.Instance.GetPhrase(GroupShortcutPhrases.SLColumn, "SL");
            OrderTP.HeaderText = Localizator.Instance.GetPhrase(GroupShortcutPhrases.TPColumn, "TP");
        }

        /// <summary>
        /// Precondition: _groupOfOrders is non-null. It copies the name, sets the folder checkboxes
        /// and fills the grid from the group's orders.
        /// </summary>
        private void LoadGroupData()
        {
            tbGroupName.Text = _groupOfOrders.Name;
            FillMt4Selectors();
            UpdateOrdersTable();
        }

        private void FillMt4Selectors()
        {
            // A checkbox is shown only when its configured folder path is non-empty. The box's
            // caption is the path itself.
            cbExecuteInMt1.Visible = !string.IsNullOrEmpty(Config.Instance.MTFolderPath);
            cbExecuteInMt2.Visible = !string.IsNullOrEmpty(Config.Instance.MTFolderPath2);

            cbExecuteInMt1.Text = Config.Instance.MTFolderPath;
            cbExecuteInMt2.Text = Config.Instance.MTFolderPath2;

            // A box is checked only when the group already names that configured folder. If both
            // configured paths are the same string, both boxes get checked, and saving then adds
            // the path twice.
            cbExecuteInMt1.Checked =
                _groupOfOrders != null
                && _groupOfOrders.MtFolders != null
                && _groupOfOrders.MtFolders.Count > 0
                && _groupOfOrders.MtFolders.Contains(Config.Instance.MTFolderPath);

            cbExecuteInMt2.Checked =
                _groupOfOrders != null
                && _groupOfOrders.MtFolders != null
                && _groupOfOrders.MtFolders.Count > 0
                && _groupOfOrders.MtFolders.Contains(Config.Instance.MTFolderPath2);
        }

        /// <summary>
        /// Raised only from BtnSaveGroup_Click, through OnGroupSettingAreFilled.
        /// </summary>
        public event GroupOfOrdersSettingsDelegate GroupSettingAreFilled;

        protected virtual void OnGroupSettingAreFilled(GroupOfOrders groupoforders)
        {
            // With no subscribers, the null-conditional call does nothing.
            GroupSettingAreFilled?.Invoke(groupoforders);
        }

        private void NewOrderShortcutFormLoad(object sender, EventArgs e)
        {
            // The hidden symbol box is given the first terminal folder on load. The group path
            // reads its ValutePair, while the single-order path reads tbSymbol instead.
            valutePairTextBox1.TerminalPath = Config.Instance.MTFolderPath;
        }

        private void FlowLayoutPanel1SizeChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Raised for a single shortcut by BtnAddOrderShortcutClick and for a group by
        /// GroupForm_GroupSettingAreFilled.
        /// </summary>
        public event ReadyToAddDelegate ReadyToAdd;
        
        public void OnReadyToAdd(OrderShortCutSettings orderShortcutSettings)
        {
            ReadyToAdd?.Invoke(orderShortcutSettings);
        }

        /// <summary>
        /// Builds a single-order shortcut from the radio buttons and tbSymbol, then reports it
        /// through ReadyToAdd. The form is hidden before the event is raised and closed after the
        /// handlers return.
        /// </summary>
        private void BtnAddOrderShortcutClick(object sender, EventArgs e)
        {
            // Each radio pair sits in its own container, so exactly one of each pair is checked.
            // rbMarket and rbPending share pnlOneShortcut, rbPips and rbExactPrice share
            // panelPipsExactLot, and rbUseRisk and rbUseRealValue share panel1. The designer
            // defaults are market, pips and risk.
            OrderShortCutSettings orderShortCutSettings = new OrderShortCutSettings
            {
                IsMarket = rbMarket.Checked,
                IsPending = rbPending.Checked,
                ValutePair = tbSymbol.Text,
                UsePips = rbPips.Checked,
                UseExactPrice = rbExactPrice.Checked,
                UseRealLotValue = rbUseRealValue.Checked,
                UseRisk = rbUseRisk.Checked,
                IsGroupOrder = false
            };
            Visible = false;
            OnReadyToAdd(orderShortCutSettings);

            // If a ReadyToAdd handler throws, this line is not reached and the form stays open but
            // hidden.
            Close();
        }

        private void RbMarketCheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void BtnAddOrderShortcutLocationChanged(object sender, EventArgs e)
        {
            
        }

        private void NewOrderShortcutForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Without this, the localizer singleton would keep a reference to the closed form and
            // keep calling its header update on every language change.
            Localizator.Instance.OnLanguageChanged -= SetLocalizationTableColumns;
        }

        private void btnAddGroupOfOrders_Click(object sender, EventArgs e)
        {
            // The dialog is modal and disposed when ShowDialog returns. If it raises
            // GroupSettingAreFilled, this form reports the group and closes itself from inside
            // that handler.
            using (GroupOrdersForm newGroupOfOrdersForm = new GroupOrdersForm())
            {
                newGroupOfOrdersForm.GroupSettingAreFilled += GroupForm_GroupSettingAreFilled;
                newGroupOfOrdersForm.ShowDialog();
            }
        }

        /// <summary>
        /// Builds a group shortcut from the given group. The single-order radio settings are copied
        /// in as well, and the group's order list and folder list are passed by reference rather
        /// than copied.
        /// </summary>
        private void GroupForm_GroupSettingAreFilled(GroupOfOrders groupOfOrders)
        {
            // Precondition: groupOfOrders is non-null. A null Name, order list or folder list is
            // passed through unchanged.
            OrderShortCutSettings orderShortCutSettings = new OrderShortCutSettings
            {
                IsMarket = rbMarket.Checked,
                IsPending = rbPending.Checked,
                ValutePair = valutePairTextBox1.ValutePair,
                UsePips = rbPips.Checked,
                UseExactPrice = rbExactPrice.Checked,
                UseRealLotValue = rbUseRealValue.Checked,
                UseRisk = rbUseRisk.Checked,
                IsGroupOrder = true,
                GroupName = groupOfOrders.Name,
                GroupOrder = groupOfOrders.OrderValutePairDatas,
                MtFolders = groupOfOrders.MtFolders
            };
            Visible = false;
            // Besides the GroupOrdersForm handler, BtnSaveGroup_Click calls this method directly.
            OnReadyToAdd(orderShortCutSettings);

            Close();
        }

        private void LbAddGroup_Click(object sender, EventArgs e)
        {
            SetGroupOrderTabAsActive();
        }

        /// <summary>
        /// FlowLayoutPanel lays out only visible children, so hiding pnlOneShortcut moves
        /// pnlGroupShortcut from x=310 to the first slot. Without that, most of its 310-wide panel
        /// would fall outside the 327-wide client area.
        /// </summary>
        private void SetGroupOrderTabAsActive()
        {
            pnlGroupShortcut.Visible = true;
            pnlOneShortcut.Visible = false;
            lbAddGroup.BackColor = _activeTabColor;
            lbAddShortcut.BackColor = _inActiveTabColor;
            lbAddGroup.Font = _activeTabFont;
            lbAddShortcut.Font = _inActiveTabFont;
        }

        private void LbAddShortcut_Click(object sender, EventArgs e)
        {
            SetSingleOrderTabAsActive();
        }

        /// <summary>
        /// Mirrors SetGroupOrderTabAsActive, restoring the designer's starting layout and tab
        /// styles.
        /// </summary>
        private void SetSingleOrderTabAsActive()
        {
            pnlGroupShortcut.Visible = false;
            pnlOneShortcut.Visible = true;
            lbAddGroup.BackColor = _inActiveTabColor;
            lbAddShortcut.BackColor = _activeTabColor;
            lbAddGroup.Font = _inActiveTabFont;
            lbAddShortcut.Font = _activeTabFont;
        }

        /// <summary>
        /// Each click opens a new modal order dialog. Every order it saves is appended to the
        /// current group.
        /// </summary>
        private void BtnAddOrders_Click(object sender, EventArgs e)
        {
            using (_newOrderForGroup = new WhiteOrderFromGroupForm())
            {
                // The handler is attached to each new dialog instance, so every dialog's saves
                // reach this form.
                _newOrderForGroup.OrderWasSaved += NewOrderForGroup_OrderWasSaved;
                _newOrderForGroup.ShowDialog();
            }
        }

        private void NewOrderForGroup_OrderWasSaved(ValutePairData orderSettings)
        {
            // A new group is created lazily on the first added order, because the parameterless
            // constructor leaves _groupOfOrders null.
            if (_groupOfOrders == null)
                _groupOfOrders = new GroupOfOrders();

            // A group loaded in edit mode can have a null order list. It is created here so Add
            // has a target.
            if (_groupOfOrders.OrderValutePairDatas == null)
                _groupOfOrders.OrderValutePairDatas = new List<ValutePairData>();

            _groupOfOrders.OrderValutePairDatas.Add(orderSettings);

            UpdateOrdersTable();
        }

        private void UpdateOrdersTable()
        {
            if (_groupOfOrders != null && _groupOfOrders.OrderValutePairDatas != null)
            {
                // The grid is rebuilt from the list on every change, so the list remains the
                // single source of truth. When the group or its list is null, the existing rows
                // are left untouched.
                dgvOrders.Rows.Clear();
                foreach (var ordersData in _groupOfOrders.OrderValutePairDatas)
                {
                    var row = new DataGridViewRow();
                    // Cell values are given in column order: type, offset, lot, SL, TP and the
                    // delete image. An offset of 0 is shown as "-" and 15 as "15", while lot, SL
                    // and TP are passed as they are.
                    row.CreateCells(
                        dgvOrders,
                        ordersData.OrderType,
                        (ordersData.PriceOffsetPips == 0) ? "-" : ordersData.PriceOffsetPips.ToString(),
                        ordersData.Lot,
                        ordersData.StopLossPips,
                        ordersData.TakeProfitPips,
                        Properties.Resources.SmallClose_MouseLeave);
                    // The Tag links the row back to its list item so a delete click can remove
                    // that exact object.
                    row.Tag = ordersData;

                    dgvOrders.Rows.Add(row);
                }
            }
        }

        private void BtnCancelGroup_Click(object sender, EventArgs e)
        {
            // Closing does not undo grid changes. In edit mode, orders added or deleted here were
            // already applied to the GroupOfOrders instance passed to the constructor, and no
            // event is raised.
            Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Closes without raising ReadyToAdd, so subscribers get no result from the
            // single-order tab.
            Close();
        }

        private void BtnSaveGroup_Click(object sender, EventArgs e)
        {
            // This covers saving in create mode before any order was added. The new group then has
            // a null order list, and GroupOrder is passed on as null.
            if (_groupOfOrders == null)
                _groupOfOrders = new GroupOfOrders();
            // An empty text box gives an empty name. No check is made here.
            _groupOfOrders.Name = tbGroupName.Text;
            // MtFolders is rebuilt on every save, so folders that were stored before but are
            // unchecked now are dropped. A group saved with neither box checked ends up with an
            // empty list, not null.
            _groupOfOrders.MtFolders = new List<string>();

            // For example, with both boxes checked the list is [path 1, path 2], and with only the
            // second checked it is [path 2]. A box hidden because its path is empty stays
            // unchecked unless the group already held that empty path.
            if (cbExecuteInMt1.Checked)
                _groupOfOrders.MtFolders.Add(Config.Instance.MTFolderPath);

            if (cbExecuteInMt2.Checked)
                _groupOfOrders.MtFolders.Add(Config.Instance.MTFolderPath2);

            // The group is reported through two routes in turn. GroupForm_GroupSettingAreFilled
            // raises ReadyToAdd with IsGroupOrder set and closes the form, and then
            // GroupSettingAreFilled is raised. A subscriber to either event gets the same
            // GroupOfOrders instance.
            GroupForm_GroupSettingAreFilled(_groupOfOrders);
            OnGroupSettingAreFilled(_groupOfOrders);

            // The form was already closed by the GroupForm_GroupSettingAreFilled call above.
            Close();
        }

        private void DgvOrders_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 5 is the DeleteOrder image column, so this lookup depends on DeleteOrder
            // staying sixth in the AddRange list in InitializeComponent. Reordering the columns
            // would send delete clicks to some other column.
            var dataGridViewColumn = dgvOrders.Columns[5];
            if (dataGridViewColumn == null) return;
            // Header clicks arrive with RowIndex -1, and this check ignores them.
            if (e.RowIndex >= 0 && e.ColumnIndex == dataGridViewColumn.Index)
            {
                // This guards against a click on a row index past the end of the backing list,
                // which happens when the grid and the list have drifted apart.
                if (_groupOfOrders.OrderValutePairDatas.Count - 1 < e.RowIndex) return;
                if (dgvOrders.Rows.Count < 1) return;
                // The item removed is taken from the selected row's Tag, not from e.RowIndex.
                // Because of FullRowSelect, the clicked row is the selected one.
                if (dgvOrders.SelectedRows.Count > 0)
                {
                    object tag = dgvOrders.SelectedRows[0].Tag;
                    // The row's Tag holds the same ValutePairData instance that UpdateOrdersTable
                    // placed in the list, so Contains and Remove match by reference. FullRowSelect
                    // with MultiSelect off means SelectedRows[0] is the row that was clicked.
                    if (_groupOfOrders.OrderValutePairDatas.Contains(tag as ValutePairData))
                    {
                        _groupOfOrders.OrderValutePairDatas.Remove(tag as ValutePairData);
                        UpdateOrdersTable();
                    }
                }
            }
                
            
        }

        /// <summary>
        /// Disposes the components container when it was created, then lets the base form dispose
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds both panels and their controls and sets the defaults (market, pips, risk, group
        /// panel hidden). It also wires every click, Load and FormClosed handler. The grid is
        /// read-only with single full-row selection, and its column order fixes the delete column
        /// at index 5.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(WhiteNewOrderShortcutForm));
            this.rbPending = new LocalizableRadioButton();
            this.lbSetSlTpIn = new LocalizableLabel();
            this.rbPips = new LocalizableRadioButton();
            this.rbExactPrice = new LocalizableRadioButton();
            this.panelPipsExactLot = new Panel();
            this.label1 = new LocalizableLabel();
            this.panel1 = new Panel();
            this.rbUseRisk = new LocalizableRadioButton();
            this.rbUseRealValue = new LocalizableRadioButton();
            this.lbAddShortcut = new LocalizableLabel();
            this.lbAddGroup = new LocalizableLabel();
            this.rbMarket = new LocalizableRadioButton();
            this.btnAddOrderShortcut = new LocalizableButton();
            this.btnCancel = new LocalizableButton();
            this.flowLayoutPanel2 = new FlowLayoutPanel();
            this.pnlOneShortcut = new Panel();
            this.tbSymbol = new TextBox();
            this.lbSymbol = new LocalizableLabel();
            this.lbBottomLine = new Label();
            this.valutePairTextBox1 = new ValutePairTextBox();
            this.pnlGroupShortcut = new Panel();
            this.cbExecuteInMt2 = new CheckBox();
            this.cbExecuteInMt1 = new CheckBox();
            this.lbOrdersTable = new LocalizableLabel();
            this.btnAddOrders = new LocalizableButton();
            this.dgvOrders = new DataGridView();
            this.OrderType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderOffset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderLot = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderTP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeleteOrder = new System.Windows.Forms.DataGridViewImageColumn();
            this.tbGroupName = new TextBox();
            this.lbGroupName = new LocalizableLabel();
            this.btnCancelGroup = new LocalizableButton();
            this.btnSaveGroup = new LocalizableButton();
            this.panelPipsExactLot.SuspendLayout();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.pnlOneShortcut.SuspendLayout();
            this.pnlGroupShortcut.SuspendLayout();
            ((ISupportInitialize)(this.dgvOrders)).BeginInit();
            this.SuspendLayout();
            // 
            // rbPending
            // 
            this.rbPending.AutoSize = true;
            this.rbPending.BaseText = "Pending order";
            this.rbPending.DefaultValue = "Pending order";
            this.rbPending.LocalizeID = 27;
            this.rbPending.Location = new Point(24, 50);
            this.rbPending.Margin = new Padding(3, 4, 3, 4);
            this.rbPending.Name = "rbPending";
            this.rbPending.Size = new Size(139, 27);
            this.rbPending.TabIndex = 1;
            this.rbPending.TabStop = true;
            this.rbPending.UseVisualStyleBackColor = true;
            // 
            // lbSetSlTpIn
            // 
            this.lbSetSlTpIn.BaseText = "Set SL / TP in";
            this.lbSetSlTpIn.DefaultValue = "Set SL / TP in";
            this.lbSetSlTpIn.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.lbSetSlTpIn.LocalizeID = 28;
            this.lbSetSlTpIn.Location = new Point(25, 174);
            this.lbSetSlTpIn.Name = "lbSetSlTpIn";
            this.lbSetSlTpIn.Size = new Size(128, 35);
            this.lbSetSlTpIn.TabIndex = 4;
            this.lbSetSlTpIn.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // rbPips
            // 
            this.rbPips.AutoSize = true;
            this.rbPips.BaseText = "pips";
            this.rbPips.Checked = true;
            this.rbPips.DefaultValue = "pips";
            this.rbPips.LocalizeID = 29;
            this.rbPips.Location = new Point(3, 0);
            this.rbPips.Margin = new Padding(3, 4, 3, 4);
            this.rbPips.Name = "rbPips";
            this.rbPips.Size = new Size(62, 27);
            this.rbPips.TabIndex = 5;
            this.rbPips.TabStop = true;
            this.rbPips.UseVisualStyleBackColor = true;
            // 
            // rbExactPrice
            // 
            this.rbExactPrice.BaseText = "exact price";
            this.rbExactPrice.DefaultValue = "exact price";
            this.rbExactPrice.LocalizeID = 30;
            this.rbExactPrice.Location = new Point(3, 22);
            this.rbExactPrice.Margin = new Padding(3, 4, 3, 4);
            this.rbExactPrice.Name = "rbExactPrice";
            this.rbExactPrice.Size = new Size(97, 39);
            this.rbExactPrice.TabIndex = 6;
            this.rbExactPrice.UseVisualStyleBackColor = true;
            // 
            // panelPipsExactLot
            // 
            this.panelPipsExactLot.Controls.Add(this.rbPips);
            this.panelPipsExactLot.Controls.Add(this.rbExactPrice);
            this.panelPipsExactLot.Location = new Point(28, 208);
            this.panelPipsExactLot.Margin = new Padding(3, 4, 3, 4);
            this.panelPipsExactLot.Name = "panelPipsExactLot";
            this.panelPipsExactLot.Size = new Size(124, 61);
            this.panelPipsExactLot.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.BaseText = "Lot management";
            this.label1.DefaultValue = "Lot management";
            this.label1.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold);
            this.label1.LocalizeID = 34;
            this.label1.Location = new Point(171, 174);
            this.label1.Name = "label1";
            this.label1.Size = new Size(127, 31);
            this.label1.TabIndex = 4;
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbUseRisk);
            this.panel1.Controls.Add(this.rbUseRealValue);
            this.panel1.Location = new Point(171, 207);
            this.panel1.Margin = new Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(133, 61);
            this.panel1.TabIndex = 11;
            // 
            // rbUseRisk
            // 
            this.rbUseRisk.AutoSize = true;
            this.rbUseRisk.BaseText = "use risk %";
            this.rbUseRisk.Checked = true;
            this.rbUseRisk.DefaultValue = "use risk %";
            this.rbUseRisk.LocalizeID = 35;
            this.rbUseRisk.Location = new Point(3, 0);
            this.rbUseRisk.Margin = new Padding(3, 4, 3, 4);
            this.rbUseRisk.Name = "rbUseRisk";
            this.rbUseRisk.Size = new Size(106, 27);
            this.rbUseRisk.TabIndex = 5;
            this.rbUseRisk.TabStop = true;
            this.rbUseRisk.UseVisualStyleBackColor = true;
            // 
            // rbUseRealValue
            // 
            this.rbUseRealValue.BaseText = "use fixed lot";
            this.rbUseRealValue.DefaultValue = "use fixed lot";
            this.rbUseRealValue.LocalizeID = 36;
            this.rbUseRealValue.Location = new Point(3, 22);
            this.rbUseRealValue.Margin = new Padding(3, 8, 3, 4);
            this.rbUseRealValue.Name = "rbUseRealValue";
            this.rbUseRealValue.Size = new Size(97, 39);
            this.rbUseRealValue.TabIndex = 6;
            this.rbUseRealValue.UseVisualStyleBackColor = true;
            // 
            // lbAddShortcut
            // 
            this.lbAddShortcut.BackColor = Color.White;
            this.lbAddShortcut.BaseText = "SINGLE";
            this.lbAddShortcut.DefaultValue = "SINGLE";
            this.lbAddShortcut.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.lbAddShortcut.LocalizeID = 129;
            this.lbAddShortcut.Location = new Point(9, 9);
            this.lbAddShortcut.Name = "lbAddShortcut";
            this.lbAddShortcut.Size = new Size(155, 36);
            this.lbAddShortcut.TabIndex = 12;
            this.lbAddShortcut.TextAlign = ContentAlignment.MiddleCenter;
            this.lbAddShortcut.Click += new EventHandler(this.LbAddShortcut_Click);
            // 
            // lbAddGroup
            // 
            this.lbAddGroup.BackColor = Color.FromArgb(242, 242, 242);
            this.lbAddGroup.BaseText = "GROUP";
            this.lbAddGroup.DefaultValue = "GROUP";
            this.lbAddGroup.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lbAddGroup.LocalizeID = 37;
            this.lbAddGroup.Location = new Point(164, 9);
            this.lbAddGroup.Name = "lbAddGroup";
            this.lbAddGroup.Size = new Size(155, 36);
            this.lbAddGroup.TabIndex = 13;
            this.lbAddGroup.TextAlign = ContentAlignment.MiddleCenter;
            this.lbAddGroup.Click += new EventHandler(this.LbAddGroup_Click);
            // 
            // rbMarket
            // 
            this.rbMarket.AutoSize = true;
            this.rbMarket.BaseText = "Market order";
            this.rbMarket.Checked = true;
            this.rbMarket.DefaultValue = "Market order";
            this.rbMarket.ImageAlign = ContentAlignment.MiddleLeft;
            this.rbMarket.LocalizeID = 26;
            this.rbMarket.Location = new Point(25, 18);
            this.rbMarket.Margin = new Padding(3, 4, 3, 4);
            this.rbMarket.Name = "rbMarket";
            this.rbMarket.Size = new Size(130, 27);
            this.rbMarket.TabIndex = 0;
            this.rbMarket.TabStop = true;
            this.rbMarket.UseVisualStyleBackColor = true;
            this.rbMarket.CheckedChanged += new EventHandler(this.RbMarketCheckedChanged);
            // 
            // btnAddOrderShortcut
            // 
            this.btnAddOrderShortcut.BackColor = Color.FromArgb(47, 128, 237);
            this.btnAddOrderShortcut.BaseText = "CREATE";
            this.btnAddOrderShortcut.DefaultValue = "CREATE";
            this.btnAddOrderShortcut.FlatAppearance.BorderSize = 0;
            this.btnAddOrderShortcut.FlatStyle = FlatStyle.Flat;
            this.btnAddOrderShortcut.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.btnAddOrderShortcut.ForeColor = Color.White;
            this.btnAddOrderShortcut.LocalizeID = 131;
            this.btnAddOrderShortcut.Location = new Point(163, 308);
            this.btnAddOrderShortcut.Margin = new Padding(3, 4, 3, 4);
            this.btnAddOrderShortcut.Name = "btnAddOrderShortcut";
            this.btnAddOrderShortcut.Size = new Size(129, 36);
            this.btnAddOrderShortcut.TabIndex = 9;
            this.btnAddOrderShortcut.UseVisualStyleBackColor = false;
            this.btnAddOrderShortcut.LocationChanged += new EventHandler(this.BtnAddOrderShortcutLocationChanged);
            this.btnAddOrderShortcut.Click += new EventHandler(this.BtnAddOrderShortcutClick);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.White;
            this.btnCancel.BaseText = "Cancel";
            this.btnCancel.DefaultValue = "Cancel";
            this.btnCancel.FlatAppearance.BorderColor = Color.FromArgb(224, 224, 224);
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = Color.FromArgb(51, 51, 51);
            this.btnCancel.LocalizeID = 110;
            this.btnCancel.Location = new Point(21, 308);
            this.btnCancel.Margin = new Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(129, 36);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.BtnCancel_Click);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.Controls.Add(this.pnlOneShortcut);
            this.flowLayoutPanel2.Controls.Add(this.pnlGroupShortcut);
            this.flowLayoutPanel2.Location = new Point(9, 45);
            this.flowLayoutPanel2.Margin = new Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new Size(641, 368);
            this.flowLayoutPanel2.TabIndex = 15;
            // 
            // pnlOneShortcut
            // 
            this.pnlOneShortcut.BackColor = Color.White;
            this.pnlOneShortcut.Controls.Add(this.tbSymbol);
            this.pnlOneShortcut.Controls.Add(this.lbSymbol);
            this.pnlOneShortcut.Controls.Add(this.lbBottomLine);
            this.pnlOneShortcut.Controls.Add(this.btnCancel);
            this.pnlOneShortcut.Controls.Add(this.panel1);
            this.pnlOneShortcut.Controls.Add(this.label1);
            this.pnlOneShortcut.Controls.Add(this.btnAddOrderShortcut);
            this.pnlOneShortcut.Controls.Add(this.rbMarket);
            this.pnlOneShortcut.Controls.Add(this.rbPending);
            this.pnlOneShortcut.Controls.Add(this.lbSetSlTpIn);
            this.pnlOneShortcut.Controls.Add(this.panelPipsExactLot);
            this.pnlOneShortcut.Controls.Add(this.valutePairTextBox1);
            this.pnlOneShortcut.Location = new Point(0, 0);
            this.pnlOneShortcut.Margin = new Padding(0);
            this.pnlOneShortcut.Name = "pnlOneShortcut";
            this.pnlOneShortcut.Size = new Size(310, 364);
            this.pnlOneShortcut.TabIndex = 0;
            // 
            // tbSymbol
            // 
            this.tbSymbol.Location = new Point(25, 118);
            this.tbSymbol.Name = "tbSymbol";
            this.tbSymbol.Size = new Size(247, 29);
            this.tbSymbol.TabIndex = 23;
            // 
            // lbSymbol
            // 
            this.lbSymbol.BaseText = "Symbol:";
            this.lbSymbol.DefaultValue = "Symbol:";
            this.lbSymbol.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lbSymbol.LocalizeID = 130;
            this.lbSymbol.Location = new Point(25, 96);
            this.lbSymbol.Name = "lbSymbol";
            this.lbSymbol.Size = new Size(96, 29);
            this.lbSymbol.TabIndex = 22;
            // 
            // lbBottomLine
            // 
            this.lbBottomLine.BackColor = Color.FromArgb(242, 242, 242);
            this.lbBottomLine.ForeColor = Color.FromArgb(242, 242, 242);
            this.lbBottomLine.Location = new Point(155, 179);
            this.lbBottomLine.Name = "lbBottomLine";
            this.lbBottomLine.Size = new Size(1, 89);
            this.lbBottomLine.TabIndex = 21;
            // 
            // valutePairTextBox1
            // 
            this.valutePairTextBox1.DefaultValutePair = "EURUSD";
            this.valutePairTextBox1.LabelText = "Symbol";
            this.valutePairTextBox1.Location = new Point(175, 27);
            this.valutePairTextBox1.Margin = new Padding(3, 4, 3, 4);
            this.valutePairTextBox1.Name = "valutePairTextBox1";
            this.valutePairTextBox1.Size = new Size(123, 27);
            this.valutePairTextBox1.TabIndex = 11;
            this.valutePairTextBox1.TerminalPath = null;
            this.valutePairTextBox1.Visible = false;
            // 
            // pnlGroupShortcut
            // 
            this.pnlGroupShortcut.BackColor = Color.White;
            this.pnlGroupShortcut.Controls.Add(this.cbExecuteInMt2);
            this.pnlGroupShortcut.Controls.Add(this.cbExecuteInMt1);
            this.pnlGroupShortcut.Controls.Add(this.lbOrdersTable);
            this.pnlGroupShortcut.Controls.Add(this.btnAddOrders);
            this.pnlGroupShortcut.Controls.Add(this.dgvOrders);
            this.pnlGroupShortcut.Controls.Add(this.tbGroupName);
            this.pnlGroupShortcut.Controls.Add(this.lbGroupName);
            this.pnlGroupShortcut.Controls.Add(this.btnCancelGroup);
            this.pnlGroupShortcut.Controls.Add(this.btnSaveGroup);
            this.pnlGroupShortcut.Location = new Point(310, 0);
            this.pnlGroupShortcut.Margin = new Padding(0);
            this.pnlGroupShortcut.Name = "pnlGroupShortcut";
            this.pnlGroupShortcut.Size = new Size(310, 364);
            this.pnlGroupShortcut.TabIndex = 1;
            this.pnlGroupShortcut.Visible = false;
            // 
            // cbExecuteInMt2
            // 
            this.cbExecuteInMt2.AutoSize = true;
            this.cbExecuteInMt2.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.cbExecuteInMt2.Location = new Point(26, 96);
            this.cbExecuteInMt2.Name = "cbExecuteInMt2";
            this.cbExecuteInMt2.Size = new Size(137, 24);
            this.cbExecuteInMt2.TabIndex = 29;
            this.cbExecuteInMt2.Text = "MtFolder path 2";
            this.cbExecuteInMt2.UseVisualStyleBackColor = true;
            // 
            // cbExecuteInMt1
            // 
            this.cbExecuteInMt1.AutoSize = true;
            this.cbExecuteInMt1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.cbExecuteInMt1.Location = new Point(26, 73);
            this.cbExecuteInMt1.Name = "cbExecuteInMt1";
            this.cbExecuteInMt1.Size = new Size(137, 24);
            this.cbExecuteInMt1.TabIndex = 28;
            this.cbExecuteInMt1.Text = "MtFolder path 1";
            this.cbExecuteInMt1.UseVisualStyleBackColor = true;
            // 
            // lbOrdersTable
            // 
            this.lbOrdersTable.BaseText = "Orders";
            this.lbOrdersTable.DefaultValue = "Orders";
            this.lbOrdersTable.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold);
            this.lbOrdersTable.LocalizeID = 100;
            this.lbOrdersTable.Location = new Point(23, 128);
            this.lbOrdersTable.Name = "lbOrdersTable";
            this.lbOrdersTable.Size = new Size(127, 31);
            this.lbOrdersTable.TabIndex = 27;
            this.lbOrdersTable.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnAddOrders
            // 
            this.btnAddOrders.BackColor = Color.FromArgb(47, 128, 237);
            this.btnAddOrders.BaseText = "ADD ORDERS";
            this.btnAddOrders.DefaultValue = "ADD ORDERS";
            this.btnAddOrders.FlatAppearance.BorderSize = 0;
            this.btnAddOrders.FlatStyle = FlatStyle.Flat;
            this.btnAddOrders.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.btnAddOrders.ForeColor = Color.White;
            this.btnAddOrders.LocalizeID = 132;
            this.btnAddOrders.Location = new Point(163, 126);
            this.btnAddOrders.Margin = new Padding(3, 4, 3, 4);
            this.btnAddOrders.Name = "btnAddOrders";
            this.btnAddOrders.Size = new Size(129, 36);
            this.btnAddOrders.TabIndex = 26;
            this.btnAddOrders.UseVisualStyleBackColor = false;
            this.btnAddOrders.Click += new EventHandler(this.BtnAddOrders_Click);
            // 
            // dgvOrders
            // 
            this.dgvOrders.AllowUserToAddRows = false;
            this.dgvOrders.AllowUserToDeleteRows = false;
            this.dgvOrders.AllowUserToResizeColumns = false;
            this.dgvOrders.AllowUserToResizeRows = false;
            this.dgvOrders.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvOrders.BackgroundColor = SystemColors.Window;
            this.dgvOrders.BorderStyle = BorderStyle.None;
            this.dgvOrders.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dgvOrders.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Color.White;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = Color.FromArgb(51, 51, 51);
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(242, 242, 242);
            dataGridViewCellStyle1.SelectionForeColor = Color.FromArgb(51, 51, 51);
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgvOrders.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvOrders.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrders.Columns.AddRange(new DataGridViewColumn[] {
            this.OrderType,
            this.OrderOffset,
            this.OrderLot,
            this.OrderSL,
            this.OrderTP,
            this.DeleteOrder});
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.dgvOrders.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvOrders.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgvOrders.EnableHeadersVisualStyles = false;
            this.dgvOrders.GridColor = SystemColors.Control;
            this.dgvOrders.Location = new Point(21, 159);
            this.dgvOrders.MultiSelect = false;
            this.dgvOrders.Name = "dgvOrders";
            this.dgvOrders.ReadOnly = true;
            this.dgvOrders.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = SystemColors.Control;
            dataGridViewCellStyle4.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.dgvOrders.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvOrders.RowHeadersVisible = false;
            this.dgvOrders.RowHeadersWidth = 51;
            this.dgvOrders.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvOrders.RowTemplate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dgvOrders.ScrollBars = ScrollBars.Vertical;
            this.dgvOrders.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrders.Size = new Size(271, 142);
            this.dgvOrders.TabIndex = 25;
            this.dgvOrders.CellContentClick += new DataGridViewCellEventHandler(this.DgvOrders_CellContentClick);
            // 
            // OrderType
            // 
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.OrderType.DefaultCellStyle = dataGridViewCellStyle5;
            this.OrderType.FillWeight = 60F;
            this.OrderType.Frozen = true;
            this.OrderType.HeaderText = "TYPE";
            this.OrderType.MinimumWidth = 60;
            this.OrderType.Name = "OrderType";
            this.OrderType.ReadOnly = true;
            this.OrderType.Width = 60;
            // 
            // OrderOffset
            // 
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.OrderOffset.DefaultCellStyle = dataGridViewCellStyle6;
            this.OrderOffset.FillWeight = 50F;
            this.OrderOffset.Frozen = true;
            this.OrderOffset.HeaderText = "OFFSET";
            this.OrderOffset.MinimumWidth = 50;
            this.OrderOffset.Name = "OrderOffset";
            this.OrderOffset.ReadOnly = true;
            this.OrderOffset.Width = 50;
            // 
            // OrderLot
            // 
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.OrderLot.DefaultCellStyle = dataGridViewCellStyle7;
            this.OrderLot.FillWeight = 40F;
            this.OrderLot.Frozen = true;
            this.OrderLot.HeaderText = "LOT";
            this.OrderLot.MinimumWidth = 40;
            this.OrderLot.Name = "OrderLot";
            this.OrderLot.ReadOnly = true;
            this.OrderLot.Width = 40;
            // 
            // OrderSL
            // 
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.OrderSL.DefaultCellStyle = dataGridViewCellStyle8;
            this.OrderSL.FillWeight = 50F;
            this.OrderSL.Frozen = true;
            this.OrderSL.HeaderText = "SL";
            this.OrderSL.MinimumWidth = 50;
            this.OrderSL.Name = "OrderSL";
            this.OrderSL.ReadOnly = true;
            this.OrderSL.Width = 50;
            // 
            // OrderTP
            // 
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.OrderTP.DefaultCellStyle = dataGridViewCellStyle2;
            this.OrderTP.FillWeight = 50F;
            this.OrderTP.Frozen = true;
            this.OrderTP.HeaderText = "TP";
            this.OrderTP.MinimumWidth = 50;
            this.OrderTP.Name = "OrderTP";
            this.OrderTP.ReadOnly = true;
            this.OrderTP.Width = 50;
            // 
            // DeleteOrder
            // 
            this.DeleteOrder.FillWeight = 20F;
            this.DeleteOrder.Frozen = true;
            this.DeleteOrder.HeaderText = "";
            this.DeleteOrder.Image = global::ForexSpeedUp.Properties.Resources.SmallClose_MouseLeave;
            this.DeleteOrder.MinimumWidth = 20;
            this.DeleteOrder.Name = "DeleteOrder";
            this.DeleteOrder.ReadOnly = true;
            this.DeleteOrder.Resizable = DataGridViewTriState.True;
            this.DeleteOrder.SortMode = DataGridViewColumnSortMode.Automatic;
            this.DeleteOrder.ToolTipText = "Click to delete order from the list";
            this.DeleteOrder.Width = 20;
            // 
            // tbGroupName
            // 
            this.tbGroupName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.tbGroupName.Location = new Point(21, 38);
            this.tbGroupName.Name = "tbGroupName";
            this.tbGroupName.Size = new Size(271, 29);
            this.tbGroupName.TabIndex = 24;
            // 
            // lbGroupName
            // 
            this.lbGroupName.BaseText = "Group name:";
            this.lbGroupName.DefaultValue = "Group name:";
            this.lbGroupName.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lbGroupName.LocalizeID = 99;
            this.lbGroupName.Location = new Point(22, 18);
            this.lbGroupName.Name = "lbGroupName";
            this.lbGroupName.Size = new Size(96, 29);
            this.lbGroupName.TabIndex = 23;
            // 
            // btnCancelGroup
            // 
            this.btnCancelGroup.BackColor = Color.White;
            this.btnCancelGroup.BaseText = "Cancel";
            this.btnCancelGroup.DefaultValue = "Cancel";
            this.btnCancelGroup.FlatAppearance.BorderColor = Color.FromArgb(224, 224, 224);
            this.btnCancelGroup.FlatStyle = FlatStyle.Flat;
            this.btnCancelGroup.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.btnCancelGroup.ForeColor = Color.FromArgb(51, 51, 51);
            this.btnCancelGroup.LocalizeID = 110;
            this.btnCancelGroup.Location = new Point(21, 308);
            this.btnCancelGroup.Margin = new Padding(3, 4, 3, 4);
            this.btnCancelGroup.Name = "btnCancelGroup";
            this.btnCancelGroup.Size = new Size(129, 36);
            this.btnCancelGroup.TabIndex = 16;
            this.btnCancelGroup.UseVisualStyleBackColor = false;
            this.btnCancelGroup.Click += new EventHandler(this.BtnCancelGroup_Click);
            // 
            // btnSaveGroup
            // 
            this.btnSaveGroup.BackColor = Color.FromArgb(47, 128, 237);
            this.btnSaveGroup.BaseText = "SAVE";
            this.btnSaveGroup.DefaultValue = "SAVE";
            this.btnSaveGroup.FlatAppearance.BorderSize = 0;
            this.btnSaveGroup.FlatStyle = FlatStyle.Flat;
            this.btnSaveGroup.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.btnSaveGroup.ForeColor = Color.White;
            this.btnSaveGroup.LocalizeID = 109;
            this.btnSaveGroup.Location = new Point(163, 308);
            this.btnSaveGroup.Margin = new Padding(3, 4, 3, 4);
            this.btnSaveGroup.Name = "btnSaveGroup";
            this.btnSaveGroup.Size = new Size(129, 36);
            this.btnSaveGroup.TabIndex = 15;
            this.btnSaveGroup.UseVisualStyleBackColor = false;
            this.btnSaveGroup.Click += new EventHandler(this.BtnSaveGroup_Click);
            // 
            // WhiteNewOrderShortcutForm
            // 
            this.AutoScaleDimensions = new SizeF(9F, 21F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(224, 224, 224);
            this.BaseText = "Add order shortcut";
            this.ClientSize = new Size(327, 418);
            this.Controls.Add(this.flowLayoutPanel2);
            this.Controls.Add(this.lbAddGroup);
            this.Controls.Add(this.lbAddShortcut);
            this.DefaultValue = "Add order shortcut";
            this.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(componentResourceManager.GetObject("$this.Icon")));
            this.LocalizeID = 33;
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WhiteNewOrderShortcutForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.TopMost = true;
            this.FormClosed += new FormClosedEventHandler(this.NewOrderShortcutForm_FormClosed);
            this.Load += new EventHandler(this.NewOrderShortcutFormLoad);
            this.panelPipsExactLot.ResumeLayout(false);
            this.panelPipsExactLot.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.pnlOneShortcut.ResumeLayout(false);
            this.pnlOneShortcut.PerformLayout();
            this.pnlGroupShortcut.ResumeLayout(false);
            this.pnlGroupShortcut.PerformLayout();
            ((ISupportInitialize)(this.dgvOrders)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
