/*
 * Shows a 28x28 picture box that swaps between two minimize images as the mouse enters and leaves
 * it.
 */
using System;
using System.Windows.Forms;

namespace ForexSpeedUp.UserControls.Components
{
    public class MinimizeButton : PictureBox
    {
        public MinimizeButton()
        {
            this.Image = Properties.Resources.Minimize_MouseLeave;
            // The hover handlers only replace the image. Any click behaviour has to be attached by
            // whoever uses the control.
            this.MouseEnter += MinimizeButton_MouseEnter;
            this.MouseLeave += MinimizeButton_MouseLeave;
            this.Height = 28;
            this.Width = 28;
            // Equal minimum and maximum sizes pin the control at 28x28, so layout cannot stretch
            // the images.
            this.MaximumSize = new System.Drawing.Size(28, 28);
            this.MinimumSize = new System.Drawing.Size(28, 28);
        }

        void MinimizeButton_MouseLeave(object sender, EventArgs e)
        {
            Image = Properties.Resources.Minimize_MouseLeave;
        }

        void MinimizeButton_MouseEnter(object sender, EventArgs e)
        {
            Image = Properties.Resources.Minimize_MouseEnter;
        }
    }
}
