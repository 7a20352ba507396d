namespace ForexSpeedUp {
    /// <summary>
    /// Lazily created singleton. ShowMessage blocks the calling thread until the user closes the
    /// box.
    /// </summary>
    public class UserMessages {
        private static UserMessages instance;
        private UserMessages() {
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static UserMessages Instance {
            get {
                if (instance == null)
                    instance = new UserMessages();

                return instance;
            }
        }

        /// <summary>
        /// Shows the message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void ShowMessage(string message) {
            System.Windows.Forms.MessageBox.Show(message);
        }
    }
}
