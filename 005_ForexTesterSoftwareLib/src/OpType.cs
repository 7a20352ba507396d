namespace ForexTesterSoftware.Lib
{
    /// <summary>
    /// Operation of an order. Codes 0-5 are the terminal's own, as the orders report gives them.
    /// Each family of forms spells the operations its own way; every spelling of one operation is
    /// a name of the same value.
    /// </summary>
    public enum OpType
    {
        Unknown = -1,
        UNKN = Unknown,

        OpBuy = 0,
        Buy = OpBuy,
        BUY = OpBuy,

        OpSell = 1,
        Sell = OpSell,
        SELL = OpSell,

        OpBuylimit = 2,
        BuyLimit = OpBuylimit,
        Buy_Limit = OpBuylimit,
        Buylimit = OpBuylimit,
        BUY_LIMIT = OpBuylimit,

        OpSelllimit = 3,
        SellLimit = OpSelllimit,
        Sell_Limit = OpSelllimit,
        Selllimit = OpSelllimit,
        SELL_LIMIT = OpSelllimit,

        OpBuystop = 4,
        BuyStop = OpBuystop,
        Buy_Stop = OpBuystop,
        Buystop = OpBuystop,
        BUY_STOP = OpBuystop,

        OpSellstop = 5,
        SellStop = OpSellstop,
        Sell_Stop = OpSellstop,
        Sellstop = OpSellstop,
        SELL_STOP = OpSellstop,

        OpBuyExecuted = 6,
        Executed_Buy = OpBuyExecuted,
        Executedbuy = OpBuyExecuted,

        OpSellExecuted = 7,
        Executed_Sell = OpSellExecuted,
        Executedsell = OpSellExecuted,

        OpBuyPending = 8,
        Buy_Pending = OpBuyPending,
        Buypending = OpBuyPending,

        OpSellPending = 9,
        Sell_Pending = OpSellPending,
        Sellpending = OpSellPending,

        OpDelete = 10,
        Delete = OpDelete,

        OpModify = 11,
        Modify = OpModify
    }
}
