using System.Windows.Forms;

namespace ForexTesterSoftware.Lib
{
    /// <summary>
    /// One ToolTip shared by every control of the program.
    /// </summary>
    public class AllTooltip
    {
        private static AllTooltip instance;
        private readonly ToolTip toolTip = new ToolTip();

        /// <summary>
        /// Made on first use, on the UI thread that first asks for it.
        /// </summary>
        public static AllTooltip Instance
        {
            get { return instance ?? (instance = new AllTooltip()); }
        }

        public ToolTip TT
        {
            get { return toolTip; }
        }

        public void SetToolTip(Control control, string text)
        {
            toolTip.SetToolTip(control, text);
        }
    }
}
