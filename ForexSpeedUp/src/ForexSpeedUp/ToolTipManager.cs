/*
 * One shared ToolTip shows at most one balloon, and shownOn records its control so it can be
 * hidden.
 */
using System.Windows.Forms;

namespace ForexSpeedUp
{
    /// <summary>
    /// One balloon tip at a time, shown under a control until hidden or replaced.
    /// </summary>
    public class ToolTipManager
    {
        private static readonly ToolTipManager instance = new ToolTipManager();
        private readonly ToolTip toolTip = new ToolTip { IsBalloon = true };
        private Control shownOn;

        public static ToolTipManager Instance
        {
            get { return instance; }
        }

        public void ShowToolTip(string text, Control control, string title)
        {
            // Hides any tip still on another control before the new one appears.
            HideToolTip();
            toolTip.ToolTipTitle = title;
            // The tip sits at the control's left edge, one control height down, just below it.
            toolTip.Show(text, control, 0, control.Height);
            shownOn = control;
        }

        public void HideToolTip()
        {
            if (shownOn == null)
                return;
            toolTip.Hide(shownOn);
            shownOn = null;
        }
    }
}
