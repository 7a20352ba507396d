/*
 * Shows the first terminal's open orders in a grid: market orders first, then a thin grey
 * separator row when both kinds exist, then pending orders, with account equity, total profit and
 * a bulk-close selector below. Order updates from OrdersManager are passed to the UI thread, split
 * into market, pending and combined lists, and drawn by resizing and reusing the existing grid
 * rows. Grid row indexes are mapped back to those lists through the market count and the
 * separator, so a click on the X button or a double click on SL, TP or Entry acts on the right
 * order. Closing, bulk-closing and modifying each end by poking the strategy DLL when Global
 * reports the ForexTester version.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ForexSpeedUp.Forms;
using ForexSpeedUp;
using ForexTesterSoftware.Lib;
using OrdersEngine;
using ForexTesterSoftware;

namespace ForexSpeedUp.UserControls
{
    /// <summary>
    /// Grid rows are never rebuilt, only resized and restyled in place, so every fill must reset
    /// each row's height, background and column-9 cell type before using it.
    /// </summary>
    public class OpenOrders : UserControl
    {
        /// <summary>
        /// Delegate used to run SetRowcount again on the UI thread.
        /// </summary>
        private delegate void SetRowCountCallback(Int32 rowcount);

        /// <summary>
        ///     Sets DataGridView row count
        /// </summary>
        /// <param name="rowcount">row count</param>
        private void SetRowcount(int rowcount)
        {
            // From another thread the call is repeated synchronously through Invoke, and any
            // failure is rethrown as ForexSpeedUpException carrying only the inner message. On the
            // UI thread RowCount is changed only when it differs; each change adds or removes
            // rows, which raises RowsAdded or RowsRemoved and so recomputes the grid height.
            if (OrdersDGV.InvokeRequired)
            {
                SetRowCountCallback d = SetRowcount;
                try
                {
                    Invoke(d, new object[] { (rowcount) });
                }
                catch (Exception ex)
                {
                    throw new ForexSpeedUpException(ex.Message);
                }
            }
            else
            {
                if (OrdersDGV.RowCount != rowcount) { OrdersDGV.RowCount = rowcount; }
            }
        }

        /// <summary>
        /// Market orders followed by pending orders, in grid order but without the separator;
        /// ModifyOrderFromCell indexes it after removing the separator offset.
        /// </summary>
        List<Order> _ordersList = new List<Order>();
        /// <summary>
        /// Orders whose IsMarket is true, drawn from row 0.
        /// </summary>
        List<Order> _marketList = new List<Order>();
        /// <summary>
        /// Orders whose IsPending is true, drawn after the market rows and after the separator when
        /// it is shown.
        /// </summary>
        List<Order> _pendingList = new List<Order>();
        /// <summary>
        /// These texts are the combo items, the value stored in Config.CloseOrdersType and the case
        /// labels in btnCloseOrders_Click, so all three must stay identical.
        /// </summary>
        string[] closeTypes = new[] { "All orders", "Market orders", "Pending orders", "Profitable orders", "Loss orders" };

        public OpenOrders()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closes one order when its X button is clicked. Rows 0 to market count minus one are
        /// market orders; later rows are pending orders, offset by the market count and by one more
        /// when the separator is shown. For example, with 2 market and 3 pending orders the
        /// separator is row 2, and a click on row 4 gives pending index 4 - 2 - 1 = 1.
        /// </summary>
        private void OrdersDgvCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewColumn col = OrdersDGV.Columns["CloseB"];
            if (col != null)
            {
                // Header clicks (row -1) and clicks in any column other than CloseB are ignored.
                if (e.RowIndex < 0 || e.ColumnIndex != col.Index) return;

                //проверяет нажата ли кнопка CloseB в рыночном ордере
                if (_marketList.Count - 1 >= e.RowIndex)
                {
                    OrdersExecuter executer = new OrdersExecuter();
                    Order order = _marketList[e.RowIndex];
                    // Closing is requested by setting Operation to Delete and executing the order
                    // on the Metatrader platform.
                    order.Operation = OpType.Delete; //для удаления нужно установить операцию Delete
                    executer.ExecuteOrder(order, TradingPlatform.Metatrader);
                    if (Global.Instance.IsForexTesterVersion) ForexTesterWorker.Instance.PokeStrategyDLL();
                }
                else//проверяет нажата ли кнопка CloseB в ожидаемом ордере
                {
                    // The bound is market plus pending count, which is the last row index when the
                    // separator is shown.
                    if (_marketList.Count - 1 + 1 + _pendingList.Count >= e.RowIndex)
                    {
                        OrdersExecuter executer = new OrdersExecuter();
                        int pendingIndex = e.RowIndex - PeregorodkaRowIndex - (IsPeregorodkaShowed() ? 1 : 0);
                        Order order = _pendingList[pendingIndex];
                        order.Operation = OpType.Delete; //для удаления нужно установить операцию Delete
                        executer.ExecuteOrder(order, TradingPlatform.Metatrader);
                        if (Global.Instance.IsForexTesterVersion) ForexTesterWorker.Instance.PokeStrategyDLL();
                    }
                }
            }
        }



        /// <summary>
        /// Reverse lookup in Config.Instance.Aliases: returns the first key whose value equals
        /// alias, or alias itself when nothing matches.
        /// </summary>
        public string GetSymbol(string alias)
        {
            foreach (var pair in Config.Instance.Aliases)
            {
                if (pair.Value.Equals(alias))
                    return pair.Key;
            }
            return alias;
        }

        /// <summary>
        /// Показывает выводится ли перегородка в текущем времени между рыночными и ожидаемыми ордерами
        /// </summary>
        /// <returns></returns>
        private bool IsPeregorodkaShowed()
        {
            // The separator appears only when both lists are non-empty, since it only divides the
            // two groups.
            return _marketList.Count > 0 && _pendingList.Count > 0;
        }

        /// <summary>
        /// Row index of the separator, directly after the last market row; meaningful only while
        /// IsPeregorodkaShowed is true.
        /// </summary>
        private int PeregorodkaRowIndex
        {
            get
            {
                return _marketList.Count;
            }
        }

        /// <summary>
        /// Sets the row count, then writes market rows, the separator and pending rows in that
        /// order; with no orders it collapses the control to height 0 and shows the No orders
        /// label.
        /// </summary>
        private void OrdersTableFill()
        {
            int rowCount = _marketList.Count + _pendingList.Count;
            if (rowCount > 0)
            {
                OrdersDGV.Visible = true;
                lbNoOrders.Visible = false;
                // With exactly one order the control height is set directly rather than left to
                // the grid's resize chain.
                if (rowCount == 1)
                    Height = 41 + panelEquityAndProfit.Height + panelCloseOrders.Height;

                //+1 - добавляется разделительная строка между рыночными и ожидаемыми ордерами
                if (IsPeregorodkaShowed())
                {
                    // One extra row is reserved for the separator; for example, 2 market plus 3
                    // pending orders give 6 rows.
                    SetRowcount(rowCount + 1);
                }
                else
                {
                    SetRowcount(rowCount);
                }

                if (OrdersDGV.Rows.Count > 0)
                    OrdersDGV.Rows[OrdersDGV.Rows.Count - 1].Cells["CloseB"].Value = "X";

                // AddOrderRowsInTable returns the next free row, which is where the separator
                // goes.
                int rowIndex = AddOrderRowsInTable(_marketList, 0);
                //разделитель между рыночными и ожидаемыми ордерами
                if (IsPeregorodkaShowed())
                {
                    // The separator is grey and 8 pixels tall; AddOrderRowsInTable restores 22
                    // pixels if this row is later reused for an order.
                    OrdersDGV.Rows[rowIndex].DefaultCellStyle.BackColor = Color.FromArgb(160, 160, 160); OrdersDGV.Rows[rowIndex].Height = 8;
                    // Column 9 is CloseB; its button cell is swapped for a text box cell so no X
                    // button is drawn on the separator.
                    if (OrdersDGV[9, rowIndex] is DataGridViewButtonCell)
                    {
                        OrdersDGV[9, rowIndex] = new DataGridViewTextBoxCell();
                    }
                    // Clears values left from when this row held an order.
                    for (int col = 0; col < 9; col++)
                    {
                        OrdersDGV[col, rowIndex].Value = "";
                    }
                    // The row height changed, so the grid is resized to fit its rows.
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
        /// Добавляет в DataGridView колекцию ордеров с указанного индекса строки
        /// </summary>
        /// <param name="marketOrders">колекция ордеров</param>
        /// <param name="rowIndex">номер строки с которого будет происходить вывод</param>
        /// <returns>номер строки, следующей за последней строкой вывода</returns>
        private int AddOrderRowsInTable(IEnumerable<Order> marketOrders, int rowIndex)
        {
            // Writes one order per row starting at rowIndex; the rows must already exist, as
            // SetRowcount provides. Columns are addressed by position, matching the order added in
            // InitializeComponent.
            foreach (var marketOrder in marketOrders)
            {
                try
                {
                    // A reused row may still have the separator's 8-pixel height, so it is reset
                    // to 22 and the grid height is recomputed.
                    if (OrdersDGV.Rows[rowIndex].Height != 22)
                    {
                        OrdersDGV.Rows[rowIndex].Height = 22;
                        ChangeHeight();
                    }
                    OrdersDGV[0, rowIndex].Value = GetOrderOperationAlias(marketOrder.Operation);
                    OrdersDGV[0, rowIndex].ToolTipText = GetOrderOperationName(marketOrder.Operation);
                    //проверяет является ли символ предоставленым брокером
                    if (marketOrder.Symbol.Length == 2)
                        OrdersDGV[1, rowIndex].Value = marketOrder.Symbol;
                    else
                    {
                        // Symbols that are not two characters long are shown through their
                        // configured alias when one exists.
                        if (Config.Instance.Aliases.ContainsKey(marketOrder.Symbol))
                        {
                            OrdersDGV[1, rowIndex].Value = Config.Instance.Aliases[marketOrder.Symbol];
                        }
                        else
                        {
                            OrdersDGV[1, rowIndex].Value = marketOrder.Symbol;
                        }
                    }
                    // The tooltip maps the shown text back to the full symbol through GetSymbol;
                    // for example, if Aliases maps EURUSD to EU, the cell shows EU and the tooltip
                    // shows EURUSD.
                    OrdersDGV[1, rowIndex].ToolTipText = GetSymbol(OrdersDGV[1, rowIndex].Value.ToString());
                    OrdersDGV[2, rowIndex].Value = marketOrder.Ticket;
                    OrdersDGV[3, rowIndex].Value = marketOrder.Lot;
                    // Prices are rounded to 5 decimals and profit in column 8 to 2 decimals, for
                    // display only.
                    OrdersDGV[4, rowIndex].Value = Math.Round(marketOrder.StopLoss, 5);
                    OrdersDGV[5, rowIndex].Value = Math.Round(marketOrder.TakeProfit, 5);
                    OrdersDGV[6, rowIndex].Value = Math.Round(marketOrder.Entry, 5);
                    // The cell shows hours and minutes only; the tooltip holds the full open time.
                    OrdersDGV[7, rowIndex].Value = marketOrder.OpenTime.ToString("HH:mm");
                    OrdersDGV[7, rowIndex].ToolTipText = marketOrder.OpenTime.ToString();
                    OrdersDGV[8, rowIndex].Value = Math.Round(marketOrder.CurrentProfit, 2);

                    // Puts back the X button on a row that was earlier used as the separator.
                    if (OrdersDGV[9, rowIndex] is DataGridViewTextBoxCell)
                    {
                        OrdersDGV[9, rowIndex] = new DataGridViewButtonCell()
                        {
                            UseColumnTextForButtonValue = true,
                            Value = "X",
                            ToolTipText = "Click to close order"
                        };
                    }

                    // Buy-side operations (market, executed or pending) get a green row; all other
                    // operations get a red one.
                    if (marketOrder.Operation == OpType.Buy ||
                        marketOrder.Operation == OpType.Executed_Buy ||
                        marketOrder.Operation == OpType.Buy_Pending ||
                        marketOrder.Operation == OpType.Buy_Limit ||
                        marketOrder.Operation == OpType.Buy_Stop)
                        OrdersDGV.Rows[rowIndex].DefaultCellStyle.BackColor = Color.FromArgb(200, 253, 243);
                    else
                        OrdersDGV.Rows[rowIndex].DefaultCellStyle.BackColor = Color.FromArgb(250, 200, 200);

                    // A profit of exactly zero shows the row's background colour.
                    if (marketOrder.CurrentProfit > 0)
                    {
                        OrdersDGV[8, rowIndex].Style.BackColor = Color.FromArgb(150, 230, 150);
                    }
                    else if (marketOrder.CurrentProfit < 0)
                    {
                        OrdersDGV[8, rowIndex].Style.BackColor = Color.FromArgb(230, 150, 150);
                    }
                    else
                    {
                        OrdersDGV[8, rowIndex].Style.BackColor = Color.Empty;
                    }
                }
                catch (Exception ex)
                {
                    // Rows written before the failure keep their new values; the error is rethrown
                    // with a prefix and the inner message.
                    throw new ForexSpeedUpException("Cant insert data in table of orders" + Environment.NewLine +
                                                       ex.Message);
                }
                rowIndex++;
            }
            return rowIndex;
        }

        /// <summary>
        /// Full operation name for the column-0 tooltip; any OpType not listed throws
        /// ArgumentOutOfRangeException, which AddOrderRowsInTable rewraps.
        /// </summary>
        private string GetOrderOperationName(OpType operation)
        {
            switch (operation)
            {
                case OpType.Buy:
                    return "Buy";
                case OpType.Sell:
                    return "Sell";
                case OpType.Sell_Stop:
                    return "Sell Stop";
                case OpType.Sell_Limit:
                    return "Sell Limit";
                case OpType.Sell_Pending:
                    return "Sell Pending";
                case OpType.Buy_Stop:
                    return "Buy Stop";
                case OpType.Buy_Limit:
                    return "Buy Limit";
                case OpType.Buy_Pending:
                    return "Buy Pending";
                case OpType.Delete:
                    return "Delete";
                case OpType.Modify:
                    return "Modify";
                case OpType.Executed_Sell:
                    return "Executed Sell";
                case OpType.Executed_Buy:
                    return "Executed Buy";
                default:
                    throw new ArgumentOutOfRangeException("operation");
            }
        }

        /// <summary>
        /// Short code shown in column 0, for example BL for Buy_Limit; unlisted values throw as in
        /// GetOrderOperationName.
        /// </summary>
        private string GetOrderOperationAlias(OpType operation)
        {
            switch (operation)
            {
                case OpType.Buy:
                    return "B";
                case OpType.Sell:
                    return "S";
                case OpType.Sell_Stop:
                    return "SS";
                case OpType.Sell_Limit:
                    return "SL";
                case OpType.Sell_Pending:
                    return "SP";
                case OpType.Buy_Stop:
                    return "BS";
                case OpType.Buy_Limit:
                    return "BL";
                case OpType.Buy_Pending:
                    return "BP";
                case OpType.Delete:
                    return "D";
                case OpType.Modify:
                    return "M";
                case OpType.Executed_Sell:
                    return "ES";
                case OpType.Executed_Buy:
                    return "EB";
                default:
                    throw new ArgumentOutOfRangeException("operation");
            }
        }

        /// <summary>
        /// Subscribes to order and equity updates and starts with the grid hidden until the first
        /// order list arrives. Items are added only while the combo is empty, so a repeated Load
        /// does not duplicate them.
        /// </summary>
        private void OpenOrders_Load(object sender, EventArgs e)
        {
            OrdersManager.Instance.OrdersListChanged += OrdersListChanged;
            MarketInfoFetcher.Instance.AccountEquityChanged += OnAccountEquityChanged;
            if (cbCloseOrdersType.Items.Count == 0)
            {
                cbCloseOrdersType.Items.AddRange(closeTypes);
                // Setting SelectedIndex raises SelectedIndexChanged, which writes the same value
                // back to Config and saves it.
                cbCloseOrdersType.SelectedIndex = GetCloseOrdersTypeIndex();
            }

            CheckWidth();

            Height = 0;
            OrdersDGV.Visible = false;
            lbNoOrders.Visible = true;
        }

        /// <summary>
        /// Case-insensitive match of the stored type against closeTypes; an unknown value falls
        /// back to index 0, All orders.
        /// </summary>
        private int GetCloseOrdersTypeIndex()
        {
            string closeOrdersType = Config.Instance.CloseOrdersType;
            for (int i = 0; i < closeTypes.Length; i++)
            {
                if (closeTypes[i].ToLower() == closeOrdersType.ToLower())
                {
                    return i;
                }
            }
            return 0;
        }

        private void OnAccountEquityChanged()
        {
            // Equity is shown rounded to 2 decimals.
            double rAccountEquity = Math.Round(MarketInfoFetcher.Instance.AccountEquity, 2);
            lblAccountEquityValue.Text = rAccountEquity.ToString();
        }

        private void OrdersListChanged(List<TerminalOrders> terminalsOrders)
        {
            // A list raised off the UI thread is passed to it before the table and lists are touched.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<List<TerminalOrders>>(OrdersListChanged), terminalsOrders);
                return;
            }
            // A null or empty list leaves the previous table and totals on screen.
            if (terminalsOrders == null || terminalsOrders.Count < 1) return;
            CheckWidth();
            // Only the first terminal's orders are shown. The lists are rebuilt before
            // OrdersTableFill and UpdateProfit, because both of them read the lists.
            _marketList = GetMarketOrders(terminalsOrders[0]);
            _pendingList = GetPendingOrders(terminalsOrders[0]);
            // _ordersList is refilled in place in grid order, market orders then pending orders.
            _ordersList.Clear();
            _ordersList.AddRange(_marketList);
            _ordersList.AddRange(_pendingList);
            OrdersTableFill();
            UpdateProfit();
        }

        /// <summary>
        /// Total profit counts market orders only, adding each one's profit, commission and swap.
        /// For example, profit 12.40, commission -1.50 and swap -0.30 give 10.6 in green; with no
        /// market orders the label shows - in black.
        /// </summary>
        private void UpdateProfit()
        {
            string lastProfit = "-";
            Color color = Color.Black;
            if (_marketList.Count > 0)
            {
                double profitTotal = 0;
                foreach (Order order in _marketList)
                {
                    profitTotal += order.CurrentProfit + order.Commission + order.Swap;
                }
                profitTotal = Math.Round(profitTotal, 2);
                lastProfit = profitTotal.ToString();
                if (profitTotal < 0) color = Color.Red;
                if (profitTotal > 0) color = Color.Green;
            }
            lblTotalProfitValue.Text = lastProfit;
            lblTotalProfitValue.ForeColor = color;
        }

        /// <summary>
        ///     Separates received orders to market (<seealso cref="OrderType">OrderType</seealso> == market type)
        /// </summary>
        /// <param name="orders">
        ///     Collection of received orders
        /// </param>
        /// <returns>
        ///     Collection of market orders
        /// </returns>
        private List<Order> GetMarketOrders(List<Order> orders)
        {
            // Input order is kept, and that order becomes the row order in the grid.
            List<Order> result = new List<Order>();
            foreach (var order in orders)
            {
                if (order.IsMarket)
                {
                    result.Add(order);
                }
            }
            return result;
        }

        /// <summary>
        ///     Separates received orders to pending (<seealso cref="OrderType">OrderType</seealso> == pending type)
        /// </summary>
        /// <param name="orders">
        ///     Collection of received orders
        /// </param>
        /// <returns>
        ///     Collection of pending orders
        /// </returns>
        private List<Order> GetPendingOrders(List<Order> orders)
        {
            // Input order is kept, and that order becomes the row order below the separator.
            List<Order> result = new List<Order>();
            foreach (var order in orders)
            {
                if (order.IsPending)
                {
                    result.Add(order);
                }
            }
            return result;
        }

        private void CheckWidth()
        {
            // Sizes the control from its parent's width; a parent is required, since Parent is
            // dereferenced here.
            if (Parent.Width - 4 != Width)
            {
                Width = Parent.Width - 2;
            }
        }

        private void OrdersDgvSizeChanged(object sender, EventArgs e)
        {
            // Control height is the grid height plus both panels; ChangeHeight reaches this
            // through the grid's SizeChanged event.
            Height = (OrdersDGV.Height + panelEquityAndProfit.Height) + panelCloseOrders.Height;
        }

        private void ChangeHeight()
        {
            // Grid height is the sum of visible row heights plus the header, so all rows fit
            // without scrolling. For example, three 22-pixel rows, an 8-pixel separator and the
            // 20-pixel header give 94.
            OrdersDGV.Height = OrdersDGV.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + OrdersDGV.ColumnHeadersHeight;
        }

        private void OrdersDgvRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Rows added by SetRowcount must enlarge the grid.
            ChangeHeight();
        }

        private void OrdersDgvRowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Rows removed by SetRowcount must shrink the grid.
            ChangeHeight();
        }


        private void OrdersDgvCellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewColumn col = OrdersDGV.Columns["CloseB"];
            if (col != null)
                if (e.RowIndex < 0 || e.ColumnIndex != col.Index) return;
        }

        /// <summary>
        /// Вызывает окно на редактирование ордера из ячейки DGV
        /// </summary>
        /// <param name="rowIndex">Индекс строки</param>
        /// <param name="columnIndex">Индекс колонки</param>
        private void ModifyOrderFromCell(int rowIndex, int columnIndex)
        {
            // Double clicks on the separator row are ignored.
            if (IsPeregorodkaShowed() && rowIndex == PeregorodkaRowIndex) return;
            DataGridViewColumn slCol = OrdersDGV.Columns["SL"];
            DataGridViewColumn tpCol = OrdersDGV.Columns["TP"];
            DataGridViewColumn enCol = OrdersDGV.Columns["EntryPrice"];
            if (slCol != null && tpCol != null && enCol != null)
            {
                // Only the SL, TP and Entry columns open the editor; headers and other columns
                // return.
                if (rowIndex < 0 || (columnIndex != slCol.Index && columnIndex != tpCol.Index && columnIndex != enCol.Index)) return;

                if (columnIndex == slCol.Index || columnIndex == tpCol.Index || columnIndex == enCol.Index)
                {
                    // Rows after the separator move back by one to index _ordersList. For example,
                    // with 2 market and 3 pending orders, row 4 maps to index 3, the second
                    // pending order.
                    int realRowIndex = rowIndex - (IsPeregorodkaShowed() && rowIndex > PeregorodkaRowIndex ? 1 : 0);
                    ModifyManager.Instance.Modify(_ordersList[realRowIndex]);
                    if (Global.Instance.IsForexTesterVersion) ForexTesterWorker.Instance.PokeStrategyDLL();
                }
            }
        }

        private void OrdersDGV_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            ModifyOrderFromCell(e.RowIndex, e.ColumnIndex);
        }

        private void flowLayoutPanel1_SizeChanged(object sender, EventArgs e)
        {
            // The grid and both panels follow the flow panel's width so they stay full width.
            OrdersDGV.Width = flowLayoutPanel1.Width;
            panelEquityAndProfit.Width = flowLayoutPanel1.Width;
            panelCloseOrders.Width = flowLayoutPanel1.Width;
        }

        private void btnCloseOrders_Click(object sender, EventArgs e)
        {
            // The selected text is matched against the closeTypes strings; text matching no case
            // closes nothing but still pokes the strategy DLL.
            string type = cbCloseOrdersType.SelectedItem.ToString();
            switch (type)
            {
                case "All orders":
                    OrdersManager.Instance.CloseAllOrders();
                    break;
                case "Market orders":
                    OrdersManager.Instance.CloseAllMarketOrders();
                    break;
                case "Pending orders":
                    OrdersManager.Instance.CloseAllPendingOrders();
                    break;
                case "Profitable orders":
                    OrdersManager.Instance.CloseAllProfitableOrders();
                    break;
                case "Loss orders":
                    OrdersManager.Instance.CloseAllLossOrders();
                    break;
            }
            if (Global.Instance.IsForexTesterVersion) ForexTesterWorker.Instance.PokeStrategyDLL();
        }

        private void cbCloseOrdersType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The choice is stored at once; a failed save is only logged, and the in-memory
            // setting keeps the new value.
            Config.Instance.CloseOrdersType = cbCloseOrdersType.SelectedItem.ToString();
            try
            {
                Config.Instance.Save();
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteMessage("CloseOrdersType were changed. Could not save config. Exception message: " + ex.Message);
            }
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.OrdersDGV = new System.Windows.Forms.DataGridView();
            this.OrderType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Currency = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Lot = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EntryPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OpenTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Profit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CloseB = new System.Windows.Forms.DataGridViewButtonColumn();
            this.lbNoOrders = new System.Windows.Forms.Label();
            this.panelEquityAndProfit = new System.Windows.Forms.Panel();
            this.lblTotalProfitValue = new System.Windows.Forms.Label();
            this.lblTotalProfit = new System.Windows.Forms.Label();
            this.lblAccountEquityValue = new System.Windows.Forms.Label();
            this.lblAccountEquity = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panelCloseOrders = new System.Windows.Forms.Panel();
            this.cbCloseOrdersType = new System.Windows.Forms.ComboBox();
            this.btnCloseOrders = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.OrdersDGV)).BeginInit();
            this.panelEquityAndProfit.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panelCloseOrders.SuspendLayout();
            this.SuspendLayout();
            // 
            // OrdersDGV
            // 
            this.OrdersDGV.AllowUserToAddRows = false;
            this.OrdersDGV.AllowUserToResizeRows = false;
            this.OrdersDGV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.OrdersDGV.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.OrdersDGV.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.OrdersDGV.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.OrdersDGV.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.OrdersDGV.ColumnHeadersHeight = 20;
            this.OrdersDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.OrdersDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.OrderType,
            this.Currency,
            this.OrderNumber,
            this.Lot,
            this.SL,
            this.TP,
            this.EntryPrice,
            this.OpenTime,
            this.Profit,
            this.CloseB});
            this.OrdersDGV.EnableHeadersVisualStyles = false;
            this.OrdersDGV.Location = new System.Drawing.Point(0, 0);
            this.OrdersDGV.Margin = new System.Windows.Forms.Padding(0);
            this.OrdersDGV.Name = "OrdersDGV";
            this.OrdersDGV.RowHeadersVisible = false;
            this.OrdersDGV.RowHeadersWidth = 20;
            this.OrdersDGV.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.OrdersDGV.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.OrdersDGV.Size = new System.Drawing.Size(392, 44);
            this.OrdersDGV.TabIndex = 2;
            this.OrdersDGV.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OrdersDgvCellClick);
            this.OrdersDGV.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OrdersDgvCellContentClick);
            this.OrdersDGV.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OrdersDGV_CellMouseDoubleClick);
            this.OrdersDGV.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.OrdersDgvRowsAdded);
            this.OrdersDGV.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.OrdersDgvRowsRemoved);
            this.OrdersDGV.SizeChanged += new System.EventHandler(this.OrdersDgvSizeChanged);
            // 
            // OrderType
            // 
            this.OrderType.HeaderText = "Type";
            this.OrderType.MinimumWidth = 20;
            this.OrderType.Name = "OrderType";
            this.OrderType.Width = 28;
            // 
            // Currency
            // 
            this.Currency.HeaderText = "Cur";
            this.Currency.MinimumWidth = 20;
            this.Currency.Name = "Currency";
            this.Currency.Width = 27;
            // 
            // OrderNumber
            // 
            this.OrderNumber.HeaderText = "Order #";
            this.OrderNumber.Name = "OrderNumber";
            this.OrderNumber.Width = 65;
            // 
            // Lot
            // 
            this.Lot.HeaderText = "Lot";
            this.Lot.MinimumWidth = 20;
            this.Lot.Name = "Lot";
            this.Lot.Width = 30;
            // 
            // SL
            // 
            this.SL.HeaderText = "SL";
            this.SL.Name = "SL";
            this.SL.Width = 50;
            // 
            // TP
            // 
            this.TP.HeaderText = "TP";
            this.TP.Name = "TP";
            this.TP.Width = 50;
            // 
            // EntryPrice
            // 
            this.EntryPrice.HeaderText = "Entry";
            this.EntryPrice.Name = "EntryPrice";
            this.EntryPrice.Width = 50;
            // 
            // OpenTime
            // 
            this.OpenTime.HeaderText = "Open";
            this.OpenTime.Name = "OpenTime";
            this.OpenTime.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.OpenTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.OpenTime.Width = 35;
            // 
            // Profit
            // 
            this.Profit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Profit.HeaderText = "Profit";
            this.Profit.Name = "Profit";
            this.Profit.ReadOnly = true;
            // 
            // CloseB
            // 
            this.CloseB.HeaderText = " ";
            this.CloseB.MinimumWidth = 18;
            this.CloseB.Name = "CloseB";
            this.CloseB.Text = "X";
            this.CloseB.ToolTipText = "Press to close order";
            this.CloseB.UseColumnTextForButtonValue = true;
            this.CloseB.Width = 20;
            // 
            // lbNoOrders
            // 
            this.lbNoOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbNoOrders.AutoSize = true;
            this.lbNoOrders.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbNoOrders.Location = new System.Drawing.Point(130, 12);
            this.lbNoOrders.Name = "lbNoOrders";
            this.lbNoOrders.Size = new System.Drawing.Size(78, 20);
            this.lbNoOrders.TabIndex = 3;
            this.lbNoOrders.Text = "No orders";
            // 
            // panelEquityAndProfit
            // 
            this.panelEquityAndProfit.BackColor = System.Drawing.SystemColors.Control;
            this.panelEquityAndProfit.Controls.Add(this.lblTotalProfitValue);
            this.panelEquityAndProfit.Controls.Add(this.lblTotalProfit);
            this.panelEquityAndProfit.Controls.Add(this.lblAccountEquityValue);
            this.panelEquityAndProfit.Controls.Add(this.lblAccountEquity);
            this.panelEquityAndProfit.Location = new System.Drawing.Point(0, 44);
            this.panelEquityAndProfit.Margin = new System.Windows.Forms.Padding(0);
            this.panelEquityAndProfit.Name = "panelEquityAndProfit";
            this.panelEquityAndProfit.Size = new System.Drawing.Size(395, 19);
            this.panelEquityAndProfit.TabIndex = 4;
            // 
            // lblTotalProfitValue
            // 
            this.lblTotalProfitValue.AutoSize = true;
            this.lblTotalProfitValue.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalProfitValue.Location = new System.Drawing.Point(338, 0);
            this.lblTotalProfitValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotalProfitValue.Name = "lblTotalProfitValue";
            this.lblTotalProfitValue.Size = new System.Drawing.Size(13, 17);
            this.lblTotalProfitValue.TabIndex = 3;
            this.lblTotalProfitValue.Text = "-";
            this.lblTotalProfitValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotalProfit
            // 
            this.lblTotalProfit.AutoSize = true;
            this.lblTotalProfit.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalProfit.Location = new System.Drawing.Point(272, 3);
            this.lblTotalProfit.Name = "lblTotalProfit";
            this.lblTotalProfit.Size = new System.Drawing.Size(66, 13);
            this.lblTotalProfit.TabIndex = 2;
            this.lblTotalProfit.Text = "Total profit:";
            // 
            // lblAccountEquityValue
            // 
            this.lblAccountEquityValue.AutoSize = true;
            this.lblAccountEquityValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccountEquityValue.Location = new System.Drawing.Point(91, 3);
            this.lblAccountEquityValue.Name = "lblAccountEquityValue";
            this.lblAccountEquityValue.Size = new System.Drawing.Size(12, 15);
            this.lblAccountEquityValue.TabIndex = 1;
            this.lblAccountEquityValue.Text = "-";
            // 
            // lblAccountEquity
            // 
            this.lblAccountEquity.AutoSize = true;
            this.lblAccountEquity.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccountEquity.Location = new System.Drawing.Point(3, 3);
            this.lblAccountEquity.Name = "lblAccountEquity";
            this.lblAccountEquity.Size = new System.Drawing.Size(87, 13);
            this.lblAccountEquity.TabIndex = 0;
            this.lblAccountEquity.Text = "Account Equity:";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.flowLayoutPanel1.Controls.Add(this.OrdersDGV);
            this.flowLayoutPanel1.Controls.Add(this.panelEquityAndProfit);
            this.flowLayoutPanel1.Controls.Add(this.panelCloseOrders);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(395, 88);
            this.flowLayoutPanel1.TabIndex = 5;
            this.flowLayoutPanel1.SizeChanged += new System.EventHandler(this.flowLayoutPanel1_SizeChanged);
            // 
            // panelCloseOrders
            // 
            this.panelCloseOrders.Controls.Add(this.cbCloseOrdersType);
            this.panelCloseOrders.Controls.Add(this.btnCloseOrders);
            this.panelCloseOrders.Location = new System.Drawing.Point(0, 63);
            this.panelCloseOrders.Margin = new System.Windows.Forms.Padding(0);
            this.panelCloseOrders.Name = "panelCloseOrders";
            this.panelCloseOrders.Size = new System.Drawing.Size(395, 25);
            this.panelCloseOrders.TabIndex = 5;
            // 
            // cbCloseOrdersType
            // 
            this.cbCloseOrdersType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbCloseOrdersType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCloseOrdersType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbCloseOrdersType.Location = new System.Drawing.Point(3, 2);
            this.cbCloseOrdersType.Name = "cbCloseOrdersType";
            this.cbCloseOrdersType.Size = new System.Drawing.Size(287, 21);
            this.cbCloseOrdersType.TabIndex = 1;
            this.cbCloseOrdersType.SelectedIndexChanged += new System.EventHandler(this.cbCloseOrdersType_SelectedIndexChanged);
            // 
            // btnCloseOrders
            // 
            this.btnCloseOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCloseOrders.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCloseOrders.Location = new System.Drawing.Point(296, 1);
            this.btnCloseOrders.Name = "btnCloseOrders";
            this.btnCloseOrders.Size = new System.Drawing.Size(98, 23);
            this.btnCloseOrders.TabIndex = 0;
            this.btnCloseOrders.Text = "Close orders";
            this.btnCloseOrders.UseVisualStyleBackColor = true;
            this.btnCloseOrders.Click += new System.EventHandler(this.btnCloseOrders_Click);
            // 
            // OpenOrders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.lbNoOrders);
            this.Name = "OpenOrders";
            this.Size = new System.Drawing.Size(395, 88);
            this.Load += new System.EventHandler(this.OpenOrders_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OrdersDGV)).EndInit();
            this.panelEquityAndProfit.ResumeLayout(false);
            this.panelEquityAndProfit.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panelCloseOrders.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        /// <summary>
        /// Column order fixes the positional indexes used in AddOrderRowsInTable: 0 type, 1 symbol,
        /// 2 ticket, 3 lot, 4 SL, 5 TP, 6 entry, 7 open time, 8 profit, 9 CloseB button.
        /// </summary>
        private DataGridView OrdersDGV;
        /// <summary>
        /// Shown in place of the grid whenever there are no orders.
        /// </summary>
        private Label lbNoOrders;
        private DataGridViewTextBoxColumn OrderType;
        private DataGridViewTextBoxColumn Currency;
        private DataGridViewTextBoxColumn OrderNumber;
        private DataGridViewTextBoxColumn Lot;
        private DataGridViewTextBoxColumn SL;
        private DataGridViewTextBoxColumn TP;
        private DataGridViewTextBoxColumn EntryPrice;
        private DataGridViewTextBoxColumn OpenTime;
        private DataGridViewTextBoxColumn Profit;
        private DataGridViewButtonColumn CloseB;
        private Panel panelEquityAndProfit;
        private Label lblTotalProfitValue;
        private Label lblTotalProfit;
        private Label lblAccountEquityValue;
        private Label lblAccountEquity;
        private FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// Holds the bulk-close type that btnCloseOrders_Click reads and that is saved to Config on
        /// each change.
        /// </summary>
        private ComboBox cbCloseOrdersType;
        private Button btnCloseOrders;
        private Panel panelCloseOrders;
        /// <summary>
        /// Designer container released in Dispose.
        /// </summary>
        private IContainer components = null;
    }
}
