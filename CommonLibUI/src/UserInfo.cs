/*
 * Holds a customer's name, order number, email, hardware id and key, all settable after
 * construction. FeedbackControl puts its ToString text at the top of the message body in place of
 * the typed name and email.
 */
using System;

namespace CommonLib.UI
{
    public class UserInfo
    {
        public UserInfo(string firstName,
            string lastName,
            string orderNumber,
            string email,
            string hardwareId,
            string key)
        {
            this.FirstName = firstName;
            this.LastName = lastName;
            this.OrderNumber = orderNumber;
            this.Email = email;
            this.HardwareId = hardwareId;
            this.Key = key;
        }

        public string FirstName
        {
            get;
            set;
        }

        public string LastName
        {
            get;
            set;
        }

        public string OrderNumber
        {
            get;
            set;
        }

        public string Email
        {
            get;
            set;
        }

        public string HardwareId
        {
            get;
            set;
        }

        public string Key
        {
            get;
            set;
        }

        /// <summary>
        /// Prints each field on its own line as label, tab, value, ending with a newline so the
        /// next body line starts cleanly; null fields print as empty.
        /// </summary>
        public override string ToString()
        {
            string newLine = Environment.NewLine;
            return string.Format(
                   @"FirstName:	{1}{0}LastName:	{2}{0}OrderNumber:	{3}{0}Email:	{4}{0}HardwareId:	{5}{0}Key:	{6}{0}",
                   newLine, FirstName, LastName, OrderNumber, Email, HardwareId, Key);
        }
    }
}
