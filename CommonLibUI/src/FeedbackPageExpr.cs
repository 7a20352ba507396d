namespace CommonLib.UI
{
    /// <summary>
    /// Phrase ids of the feedback page.
    /// </summary>
    public enum FeedbackPageExpr
    {
        Skip = 401
    }
}
