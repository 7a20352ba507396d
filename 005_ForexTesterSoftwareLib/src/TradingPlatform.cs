namespace ForexTesterSoftware.Lib
{
    /// <summary>
    /// The platform a folder belongs to. MetaTrader 4 goes by several names in the forms; they
    /// are one value.
    /// </summary>
    public enum TradingPlatform
    {
        ForexTester = 0,

        MetaTrader4 = 1,
        Mt4 = MetaTrader4,
        MT4 = MetaTrader4,
        Mt = MetaTrader4,
        Metatrader = MetaTrader4,

        Mt5 = 2,

        MetaTrader3 = 3
    }
}
