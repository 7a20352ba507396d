using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonLib.UI;

namespace FeedbackExample
{
    /// <summary>
    /// Opens the feedback form set up as the main program's MainForm sets it up. Send (or Skip,
    /// once its countdown ends) mails one message to each of OurEmails through the SMTP server of
    /// FeedbackExample.exe.config, and the form closes.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var feedbackForm = new FeedbackForm()
            {
                OurEmails = new List<string>() { "support@vendor.example", "sales@vendor.example" },
                FromEmail = "speedup-test@mail.example",
                AdditionalInfo = "ForexSpeedUp 1.05",
                HeaderProductName = "ForexSpeedUp MT",
            };
            // Setting DialogResult closes the form only when it is shown with ShowDialog.
            feedbackForm.ShowDialog();
        }
    }
}
