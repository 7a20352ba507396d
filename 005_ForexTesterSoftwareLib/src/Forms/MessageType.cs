namespace ForexTesterSoftware.Lib.Forms
{
    /// <summary>
    /// The icon of a MagicMB; hasntGotOptions shows none.
    /// </summary>
    public enum MessageType
    {
        hasntGotOptions,
        Warning,
        Error,
        Hand,
        Question
    }
}
