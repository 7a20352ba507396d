/*
 * A label filling the control shows the message, and a timer clears it once after the given
 * seconds.
 */
using System.Windows.Forms;

namespace ForexSpeedUp.UserControls
{
    /// <summary>
    /// A status line that shows a message for some seconds and then clears.
    /// </summary>
    public class TextStatuses : UserControl
    {
        private readonly Label messageLabel = new Label { Dock = DockStyle.Fill, AutoEllipsis = true };
        private readonly Timer clearTimer = new Timer();

        public TextStatuses()
        {
            Controls.Add(messageLabel);
            clearTimer.Tick += (sender, e) =>
            {
                // Stopping inside the tick makes the timer fire only once per message.
                clearTimer.Stop();
                messageLabel.Text = "";
            };
        }

        public void ShowMessage(string text, int seconds)
        {
            // A new message cancels the pending clear of the old one; with seconds 0 or less it
            // stays until replaced, and 5 seconds gives 5000 ms.
            clearTimer.Stop();
            messageLabel.Text = text;
            if (seconds > 0)
            {
                clearTimer.Interval = seconds * 1000;
                clearTimer.Start();
            }
        }
    }
}
