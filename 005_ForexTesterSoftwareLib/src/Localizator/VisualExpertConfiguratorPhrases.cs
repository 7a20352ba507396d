namespace ForexTesterSoftware.Lib.Localizator
{
    /// <summary>
    /// Phrases of the expert installer, in the program's phrase id space (the program's own enums
    /// stay below 400).
    /// </summary>
    public enum VisualExpertConfiguratorPhrases
    {
        ProcessIsCancelledByUserBecauseOfTerminalIsRunning = 400
    }
}
