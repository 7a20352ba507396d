using System;
using System.Drawing;
using System.Windows.Forms;

namespace ForexTesterSoftware.Lib.Forms
{
    /// <summary>
    /// The program's message box: an icon for its MessageType, the text, and an OK button
    /// (ShowDialog) or Yes and No buttons (AskYesNo).
    /// </summary>
    public class MagicMB : Form
    {
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel();

        public MagicMB(string text) : this(text, "", MessageType.hasntGotOptions)
        {
        }

        public MagicMB(string text, string caption, MessageType type) : this(text, caption, type, -1, false, null)
        {
        }

        /// <param name="autoCloseSeconds">Not used: every caller gives -1 (never).</param>
        /// <param name="topMost">Keeps the box above other windows.</param>
        /// <param name="icon">An icon instead of the type's own one; null: the type's.</param>
        public MagicMB(string text, string caption, MessageType type, int autoCloseSeconds, bool topMost, Icon icon)
        {
            Text = caption ?? "";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            TopMost = topMost;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(12);

            var layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, RowCount = 2, Dock = DockStyle.Fill };
            Icon shownIcon = icon ?? GetIcon(type);
            if (shownIcon != null)
                layout.Controls.Add(new PictureBox { Image = shownIcon.ToBitmap(), Size = new Size(32, 32), Margin = new Padding(0, 0, 12, 0) }, 0, 0);
            layout.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new Size(420, 0), Margin = new Padding(0, 6, 0, 12) }, 1, 0);
            buttons.AutoSize = true;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Dock = DockStyle.Fill;
            layout.Controls.Add(buttons, 0, 1);
            layout.SetColumnSpan(buttons, 2);
            Controls.Add(layout);
            AddButton("OK", DialogResult.OK);
        }

        /// <summary>
        /// Shows the box with Yes and No buttons and gives the answer (No when it is closed).
        /// </summary>
        public DialogResult AskYesNo()
        {
            buttons.Controls.Clear();
            AddButton("No", DialogResult.No);
            AddButton("Yes", DialogResult.Yes);
            CancelButton = (IButtonControl)buttons.Controls[0];
            DialogResult result = ShowDialog();
            return result == DialogResult.Yes ? DialogResult.Yes : DialogResult.No;
        }

        private void AddButton(string text, DialogResult result)
        {
            var button = new Button { Text = text, DialogResult = result, AutoSize = true, MinimumSize = new Size(80, 0) };
            buttons.Controls.Add(button);
            AcceptButton = button;
        }

        private static Icon GetIcon(MessageType type)
        {
            switch (type)
            {
                case MessageType.Warning:
                    return SystemIcons.Warning;
                case MessageType.Error:
                case MessageType.Hand:
                    return SystemIcons.Error;
                case MessageType.Question:
                    return SystemIcons.Question;
                default:
                    return null;
            }
        }
    }
}
