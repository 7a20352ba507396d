/*
 * Round-trips the main window's saved state through the real files next to the executable. One
 * test writes a Pairs.xml, lets a shown WhiteAllPairs load it, checks the panel order on screen,
 * has it save again and compares what came back. The other deletes config.xml, sets Config fields,
 * saves and reloads twice, then checks the values and how a new WhiteMainForm applies them. Both
 * tests touch files shared by the whole process. The class is therefore in the "EngineConfig"
 * collection, which xUnit never runs alongside the other classes in it, and each test deletes or
 * restores what it wrote.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using ForexSpeedUp;
using ForexSpeedUp.Forms;
using ForexSpeedUp.UserControls;
using Xunit;

namespace Tests.Program
{
    /// <summary>
    /// What the main window keeps from one start to the next: its panels in Pairs.xml and its
    /// settings in config.xml, both next to the executable.
    /// </summary>
    [Collection("EngineConfig")]
    public class SavedStateTests
    {
        /// <summary>
        /// Written before WhiteAllPairs is created and deleted in the finally block.
        /// </summary>
        private static readonly string PairsFile = Path.Combine(Application.StartupPath, "Pairs.xml");
        /// <summary>
        /// One serializer both writes the input list and reads back what SavePairs wrote, so both
        /// sides use the same XML shape.
        /// </summary>
        private static readonly XmlSerializer PairsSerializer = new XmlSerializer(typeof(List<ValutePairData>));

        /// <summary>
        /// The settings of a panel that the user chose; the panel works out the rest.
        /// </summary>
        private static string Describe(ValutePairData pair)
        {
            // A group is compared by its name, its folders and each part's seven fields; the
            // group's own single-panel flags play no part.
            if (pair.isGroupOrders)
                return string.Join(";", pair.ValutePairName, string.Join(",", pair.MtFolders),
                    string.Join(",", pair.GroupParts.Select(part => string.Join(" ", part.ValutePairName, part.OrderType, part.Lot, part.PriceOffsetPips, part.StopLossPips, part.TakeProfitPips, part.Comment))));
            // RiskPercentage counts only when UseRisk is set, so a leftover percentage on a
            // non-risk panel is written as 0. IsStopOrder, ShowBid and ShowRiskLabels are never
            // compared.
            return string.Join(";", pair.ValutePairName, pair.IsMarket, pair.IsPending, pair.UsePips, pair.UseExactPrice,
                pair.UseRisk, pair.UseRealLot, pair.Lot, pair.UseRisk ? pair.RiskPercentage : 0, pair.StopLossPips, pair.TakeProfitPips, pair.EntryPrice);
        }

        [Fact]
        public void The_panels_of_Pairs_xml_come_back_as_they_were_saved_with_market_panels_on_top()
        {
            // The market panel is listed last here, so finding it first on screen shows that
            // loading moved it.
            var saved = new List<ValutePairData>
            {
                new ValutePairData { ValutePairName = "GBPUSD", IsPending = true, IsStopOrder = true, UseExactPrice = true, UseRealLot = true, Lot = 0.3m, EntryPrice = 1.25, ShowBid = true },
                new ValutePairData { ValutePairName = "Scalp", isGroupOrders = true, MtFolders = new List<string> { "/mt" },
                    GroupParts = new List<ValutePairData> { new ValutePairData { ValutePairName = "EURUSD", OrderType = OrderType.SellLimit, Lot = 0.05m, PriceOffsetPips = 15, StopLossPips = 20, TakeProfitPips = 40, Comment = "g1" } } },
                new ValutePairData { ValutePairName = "EURUSD", IsMarket = true, UsePips = true, UseRisk = true, RiskPercentage = 2.5, ShowRiskLabels = true, StopLossPips = 30, TakeProfitPips = 60, Lot = 0.11m, ShowBid = true }
            };
            using (var file = File.Create(PairsFile))
            {
                PairsSerializer.Serialize(file, saved);
            }
            try
            {
                using (var window = new Form { Height = 400 })
                {
                    var shortcuts = new WhiteAllPairs();
                    window.Controls.Add(shortcuts);
                    window.Show();
                    // The condition never holds, so this simply runs the message loop for 300 ms
                    // while the control loads and lays out its panels.
                    ProgramStart.PumpUntil(() => false, 300);

                    // Panels are read top to bottom, each named by its lbMainValutePair label. The
                    // expected EURUSD, GBPUSD, Scalp means the market panel rises while the others
                    // keep their file order.
                    var names = shortcuts.Controls.OfType<ValutePairShortcut>().OrderBy(panel => panel.Top)
                        .Select(panel => panel.Controls.OfType<Label>().First(label => label.Name.StartsWith("lbMainValutePair")).Text);
                    Assert.Equal(new[] { "EURUSD", "GBPUSD", "Scalp" }, names);
                    shortcuts.SavePairs();
                }
                using (var file = File.OpenRead(PairsFile))
                {
                    var again = (List<ValutePairData>)PairsSerializer.Deserialize(file);
                    // The saved list is compared in its original order: GBPUSD, Scalp, EURUSD. So
                    // SavePairs writes the file's order, not the screen's.
                    Assert.Equal(saved.Select(Describe), again.Select(Describe));
                }
            }
            finally
            {
                // Runs even when an assertion fails, so later tests never load these panels.
                File.Delete(PairsFile);
            }
        }

        [Fact]
        public void Config_xml_keeps_the_settings_and_lists_the_terminal_folder_once()
        {
            using (new SavedConfig())
            {
                // No config.xml: the defaults of a first launch.
                File.Delete(SavedConfig.ConfigFile);
                // With no file, Reload gives first-launch defaults: LaunchCount 0 and no folders.
                Config.Reload();
                Assert.Equal(0, Config.Instance.LaunchCount);
                Assert.Empty(Config.Instance.MtFolders);

                // The single folder of an older config.xml moves into the list, once.
                Config.Instance.MTFolderPath = "/mt";
                Config.Instance.LaunchCount = 7;
                Config.Instance.AlwaysOnTop = false;
                Config.Instance.MainForOpacity = 0.54;
                Config.Instance.ShowOrdersControl = false;
                Config.Instance.LanguageID = 2;
                Config.Instance.CloseOrdersType = CloseType.LossOrders.ToString();
                Config.Instance.Aliases["AUDUSD"] = "AUDX";
                // The first Save and Reload moves MTFolderPath into MtFolders. The second pair
                // checks that saving again does not add the same folder a second time.
                Config.Instance.Save();
                Config.Reload();
                Config.Instance.Save();
                Config.Reload();

                var config = Config.Instance;
                Assert.Equal(new[] { "/mt" }, config.MtFolders);
                Assert.Equal("/mt", config.MTFolderPath);
                // CloseOrdersType is stored as the enum's name. The count of 7 checks that the
                // alias table neither lost nor repeated entries over two round trips.
                Assert.Equal(new object[] { 7, false, 0.54, false, 2, "LossOrders", "AUDX", 7 },
                    new object[] { config.LaunchCount, config.AlwaysOnTop, config.MainForOpacity, config.ShowOrdersControl, config.LanguageID, config.CloseOrdersType, config.Aliases["AUDUSD"], config.Aliases.Count });
                using (var main = new WhiteMainForm())
                {
                    // Compared to two decimals because a form's Opacity need not return exactly
                    // the value it was given.
                    Assert.Equal(0.54, main.Opacity, 2);
                    Assert.False(main.TopMost);
                }
            }
        }
    }
}
