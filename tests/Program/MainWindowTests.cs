using System.Linq;
using System.Windows.Forms;
using ForexSpeedUp;
using ForexSpeedUp.Forms;
using ForexSpeedUp.UserControls;
using Xunit;

namespace Tests.Program
{
    [Collection("EngineConfig")]
    public class MainWindowTests
    {
        [Fact]
        public void The_main_window_opens_with_its_shortcut_and_orders_areas()
        {
            Config.Instance.LaunchCount = 1;
            ProgramStart.Connect();
            using (var form = new WhiteMainForm())
            {
                form.Show();
                ProgramStart.PumpUntil(() => false, 500);

                var shortcuts = ProgramStart.Find<WhiteAllPairs>(form, "shortcutsContainer");
                var orders = ProgramStart.Find<WhiteOpenOrders>(form, "whiteOpenOrders1");
                Assert.True(form.Visible && shortcuts.Visible && orders.Visible);
                Assert.True(ProgramStart.Find<Button>(form, "btnNewShortcut").Visible);
                Assert.Single(shortcuts.Controls.OfType<ValutePaitShortcut>());
            }
        }
    }
}
