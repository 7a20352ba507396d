/*
 * Collects settings for either a single-order shortcut or a group of orders and hands them to
 * subscribers through ReadyToAdd as an OrderShortCutSettings. The two label tabs switch between
 * the single panel and the group panel. On the group side, _groupOfOrders is the shared state. The
 * WhiteOrderFromGroupForm child dialog adds orders to it, UpdateOrdersTable redraws the grid from
 * its list, the delete column removes entries, and the MT folder checkboxes are rebuilt from
 * Config.Instance.MtFolders. The language-change subscription made in both constructors is removed
 * when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ForexTesterSoftware.Lib.Localizator;

namespace ForexSpeedUp.Forms
{
	public partial class WhiteNewOrderShortcutForm_MultipleMt : ForexTesterSoftware.Lib.LocalizableControls.LocalizableForm
	{
		/// <summary>
		/// Set only while BtnAddOrders_Click shows the child dialog; the using block disposes that
		/// dialog when it returns.
		/// </summary>
		private WhiteOrderFromGroupForm _newOrderForGroup;
		private Color _activeTabColor = Color.White;
		private Color _inActiveTabColor = Color.FromArgb(242, 242, 242);
		private Font _activeTabFont = new Font("Segoe UI", 9.75f, FontStyle.Bold);
		private Font _inActiveTabFont = new Font("Segoe UI", 9.75f, FontStyle.Regular);
		/// <summary>
		/// Stays null in the new-shortcut path until the first order is added or the group is
		/// saved.
		/// </summary>
		private GroupOfOrders _groupOfOrders;
		public WhiteNewOrderShortcutForm_MultipleMt(GroupOfOrders groupOfOrders)//это вызывается когда редактируем группу
		{
			InitializeComponent();
			_groupOfOrders = groupOfOrders;
			// InitializeComponent has to run first because these calls use the controls it
			// creates.
			SetGroupOrderTabAsActive();
			LoadGroupData();
			this.lbAddShortcut.Enabled = false; //нельзя добавлять ордер если редактируется группа
			this.Text = Localizator.Instance.GetPhrase(NewShortcutFormPhrases.UpdateOrderShortcut, "Update order shortcut");
			SetLocalizationTableColumns();
			// Localizator.Instance is a singleton, so the handler is removed in
			// NewOrderShortcutForm_FormClosed; otherwise the singleton would keep a reference to
			// this form.
			Localizator.Instance.OnLanguageChanged += SetLocalizationTableColumns;
		}
		public WhiteNewOrderShortcutForm_MultipleMt()//это вызывается когда создаем новый ордер шорткат
		{
			InitializeComponent();
			// _groupOfOrders is null here, so every folder checkbox starts unchecked and the
			// designer's single tab stays visible.
			FillMt4Selectors();
			SetLocalizationTableColumns();
			Localizator.Instance.OnLanguageChanged += SetLocalizationTableColumns;

		}
		/// <summary>
		/// Runs at construction and on every language change; the second argument is the text used
		/// when no phrase is found. The delete column keeps its empty header.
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
			FillMt4Selectors();
			UpdateOrdersTable();
		}
		private void FillMt4Selectors()
		{
			// Removes the designer's placeholder checkboxes before one checkbox is added per
			// configured folder.
			executionMtFolders.Controls.Clear();

			foreach (var mtFolder in Config.Instance.MtFolders)
			{
				// An empty folder entry still gets a checkbox, but a hidden one. A box is checked
				// only when the edited group lists that folder, so config ["A",""] with group
				// folders ["A"] gives a visible checked "A" and a hidden unchecked box.
				var checkBox = new CheckBox
				{
					Visible = !string.IsNullOrEmpty(mtFolder),
					Text = mtFolder,
					Width = 285,
					Checked = _groupOfOrders != null && _groupOfOrders.MtFolders != null && _groupOfOrders.MtFolders.Any() &&
							  _groupOfOrders.MtFolders.Contains(mtFolder)
				};
				executionMtFolders.Controls.Add(checkBox);
			}
		}
		public delegate void GroupOfOrdersSettingsDelegate(GroupOfOrders groupOfOrders);
		public event GroupOfOrdersSettingsDelegate GroupSettingAreFilled;
		/// <summary>
		/// Raised only from BtnSaveGroup_Click, after ReadyToAdd.
		/// </summary>
		protected virtual void OnGroupSettingAreFilled(GroupOfOrders groupoforders)
		{
			GroupSettingAreFilled?.Invoke(groupoforders);
		}
		private void NewOrderShortcutFormLoad(object sender, EventArgs e)
		{
			// Supplies the terminal path to the hidden symbol box, whose ValutePair becomes the
			// symbol of group shortcuts.
			valutePairTextBox1.TerminalPath = Config.Instance.MTFolderPath;
		}

		private void FlowLayoutPanel1SizeChanged(object sender, EventArgs e)
		{
		}


		public delegate void ReadyToAddDelegate(OrderShortCutSettings orderShortcutSettings);
		public event ReadyToAddDelegate ReadyToAdd;
		public void OnReadyToAdd(OrderShortCutSettings orderShortcutSettings)
		{
			ReadyToAdd?.Invoke(orderShortcutSettings);
		}
		private void BtnAddOrderShortcutClick(object sender, EventArgs e)
		{
			// The symbol is taken from tbSymbol as typed, without checking it.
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
			// The form is hidden while subscribers run and closed once they return.
			Visible = false;
			OnReadyToAdd(orderShortcutSettings);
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
			Localizator.Instance.OnLanguageChanged -= SetLocalizationTableColumns;
		}

		private void btnAddGroupOfOrders_Click(object sender, EventArgs e)
		{
			using (var form = new GroupOrdersForm())
			{
				form.GroupSettingAreFilled += GroupForm_GroupSettingAreFilled;
				form.ShowDialog();
			}
		}
		private void GroupForm_GroupSettingAreFilled(GroupOfOrders groupOfOrders)
		{
			// The market/pending, pips/price and lot choices are read from the single tab's radio
			// buttons even for a group.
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
			Visible = false;
			OnReadyToAdd(orderShortcutSettings);
			Close();
		}



		private void LbAddGroup_Click(object sender, EventArgs e)
		{
			SetGroupOrderTabAsActive();
		}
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

		private void BtnAddOrders_Click(object sender, EventArgs e)
		{
			// A new handler is attached to each fresh dialog, so one save fires it only once.
			using (_newOrderForGroup = new WhiteOrderFromGroupForm())
			{
				_newOrderForGroup.OrderWasSaved += NewOrderForGroup_OrderWasSaved;
				_newOrderForGroup.ShowDialog();
			}
		}
		private void NewOrderForGroup_OrderWasSaved(ValutePairData orderSettings)
		{
			// Creates the group and its list on demand, so orders can be added before any group
			// exists.
			if (_groupOfOrders == null)
				_groupOfOrders = new GroupOfOrders();
			if (_groupOfOrders.OrderValutePairDatas == null)
				_groupOfOrders.OrderValutePairDatas = new List<ValutePairData>();
			_groupOfOrders.OrderValutePairDatas.Add(orderSettings);
			UpdateOrdersTable();
		}

		/// <summary>
		/// The grid is rebuilt from the list, and each row's Tag holds its ValutePairData so a
		/// delete click can find it. A zero offset shows as "-", so 0 displays "-" and 15 displays
		/// "15". If there is no list, the grid is left as it is.
		/// </summary>
		private void UpdateOrdersTable()
		{
			if (_groupOfOrders != null && _groupOfOrders.OrderValutePairDatas != null)
			{
				dgvOrders.Rows.Clear();
				foreach (var order in _groupOfOrders.OrderValutePairDatas)
				{
					var row = new DataGridViewRow();
					row.CreateCells(dgvOrders,
						order.OrderType,
						order.PriceOffsetPips == 0 ? "-" : order.PriceOffsetPips.ToString(),
						order.Lot,
						order.StopLossPips,
						order.TakeProfitPips,
						Properties.Resources.SmallClose_MouseLeave);
					row.Tag = order;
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

		private void BtnSaveGroup_Click(object sender, EventArgs e)
		{
			if (_groupOfOrders == null)
				_groupOfOrders = new GroupOfOrders();
			// The name is taken as typed, and MtFolders is replaced by a new list of the checked
			// boxes' texts.
			_groupOfOrders.Name = tbGroupName.Text;
			_groupOfOrders.MtFolders = new List<string>();
			foreach (CheckBox checkBox in executionMtFolders.Controls)
			{
				if (checkBox.Checked)
				{
					_groupOfOrders.MtFolders.Add(checkBox.Text);
				}
			}

			// First builds the shortcut and raises ReadyToAdd, then raises GroupSettingAreFilled
			// with the same group.
			GroupForm_GroupSettingAreFilled(_groupOfOrders);
			OnGroupSettingAreFilled(_groupOfOrders);
			Close();
		}
		/// <summary>
		/// Acts only on a click in the image column at index 5 on a data row. It removes the object
		/// in the selected row's Tag instead of using e.RowIndex. Because the grid uses single
		/// full-row selection, the clicked row is normally the selected one.
		/// </summary>
		private void DgvOrders_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			var column = dgvOrders.Columns[5];
			if (column != null)
			{
				if (e.RowIndex < 0 || e.ColumnIndex != column.Index)
				{
					return;
				}

				// Ignores clicks on a row index beyond the list, for example index 3 when the list
				// holds 3 orders.
				if (_groupOfOrders.OrderValutePairDatas.Count - 1 < e.RowIndex)
				{
					return;
				}
				if (dgvOrders.Rows.Count < 1)
				{
					return;
				}
				if (dgvOrders.SelectedRows.Count > 0)
				{
					var selectedItem = dgvOrders.SelectedRows[0].Tag;
					if (_groupOfOrders.OrderValutePairDatas.Contains(selectedItem as ValutePairData))
					{
						_groupOfOrders.OrderValutePairDatas.Remove(selectedItem as ValutePairData);
						UpdateOrdersTable();
					}
				}
			}
		}
	}
}
