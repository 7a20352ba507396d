namespace ForexTesterSoftware.Lib
{
    /// <summary>
    /// Kind of a log record; written in front of the message.
    /// </summary>
    public enum LogMessageType
    {
        Info,
        Warning,
        Error
    }
}
