/*
 * Builds and mails a feedback message from a small form with name, email and message fields.
 * Construction starts a background thread that reads a web page and pulls the user's IP and
 * country out of it. Load starts a one-second timer that counts skipInSec down, then enables Skip
 * and raises SkipEnabled. Send and Skip both end in SendMessage, which waits briefly for the
 * lookup, formats a body with system details, mails it to each address in OurEmails, and then sets
 * WasMailSent and raises MessageSent so later sends do nothing.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Threading;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using ForexTesterSoftware.Lib;
using ForexTesterSoftware.Lib.Localizator;

namespace CommonLib.UI
{
    public partial class FeedbackControl : UserControl
    {
        public delegate void EmptyDelegate();
        public event EmptyDelegate MessageSent;
        public event EmptyDelegate SkipEnabled;
        /// <summary>
        /// Both start as the placeholder that SendMessage polls for; if the lookup throws they keep
        /// it and are sent as is.
        /// </summary>
        private string ip = "Uknown";
        private string country = "Uknown";
        private Thread threadForGettingUserIp;
        /// <summary>
        /// Seconds left before Skip is enabled; Load shows the starting value and TimerTick lowers
        /// it once per tick.
        /// </summary>
        private int skipInSec = 25;
        private List<string> _ourEmails = new List<string>() { "support@vendor.example" };
        private string _fromEmail = "feedback.sender@mail.example";
        private string _additionalInfo = "";
        private string _headerProductName = "ForexSpeedUp";

        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so TimerTick can change the buttons
        /// directly.
        /// </summary>
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 1000 };

        public string HeaderProductName
        {
            set
            {
                _headerProductName = value;
            }
        }

        /// <summary>
        /// Each address here gets its own copy of the message; with an empty list nothing is mailed
        /// but MessageSent is still raised.
        /// </summary>
        public List<string> OurEmails
        {
            get
            {
                return _ourEmails;
            }
            set
            {
                _ourEmails = value;
            }
        }

        /// <summary>
        /// Used as the sender unless the user typed an address that passes ValidEmail.
        /// </summary>
        public string FromEmail
        {
            get
            {
                return _fromEmail;
            }
            set
            {
                _fromEmail = value;
            }
        }

        public int SkipInSec
        {
            set
            {
                skipInSec = value;
            }
        }

        public string AdditionalInfo
        {
            set
            {
                _additionalInfo = value;
            }
        }

        private UserInfo _userInfo;
        /// <summary>
        /// When set, its ToString text replaces the Name and Email lines at the top of the message
        /// body.
        /// </summary>
        public UserInfo UserInfo
        {
            get
            {
                return _userInfo;
            }
            set
            {
                _userInfo = value;
            }
        }

        public FeedbackControl()
        {
            InitializeComponent();
            // Starting the lookup at construction gives it time to finish before the user presses
            // Send.
            StartGetIpThread();
        }

        private void StartGetIpThread()
        {
            threadForGettingUserIp = new Thread(GetUserIpAndCountry);
            threadForGettingUserIp.Start();
        }

        string SkipButtonName
        {
            get
            {
                return Localizator.Instance.GetPhrase(FeedbackPageExpr.Skip, "Skip");
            }
        }

        /// <summary>
        /// Runs on the background thread; if the page has no match, Match returns an empty Value,
        /// so a field becomes empty rather than keeping the placeholder.
        /// </summary>
        void GetUserIpAndCountry()
        {
            try
            {
                WebRequest request = WebRequest.Create("http://whatismycountry.com/");
                request.ContentType = "text/html";
                string html = "";
                using (Stream stream = request.GetResponse().GetResponseStream())
                {
                    html = new StreamReader(stream).ReadToEnd();
                }

                lock (ip)
                {
                    // Takes the first dotted group of four 1-to-3 digit numbers in the page, such
                    // as 203.0.113.7.
                    ip = Regex.Match(html, @"\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}").Value;
                }

                lock (country)
                {
                    // Takes the text after a self-closing tag inside an h3 and before the closing
                    // h3, then strips spaces and commas, so " Canada, " becomes "Canada".
                    country = Regex.Match(html, @"(?<=(<h3(.*)/>))(.*)(?=(</h3>))")
                    .Value.Trim().Trim(new char[] { ',' }).Trim();
                }
            }
            catch (Exception) { }
        }

        private void SendMessage(string message, string name = "", string email = "", bool isSkipped = false)
        {
            // One message per control: after InvokeMessageSent sets the flag, further calls return
            // at once.
            if (_wasMailSent)
                return;

            SetWaitMode();

            try
            {
                int timeout = 1500;
                // Waits at most 1500 ms in 100 ms steps, 15 passes, pumping messages so the window
                // keeps responding; it stops as soon as either value leaves the placeholder.
                while (ip == "Uknown" && country == "Uknown" && timeout > 0)
                {
                    timeout -= 100;
                    Thread.Sleep(100);
                    Application.DoEvents();
                }

                EmailSender emailSender = new EmailSender();

                string newLine = Environment.NewLine;
                string osInfo = Utils.GetOSName();
                string hardwareId = Utils.GetHardwareId();

                string messageBody = "";

                // A known user replaces the typed name and email; the other fields follow in both
                // layouts.
                if (UserInfo != null)
                {
                    messageBody = string.Format(
                   @"{1}{0}Message: {2}{0}ip: {3}{0}Country: {4}{0}OS: {5}{0}HardwareId: {6}{0}Additional Info: {7}",
                   newLine, _userInfo, message, ip, country, osInfo, hardwareId, _additionalInfo);
                }
                else
                {
                    messageBody = string.Format(
                   @"Name: {1}{0}Email: {2}{0}Message: {3}{0}ip: {4}{0}Country: {5}{0}OS: {6}{0}HardwareId: {7}{0}Additional Info: {8}",
                   newLine, name, email, message, ip, country, osInfo, hardwareId, _additionalInfo);
                }

                string subject = "";

                // Skipped sends get an extra tag in the subject so they can be told apart from
                // real feedback.
                if (isSkipped)
                    subject = string.Format(@"[[Skiped] {0} Feedback] Info source", _headerProductName);
                else
                    subject = string.Format(@"[{0} Feedback] Info source", _headerProductName);

                string email_from = _fromEmail;
                // A typed email that passes the check becomes the sender; otherwise FromEmail is
                // used.
                if (ValidEmail(email))
                    email_from = email;

                // An exception on one address jumps to the catch and skips the rest, yet the
                // method still goes on to raise MessageSent.
                foreach (var ourEmail in _ourEmails)
                {
                    emailSender.SendEmail(email_from, ourEmail, subject, messageBody, null, -1, false);
                }
            }
            catch { }

            // Reached whether or not mailing succeeded, since every error in the try is swallowed.
            DisableWaitMode();
            InvokeMessageSent();
        }

        private void DisableWaitMode()
        {
            btnSend.Enabled = true;
            btnSkip.Enabled = true;
            btnSend.ResetText();
        }

        private void SetWaitMode()
        {
            btnSend.Enabled = false;
            btnSkip.Enabled = false;
            btnSend.Text = "Please wait...";
        }

        private static bool ValidEmail(string email)
        {
            if(!string.IsNullOrEmpty(email))
                return Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");

            return false;
        }

        private void BtnSendClick(object sender, EventArgs e)
        {
            timer.Stop();
            SendMessage(tbMessage.Text, tbName.Text, tbEmail.Text);
        }

        private void btnSkip_Click(object sender, EventArgs e)
        {
            // Typed text is not lost: if any field is filled, Skip acts as Send.
            if(IsFilledData())
            {
                btnSend.PerformClick();
            }
            else
            {
                // Empty name and email make the sender fall back to FromEmail.
                SendMessage("Feedback is skiped", "", "", true); 
            }
        }

        public bool IsFilledData()
        {
            if (!string.IsNullOrEmpty(tbEmail.Text))
                return true;
            if (!string.IsNullOrEmpty(tbMessage.Text))
                return true;
            if (!string.IsNullOrEmpty(tbName.Text))
                return true;

            return false;
        }

        public void InvokeSkipEnabled()
        {
            var temp = SkipEnabled;
            if (temp != null)
                temp();
        }

        protected void InvokeMessageSent()
        {
            // Set before the event so handlers, and any later SendMessage call, already see the
            // mail as sent.
            WasMailSent = true;
            var temp = MessageSent;
            if (temp != null)
                temp();
        }

        private void Feedback_Load(object sender, EventArgs e)
        {
            // Shows the starting count, for example Skip[25] with the default.
            btnSkip.BaseText = SkipButtonName + "["+skipInSec.ToString()+"]";
            StartSkipTimer();
        }

        private void StartSkipTimer()
        {
            timer.Tick += TimerTick;
            timer.Start();
        }

        void TimerTick(object sender, EventArgs e)
        {
            // With skipInSec 25 the label goes from [25] down to [1] over 25 ticks; on the 26th
            // tick the count is 0, so Skip is enabled about 26 seconds after Load.
            if(skipInSec < 1)
            {
                btnSkip.Enabled = true;
                btnSkip.BaseText = SkipButtonName;
                timer.Stop();
                InvokeSkipEnabled();
            }
            else
            {
                btnSkip.Enabled = false;
                btnSkip.BaseText = SkipButtonName + "[" + skipInSec.ToString() + "]";
                skipInSec--;
            }
        }

        private void FeedbackControl_Disposed(object sender, EventArgs e)
        {
            // Disposing the timer stops further ticks once the control is gone.
            timer.Dispose();
            StopThread();
        }

        private void StopThread()
        {
            if (threadForGettingUserIp != null && threadForGettingUserIp.IsAlive)
                threadForGettingUserIp.Abort();
        }

        private bool _wasMailSent = false;
        /// <summary>
        /// Setting this back to false lets SendMessage mail again.
        /// </summary>
        public bool WasMailSent
        {
            get
            {
                return _wasMailSent;
            }
            set
            {
                _wasMailSent = value;
            }
        }
    }
}
