/*
 * Borderless, centred form that holds one FeedbackControl filling its client area and passes its
 * settings straight through to that control.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace CommonLib.UI
{
    public partial class FeedbackForm : Form
    {
        public List<string> OurEmails
        {
            set
            {
                feedbackControl.OurEmails = value;
            }
        }

        public string FromEmail
        {
            set
            {
                feedbackControl.FromEmail = value;
            }
        }

        public int SkipInSec
        {
            set
            {
                feedbackControl.SkipInSec = value;
            }
        }

        public string AdditionalInfo
        {
            set
            {
                feedbackControl.AdditionalInfo = value;
            }
        }

        public string HeaderProductName
        {
            set
            {
                feedbackControl.HeaderProductName = value;
            }
        }

        public FeedbackForm()
        {
            InitializeComponent();

            // The form learns that feedback went out only through this event.
            feedbackControl.MessageSent += FeedbackControl_MessageSent;
        }

        public bool ExistsOldMails()
        {
            throw new Exception("ExistsOldEmails");
        }

        public bool ReSendOldMails()
        {
            throw new Exception("ReSendOldEmails");
        }

        void FeedbackControl_MessageSent()
        {
            // Setting DialogResult closes a form shown with ShowDialog and returns OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }
    }
}
