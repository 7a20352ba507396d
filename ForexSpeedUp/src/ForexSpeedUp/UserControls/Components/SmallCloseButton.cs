/*
 * Shows a 12x12 picture box that swaps between two small close images as the mouse enters and
 * leaves it.
 */
using System;
using System.Windows.Forms;

namespace ForexSpeedUp.UserControls.Components
{
    public class SmallCloseButton : PictureBox
    {
        public SmallCloseButton()
        {
            this.Image = Properties.Resources.SmallClose_MouseLeave;
            // Hovering only switches images. Closing anything depends on click handlers attached
            // by the code that uses this control.
            this.MouseEnter += SmallCloseButton_MouseEnter;
            this.MouseLeave += SmallCloseButton_MouseLeave;
            this.Height = 12;
            this.Width = 12;
            // Equal minimum and maximum sizes keep the control at exactly 12x12 whatever the
            // layout asks for.
            this.MaximumSize = new System.Drawing.Size(12, 12);
            this.MinimumSize = new System.Drawing.Size(12, 12);
        }

        void SmallCloseButton_MouseLeave(object sender, EventArgs e)
        {
            Image = Properties.Resources.SmallClose_MouseLeave;
        }

        void SmallCloseButton_MouseEnter(object sender, EventArgs e)
        {
            Image = Properties.Resources.SmallClose_MouseEnter;
        }
    }
}
