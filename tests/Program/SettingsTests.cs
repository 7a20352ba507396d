/*
 * Drives WhiteSettingsForm through its own controls and WhiteSettingsForm2MT through its static
 * method. It checks both the window they act on and the Config and EngineConfig singletons they
 * write. Every test sits inside SavedConfig, so config.xml and Config are put back on dispose. The
 * engine test also restores the engine's folder list and clears the terminals it added to the
 * shared InvisibleForm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ForexSpeedUp;
using ForexSpeedUp.UserControls;
using OrdersEngine;
using Xunit;

namespace Tests.Program
{
    [Collection("EngineConfig")]
    public class SettingsTests
    {
        /// <summary>
        /// Rows come in the panel's Controls order; calling this again after adding rows also
        /// returns the new ones.
        /// </summary>
        private static List<AliasSetting> AliasRows(Form settings)
        {
            return ProgramStart.Find<Panel>(settings, "pnlAliases").Controls.OfType<AliasSetting>().ToList();
        }

        [Fact]
        public void Show_orders_table_opacity_and_always_on_top_act_on_the_main_window_at_once()
        {
            using (new SavedConfig())
            using (var main = new Form())
            using (var settings = new WhiteSettingsForm(main))
            {
                // Only the name ties this Panel to the settings form's show-orders option.
                var orders = new Panel { Name = "whiteOpenOrders1" };
                main.Controls.Add(orders);

                // Setting true and then false makes sure CheckedChanged fires, whatever the box
                // started as, since assigning an unchanged value raises no event.
                ProgramStart.Find<CheckBox>(settings, "chbShowOrders").Checked = true;
                ProgramStart.Find<CheckBox>(settings, "chbShowOrders").Checked = false;
                ProgramStart.Find<CheckBox>(settings, "cbAlwaysOnTop").Checked = true;
                // The track bar's 54 becomes an opacity of 0.54.
                ProgramStart.Find<TrackBar>(settings, "tbOpacity").Value = 54;

                Assert.False(orders.Visible);
                Assert.True(main.TopMost);
                Assert.Equal(0.54, main.Opacity, 2);
                Assert.Equal(new object[] { false, true, 0.54 },
                    new object[] { Config.Instance.ShowOrdersControl, Config.Instance.AlwaysOnTop, Config.Instance.MainForOpacity });
            }
        }

        /// <summary>
        /// SAVE of the two-terminal settings (their static ChangeTradePlatformPath) gives the orders
        /// engine just the folders chosen: a cleared second folder leaves it.
        /// </summary>
        [Fact]
        public void Two_terminal_settings_give_the_orders_engine_only_the_chosen_folders()
        {
            // SavedConfig restores only config.xml and Config, so the engine's list is kept here
            // and put back in finally.
            var engineFolders = EngineConfig.Instance.MtFolderPaths;
            using (new SavedConfig())
            {
                try
                {
                    // Connect opens the hidden InvisibleForm and runs InitManagers only once;
                    // later calls return the form already open.
                    ProgramStart.Connect();
                    WhiteSettingsForm2MT.ChangeTradePlatformPath("/first", "/second");
                    // The second call passes an empty second folder. The expected list holds just
                    // "/new", so the empty path is dropped instead of being kept as "".
                    WhiteSettingsForm2MT.ChangeTradePlatformPath("/new", "");

                    Assert.Equal(new[] { "/new" }, EngineConfig.Instance.MtFolderPaths);
                }
                finally
                {
                    // Clears the terminals these calls added to the shared form, so later tests
                    // start with none.
                    ProgramStart.Connect().RemoveAllTerminals();
                    EngineConfig.Instance.MtFolderPaths = engineFolders;
                }
            }
        }

        /// <summary>
        /// SAVE, Cancel and leaving the tab keep the aliases alike; an alias of 1 to 4 characters is
        /// kept, a longer or empty one leaves the symbol as it was, and X drops the symbol's alias.
        /// </summary>
        [Fact]
        public void Aliases_of_one_to_four_characters_are_kept_and_a_removed_one_is_dropped()
        {
            using (new SavedConfig())
            using (var main = new Form())
            using (var settings = new WhiteSettingsForm(main))
            {
                // Even with the table emptied, the tab still lists six symbols, so the rows start
                // from defaults.
                Config.Instance.Aliases.Clear();
                settings.Show();
                ProgramStart.PumpUntil(() => false, 1100);
                ToolTipManager.Instance.HideToolTip();
                // OnClick is protected, so reflection raises it on the tab label the way a user's
                // click would.
                var showTab = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
                showTab.Invoke(ProgramStart.Find<Label>(settings, "lbAliasesTab"), new object[] { EventArgs.Empty });
                var rows = AliasRows(settings);
                Assert.Equal(new[] { "EURUSD", "GBPUSD", "USDJPY", "USDCAD", "USDCHF", "GBPJPY" }, rows.Select(row => row.Symbol));

                ProgramStart.Find<Button>(rows.Single(row => row.Symbol == "USDCHF"), "btnRemoveControl").PerformClick();
                rows.Single(row => row.Symbol == "GBPUSD").Alias = "G";
                rows.Single(row => row.Symbol == "EURUSD").Alias = "";
                var addNew = ProgramStart.Find<Button>(settings, "btnAddAlias");
                addNew.PerformClick();
                addNew.PerformClick();
                // Removing USDCHF leaves five rows, so the two new rows sit at indexes 5 and 6.
                var added = AliasRows(settings).Skip(5).ToList();
                added[0].Symbol = "AUDUSD";
                added[0].Alias = "AUDX";
                added[1].Symbol = "NZDUSD";
                added[1].Alias = "NZDUS";
                ProgramStart.Find<Button>(settings, "btnCancel").PerformClick();

                // USDCHF is gone and GBPUSD is now G. EURUSD keeps EU because its empty alias was
                // refused. AUDUSD joins with four characters, while NZDUSD is missing because
                // NZDUS has five. Sorting by key gives a fixed order for the comparison.
                Assert.Equal(new Dictionary<string, string> { { "AUDUSD", "AUDX" }, { "EURUSD", "EU" }, { "GBPJPY", "GJ" }, { "GBPUSD", "G" }, { "USDCAD", "UC" }, { "USDJPY", "UJ" } },
                    Config.Instance.Aliases.OrderBy(alias => alias.Key).ToDictionary(alias => alias.Key, alias => alias.Value));
            }
        }
    }
}
