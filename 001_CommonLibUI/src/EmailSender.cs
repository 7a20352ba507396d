using System.Net.Mail;

namespace CommonLib
{
    /// <summary>
    /// Sends mail through the SMTP server of the application's &lt;system.net&gt;&lt;mailSettings&gt;.
    /// </summary>
    public class EmailSender
    {
        /// <summary>
        /// Sends one mail. An attachment path of null sends none; a port below 1 keeps the
        /// configured port.
        /// </summary>
        public void SendEmail(string from, string to, string subject, string body, string attachmentPath, int port, bool isBodyHtml)
        {
            using (var message = new MailMessage(from, to, subject, body))
            using (var client = new SmtpClient())
            {
                message.IsBodyHtml = isBodyHtml;
                if (attachmentPath != null)
                    message.Attachments.Add(new Attachment(attachmentPath));
                if (port > 0)
                    client.Port = port;
                client.Send(message);
            }
        }
    }
}
