using System.Collections.Generic;
using System.Globalization;

namespace ForexSpeedUp.Interfaces
{
    /// <summary>
    /// The terminal's MarketInfo.dat: the account equity on the first line, then
    /// `Symbol;Bid;Ask;Point;TickValue` a line.
    /// </summary>
    public class MarketInfoData
    {
        public class SymbolInfo
        {
            public string Symbol { get; set; }
            public double Bid { get; set; }
            public double Ask { get; set; }
            public double Point { get; set; }
            public double TickValue { get; set; }
        }

        public double AccountEquity { get; set; }

        public List<SymbolInfo> Symbols { get; } = new List<SymbolInfo>();

        /// <summary>
        /// Throws on a file that is not whole: a missing equity line or a short or bad symbol line.
        /// </summary>
        public static MarketInfoData Parse(string text)
        {
            var lines = text.Replace("\r", "").Split(new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
            var data = new MarketInfoData { AccountEquity = ParseDouble(lines[0]) };
            for (int i = 1; i < lines.Length; i++)
            {
                var fields = lines[i].Split(';');
                data.Symbols.Add(new SymbolInfo
                {
                    Symbol = fields[0],
                    Bid = ParseDouble(fields[1]),
                    Ask = ParseDouble(fields[2]),
                    Point = ParseDouble(fields[3]),
                    TickValue = ParseDouble(fields[4])
                });
            }
            return data;
        }

        private static double ParseDouble(string text)
        {
            return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
