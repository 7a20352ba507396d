/*
 * Each public method wraps one read or write of a control in a lambda and passes it, with an owner
 * control, to Run or Get. The owner is the parent when one is given, otherwise the control being
 * changed. The class holds no state, so every caller shares the one instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ForexTesterSoftware.Lib
{
    /// <summary>
    /// Changes controls from any thread: each call runs on the UI thread of its first argument
    /// (through Invoke when that thread is another one).
    /// </summary>
    public class UiInvoker
    {
        private static readonly UiInvoker instance = new UiInvoker();

        public static UiInvoker Instance
        {
            get { return instance; }
        }

        public void RemoveItemFromControls(Control parent, Control container, Control item)
        {
            // With a null parent the container becomes the owner; if both are null, reading
            // InvokeRequired throws NullReferenceException.
            Run(parent ?? container, () => container.Controls.Remove(item));
        }

        public void AddItemToControls(Control parent, Control container, Control item)
        {
            Run(parent ?? container, () => container.Controls.Add(item));
        }

        public int GetControlHeight(Control parent, Control control)
        {
            return Get(parent ?? control, () => control.Height);
        }

        public void SetControlHeight(Control parent, Control control, int height)
        {
            Run(parent ?? control, () => control.Height = height);
        }

        public int GetControlTop(Control parent, Control control)
        {
            return Get(parent ?? control, () => control.Top);
        }

        public void SetControlTop(Control parent, Control control, int top)
        {
            Run(parent ?? control, () => control.Top = top);
        }

        public void ChangeLabelForeColor(Control owner, Label label, Color color)
        {
            Run(owner ?? label, () => label.ForeColor = color);
        }

        private static void Run(Control owner, Action action)
        {
            // Invoke blocks the calling thread until the action has run on the owner's UI thread,
            // so the change is done when Run returns.
            if (owner.InvokeRequired)
                owner.Invoke(action);
            else
                action();
        }

        private static T Get<T>(Control owner, Func<T> getter)
        {
            // Invoke returns object, so the getter's value comes back boxed and is cast back to T
            // (for example an int Height).
            return owner.InvokeRequired ? (T)owner.Invoke(getter) : getter();
        }
    }
}
