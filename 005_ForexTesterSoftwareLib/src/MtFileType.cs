namespace ForexTesterSoftware.Lib
{
    /// <summary>
    /// Kind of a file installed into a terminal; it decides the folder it goes to.
    /// </summary>
    public enum MtFileType
    {
        MqlExpert,
        MqlDll
    }
}
