namespace ForexTesterSoftware.Lib
{
    /// <summary>
    /// Sides and kinds of order operations.
    /// </summary>
    public static class OpTypeHelper
    {
        /// <summary>
        /// True for every buy operation: market, limit, stop, executed and pending buys.
        /// </summary>
        public static bool IsLong(this OpType op)
        {
            switch (op)
            {
                case OpType.OpBuy:
                case OpType.OpBuylimit:
                case OpType.OpBuystop:
                case OpType.OpBuyExecuted:
                case OpType.OpBuyPending:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// True for orders executed at the market price: buy and sell, and their executed forms.
        /// </summary>
        public static bool IsMarketOrderType(this OpType op)
        {
            switch (op)
            {
                case OpType.OpBuy:
                case OpType.OpSell:
                case OpType.OpBuyExecuted:
                case OpType.OpSellExecuted:
                    return true;
                default:
                    return false;
            }
        }
    }
}
