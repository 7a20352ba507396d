using System;

namespace ForexSpeedUp
{
    /// <summary>
    /// The last prices of one symbol, updated in place as the terminal reports them.
    /// </summary>
    public class SymbolPrices
    {
        public SymbolPrices(string symbol)
        {
            Symbol = symbol;
        }

        public string Symbol { get; private set; }

        public double Bid { get; private set; }

        public double Ask { get; private set; }

        /// <summary>
        /// The price step of one point.
        /// </summary>
        public double Point { get; private set; }

        /// <summary>
        /// The account-currency value of one point for one lot.
        /// </summary>
        public double TickValue { get; private set; }

        public event Action<SymbolPrices> PriceWasChanged;

        internal void Update(double bid, double ask, double point, double tickValue)
        {
            bool changed = bid != Bid || ask != Ask || point != Point || tickValue != TickValue;
            Bid = bid;
            Ask = ask;
            Point = point;
            TickValue = tickValue;
            if (changed)
                PriceWasChanged?.Invoke(this);
        }
    }
}
