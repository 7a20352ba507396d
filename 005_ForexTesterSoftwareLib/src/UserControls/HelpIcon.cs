/*
 * The control draws itself as a filled circle in ForeColor with a white "?" scaled to its smaller
 * side. Both properties go through UpdateToolTip, so the tooltip always reflects the current
 * message and flag together. It owns the ToolTip component and disposes it with itself.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ForexTesterSoftware.Lib.UserControls
{
    /// <summary>
    /// A small round "?" that explains the control beside it: its TooltipMessage shows while the
    /// mouse is over it when ShowDefaultMessage is set.
    /// </summary>
    public class HelpIcon : Control
    {
        private readonly ToolTip toolTip = new ToolTip();
        private string tooltipMessage = "";
        private bool showDefaultMessage = true;

        public HelpIcon()
        {
            // ResizeRedraw repaints the whole control on resize so the circle rescales, and double
            // buffering avoids flicker while it is drawn.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Size = new Size(18, 18);
            Cursor = Cursors.Help;
            ForeColor = Color.FromArgb(47, 128, 237);
        }

        public string TooltipMessage
        {
            get { return tooltipMessage; }
            // A null message is stored as "", so the getter never returns null.
            set { tooltipMessage = value ?? ""; UpdateToolTip(); }
        }

        public bool ShowDefaultMessage
        {
            get { return showDefaultMessage; }
            set { showDefaultMessage = value; UpdateToolTip(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // One pixel less than the smaller side keeps the circle's edge inside the client area:
            // at 18 by 18 the side is 17 and the font 9.35 pixels.
            int side = System.Math.Min(Width, Height) - 1;
            using (var brush = new SolidBrush(ForeColor))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            using (var font = new Font(FontFamily.GenericSansSerif, side * 0.55f, FontStyle.Bold, GraphicsUnit.Pixel))
            {
                e.Graphics.FillEllipse(brush, 0, 0, side, side);
                e.Graphics.DrawString("?", font, Brushes.White, new RectangleF(0, 0, side, side), format);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The tooltip is released only on an explicit Dispose, not from a finalizer.
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }

        private void UpdateToolTip()
        {
            // A null text clears the tip, so turning ShowDefaultMessage off hides it but keeps the
            // stored message for turning it back on.
            toolTip.SetToolTip(this, showDefaultMessage ? tooltipMessage : null);
        }
    }
}
