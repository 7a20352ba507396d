/*
 * Lets the user define an order shortcut, either a single order read from radio buttons and a
 * symbol box, or a named group of orders built up in a grid. The two tabs are label-styled panels
 * switched by the two SetXxxTabAsActive methods. A finished single order or group is turned into
 * an OrderShortCutSettings and raised through ReadyToAdd, after which the form hides and closes.
 * Saving a group also raises GroupSettingAreFilled with the GroupOfOrders itself. Grid headers are
 * re-localized on every language change until the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ForexSpeedUp.Properties;
using ForexTesterSoftware.Lib.Localizator;
using ForexTesterSoftware.Lib.LocalizableControls;
using ForexTesterSoftware.Lib.UserControls;

namespace ForexSpeedUp.Forms
{
    public partial class WhiteNewOrderShortcutForm : LocalizableForm
    {
        /// <summary>
        /// Tab styling that the tab-switch methods swap between the SINGLE and GROUP labels; the
        /// values match the designer's initial look of each label.
        /// </summary>
        private Color _activeTabColor = Color.White;
        private Color _inActiveTabColor = Color.FromArgb(242, 242, 242);

        private Font _activeTabFont = new Font("Segoe UI", 9.75F, FontStyle.Bold);
        private Font _inActiveTabFont = new Font("Segoe UI", 9.75F, FontStyle.Regular);

        /// <summary>
        /// Raised by the group save button after ReadyToAdd, carrying the edited GroupOfOrders so a
        /// caller can store it.
        /// </summary>
        public delegate void GroupOfOrdersSettingsDelegate(GroupOfOrders groupOfOrders);
        public event GroupOfOrdersSettingsDelegate GroupSettingAreFilled;

        /// <summary>
        /// Set only while the add-order dialog from BtnAddOrders_Click is open; the using block
        /// disposes it afterwards.
        /// </summary>
        private WhiteOrderFromGroupForm _newOrderForGroup;
        /// <summary>
        /// Group being edited; null in the parameterless constructor until the first order is added
        /// or the group is saved.
        /// </summary>
        private GroupOfOrders _groupOfOrders;

        /// <summary>
        /// Raised once per finished shortcut, for both single and group shortcuts, just before the
        /// form closes.
        /// </summary>
        public delegate void ReadyToAddDelegate(OrderShortCutSettings orderShortcutSettings);
        public event ReadyToAddDelegate ReadyToAdd;

        /// <summary>
        /// Edit mode for an existing group: the group tab is shown and filled from the group, and
        /// the SINGLE tab label is disabled so it cannot be clicked.
        /// </summary>
        public WhiteNewOrderShortcutForm(GroupOfOrders groupOfOrders)
        {
            InitializeComponent();
            _groupOfOrders = groupOfOrders;
            SetGroupOrderTabAsActive();
            LoadGroupData();
            lbAddShortcut.Enabled = false; // group order can be added or saved from appropriate form

            Text = Localizator.Instance.GetPhrase(NewShortcutFormPhrases.UpdateOrderShortcut, "Update order shortcut");

            SetLocalizationTableColumns();
            // Headers are set once now and again on every language change until this form
            // closes.
            Localizator.Instance.OnLanguageChanged += SetLocalizationTableColumns;
        }

        /// <summary>
        /// Create mode: the single-order tab is active, because the designer hides the group panel.
        /// </summary>
        public WhiteNewOrderShortcutForm()
        {
            InitializeComponent();

            SetLocalizationTableColumns();
            Localizator.Instance.OnLanguageChanged += SetLocalizationTableColumns;
        }

        /// <summary>
        /// Only the five text columns get headers; the delete image column keeps its empty header.
        /// </summary>
        private void SetLocalizationTableColumns()
        {
            OrderType.HeaderText = Localizator.Instance.GetPhrase(GroupShortcutPhrases.TypeColumn, "TYPE");
            OrderOffset.HeaderText = Localizator.Instance.GetPhrase(GroupShortcutPhrases.OffsetColumn, "OFFSET");
            OrderLot.HeaderText = Localizator.Instance.GetPhrase(GroupShortcutPhrases.LotColumn, "LOT");
            OrderSL.HeaderText = Localizator.Instance.GetPhrase(GroupShortcutPhrases.SLColumn, "SL");
            OrderTP.HeaderText = Localizator.Instance.GetPhrase(GroupShortcutPhrases.TPColumn, "TP");
        }

        private void LoadGroupData()
        {
            tbGroupName.Text = _groupOfOrders.Name;
            UpdateOrdersTable();
        }

        protected virtual void OnGroupSettingAreFilled(GroupOfOrders groupoforders)
        {
            GroupSettingAreFilled?.Invoke(groupoforders);
        }

        /// <summary>
        /// The path is set at load, not in InitializeComponent, so the hidden symbol box reads the
        /// folder configured when the form opens.
        /// </summary>
        private void NewOrderShortcutFormLoad(object sender, EventArgs e)
        {
            valutePairTextBox1.TerminalPath = Config.Instance.MTFolderPath;
        }

        private void FlowLayoutPanel1SizeChanged(object sender, EventArgs e)
        {
        }

        public void OnReadyToAdd(OrderShortCutSettings orderShortcutSettings)
        {
            ReadyToAdd?.Invoke(orderShortcutSettings);
        }

        /// <summary>
        /// The symbol is the raw text of tbSymbol, with no check, and the group fields of the
        /// settings stay at their defaults.
        /// </summary>
        private void BtnAddOrderShortcutClick(object sender, EventArgs e)
        {
            var orderShortcutSettings = new OrderShortCutSettings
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

            // The form is hidden before listeners run, so any dialog they open does not sit
            // beneath this TopMost window. It is closed also when a listener throws (a shortcut
            // without symbol), since on Mono a hidden dialog stays modal until it is closed.
            Visible = false;
            try
            {
                OnReadyToAdd(orderShortcutSettings);
            }
            finally
            {
                Close();
            }
        }

        private void RbMarketCheckedChanged(object sender, EventArgs e)
        {

        }

        private void BtnAddOrderShortcutLocationChanged(object sender, EventArgs e)
        {
        }

        private void NewOrderShortcutForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Localizator.Instance.OnLanguageChanged -= SetLocalizationTableColumns;
        }

        private void btnAddGroupOfOrders_Click(object sender, EventArgs e)
        {
            using (var groupForm = new GroupOrdersForm())
            {
                groupForm.GroupSettingAreFilled += GroupForm_GroupSettingAreFilled;
                groupForm.ShowDialog();
            }
        }

        /// <summary>
        /// Serves both GroupOrdersForm's event and the group save button. The order type and SL/TP
        /// flags come from the single-order tab's radio buttons and the hidden symbol box,
        /// whichever tab is active, while name, orders and folders come from the group.
        /// </summary>
        private void GroupForm_GroupSettingAreFilled(GroupOfOrders groupOfOrders)
        {
            var orderShortcutSettings = new OrderShortCutSettings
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

            // Hidden before notifying, and closed also when a listener throws, for the same
            // reasons as the single-order path.
            Visible = false;
            try
            {
                OnReadyToAdd(orderShortcutSettings);
            }
            finally
            {
                Close();
            }
        }

        private void LbAddGroup_Click(object sender, EventArgs e)
        {
            SetGroupOrderTabAsActive();
        }

        /// <summary>
        /// Only the group panel is shown; the flow panel then places it where the hidden single
        /// panel was.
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
        /// Opens the per-order dialog modally; each order it saves is appended through
        /// NewOrderForGroup_OrderWasSaved while the dialog is still open.
        /// </summary>
        private void BtnAddOrders_Click(object sender, EventArgs e)
        {
            using (_newOrderForGroup = new WhiteOrderFromGroupForm())
            {
                _newOrderForGroup.OrderWasSaved += NewOrderForGroup_OrderWasSaved;
                _newOrderForGroup.ShowDialog();
            }
        }

        /// <summary>
        /// Creates the group and its list on demand, so the first order added in create mode works,
        /// then redraws the whole grid.
        /// </summary>
        private void NewOrderForGroup_OrderWasSaved(ValutePairData orderSettings)
        {
            if (_groupOfOrders == null)
                _groupOfOrders = new GroupOfOrders();

            if (_groupOfOrders.OrderValutePairDatas == null)
                _groupOfOrders.OrderValutePairDatas = new List<ValutePairData>();

            _groupOfOrders.OrderValutePairDatas.Add(orderSettings);
            UpdateOrdersTable();
        }

        /// <summary>
        /// Rebuilds the grid from the list, so grid rows and list items stay in the same order. If
        /// the group or its list is null the grid is left as it is.
        /// </summary>
        private void UpdateOrdersTable()
        {
            if (_groupOfOrders != null && _groupOfOrders.OrderValutePairDatas != null)
            {
                // clear those table
                dgvOrders.Rows.Clear();

                foreach (var item in _groupOfOrders.OrderValutePairDatas)
                {
                    var row = new DataGridViewRow();
                    // Cell values follow the column order TYPE, OFFSET, LOT, SL, TP, delete image.
                    // An offset of 0 shows "-", so 0 gives "-" and 15 gives "15".
                    row.CreateCells(dgvOrders, item.OrderType, item.PriceOffsetPips == 0 ? "-" : item.PriceOffsetPips.ToString(), item.Lot, item.StopLossPips, item.TakeProfitPips, Resources.SmallClose_MouseLeave); // set paremetors based on order settings
                    // The tag links the row to its list item, so deletion removes the item itself
                    // rather than relying on row position.
                    row.Tag = item;
                    dgvOrders.Rows.Add(row);
                }
            }
        }

        private void BtnCancelGroup_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Saves the name from the text box and resets the terminal folders to a one-item list
        /// holding the first configured folder.
        /// </summary>
        private void BtnSaveGroup_Click(object sender, EventArgs e)
        {
            if (_groupOfOrders == null)
                _groupOfOrders = new GroupOfOrders();

            _groupOfOrders.Name = tbGroupName.Text;
            _groupOfOrders.MtFolders = new List<string> { Config.Instance.FirstMtFolderOrEmpty };

            // ReadyToAdd fires first, inside the shared method, and GroupSettingAreFilled fires
            // second with the same group instance.
            GroupForm_GroupSettingAreFilled(_groupOfOrders);
            OnGroupSettingAreFilled(_groupOfOrders);

            Close();
        }

        /// <summary>
        /// Deletes an order when its delete image cell is clicked. With full-row, single selection,
        /// the item removed is the one tagged on the selected row, after which the grid is rebuilt.
        /// </summary>
        private void DgvOrders_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Index 5 is the sixth column added in the designer, DeleteOrder.
            var buttonColumn = dgvOrders.Columns[5];
            if (buttonColumn != null)
            {
                // RowIndex is -1 for a header click.
                if (e.RowIndex < 0 || e.ColumnIndex != buttonColumn.Index) // Invalid cell selected or we did not select the button cell
                    return;

                // Skips clicks past the end of the list: with 3 orders, RowIndex 3 gives 2 < 3 and
                // nothing is removed.
                if (!(_groupOfOrders.OrderValutePairDatas.Count - 1 < e.RowIndex))
                {
                    if (dgvOrders.Rows.Count < 1)
                        // if there is no settings now
                        return;

                    if (dgvOrders.SelectedRows.Count > 0)
                    {
                        // Contains is checked first, so a tag that is not in the list leaves both
                        // the list and the grid unchanged.
                        var valutePairData = dgvOrders.SelectedRows[0].Tag;
                        if (_groupOfOrders.OrderValutePairDatas.Contains(valutePairData as ValutePairData))
                        {
                            _groupOfOrders.OrderValutePairDatas.Remove(valutePairData as ValutePairData);
                            UpdateOrdersTable();
                        }
                    }
                }
            }
        }
    }
}
