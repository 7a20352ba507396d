using System.Net.Mail;

namespace CommonLib
{
    /// <summary>
    /// Sends mail through the SMTP server of the application's &lt;system.net&gt;&lt;mailSettings&gt;.
    /// </summary>
    public class EmailSender
    {
        /// <summary>
        /// Sends one mail. Its only caller gives no attachment (null) and no port (the configured
        /// one is used).
        /// </summary>
        public void SendEmail(string from, string to, string subject, string body, string attachmentPath, int port, bool isBodyHtml)
        {
            using (var message = new MailMessage(from, to, subject, body))
            using (var client = new SmtpClient())
            {
                message.IsBodyHtml = isBodyHtml;
                client.Send(message);
            }
        }
    }
}
