/*
 * Checks that the feedback form mails each vendor address over SMTP, from the user's email when it
 * is an address and otherwise from FromEmail. A TcpListener on loopback, at the port in the test
 * configuration, acts as the mail server. Receive runs it in a background task started before the
 * form opens. The form's Shown handler fills the control and clicks Send, the dialog must close
 * with OK, and then the collected mails are checked for headers and body.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonLib.UI;
using Tests.Program;
using Xunit;

namespace Tests.CommonLibUI
{
    /// <summary>
    /// xUnit runs the tests of one collection one at a time, so this class never runs alongside
    /// other classes in "EngineConfig".
    /// </summary>
    [Collection("EngineConfig")]
    public class FeedbackTests
    {
        /// <summary>
        /// The port of the mail settings in the tests' App.config.
        /// </summary>
        private const int SmtpPort = 2526;

        /// <summary>
        /// The second email has no address form, so both mails are expected from FromEmail, while
        /// the body still shows the email as typed.
        /// </summary>
        [Theory]
        [InlineData("ann@example.org", "ann@example.org")]
        [InlineData("ann at example.org", "form@mail.example")]
        public void Send_mails_each_address_from_the_users_email_or_else_from_FromEmail(string email, string from)
        {
            // The listener must be listening before Send is clicked, or the connections are
            // refused; the finally block stops it so the next case can bind the same port.
            var listener = new TcpListener(IPAddress.Loopback, SmtpPort);
            listener.Start();
            try
            {
                // ShowDialog blocks this thread, so the server runs on a pool thread and expects
                // exactly two connections, one per entry in OurEmails.
                var receiving = Task.Run(() => Receive(listener, 2));
                using (var form = new FeedbackForm { OurEmails = new List<string> { "a@vendor.example", "b@vendor.example" }, FromEmail = "form@mail.example" })
                {
                    var control = ProgramStart.Find<FeedbackControl>(form, "feedbackControl");
                    // Filling the fields in Shown makes the click happen inside the dialog's
                    // message loop.
                    form.Shown += (s, e) =>
                    {
                        control.tbName.Text = "Ann";
                        control.tbEmail.Text = email;
                        control.tbMessage.Text = "Hello";
                        control.btnSend.PerformClick();
                    };
                    Assert.Equal(DialogResult.OK, form.ShowDialog());
                }

                // With fewer than two connections, Wait gives false after 5 seconds and the test
                // fails.
                Assert.True(receiving.Wait(5000));
                // Mails are matched in arrival order, with "\n" line ends because Receive joins
                // lines that way.
                Assert.Collection(receiving.Result,
                    mail => Assert.Contains("From: " + from + "\nTo: a@vendor.example\n", mail),
                    mail => Assert.Contains("From: " + from + "\nTo: b@vendor.example\n", mail));
                Assert.All(receiving.Result, mail => Assert.Contains("Name: Ann\nEmail: " + email + "\nMessage: Hello\n", mail));
            }
            finally
            {
                listener.Stop();
            }
        }

        /// <summary>
        /// Answers the SMTP commands of the given number of connections and returns the data of
        /// each mail, one "\n" per line.
        /// </summary>
        private static List<string> Receive(TcpListener listener, int connections)
        {
            var mails = new List<string>();
            for (int i = 0; i < connections; i++)
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var reader = new StreamReader(client.GetStream());
                    // SMTP lines end in CRLF, and ReadLine accepts that on the reading side.
                    var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                    writer.WriteLine("220 ready");
                    StringBuilder mail = null;
                    string line;
                    // For example, EHLO, MAIL and RCPT each get "250 ok", DATA gets "354 go on",
                    // header and body lines are collected, a lone "." stores the mail and gets
                    // "250 ok", and QUIT ends the loop with "221 bye".
                    while ((line = reader.ReadLine()) != null && !line.StartsWith("QUIT"))
                    {
                        if (mail != null && line != ".")
                        {
                            mail.Append(line).Append('\n');
                            continue;
                        }
                        if (mail != null)
                            mails.Add(mail.ToString());
                        // The closing "." also reaches this line, so it both ends the mail and is
                        // answered "250 ok".
                        mail = line.StartsWith("DATA") ? new StringBuilder() : null;
                        writer.WriteLine(mail != null ? "354 go on" : "250 ok");
                    }
                    writer.WriteLine("221 bye");
                }
            }
            return mails;
        }
    }
}
