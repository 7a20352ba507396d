/*
 * Checks the file link between the program and the trading terminal. Each test writes the
 * terminal's market info or orders report into a TerminalFolder. It then pumps the message loop
 * until MarketInfoFetcher.Instance or OrdersManager.Instance shows the new data, and for closes it
 * reads back the task files. A partly written file must leave the last good values in place, and a
 * later whole file must still be taken.
 */
using System;
using System.IO;
using System.Linq;
using ForexSpeedUp;
using OrdersEngine;
using Xunit;

namespace Tests.Program
{
    /// <summary>
    /// The reports the terminal writes, read by the InvisibleForm into the managers, and the
    /// managers' close orders going back as task files.
    /// </summary>
    [Collection("EngineConfig")]
    public class TerminalLinkTests
    {
        /// <summary>
        /// In the orders report lines, the first field is the ticket and the second a type code: 0
        /// and 1 for the market orders, 2 and 5 for the pending ones. The eleventh field, 5.00 for
        /// Buy and -3.00 for Sell, decides which close kind counts an order as profitable or
        /// losing, and the pending orders' 0 counts as neither.
        /// </summary>
        private const string Buy = "101;0;EURUSD;1.10010;1.09990;0;0.10;1700000000;;7;5.00;1.10060;0;0;0";
        private const string Sell = "102;1;GBPUSD;1.25000;0;0;0.10;1700000000;;7;-3.00;1.25030;0;0;0";
        private const string BuyLimit = "103;2;EURUSD;1.09900;0;0;0.20;1700000000;;7;0;1.10010;0;0;0";
        private const string SellStop = "104;5;GBPUSD;1.24000;0;0;0.10;1700000000;;7;0;1.25000;0;0;0";

        [Fact]
        public void Market_info_sets_the_prices_and_equity_and_a_partly_written_file_keeps_the_last()
        {
            using (var terminal = new TerminalFolder())
            {
                var prices = MarketInfoFetcher.Instance.GetSymbolPrices("EURUSD");
                // The first line is the equity, then one line per symbol of
                // symbol;bid;ask;point;tick value: 1.10050 becomes Bid and 10004.50 the equity.
                terminal.WriteMarketInfo("10004.50\r\nEURUSD;1.10050;1.10060;0.00001;1\r\nGBPUSD;1.25;1.2501;0.00001;1\r\n");
                Assert.True(ProgramStart.PumpUntil(() => prices.Bid == 1.1005));
                Assert.Equal(new[] { 1.1006, 0.00001, 1, 10004.5 }, new[] { prices.Ask, prices.Point, prices.TickValue, MarketInfoFetcher.Instance.AccountEquity });
                Assert.Equal(1.2501, MarketInfoFetcher.Instance.GetSymbolPrices("GBPUSD").Ask);

                // The EURUSD line is cut after the bid, and even the whole equity line before it
                // must not be taken: equity stays 10004.5.
                terminal.WriteMarketInfo("9000.00\r\nEURUSD;1.2");
                // A condition that is never true makes the pump run out its full 700 limit, giving
                // the reader time to see the cut file.
                ProgramStart.PumpUntil(() => false, 700);
                Assert.Equal(new[] { 1.1005, 10004.5 }, new[] { prices.Bid, MarketInfoFetcher.Instance.AccountEquity });

                terminal.WriteMarketInfo("9000.00\r\nEURUSD;1.2;1.2001;0.00001;1\r\n");
                Assert.True(ProgramStart.PumpUntil(() => prices.Bid == 1.2 && MarketInfoFetcher.Instance.AccountEquity == 9000));
            }
        }

        [Fact]
        public void The_orders_report_reaches_the_orders_manager_and_a_partly_written_one_keeps_the_last_list()
        {
            using (var terminal = new TerminalFolder())
            {
                terminal.WriteOrdersReport(Buy, BuyLimit);
                Assert.True(ProgramStart.PumpUntil(() => OrdersManager.Instance.LastOrdersCount() == 2));

                // Written by hand so the report can start with 3 yet hold only one whole order
                // line and a cut one.
                File.WriteAllText(Path.Combine(terminal.Folder, "experts", "files", "OrdersReport.dat"), "3\r\n" + Sell + "\r\n102;1;GBP");
                ProgramStart.PumpUntil(() => false, 700);
                Assert.Equal(2, OrdersManager.Instance.LastOrdersCount());

                terminal.WriteOrdersReport();
                Assert.True(ProgramStart.PumpUntil(() => OrdersManager.Instance.LastOrdersCount() == 0));
            }
        }

        [Fact]
        public void Reading_a_partly_written_orders_report_fails_and_keeps_the_last_list()
        {
            using (new SavedConfig())
            using (var terminal = new TerminalFolder())
            {
                Config.Instance.MTFolderPath = terminal.Folder;
                var report = new ForexSpeedUp.OrdersReportReader();
                terminal.WriteOrdersReport(Buy, BuyLimit);
                var orders = report.ParseOrders();

                File.WriteAllText(Path.Combine(terminal.Folder, "experts", "files", "OrdersReport.dat"), "3\r\n" + Sell + "\r\n102;1;GBP");
                // Parsing the cut line runs past its fields and throws, while the list from the
                // first parse and Config's count of 2 stay as they were.
                Assert.Throws<IndexOutOfRangeException>(() => report.ParseOrders());
                Assert.Equal(new long[] { 101, 103 }, orders.Select(order => order.Ticket));
                Assert.Equal(2, Config.Instance.OrdersCount);
            }
        }

        [Theory]
        [InlineData("CloseAllOrders", new long[] { 101, 102, 103, 104 })]
        [InlineData("CloseAllMarketOrders", new long[] { 101, 102 })]
        [InlineData("CloseAllPendingOrders", new long[] { 103, 104 })]
        [InlineData("CloseAllProfitableOrders", new long[] { 101 })]
        [InlineData("CloseAllLossOrders", new long[] { 102 })]
        public void Each_close_kind_deletes_just_its_orders(string closeKind, long[] tickets)
        {
            using (var terminal = new TerminalFolder())
            {
                terminal.WriteOrdersReport(Buy, Sell, BuyLimit, SellStop);
                Assert.True(ProgramStart.PumpUntil(() => OrdersManager.Instance.LastOrdersCount() == 4));

                typeof(OrdersManager).GetMethod(closeKind).Invoke(OrdersManager.Instance, null);

                // Each task's first field is the ticket and its second the action; tickets are
                // sorted before comparing, since the task order is not checked.
                var tasks = terminal.TakeTasks();
                Assert.All(tasks, task => Assert.Equal("DELETE", task[1]));
                Assert.Equal(tickets, tasks.Select(task => long.Parse(task[0])).OrderBy(ticket => ticket));
            }
        }
    }
}
