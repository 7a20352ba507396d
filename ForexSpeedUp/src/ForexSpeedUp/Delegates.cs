/*
 * Delegate for status messages; it is the type of Global's NewStatus event.
 */
namespace ForexSpeedUp
{
    public static class Delegates
    {
        public delegate void ReportDelegate(string message, DisplayMessageType type);
    }
}
