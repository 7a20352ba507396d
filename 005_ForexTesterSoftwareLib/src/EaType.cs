namespace ForexTesterSoftware.Lib
{
    /// <summary>
    /// The role of an expert: it receives orders, provides them, or is not known yet.
    /// </summary>
    public enum EaType
    {
        Undefined,
        Receiver,
        Provider
    }
}
