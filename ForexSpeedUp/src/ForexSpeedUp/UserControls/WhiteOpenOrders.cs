/*
 * Shows the open orders of the first terminal as a table: market orders first, then a thin gray
 * divider row when both kinds exist, then pending orders, with panels for bulk closing and for
 * equity and total profit. OrdersManager's list-changed event drives the flow: OrdersListChanged
 * splits the orders into market and pending lists, OrdersTableFill sizes the grid through
 * SetRowcount and writes the rows, and UpdateProfit sums the market orders. Grid row indexes map
 * back to those lists, so the click and double-click handlers step past the divider row before
 * picking an order. Adding or removing rows resizes the grid to fit them, and the grid's resize
 * then sets the control's height.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ForexSpeedUp.Properties;
using ForexTesterSoftware.Lib;
using ForexTesterSoftware.Lib.Localizator;
using OrdersEngine;

namespace ForexSpeedUp.UserControls
{
    public partial class WhiteOpenOrders : UserControl
    {
        /// <summary>
        /// Delegate used to send SetRowcount back onto the grid's UI thread.
        /// </summary>
        private delegate void SetRowCountCallback(int rowcount);
        private void SetRowcount(int rowcount)
        {
            // When called from a non-UI thread, the call is re-sent through Invoke and runs
            // synchronously on the UI thread. Any failure there is rethrown as a
            // ForexSpeedUpException that carries only the message.
            if (OrdersDGV.InvokeRequired)
            {
                var d = new SetRowCountCallback(SetRowcount);
                try
                {
                    Invoke(d, rowcount);
                }
                catch (Exception ex)
                { throw new ForexSpeedUpException(ex.Message); }
            }
            else
                if (OrdersDGV.RowCount != rowcount)
                {
                    // No current cell while rows go: under Mono a current close cell that was swapped
                    // for the divider's cell keeps a column index past the grid's columns, and the
                    // grid throws when it moves that cell off a removed row.
                    if (rowcount < OrdersDGV.RowCount)
                        OrdersDGV.CurrentCell = null;
                    // Changing RowCount adds or removes rows only at the end, so rows that stay
                    // are reused with their old height, style and cell types. This is why
                    // AddOrderRowsInTable resets each row's height and close cell.
                    OrdersDGV.RowCount = rowcount;
                }
        }
        /// <summary>
        /// Market orders followed by pending orders, in the same order as the non-divider grid
        /// rows. ModifyOrderFromCell indexes into it.
        /// </summary>
        List<Order> _ordersList = new List<Order>();
        List<Order> _marketList = new List<Order>();
        List<Order> _pendingList = new List<Order>();
        /// <summary>
        /// Maps each bulk-close choice to its localized combo text. GetCloseTypeByText looks up the
        /// reverse direction by exact text match.
        /// </summary>
        private Dictionary<CloseType, string> closeTypesDict = new Dictionary<CloseType, string>();
        /// <summary>
        /// Tooltip for the close-image cells. OnLanguageChanged re-reads it, but only cells created
        /// after that get the new text.
        /// </summary>
        string clickToCloseOrderMessage = Localizator.Instance.GetPhrase(MainFormPhrases.ClickToCloseOrder, "Click to close order");

        public WhiteOpenOrders()
        {
            InitializeComponent();
            SetLocalizationTableColumns();
        }

        /// <summary>
        /// The "#" header of the order number column keeps the designer text. Every other header
        /// gets the localized phrase, with the English text as its default.
        /// </summary>
        void SetLocalizationTableColumns()
        {
            OrderType.HeaderText = Localizator.Instance.GetPhrase(OrdersTablePhrases.OrderType, "TYPE");
            Currency.HeaderText = Localizator.Instance.GetPhrase(OrdersTablePhrases.Symbol, "CUR"); 
            Lot.HeaderText = Localizator.Instance.GetPhrase(OrdersTablePhrases.Lot, "LOT");
            SL.HeaderText = Localizator.Instance.GetPhrase(OrdersTablePhrases.SL, "SL");
            TP.HeaderText = Localizator.Instance.GetPhrase(OrdersTablePhrases.TP, "TP"); 
            EntryPrice.HeaderText = Localizator.Instance.GetPhrase(OrdersTablePhrases.EntryPrice, "ENTRY"); 
            OpenTime.HeaderText = Localizator.Instance.GetPhrase(OrdersTablePhrases.OpenTime, "OPEN");
            Profit.HeaderText = Localizator.Instance.GetPhrase(OrdersTablePhrases.Profit, "PROFIT");
        }

        /// <summary>
        /// Assigning by key overwrites entries, so calling this again after a language change still
        /// leaves exactly five entries.
        /// </summary>
        void InitCloseTypesDict()
        {
            closeTypesDict[CloseType.AllOrders]        = Localizator.Instance.GetPhrase(MainFormPhrases.AllOrders,        "All orders");
            closeTypesDict[CloseType.MarketOrders]     = Localizator.Instance.GetPhrase(MainFormPhrases.MarketOrders,     "Market orders");
            closeTypesDict[CloseType.PendingOrders]    = Localizator.Instance.GetPhrase(MainFormPhrases.PendingOrders,    "Pending orders");
            closeTypesDict[CloseType.ProfitableOrders] = Localizator.Instance.GetPhrase(MainFormPhrases.ProfitableOrders, "Profitable orders");
            closeTypesDict[CloseType.LossOrders]       = Localizator.Instance.GetPhrase(MainFormPhrases.LossOrders,       "Loss orders");
        }

        #region  Таблица ордеров

        /// <summary>
        /// Handles a click on the close image. The row index is matched to a market order first,
        /// then to a pending order past the divider. The chosen order is marked Delete and executed
        /// for the MT4 platform.
        /// </summary>
        private void OrdersDgvCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var closeColumn = OrdersDGV.Columns["CloseB"];
            if (closeColumn != null)
                if (!(e.RowIndex < 0 || e.ColumnIndex != closeColumn.Index))
                {
                    // True when the row lies inside the market block, that is, when RowIndex <
                    // _marketList.Count.
                    if (!(((_marketList.Count) - 1) < e.RowIndex))
                    {
                        var executer = new OrdersExecuter();
                        Order order = _marketList[e.RowIndex];
                        order.Operation = OpType.Delete;
                        executer.ExecuteOrder(order, TradingPlatform.MT4);
                        if (Global.Instance.IsForexTesterVersion) ForexTesterWorker.Instance.PokeStrategyDLL();
                    }
                    else
                    {
                        // Equivalent to RowIndex <= market count + pending count, which is the
                        // last row index when the divider is shown.
                        if (!(((_marketList.Count) - 1 + 1 + _pendingList.Count) < e.RowIndex))
                        {
                            var executer = new OrdersExecuter();
                            // Example: with 2 market and 3 pending orders the divider sits at row
                            // 2. A click on row 4 gives 4 - 2 - 1 = 1, the second pending order.
                            // With no market orders there is no divider, so row 0 gives pending
                            // index 0.
                            int pendingRowIndex = e.RowIndex - PeregorodkaRowIndex - (IsPeregorodkaShowed() ? 1 : 0);
                            Order order = _pendingList[pendingRowIndex];
                            order.Operation = OpType.Delete;
                            executer.ExecuteOrder(order, TradingPlatform.MT4);
                            if (Global.Instance.IsForexTesterVersion) ForexTesterWorker.Instance.PokeStrategyDLL();
                        }
                    }
                }
        }

        /// <summary>
        /// Reverse alias lookup: returns the first config key whose value equals the given text, or
        /// the text itself if none matches. Example: with the entry "ABCDEF" -&gt; "AB",
        /// GetSymbol("AB") returns "ABCDEF".
        /// </summary>
        public string GetSymbol(string alias)
        {
            foreach (var keyValuePair in Config.Instance.Aliases)
                if (keyValuePair.Value.Equals(alias))
                    return keyValuePair.Key;
            return alias;
        }

        /// <summary>
        /// The divider row appears only when both lists are non-empty. Otherwise the grid holds
        /// only one kind of order.
        /// </summary>
        private bool IsPeregorodkaShowed()
        {
            return _marketList.Count > 0 && _pendingList.Count > 0;
        }

        /// <summary>
        /// Market rows fill indexes 0 to count - 1, so the divider, when shown, sits at the market
        /// count.
        /// </summary>
        private int PeregorodkaRowIndex {
            get {
                return this._marketList.Count;
            }
        }

        /// <summary>
        /// Rebuilds the grid from _marketList and _pendingList. Both must already be up to date, as
        /// OrdersListChanged ensures. An empty total collapses the control to zero height and shows
        /// the "No orders" label instead.
        /// </summary>
        private void OrdersTableFill()
        {
            int ordersCount = _marketList.Count + _pendingList.Count;
            if (ordersCount > 0)
            {
                OrdersDGV.Visible = true;
                lbNoOrders.Visible = false;
                if (ordersCount == 1)
                {
                    // Скрываем элементы управления лишние, когда локальные ордера вообще отсутсвуют
                    if (panelCloseOrders.Visible) panelCloseOrders.Visible = false;
                    if (panelEquityAndProfit.Visible) panelEquityAndProfit.Visible = false;
                    // With a single order the control shrinks to just the grid, because both
                    // panels are hidden.
                    Height = OrdersDGV.Height - 3;
                }
                else
                {
                    if (!panelCloseOrders.Visible) panelCloseOrders.Visible = true;
                    if (!panelEquityAndProfit.Visible) panelEquityAndProfit.Visible = true;
                }
                if (IsPeregorodkaShowed())
                {
                    // One extra row for the divider. Example: 2 market and 3 pending orders give 6
                    // rows.
                    SetRowcount(ordersCount + 1);
                }
                else
                {
                    SetRowcount(ordersCount);
                }
                if (OrdersDGV.Rows.Count > 0)
                    if (OrdersDGV.Rows[OrdersDGV.Rows.Count - 1].Cells["CloseB"] is DataGridViewImageCell)
                        OrdersDGV.Rows[OrdersDGV.Rows.Count - 1].Cells["CloseB"].Value = Resources.SmallClose_MouseLeave;
                int rowIndex = AddOrderRowsInTable(_marketList, 0);
                if (IsPeregorodkaShowed())
                {
                    // The divider row gets a gray background, a height of 8 and a text cell in the
                    // close column, so it shows no close image. Columns 0 to 7 are blanked,
                    // because the row may be reused from an earlier order row.
                    OrdersDGV.Rows[rowIndex].DefaultCellStyle.BackColor = Color.FromArgb(160, 160, 160);
                    OrdersDGV.Rows[rowIndex].Height = 8;
                    if (OrdersDGV["CloseB", rowIndex] is DataGridViewImageCell)
                    {
                        OrdersDGV["CloseB", rowIndex] = new DataGridViewTextBoxCell();
                    }
                    for (int i = 0; i < 8; i++)
                    {
                        OrdersDGV[i, rowIndex].Value = "";
                    }
                    // The divider's height changed without rows being added or removed, so the
                    // grid height is recomputed here.
                    ChangeHeight();
                    rowIndex++;
                }
                AddOrderRowsInTable(_pendingList, rowIndex);
            }
            else
            {
                Height = 0;
                OrdersDGV.Visible = false;
                lbNoOrders.Visible = true;
            }
        }

        /// <summary>
        /// Writes one row per order starting at rowIndex and returns the index just past the last
        /// row written. The caller uses that index to place the divider. The rows must already
        /// exist, which SetRowcount ensures beforehand.
        /// </summary>
        private int AddOrderRowsInTable(IEnumerable<Order> marketOrders, int rowIndex)
        {
            foreach (Order order in marketOrders)
            {
                try
                {
                    // Reused rows may carry the divider's height of 8, so the height is forced
                    // back to 30 and the grid is resized to match.
                    if (OrdersDGV.Rows[rowIndex].Height != 30)
                    {
                        OrdersDGV.Rows[rowIndex].Height = 30;
                        ChangeHeight();
                    }
                    // Column indexes follow the designer order: number, type, symbol, lot, SL, TP,
                    // entry, open time, profit, close.
                    OrdersDGV[0, rowIndex].Value = order.Ticket;
                    OrdersDGV[1, rowIndex].Value = GetOrderOperationAlias(order.Operation);
                    OrdersDGV[1, rowIndex].ToolTipText = GetOrderOperationName(order.Operation);
                    // A two-character symbol is shown as is. Any other symbol is replaced by its
                    // configured alias when the config has one.
                    if (order.Symbol.Length == 2)
                        OrdersDGV[2, rowIndex].Value = order.Symbol;
                    else
                    {
                        if (Config.Instance.Aliases.ContainsKey(order.Symbol))
                        {
                            OrdersDGV[2, rowIndex].Value = Config.Instance.Aliases[order.Symbol];
                        }
                        else
                        {
                            OrdersDGV[2, rowIndex].Value = order.Symbol;//Конфиг не содержит ключа
                        }
                    }
                    OrdersDGV[2, rowIndex].ToolTipText = GetSymbol(OrdersDGV[2, rowIndex].Value.ToString());
                    OrdersDGV[3, rowIndex].Value = order.Lot; // Лот
                    OrdersDGV[4, rowIndex].Value = Math.Round(order.StopLoss, 5); // SL
                    OrdersDGV[5, rowIndex].Value = Math.Round(order.TakeProfit, 5); // TP
                    OrdersDGV[6, rowIndex].Value = Math.Round(order.Entry, 5); // Цена входа
                    OrdersDGV[7, rowIndex].Value = order.OpenTime.ToString("HH:mm"); // Время открытия
                    OrdersDGV[7, rowIndex].ToolTipText = order.OpenTime.ToString(); // Время открытия с датами и секундами, что бы можно было в тултипе нормально отобразить
                    OrdersDGV[8, rowIndex].Value = Math.Round(order.CurrentProfit, 2); // Профит
                    // A row that was the divider earlier holds a text cell in the close column, so
                    // it is swapped back for an image cell with the close icon and tooltip.
                    if (OrdersDGV[9, rowIndex] is DataGridViewTextBoxCell)
                    {
                        OrdersDGV[9, rowIndex] = new DataGridViewImageCell()
                        {
                            Value = Resources.SmallClose_MouseLeave,
                            ToolTipText = clickToCloseOrderMessage
                        };
                    }

                    // Every buy-side operation tints the row green. All other operations,
                    // including sell types, Delete and Modify, tint it pink.
                    if (order.Operation == OpType.Buy || order.Operation == OpType.Buylimit ||
                        order.Operation == OpType.Buystop || order.Operation == OpType.Executedbuy ||
                        order.Operation == OpType.Buypending)
                        OrdersDGV.Rows[rowIndex].DefaultCellStyle.BackColor = Color.FromArgb(221, 249, 243);
                    else
                        OrdersDGV.Rows[rowIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 235, 235);
                    if (order.CurrentProfit >= 0)
                    {
                        OrdersDGV[8, rowIndex].Style.ForeColor = Color.FromArgb(51, 51, 51);
                    }
                    else if (order.CurrentProfit < 0)
                    {
                        OrdersDGV[8, rowIndex].Style.ForeColor = Color.FromArgb(255, 72, 70);
                    }

                }
                catch (Exception ex)
                {
                    // Any failure, including an unknown operation from the name and alias lookups,
                    // is rethrown with this message prepended.
                    throw new ForexSpeedUpException("Cant insert data in table of orders" + Environment.NewLine + ex.Message);
                }
                rowIndex++;
            }
            return rowIndex;
        }

        /// <summary>
        /// Full operation name used as the type cell's tooltip. Operations without a case throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string GetOrderOperationName(OpType operation)
        {
            switch (operation)
            {
                case OpType.Buy: return "Buy";
                case OpType.Sell: return "Sell";
                case OpType.Sellstop: return "Sell Stop";
                case OpType.Selllimit: return "Sell Limit";
                case OpType.Sellpending: return "Sell Pending";
                case OpType.Buystop: return "Buy Stop";
                case OpType.Buylimit: return "Buy Limit";
                case OpType.Buypending: return "Buy Pending";
                case OpType.Delete: return "Delete";
                case OpType.Modify: return "Modify";
                case OpType.Executedsell: return "Executed Sell";
                case OpType.Executedbuy: return "Executed Buy"; 
                default: throw new ArgumentOutOfRangeException("operation");
            }
        }

        /// <summary>
        /// Short code shown in the type column. The cases match GetOrderOperationName one for one.
        /// </summary>
        private string GetOrderOperationAlias(OpType operation)
        {
            switch (operation)
            {
                case OpType.Buy: return "B";
                case OpType.Sell: return "S";
                case OpType.Sellstop: return "SS";
                case OpType.Selllimit: return "SL";
                case OpType.Sellpending: return "SP";
                case OpType.Buystop: return "BS"; 
                case OpType.Buylimit: return "BL";
                case OpType.Buypending: return "BP";
                case OpType.Delete: return "D";
                case OpType.Modify: return "M";
                case OpType.Executedsell: return "ES";
                case OpType.Executedbuy: return "EB";
                default: throw new ArgumentOutOfRangeException("operation");
            }
        }

        #endregion

        /// <summary>
        /// Copies the combo texts into an array sized to the dictionary, in the dictionary's
        /// enumeration order.
        /// </summary>
        private string[] GetCloseTypesAsStringArray()
        {
            int count = 0;
            var result = new string[closeTypesDict.Count];
            foreach (var pair in closeTypesDict)
            {
                result.SetValue(pair.Value, count++);
            }
            return result;
        }

        /// <summary>
        /// Event subscriptions are added on each Load and are never removed.
        /// </summary>
        private void OpenOrders_Load(object sender, EventArgs e)
        {
            OrdersManager.Instance.OrdersListChanged += OrdersListChanged;
            MarketInfoFetcher.Instance.AccountEquityChanged += OnAccountEquityChanged;
            Localizator.Instance.OnLanguageChanged += OnLanguageChanged;
            // The combo is filled only the first time. Later refills come from OnLanguageChanged.
            if (cbCloseOrdersType.Items.Count == 0)
            {
                UpdateCloseFilteredOrdersControl();
            }
            CheckWidth();
            // The control starts collapsed with the "No orders" label until the first list-changed
            // event fills the grid.
            Height = 0;
            OrdersDGV.Visible = false;
            lbNoOrders.Visible = true;
        }

        /// <summary>
        /// Rebuilds the localized texts, refills the combo and selects the text for the stored
        /// close type. Clearing the items raises SelectedIndexChanged with a null item, which that
        /// handler ignores. Setting SelectedItem raises it again, and the stored type is then
        /// written back and saved.
        /// </summary>
        private void UpdateCloseFilteredOrdersControl()
        {
            InitCloseTypesDict();
            string[] closeTypesAsString = GetCloseTypesAsStringArray();
            cbCloseOrdersType.Items.Clear();
            cbCloseOrdersType.Items.AddRange(closeTypesAsString);
            string closeOrderType = GetCloseOrdersTypeValue();
            cbCloseOrdersType.SelectedItem = closeOrderType;
        }

        private void OnLanguageChanged()
        {
            SetLocalizationTableColumns();
            UpdateCloseFilteredOrdersControl();
            // Resetting the localizable controls' text lets them show their phrase in the new
            // language.
            lblAccountEquity.ResetText();
            lblTotalProfit.ResetText();
            btnCloseOrders.ResetText();
            
            clickToCloseOrderMessage = Localizator.Instance.GetPhrase(MainFormPhrases.ClickToCloseOrder, "Click to close order");
        }

        /// <summary>
        /// Matches the stored close type against the enum names, ignoring case, and returns that
        /// type's localized text. If nothing matches, it falls back to the "All orders" text. A
        /// null stored value throws on ToLower.
        /// </summary>
        private string GetCloseOrdersTypeValue()
        {
            string existedCloseOrderType = Config.Instance.CloseOrdersType;
            foreach (KeyValuePair<CloseType, string> pair in closeTypesDict)
            {
                if (pair.Key.ToString().ToLower() == existedCloseOrderType.ToLower())
                {
                    return pair.Value;
                }
            }
            return closeTypesDict[CloseType.AllOrders];
        }

        private void OnAccountEquityChanged()
        {
            // Equity is shown rounded to two decimals. Example: 1234.5678 becomes "1234.57".
            double equity = Math.Round(MarketInfoFetcher.Instance.AccountEquity,2);
            lblAccountEquityValue.Text = equity.ToString();
        }

        /// <summary>
        /// Null or empty input leaves the table unchanged. Only the first terminal's orders are
        /// shown.
        /// </summary>
        private void OrdersListChanged(List<TerminalOrders> terminalsOrders)
        {
            if (terminalsOrders == null || terminalsOrders.Count < 1)
                return;
            CheckWidth();
            _marketList = GetMarketOrders(terminalsOrders[0]);
            _pendingList = GetPendingOrders(terminalsOrders[0]);
            // Refilled as market orders then pending orders, matching the row layout that
            // ModifyOrderFromCell relies on.
            _ordersList.Clear();
            _ordersList.AddRange(_marketList);
            _ordersList.AddRange(_pendingList);
            OrdersTableFill();
            UpdateProfit();
        }

        /// <summary>
        /// Sums profit, commission and swap over market orders only, rounded to two decimals.
        /// Example: 10.5 - 0.7 - 0.1 gives 9.7, shown in green. A total of exactly 0 stays black,
        /// and with no market orders the label shows "-".
        /// </summary>
        private void UpdateProfit()
        {
            string profitText = "-";
            Color color = Color.Black;
            if (_marketList.Count > 0)
            {
                double totalProfit = 0;
                foreach (Order order in this._marketList)
                {
                    totalProfit +=  order.CurrentProfit + order.Commission + order.Swap;
                }
                totalProfit = Math.Round(totalProfit, 2);
                profitText = totalProfit.ToString();
                if (totalProfit < 0)
                    color = Color.Red;
                if (totalProfit > 0)
                    color = Color.Green;
            }
            lblTotalProfitValue.Text = profitText;
            lblTotalProfitValue.ForeColor = color;
        }

        /// <summary>
        /// An order goes into a list only if the matching flag is set. An order with neither flag
        /// appears in neither list, so it gets no row.
        /// </summary>
        private List<Order> GetMarketOrders(List<Order> orders)
        {
            List<Order> marketOrders = new List<Order>();
            foreach (Order order in orders)
            {
                if(order.IsMarket)
                {
                    marketOrders.Add(order);
                }
            }
            return marketOrders;
        }

        private List<Order> GetPendingOrders(List<Order> orders)
        {
            List<Order> res = new List<Order>();
            foreach (Order order in orders)
            {
                if (order.IsPending)
                {
                    res.Add(order);
                }
            }
            return res;
        }

        /// <summary>
        /// Parent must be set, since a missing parent throws here. This is why the method is called
        /// only from Load and from list changes.
        /// </summary>
        private void CheckWidth()
        {
            if (Parent.Width - 4 != Width) //Здесь 4: два бордюра слева и справа
            {
                Width = Parent.Width - 2; 
            }
        }

        /// <summary>
        /// The control's height is the sum of the grid, the close panel and the equity panel, plus
        /// their top and bottom margins. With the designer sizes this gives 46 + 34 + 2 + 19 + 16 =
        /// 117.
        /// </summary>
        private void OrdersDgvSizeChanged(object sender, EventArgs e)
        {
            Height = OrdersDGV.Height + OrdersDGV.Margin.Top + OrdersDGV.Margin.Bottom + panelEquityAndProfit.Height +
                     panelEquityAndProfit.Margin.Top + panelEquityAndProfit.Margin.Bottom + panelCloseOrders.Height + panelCloseOrders.Margin.Top + panelCloseOrders.Margin.Bottom;
        }

        /// <summary>
        /// Scrollbars are off, so the grid is sized to show every visible row plus the header.
        /// Example: three 30-pixel rows and the 8-pixel divider give 98 + 25 = 123. The resulting
        /// SizeChanged event then resizes the whole control.
        /// </summary>
        private void ChangeHeight()
        {
            OrdersDGV.Height = (OrdersDGV.Rows.GetRowsHeight(DataGridViewElementStates.Visible)) + OrdersDGV.ColumnHeadersHeight;
        }

        private void OrdersDgvRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            ChangeHeight();
        }

        private void OrdersDgvRowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            ChangeHeight();
        }

        private void OrdersDgvCellClick(object sender, DataGridViewCellEventArgs e)
        {
            var closeColumn = OrdersDGV.Columns["CloseB"];
            if (closeColumn != null)
                if (!(e.RowIndex < 0 || e.ColumnIndex != closeColumn.Index))
                {
                }
        }

        // Двойной клик для открытия редактирования ордера
        private void OrdersDgvCellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            ModifyOrderFromCell(e.RowIndex, e.ColumnIndex);
        }

        /// <summary>
        /// Opens the modify form only for double clicks on the SL, TP or entry columns. Header rows
        /// (index -1) and the divider row are ignored.
        /// </summary>
        private void ModifyOrderFromCell(int rowIndex, int columnIndex)
        {
            // Если ячейка имеет один из трех типов, то при двойном клике открываем форму изменения ордера
            if (IsPeregorodkaShowed() && rowIndex == PeregorodkaRowIndex) return;
            var slColumn = OrdersDGV.Columns["SL"];
            var tpColumn = OrdersDGV.Columns["TP"];
            var entryColumn = OrdersDGV.Columns["EntryPrice"];
            if (slColumn != null && tpColumn != null && entryColumn != null)
                if (!(rowIndex < 0 || (columnIndex != slColumn.Index && columnIndex != tpColumn.Index && columnIndex != entryColumn.Index)))
                {
                    if (columnIndex == slColumn.Index || columnIndex == tpColumn.Index || columnIndex == entryColumn.Index)
                    {
                        // Rows after the divider are shifted down by one to index the concatenated
                        // list. Example: with 2 market and 3 pending orders, row 3 maps to index
                        // 2, the first pending order.
                        int correctedRowIndex = rowIndex - (IsPeregorodkaShowed() && rowIndex > PeregorodkaRowIndex ? 1 : 0);
                        ModifyManager.Instance.Modify(_ordersList[correctedRowIndex]);
                        if (Global.Instance.IsForexTesterVersion) ForexTesterWorker.Instance.PokeStrategyDLL();
                    }
                }
        }

        private void OrdersDGV_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            ModifyOrderFromCell(e.RowIndex, e.ColumnIndex);
        }

        //Если убрать автоматический размер, то формы будут наезжать друг на друга при старте и изменении размеров основного окна.
        private void flowLayoutPanel1_SizeChanged(object sender, EventArgs e)
        {
            // Each of the three stacked children is stretched to the flow panel's width, so they
            // fill the control's width.
            OrdersDGV.Width = flowLayoutPanel1.Width;
            panelEquityAndProfit.Width = flowLayoutPanel1.Width;
            panelCloseOrders.Width = flowLayoutPanel1.Width;
        }

        /// <summary>
        /// Runs the bulk close chosen in the combo. A null selection would throw at ToString. A
        /// text that matches no entry maps to the enum's default value.
        /// </summary>
        private void btnCloseOrders_Click(object sender, EventArgs e)
        {
            string closeTypeAsString = cbCloseOrdersType.SelectedItem.ToString();
            CloseType closeType = GetCloseTypeByText(closeTypeAsString);
            switch (closeType)
            {
                case CloseType.AllOrders:
                    OrdersManager.Instance.CloseAllOrders();
                    break;
                case CloseType.MarketOrders:
                    OrdersManager.Instance.CloseAllMarketOrders();
                    break;
                case CloseType.PendingOrders:
                    OrdersManager.Instance.CloseAllPendingOrders();
                    break;
                case CloseType.ProfitableOrders:
                    OrdersManager.Instance.CloseAllProfitableOrders();
                    break;
                case CloseType.LossOrders:
                    OrdersManager.Instance.CloseAllLossOrders();
                    break;
            }
            if (Global.Instance.IsForexTesterVersion) ForexTesterWorker.Instance.PokeStrategyDLL();
        }

        /// <summary>
        /// Returns the key of the first entry with exactly this text. If nothing matches,
        /// FirstOrDefault yields a default pair, whose key is default(CloseType).
        /// </summary>
        private CloseType GetCloseTypeByText(string closeTypeInText)
        {
            return closeTypesDict.FirstOrDefault(x => x.Value == closeTypeInText).Key;
        }

        private void cbCloseOrdersType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbCloseOrdersType.SelectedItem == null) return;
            CloseType closeType = GetCloseTypeByText(cbCloseOrdersType.SelectedItem.ToString());
            // The enum name is stored, not the localized text, so the saved choice survives a
            // change of language. A failed save is only logged as a warning and does not
            // propagate.
            Config.Instance.CloseOrdersType = closeType.ToString();
            try
            {
                Config.Instance.Save();
            }
            catch (Exception ex)
            {
                Logger.Instance.Log("CloseOrdersType were changed. Could not save config. Exception message: " + ex.Message, LogMessageType.Warning);
            }
        }

        /// <summary>
        /// Handling DataError with an empty body keeps the grid from showing its default error
        /// dialog for cell value errors.
        /// </summary>
        private void OrdersDGV_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Paints each item as black text on a white fill, whether or not it is selected. An index
        /// of -1, meaning no item, gets only the fill.
        /// </summary>
        private void CbCloseOrdersType_DrawItem(object sender, DrawItemEventArgs e)
        {
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e.Graphics.FillRectangle(Brushes.White, e.Bounds);
            }
            else
            {
                e.Graphics.FillRectangle(Brushes.White, e.Bounds);
            }
            if (e.Index > -1)
                e.Graphics.DrawString(cbCloseOrdersType.Items[e.Index].ToString(), e.Font, Brushes.Black, e.Bounds);
        }
    }
}
