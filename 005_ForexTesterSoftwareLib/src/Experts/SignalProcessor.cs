namespace ForexTesterSoftware.Lib.Experts
{
    /// <summary>
    /// An expert to run on a terminal's chart, with the settings it is started with.
    /// </summary>
    public class SignalProcessor
    {
        public SignalProcessor(string expertName)
        {
            ExpertName = expertName;
        }

        public string ExpertName { get; private set; }

        /// <summary>
        /// Minutes after which the expert's orders expire.
        /// </summary>
        public int ExpirationMinutes { get; set; }

        /// <summary>
        /// The expert's flags as the chart file writes them (e.g. "343").
        /// </summary>
        public string Flags { get; set; }
    }
}
