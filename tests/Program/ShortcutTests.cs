/*
 * Each test loads shortcut panels from a freshly written Pairs.xml into a window that also holds a
 * WhiteOpenOrders table. TerminalFolder plays the terminal: the test writes MarketInfo.dat or
 * OrdersReport.dat, runs the message loop until labels or the table show the data, clicks buttons,
 * and reads the task files each click produced. Task lines are split on ';' and fields 1 to 6 are
 * checked: order type, symbol, a price or the point, stop loss, take profit, and the lot with
 * three decimals. TerminalFolder also resets the shared managers, so controls from earlier tests
 * get none of these reports.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using ForexSpeedUp;
using ForexSpeedUp.Forms;
using ForexSpeedUp.UserControls;
using ForexTesterSoftware.Lib.Localizator;
using Xunit;

namespace Tests.Program
{
    /// <summary>
    /// Shortcut panels loaded from Pairs.xml as WhiteAllPairs (or the older AllPairs) loads them,
    /// sending their orders as task files, and the orders table showing what the terminal reports.
    /// </summary>
    [Collection("EngineConfig")]
    public class ShortcutTests
    {
        /// <summary>
        /// Fields are symbol, bid, ask, point, and the value of one point for one lot, as the risk
        /// test's arithmetic uses it.
        /// </summary>
        private const string EurUsd = "EURUSD;1.10000;1.10010;0.00001;1";
        private const string GbpUsd = "GBPUSD;1.25000;1.25010;0.00001;1";

        private static ValutePairData Market(string symbol, decimal lot, int stopLossPips, int takeProfitPips = 0)
        {
            return new ValutePairData { ValutePairName = symbol, Lot = lot, StopLossPips = stopLossPips, TakeProfitPips = takeProfitPips, IsMarket = true, UsePips = true, ShowBid = true };
        }

        /// <summary>
        /// A window with the shortcuts of Pairs.xml and the orders table, as the main window has
        /// them.
        /// </summary>
        private static Form ShowShortcuts(params ValutePairData[] pairs)
        {
            // The name "shortcuts" is how Panels and the tests find this control again.
            return ShowShortcuts(new WhiteAllPairs { Name = "shortcuts" }, pairs);
        }

        private static Form ShowShortcuts(Control shortcuts, params ValutePairData[] pairs)
        {
            // The file exists only during the 300 ms pump and is deleted afterwards, so the
            // control must load it while the window first shows.
            string pairsFile = Path.Combine(Application.StartupPath, "Pairs.xml");
            using (var file = File.Create(pairsFile))
            {
                new XmlSerializer(typeof(List<ValutePairData>)).Serialize(file, pairs.ToList());
            }
            var window = new Form { Width = 400, Height = 900 };
            window.Controls.Add(shortcuts);
            // Placed at Top 600, below the panels, in the same window.
            window.Controls.Add(new WhiteOpenOrders { Top = 600, Width = 380 });
            window.Show();
            ProgramStart.PumpUntil(() => false, 300);
            File.Delete(pairsFile);
            return window;
        }

        private static List<WhiteValutePair> Panels(Form window)
        {
            // Only the direct WhiteValutePair children are returned, in Controls order rather than
            // on-screen order.
            return ProgramStart.Find<WhiteAllPairs>(window, "shortcuts").Controls.OfType<WhiteValutePair>().ToList();
        }

        private static T Find<T>(Control panel, string name) where T : Control
        {
            return ProgramStart.Find<T>(panel, name);
        }

        [Fact]
        public void Buy_on_a_market_panel_opens_an_order_that_the_orders_table_and_equity_show()
        {
            using (var terminal = new TerminalFolder())
            using (var window = ShowShortcuts(Market("EURUSD", 0.10m, 20)))
            {
                // The first line is the account equity; each following line describes one symbol.
                terminal.WriteMarketInfo("10000.00\r\n" + EurUsd);
                // The entry price label shows the bid, 1.10000, once the prices have been read.
                Assert.True(ProgramStart.PumpUntil(() => Find<Label>(window, "lbEntryPrice").Text == "1.10000"));

                Find<Button>(window, "btnBuy").PerformClick();

                // Single() checks that one click wrote exactly one task file.
                var task = terminal.TakeTasks().Single();
                // The third field, 0.00001, is the symbol's point. The 20-pip stop goes as
                // -20.00000, the missing take profit as 0.00000, and the lot as 0.100.
                Assert.Equal(new[] { "BUY", "EURUSD", "0.00001", "-20.00000", "0.00000", "0.100" }, task.Skip(1).Take(6));

                // Tracing the first order: ticket 100001 fills column 0, type 0 shows as "B", and
                // EURUSD shows as its alias "EU". Lot 0.10 goes to column 3, 1.09990 to column 4,
                // 0 to column 5 and 1.10010 to column 6. The -1.00 further along goes to column 8.
                terminal.WriteOrdersReport("100001;0;EURUSD;1.10010;1.09990;0;0.10;1700000000;;7;-1.00;1.10000;0;0;0",
                    "100002;1;GBPUSD;1.25000;0;0;0.10;1700000000;;7;2.50;1.24975;0;0;0");
                terminal.WriteMarketInfo("10001.50\r\n" + EurUsd);
                var table = Find<DataGridView>(window, "OrdersDGV");
                // Equity 10001.50 appears as "10001.5".
                Assert.True(ProgramStart.PumpUntil(() => table.Visible && table.RowCount == 2 && Find<Label>(window, "lblAccountEquityValue").Text == "10001.5"));
                Assert.Equal(new object[] { 100001L, "B", "EU", 0.1, 1.0999, 0.0, 1.1001 }, Enumerable.Range(0, 7).Select(column => table[column, 0].Value));
                Assert.Equal(new object[] { -1.0, "GU", 2.5 }, new[] { table[8, 0].Value, table[2, 1].Value, table[8, 1].Value });
            }
        }

        [Fact]
        public void Stop_loss_and_take_profit_go_as_point_distances_or_as_prices()
        {
            using (var terminal = new TerminalFolder())
            using (var window = ShowShortcuts(Market("EURUSD", 0.10m, 20, 30),
                new ValutePairData { ValutePairName = "EURUSD", Lot = 0.2m, StopLoss = 1.099, TakeProfit = 1.102, IsMarket = true, ShowBid = true }))
            {
                terminal.WriteMarketInfo("10000.00\r\n" + EurUsd);
                // Waits on the shared price store rather than a label, because the price-based
                // panel is checked only through its task.
                Assert.True(ProgramStart.PumpUntil(() => MarketInfoFetcher.Instance.GetSymbolPrices("EURUSD").Bid > 0));

                Find<Button>(Panels(window)[0], "btnSell").PerformClick();
                Find<Button>(Panels(window)[1], "btnBuy").PerformClick();

                // Creation times of files written together may tie, so the tasks are sorted by
                // text before comparing.
                var tasks = terminal.TakeTasks().Select(task => string.Join(";", task.Skip(1).Take(6))).OrderBy(task => task, System.StringComparer.Ordinal);
                // The price panel sends its prices 1.09900 and 1.10200. The pips panel's sell
                // sends -20 and -30 as distances.
                Assert.Equal(new[] { "BUY;EURUSD;0.00001;1.09900;1.10200;0.200", "SELL;EURUSD;0.00001;-20.00000;-30.00000;0.100" }, tasks);
            }
        }

        [Fact]
        public void A_risk_panel_takes_its_lot_from_equity_stop_loss_and_tick_value_and_cannot_trade_without_stop_loss()
        {
            using (var terminal = new TerminalFolder())
            using (var window = ShowShortcuts(new ValutePairData { ValutePairName = "EURUSD", Lot = 0.1m, StopLossPips = 40, IsMarket = true, UsePips = true, ShowBid = true, UseRisk = true, RiskPercentage = 1.5 }))
            {
                terminal.WriteMarketInfo("8000.00\r\nEURUSD;1.10000;1.10010;0.00001;2");
                var lot = Find<Label>(window, "lbRiskLotValue");
                // 1.5 % of 8000 is 120; 40 points at 2 a point for one lot cost 80.
                Assert.True(ProgramStart.PumpUntil(() => lot.Text == "1.5"));
                // A click within 500 ms of the risk labels showing asks to confirm the lot first.
                ProgramStart.PumpUntil(() => false, 600);
                Find<Button>(window, "btnBuy").PerformClick();
                // Field 6 carries the computed lot, 120 / 80 = 1.5, not the panel's 0.1.
                Assert.Equal("1.500", terminal.TakeTasks().Single()[6]);

                // With no stop distance the risk lot cannot be worked out: the label reads NA and
                // both buttons are disabled.
                Find<NumericUpDown>(window, "nudStopLoss").Value = 0;
                Assert.Equal("NA", lot.Text);
                Assert.False(Find<Button>(window, "btnBuy").Enabled || Find<Button>(window, "btnSell").Enabled);
            }
        }

        [Fact]
        public void Lot_0_says_the_lot_cannot_be_calculated_and_sends_nothing()
        {
            using (var terminal = new TerminalFolder())
            using (var window = ShowShortcuts(Market("EURUSD", 0m, 20)))
            {
                // The refused order produces exactly one message box and no task file.
                var messages = Dialogs.Answer(() => Find<Button>(window, "btnBuy").PerformClick(), dialog => { });

                Assert.Equal(new[] { "Can't calculate lot size" }, messages);
                Assert.Empty(terminal.TakeTasks());
            }
        }

        [Fact]
        public void A_deleted_shortcut_no_longer_follows_prices()
        {
            using (var terminal = new TerminalFolder())
            using (var window = ShowShortcuts(new AllPairs { Name = "shortcuts" }, Market("EURUSD", 0.10m, 20), Market("EURUSD", 0.20m, 20)))
            {
                // The older AllPairs holds ValutePair panels; both start at the same price.
                var panels = ProgramStart.Find<AllPairs>(window, "shortcuts").Controls.OfType<ValutePair>().ToList();
                var prices = panels.Select(panel => Find<Label>(panel, "lbEntryPrice")).ToList();
                terminal.WriteMarketInfo("10000.00\r\n" + EurUsd);
                Assert.True(ProgramStart.PumpUntil(() => prices.All(price => price.Text == "1.10000")));

                Find<Button>(panels[0], "DelPairs").PerformClick();
                terminal.WriteMarketInfo("10000.00\r\nEURUSD;1.10100;1.10110;0.00001;1");

                // Only the remaining panel picks up the new bid of 1.10100; the deleted one keeps
                // showing 1.10000.
                Assert.True(ProgramStart.PumpUntil(() => prices[1].Text == "1.10100"));
                Assert.Equal("1.10000", prices[0].Text);
            }
        }

        [Fact]
        public void A_blank_shortcut_set_to_a_pending_order_names_its_buttons_from_the_entry_price()
        {
            using (var terminal = new TerminalFolder())
            using (var window = ShowShortcuts(new AllPairs { Name = "shortcuts" }))
            {
                var panel = ProgramStart.Find<AllPairs>(window, "shortcuts").Controls.OfType<ValutePair>().Single();
                // SetValutePairData is non-public, so reflection turns the blank panel into a
                // pending EURUSD panel.
                typeof(ValutePair).GetMethod("SetValutePairData", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(panel, new object[] { new ValutePairData { ValutePairName = "EURUSD", Lot = 0.1m, IsPending = true } });
                terminal.WriteMarketInfo("10000.00\r\n" + EurUsd);
                Assert.True(ProgramStart.PumpUntil(() => MarketInfoFetcher.Instance.GetSymbolPrices("EURUSD").Bid > 0));

                Assert.Equal(new[] { "BLim", "SStop" }, new[] { Find<Button>(panel, "btnBuy").Text, Find<Button>(panel, "btnSell").Text });

                // An entry above the bid is bought with a stop order and sold with a limit order.
                Find<TextboxPrice>(panel, "tbpEntryPrice").CurrentPrice = 1.11;

                // An entry of 1.11 lies above the bid of 1.10000, which swaps the button captions.
                Assert.Equal(new[] { "BStop", "SLim" }, new[] { Find<Button>(panel, "btnBuy").Text, Find<Button>(panel, "btnSell").Text });
            }
        }

        [Fact]
        public void Save_of_a_group_whose_panel_cannot_be_made_closes_the_new_shortcut_dialog()
        {
            using (var window = ShowShortcuts())
            {
                bool closedBySave = false;
                // The callback gets the dialog opened by AddNewShortcut. It records whether the
                // save click closed the dialog, then closes it so the call can return either way.
                Dialogs.Answer(ProgramStart.Find<WhiteAllPairs>(window, "shortcuts").AddNewShortcut, dialog =>
                {
                    bool closed = false;
                    dialog.FormClosed += (sender, e) => closed = true;
                    // The GROUP tab, as a click on its label shows it.
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<Label>(dialog, "lbAddGroup"), new object[] { System.EventArgs.Empty });
                    Find<TextBox>(dialog, "tbGroupName").Text = "Group";
                    // What the panel throws goes to the program's ThreadException handler.
                    Record.Exception(() => Find<Button>(dialog, "btnSaveGroup").PerformClick());
                    closedBySave = closed;
                    dialog.Close();
                });
                // The exception from the failed panel is swallowed by Record.Exception; only the
                // dialog closing is asserted.
                Assert.True(closedBySave);
            }
        }

        [Fact]
        public void A_closed_group_shortcut_dialog_is_no_longer_called_on_a_language_change()
        {
            // OnLanguageChanged is a private event field, read by reflection so its handler list
            // can be searched for the closed dialog.
            var languageChanged = typeof(Localizator).GetField("OnLanguageChanged", BindingFlags.NonPublic | BindingFlags.Instance);
            using (var dialog = new WhiteNewOrderShortcutForm2MT())
            {
                Dialogs.Answer(() => dialog.ShowDialog(), answer => { });

                Assert.DoesNotContain(((System.Delegate)languageChanged.GetValue(Localizator.Instance)).GetInvocationList(), handler => handler.Target == dialog);
            }
        }

        [Fact]
        public void A_group_opens_one_order_per_part_priced_from_ask_and_bid_with_its_offsets()
        {
            using (var terminal = new TerminalFolder())
            {
                // The group points at this test's terminal folder, so its tasks land where
                // TakeTasks reads.
                var group = new ValutePairData
                {
                    isGroupOrders = true,
                    ValutePairName = "Group",
                    MtFolders = new List<string> { terminal.Folder },
                    GroupParts = new List<ValutePairData>
                    {
                        new ValutePairData { ValutePairName = "EURUSD", Lot = 0.1m, StopLossPips = 20, OrderType = OrderType.Buy },
                        new ValutePairData { ValutePairName = "GBPUSD", Lot = 0.2m, TakeProfitPips = 30, OrderType = OrderType.Sell },
                        new ValutePairData { ValutePairName = "EURUSD", Lot = 0.3m, StopLossPips = 20, PriceOffsetPips = 50, OrderType = OrderType.BuyLimit }
                    }
                };
                using (var window = ShowShortcuts(group))
                {
                    terminal.WriteMarketInfo("10000.00\r\n" + EurUsd + "\r\n" + GbpUsd);
                    Assert.True(ProgramStart.PumpUntil(() => MarketInfoFetcher.Instance.GetSymbolPrices("GBPUSD").Bid > 0));

                    Find<Button>(window, "btnOpenGroup").PerformClick();

                    var tasks = terminal.TakeTasks().Select(task => string.Join(";", task.Skip(1).Take(6))).OrderBy(task => task, System.StringComparer.Ordinal);
                    // The BUY uses the ask, 1.10010, with its stop 20 points lower at 1.09990. The
                    // BUY_LIMIT sits 50 points (0.00050) below the ask at 1.09960, with its stop
                    // at 1.09940. The SELL uses the bid, 1.25000, with its take profit 30 points
                    // lower at 1.24970.
                    Assert.Equal(new[]
                    {
                        "BUY;EURUSD;1.10010;1.09990;0.00000;0.100",
                        "BUY_LIMIT;EURUSD;1.09960;1.09940;0.00000;0.300",
                        "SELL;GBPUSD;1.25000;0.00000;1.24970;0.200"
                    }, tasks);
                }
            }
        }
    }
}
