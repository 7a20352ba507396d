namespace ForexSpeedUp
{
    /// <summary>
    /// How a status message is shown.
    /// </summary>
    public enum DisplayMessageType
    {
        Info,
        Warning,
        Error
    }
}
