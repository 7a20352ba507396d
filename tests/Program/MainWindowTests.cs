/*
 * Tests that the main windows build and draw: the white main form shows its shortcut and orders
 * areas, the older MainForm paints a black frame, and the feedback menu item does not throw when
 * no browser can be started.
 */
using System;
using System.Drawing;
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
                // Pumps messages for 500 ms with a condition that never holds, so queued UI work
                // runs before the checks.
                ProgramStart.PumpUntil(() => false, 500);

                var shortcuts = ProgramStart.Find<WhiteAllPairs>(form, "shortcutsContainer");
                var orders = ProgramStart.Find<WhiteOpenOrders>(form, "whiteOpenOrders1");
                Assert.True(form.Visible && shortcuts.Visible && orders.Visible);
                Assert.True(ProgramStart.Find<Button>(form, "btnNewShortcut").Visible);
                // Exactly one shortcut is expected in the container at start.
                Assert.Single(shortcuts.Controls.OfType<ValutePairShortcut>());
            }
        }

        [Fact]
        public void The_panel_draws_its_black_frame_where_it_is_painted()
        {
            ProgramStart.Connect();
            using (var form = new MainForm(false))
            using (var bitmap = new Bitmap(form.Width, form.Height))
            {
                // Renders into the bitmap without showing the form.
                form.DrawToBitmap(bitmap, new Rectangle(Point.Empty, form.Size));

                // The frame's left edge, below the close button's row.
                Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(0, 25).ToArgb());
            }
        }

        [Fact]
        public void Feedback_without_a_browser_does_not_fail_the_click()
        {
            // Saved so the finally block restores it.
            string path = Environment.GetEnvironmentVariable("PATH");
            ProgramStart.Connect();
            using (var form = new MainForm(false))
            {
                // No browser opener can be found.
                Environment.SetEnvironmentVariable("PATH", "");
                try
                {
                    // The test passes if PerformClick returns without an exception.
                    form.ContextMenuStrip.Items["feedbackToolStripMenuItem"].PerformClick();
                }
                finally
                {
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            }
        }
    }
}
