/*
 * Drives the orders tables through a TerminalFolder: reports written there become rows, and events
 * raised on the grid produce task lines read back with TakeTasks. ShowTable adds the newer table,
 * writes the orders and pumps until they show; ShowOlderTable leaves reporting to the caller. Row
 * indexes count the divider row between market and pending orders, so with one buy and one buy
 * limit the buy limit is row 2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ForexSpeedUp;
using ForexSpeedUp.UserControls;
using OrdersEngine;
using Xunit;

namespace Tests.Program
{
    /// <summary>
    /// The orders table: a row's close button and the modify dialog of its SL, TP and entry cells;
    /// the older table filled from the reported orders.
    /// </summary>
    [Collection("EngineConfig")]
    public class OrdersTableTests
    {
        /// <summary>
        /// Fields as in a report line: ticket, operation code, symbol, entry, SL, TP, lot, open
        /// time, empty comment, magic, profit, market price, parent ticket, swap, commission; code
        /// 0 is a buy.
        /// </summary>
        private const string Buy = "201;0;EURUSD;1.10010;1.09990;0;0.10;1700000000;;7;-1.00;1.10000;0;0;0";
        /// <summary>
        /// Code 2 is a buy limit, a pending order placed below the divider.
        /// </summary>
        private const string BuyLimit = "202;2;EURUSD;1.09900;0;0;0.20;1700000000;;7;0;1.10010;0;0;0";

        private static DataGridView ShowTable(Form window, TerminalFolder terminal, params string[] orders)
        {
            window.Controls.Add(new WhiteOpenOrders { Width = 380 });
            window.Show();
            terminal.WriteOrdersReport(orders);
            var table = ProgramStart.Find<DataGridView>(window, "OrdersDGV");
            // RowCount may exceed the order count because of the divider row.
            Assert.True(ProgramStart.PumpUntil(() => table.Visible && table.RowCount >= orders.Length));
            return table;
        }

        /// <summary>
        /// The older orders table, which MainForm shows.
        /// </summary>
        private static DataGridView ShowOlderTable(Form window)
        {
            window.Controls.Add(new OpenOrders { Width = 380 });
            window.Show();
            return ProgramStart.Find<DataGridView>(window, "OrdersDGV");
        }

        /// <summary>
        /// Raises a grid event the way a mouse does, through the grid's own On... method.
        /// </summary>
        private static void Raise(DataGridView table, string onEvent, object e)
        {
            // Finds the non-public On... overload taking exactly the argument's type and calls it
            // on this grid.
            typeof(DataGridView).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(table, new[] { e });
        }

        [Fact]
        public void A_rows_close_button_closes_that_order()
        {
            using (var terminal = new TerminalFolder())
            using (var window = new Form { Width = 400 })
            {
                var table = ShowTable(window, terminal, Buy, BuyLimit);

                // Row 2 is the buy limit, so closing it must send DELETE for ticket 202.
                Raise(table, "OnCellContentClick", new DataGridViewCellEventArgs(table.Columns["CloseB"].Index, 2));

                var task = terminal.TakeTasks().Single();
                Assert.Equal(new[] { "202", "DELETE" }, task.Take(2));

                // The clicked close cell stays current while its row becomes the divider, then the
                // next report has fewer orders: the table shows those left.
                table.CurrentCell = table["CloseB", 2];
                // Two market orders and one pending order give four rows with the divider.
                terminal.WriteOrdersReport(Buy, Buy.Replace("201;", "203;"), BuyLimit);
                Assert.True(ProgramStart.PumpUntil(() => table.RowCount == 4));
                // Down to one market order and no pending one, so only its row is expected to
                // remain.
                terminal.WriteOrdersReport(Buy);
                Assert.True(ProgramStart.PumpUntil(() => table.RowCount == 1));
                // The ticket cell holds a long, hence 201L.
                Assert.Equal(201L, table["OrderNumber", 0].Value);
            }
        }

        [Fact]
        public void The_older_table_shows_each_reported_order_with_the_divider_between_market_and_pending()
        {
            using (var terminal = new TerminalFolder())
            using (var window = new Form { Width = 400 })
            {
                var table = ShowOlderTable(window);
                terminal.WriteOrdersReport(Buy, BuyLimit);

                Assert.True(ProgramStart.PumpUntil(() => table.Visible && table.RowCount == 3));
                // The divider row shows an empty string in the ticket column.
                Assert.Equal(new object[] { 201L, "", 202L }, Enumerable.Range(0, 3).Select(row => table["OrderNumber", row].Value));
            }
        }

        [Fact]
        public void Orders_reported_off_the_UI_thread_fill_the_table_on_it()
        {
            // The setting is process-wide, so it is saved and restored in finally.
            bool checks = Control.CheckForIllegalCrossThreadCalls;
            using (var terminal = new TerminalFolder())
            using (var window = new Form { Width = 400 })
            {
                var table = ShowOlderTable(window);
                var orders = new TerminalOrders { new Order(Buy), new Order(BuyLimit) };
                Exception error = null;
                // As Windows does under a debugger: a control touched off its thread throws.
                Control.CheckForIllegalCrossThreadCalls = true;
                try
                {
                    // Invokes the non-public handler on a worker thread, as a report arriving off
                    // the UI thread would; Record.Exception keeps any exception in error instead
                    // of losing it on that thread.
                    var report = new Thread(() => error = Record.Exception(() => typeof(OrdersManager).GetMethod("OnOrdersListChanged", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(OrdersManager.Instance, new object[] { new List<TerminalOrders> { orders } })));
                    report.Start();
                    report.Join();
                    Assert.Null(error);
                    // The rows are expected only once the UI thread pumps, so the handler must
                    // hand the work over to it.
                    Assert.True(ProgramStart.PumpUntil(() => table.Visible && table.RowCount == 3));
                }
                finally
                {
                    Control.CheckForIllegalCrossThreadCalls = checks;
                }
            }
        }

        [Fact]
        public void Double_clicking_a_stop_loss_opens_the_modify_dialog_and_the_table_shows_the_new_value()
        {
            using (var terminal = new TerminalFolder())
            using (var window = new Form { Width = 400 })
            {
                var table = ShowTable(window, terminal, Buy, BuyLimit);
                int stopLoss = table.Columns["SL"].Index;

                // Cell (SL, row 0) is the buy's stop loss; a click count of 2 makes it a double
                // click.
                var dialogs = Dialogs.Answer(
                    () => Raise(table, "OnCellMouseDoubleClick", new DataGridViewCellMouseEventArgs(stopLoss, 0, 5, 5, new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0))),
                    dialog =>
                    {
                        var fields = dialog.Controls.OfType<TableLayoutPanel>().Single().Controls;
                        // The first TextboxPrice is expected to be the stop loss; the dialog's
                        // single button confirms.
                        fields.OfType<TextboxPrice>().First().CurrentPrice = 1.0995;
                        fields.OfType<Button>().Single().PerformClick();
                    });

                Assert.Equal(new[] { "Modify order" }, dialogs);
                var task = terminal.TakeTasks().Single();
                // The MODIFY task carries ticket, symbol, entry, the new SL 1.09950 and TP 0.
                Assert.Equal(new[] { "201", "MODIFY", "EURUSD", "1.10010", "1.09950", "0.00000" }, task.Take(6));

                terminal.WriteOrdersReport(Buy.Replace("1.09990", "1.09950"), BuyLimit);
                // The next report carries the new SL; the cell is expected to hold it as a double.
                Assert.True(ProgramStart.PumpUntil(() => 1.0995.Equals(table[stopLoss, 0].Value)));
            }
        }
    }
}
