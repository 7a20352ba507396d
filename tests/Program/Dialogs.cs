using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests.Program
{
    /// <summary>
    /// Answers the modal dialogs that an action opens, as a user would, from a UI timer that runs
    /// inside their modal loops.
    /// </summary>
    public static class Dialogs
    {
        /// <summary>
        /// Runs the action; each modal dialog it opens is handed to answer and closed. Returns the
        /// texts of the dialogs: a message box's message, else the dialog's caption.
        /// </summary>
        public static List<string> Answer(Action action, Action<Form> answer)
        {
            var texts = new List<string>();
            var answered = new HashSet<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(form => form.Modal && form.Visible && answered.Add(form)).ToList())
                {
                    var message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    texts.Add(message != null ? (string)message.GetValue(dialog) : dialog.Text);
                    answer(dialog);
                    if (dialog.Visible)
                        dialog.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return texts;
        }
    }
}
