using ForexSpeedUp.Interfaces;

namespace ForexSpeedUp
{
    /// <summary>
    /// Holds the connection over which the price lines of orders being edited (pipetkas) go to
    /// the terminal.
    /// </summary>
    public class PipetManager
    {
        private static readonly PipetManager instance = new PipetManager();

        public static PipetManager Instance
        {
            get { return instance; }
        }

        public IMtConnect MtConnect { get; set; }
    }
}
