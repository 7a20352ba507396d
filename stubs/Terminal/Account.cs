// Stand-in for the MetaTrader 4 terminal and the program's expert, for runs and tries on Linux.
// The account kept in memory: quotes, balance, orders, and what the task lines do to them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace TerminalStandIn
{
    public class Quote
    {
        public string Symbol;
        public double Bid;
        public double Ask;
        public double Point;
        public double TickValue;

        public int Digits
        {
            get
            {
                return Math.Max(0, (int)Math.Round(-Math.Log10(Point)));
            }
        }

        public double Round(double price)
        {
            return Math.Round(price, Digits);
        }

        public string Format(double price)
        {
            return price.ToString("F" + Digits, CultureInfo.InvariantCulture);
        }
    }

    public class TradeOrder
    {
        public int Ticket;
        public int Type;
        public string Symbol;
        public double OpenPrice;
        public double StopLoss;
        public double TakeProfit;
        public double Lots;
        public long OpenTime;
        public string Comment;
        public long Magic;
        public int ParentTicket;
    }

    public class Account
    {
        // Operation codes of the orders report.
        private const int OpBuy = 0;
        private const int OpSell = 1;
        private const int OpBuyLimit = 2;
        private const int OpSellLimit = 3;
        private const int OpBuyStop = 4;
        private const int OpSellStop = 5;

        private static readonly string[] OpNames = { "BUY", "SELL", "BUY_LIMIT", "SELL_LIMIT", "BUY_STOP", "SELL_STOP" };
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);

        private readonly Dictionary<string, Quote> _quotes = new Dictionary<string, Quote>(StringComparer.OrdinalIgnoreCase);
        private readonly List<Quote> _quoteList = new List<Quote>();
        private readonly List<TradeOrder> _orders = new List<TradeOrder>();
        private double _deposit;
        private double _closedProfit;
        private int _nextTicket = 100001;

        /// <summary>
        /// The balance is the BALANCE line of quotes.txt plus the profit of every order closed
        /// since the start, so changing that line works as a deposit or a withdrawal.
        /// </summary>
        public double Balance
        {
            get
            {
                return _deposit + _closedProfit;
            }
        }

        public double Equity
        {
            get
            {
                double equity = Balance;
                foreach (var order in _orders)
                {
                    equity += Profit(order);
                }
                return equity;
            }
        }

        /// <summary>
        /// Takes one line of quotes.txt: SYMBOL;BID;ASK;POINT;TICKVALUE or BALANCE;AMOUNT. Any
        /// other line is skipped.
        /// </summary>
        public void ReadQuoteLine(string line)
        {
            string[] fields = line.Split(';');
            double amount;
            if (fields.Length == 2 && fields[0].Trim().Equals("BALANCE", StringComparison.OrdinalIgnoreCase))
            {
                if (double.TryParse(fields[1].Trim(), NumberStyles.Float, Invariant, out amount))
                {
                    _deposit = amount;
                }
                return;
            }
            double bid, ask, point, tickValue;
            if (fields.Length != 5 || fields[0].Trim().Length == 0
                || !double.TryParse(fields[1].Trim(), NumberStyles.Float, Invariant, out bid)
                || !double.TryParse(fields[2].Trim(), NumberStyles.Float, Invariant, out ask)
                || !double.TryParse(fields[3].Trim(), NumberStyles.Float, Invariant, out point)
                || !double.TryParse(fields[4].Trim(), NumberStyles.Float, Invariant, out tickValue)
                || bid <= 0 || ask < bid || point <= 0 || tickValue <= 0)
            {
                return;
            }
            string symbol = fields[0].Trim();
            Quote quote;
            if (!_quotes.TryGetValue(symbol, out quote))
            {
                quote = new Quote { Symbol = symbol };
                _quotes.Add(symbol, quote);
                _quoteList.Add(quote);
            }
            quote.Bid = bid;
            quote.Ask = ask;
            quote.Point = point;
            quote.TickValue = tickValue;
        }

        /// <summary>
        /// Executes one task line in the fields of OrdersExecuter.GetOrderTask and says what it
        /// did.
        /// </summary>
        public string Execute(string[] fields)
        {
            string operation = fields[1].Trim().ToUpperInvariant();
            switch (operation)
            {
                case "BUY":
                    return Open(OpBuy, fields);
                case "SELL":
                    return Open(OpSell, fields);
                case "BUY_LIMIT":
                    return Open(OpBuyLimit, fields);
                case "SELL_LIMIT":
                    return Open(OpSellLimit, fields);
                case "BUY_STOP":
                    return Open(OpBuyStop, fields);
                case "SELL_STOP":
                    return Open(OpSellStop, fields);
                case "DELETE":
                    return Delete(fields);
                case "MODIFY":
                    return Modify(fields);
                default:
                    return "refused: operation not supported";
            }
        }

        /// <summary>
        /// The count, then one order a line in the 15 fields that Order(string) parses.
        /// </summary>
        public string OrdersReport()
        {
            var text = new StringBuilder();
            text.Append(_orders.Count).Append("\r\n");
            foreach (var order in _orders)
            {
                Quote quote = _quotes[order.Symbol];
                text.Append(string.Join(";", new[]
                {
                    order.Ticket.ToString(Invariant),
                    order.Type.ToString(Invariant),
                    order.Symbol,
                    quote.Format(order.OpenPrice),
                    quote.Format(order.StopLoss),
                    quote.Format(order.TakeProfit),
                    order.Lots.ToString("0.00", Invariant),
                    order.OpenTime.ToString(Invariant),
                    order.Comment,
                    order.Magic.ToString(Invariant),
                    Profit(order).ToString("0.00", Invariant),
                    quote.Format(CurrentPrice(order, quote)),
                    order.ParentTicket.ToString(Invariant),
                    "0.00",
                    "0.00"
                })).Append("\r\n");
            }
            return text.ToString();
        }

        /// <summary>
        /// The equity, then Symbol;Bid;Ask;Point;TickValue for every quoted symbol.
        /// </summary>
        public string MarketInfo()
        {
            var text = new StringBuilder();
            text.Append(Equity.ToString("0.00", Invariant)).Append("\r\n");
            foreach (var quote in _quoteList)
            {
                text.Append(quote.Symbol).Append(';')
                    .Append(quote.Format(quote.Bid)).Append(';')
                    .Append(quote.Format(quote.Ask)).Append(';')
                    .Append(quote.Point.ToString("0.##########", Invariant)).Append(';')
                    .Append(quote.TickValue.ToString("0.##########", Invariant)).Append("\r\n");
            }
            return text.ToString();
        }

        private string Open(int type, string[] fields)
        {
            Quote quote;
            if (!_quotes.TryGetValue(fields[2].Trim(), out quote))
            {
                return "refused: no quote for " + fields[2].Trim();
            }
            double lots = Math.Round(Number(fields[6]), 2);
            if (lots <= 0)
            {
                return "refused: no lots";
            }
            double price;
            if (type == OpBuy)
            {
                price = quote.Ask;
            }
            else if (type == OpSell)
            {
                price = quote.Bid;
            }
            else
            {
                price = quote.Round(Number(fields[3]));
                // As a real terminal, a pending order on the wrong side of the market is refused.
                bool valid = type == OpBuyLimit ? price <= quote.Ask
                    : type == OpBuyStop ? price >= quote.Ask
                    : type == OpSellLimit ? price >= quote.Bid
                    : price <= quote.Bid;
                if (price <= 0 || !valid)
                {
                    return "refused: invalid price " + quote.Format(price) + " for " + OpNames[type]
                        + " at Bid " + quote.Format(quote.Bid) + " / Ask " + quote.Format(quote.Ask);
                }
            }
            long parent = long.Parse(fields[0].Trim(), Invariant);
            var order = new TradeOrder
            {
                Ticket = _nextTicket++,
                Type = type,
                Symbol = quote.Symbol,
                OpenPrice = price,
                Lots = lots,
                OpenTime = Now(),
                Comment = fields[8].Replace(';', ' ').Trim(),
                Magic = long.Parse(fields[11].Trim(), Invariant),
                ParentTicket = parent > 0 && parent <= int.MaxValue ? (int)parent : 0
            };
            order.StopLoss = Level(order, quote, Number(fields[4]), true);
            order.TakeProfit = Level(order, quote, Number(fields[5]), false);
            _orders.Add(order);
            return "opened " + Describe(order);
        }

        private string Delete(string[] fields)
        {
            TradeOrder order = Find(fields[0]);
            if (order == null)
            {
                return "refused: no order #" + fields[0].Trim();
            }
            if (IsPending(order.Type))
            {
                _orders.Remove(order);
                return "deleted pending #" + order.Ticket;
            }
            return Close(order, _quotes[order.Symbol]);
        }

        /// <summary>
        /// Sets stop loss and take profit (the same rules as when opening, from the opening
        /// price) and, for a pending order, a new entry when the field is above 0.
        /// </summary>
        private string Modify(string[] fields)
        {
            TradeOrder order = Find(fields[0]);
            if (order == null)
            {
                return "refused: no order #" + fields[0].Trim();
            }
            Quote quote = _quotes[order.Symbol];
            double entry = quote.Round(Number(fields[3]));
            if (IsPending(order.Type) && entry > 0)
            {
                order.OpenPrice = entry;
            }
            order.StopLoss = Level(order, quote, Number(fields[4]), true);
            order.TakeProfit = Level(order, quote, Number(fields[5]), false);
            return "modified " + Describe(order);
        }

        private string Close(TradeOrder order, Quote quote)
        {
            double profit = Profit(order);
            _closedProfit += profit;
            _orders.Remove(order);
            return "closed #" + order.Ticket + " at " + quote.Format(ClosePrice(order, quote))
                + ", profit " + profit.ToString("0.00", Invariant) + ", balance " + Balance.ToString("0.00", Invariant);
        }

        private TradeOrder Find(string ticketField)
        {
            long ticket = long.Parse(ticketField.Trim(), Invariant);
            return _orders.Find(o => o.Ticket == ticket);
        }

        /// <summary>
        /// A stop loss or take profit from a task field: above 0 a price, 0 none, below 0 a
        /// distance in points from the opening price (a buy's stop below, its target above; a
        /// sell's mirrored).
        /// </summary>
        private static double Level(TradeOrder order, Quote quote, double value, bool isStop)
        {
            if (value >= 0)
            {
                return quote.Round(value);
            }
            double distance = -value * quote.Point;
            bool below = IsBuy(order.Type) == isStop;
            return Math.Max(0, quote.Round(below ? order.OpenPrice - distance : order.OpenPrice + distance));
        }

        private double Profit(TradeOrder order)
        {
            if (IsPending(order.Type))
            {
                return 0;
            }
            Quote quote = _quotes[order.Symbol];
            double points = order.Type == OpBuy ? quote.Bid - order.OpenPrice : order.OpenPrice - quote.Ask;
            return Math.Round(points / quote.Point * quote.TickValue * order.Lots, 2);
        }

        /// <summary>
        /// The price a market order closes at: Bid for a buy, Ask for a sell.
        /// </summary>
        private static double ClosePrice(TradeOrder order, Quote quote)
        {
            return order.Type == OpBuy ? quote.Bid : quote.Ask;
        }

        /// <summary>
        /// The report's current price: the closing price of a market order, and the price that
        /// triggers a pending one (Ask for a buy, Bid for a sell).
        /// </summary>
        private static double CurrentPrice(TradeOrder order, Quote quote)
        {
            if (IsPending(order.Type))
            {
                return IsBuy(order.Type) ? quote.Ask : quote.Bid;
            }
            return ClosePrice(order, quote);
        }

        private static string Describe(TradeOrder order)
        {
            return "#" + order.Ticket + " " + OpNames[order.Type] + " " + order.Lots.ToString("0.00", Invariant)
                + " " + order.Symbol + " at " + order.OpenPrice.ToString(Invariant)
                + " sl " + order.StopLoss.ToString(Invariant) + " tp " + order.TakeProfit.ToString(Invariant);
        }

        private static bool IsBuy(int type)
        {
            return type == OpBuy || type == OpBuyLimit || type == OpBuyStop;
        }

        private static bool IsPending(int type)
        {
            return type >= OpBuyLimit;
        }

        private static double Number(string field)
        {
            return double.Parse(field.Trim(), NumberStyles.Float, Invariant);
        }

        /// <summary>
        /// The terminal's time as the program counts it (Utils.GetMtDateTime): seconds of the
        /// local clock since 1970.
        /// </summary>
        private static long Now()
        {
            return (long)(DateTime.Now - Epoch).TotalSeconds;
        }
    }
}
