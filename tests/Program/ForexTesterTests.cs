/*
 * Tests two file-based features of the tester edition with Config.Instance.MTFolderPath set to a
 * fresh temporary folder inside a SavedConfig scope. A new DefaultOrdersSynchronizer reads back
 * what another one saved, and the worker type is reached by reflection by name to read
 * ProjectSymbols through its Instance property.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ForexSpeedUp;
using ForexSpeedUp.FTWorkers;
using ForexSpeedUp.FTWorkers.FTOrderClasses;
using Xunit;

namespace Tests.Program
{
    /// <summary>
    /// The Forex Tester edition's files in the tester's folder: the default order templates of
    /// doSettings.dat and the symbols of the active project.
    /// </summary>
    [Collection("EngineConfig")]
    public class ForexTesterTests
    {
        /// <summary>
        /// One folder per test instance; each test creates and deletes it.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ft-" + Guid.NewGuid().ToString("N"));

        [Fact]
        public void A_default_order_added_before_the_tester_wrote_doSettings_dat_is_saved_there()
        {
            Directory.CreateDirectory(folder);
            using (new SavedConfig())
            {
                Config.Instance.MTFolderPath = folder;
                var defaultOrders = new DefaultOrdersSynchronizer();
                var template = new FTOrder();
                template.settings.lot = 0.2f;
                // The same template goes into both lists; the buy list is checked.
                defaultOrders.DefaultSellOrders.Add(template);
                defaultOrders.DefaultBuyOrders.Add(template);
                defaultOrders.SaveDefaultOrdersSettings();

                // The folder starts without doSettings.dat, so this passes only if saving creates
                // it.
                Assert.Equal(new[] { template }, new DefaultOrdersSynchronizer().DefaultBuyOrders);
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void Project_symbols_are_none_until_options_dat_names_a_project_and_then_are_its_symbols()
        {
            Directory.CreateDirectory(Path.Combine(folder, "Projects", "Demo"));
            using (new SavedConfig())
            {
                Config.Instance.MTFolderPath = folder;
                var workerType = typeof(Config).Assembly.GetType("ForexSpeedUp.ForexTesterWorker");
                var worker = workerType.GetProperty("Instance").GetValue(null);
                Func<List<string>> projectSymbols = () => (List<string>)workerType.GetProperty("ProjectSymbols").GetValue(worker);
                // No options.dat yet, so no project is chosen.
                Assert.Empty(projectSymbols());

                // Symbols are name= lines inside a <Symbols> block of the project's settings.dat;
                // options.dat picks the project Demo by name.
                File.WriteAllText(Path.Combine(folder, "Projects", "Demo", "settings.dat"), "<Symbols>\r\n  name=EURUSD\r\n  name=GBPUSD\r\n</Symbols>\r\n");
                File.WriteAllText(Path.Combine(folder, "options.dat"), "ProjectName=Demo\r\n");
                // The same property now returns the symbols, so it is not expected to cache the
                // earlier empty list.
                Assert.Equal(new[] { "EURUSD", "GBPUSD" }, projectSymbols());
            }
            Directory.Delete(folder, true);
        }
    }
}
