/*
 * Represents one trade order and the account figures that go with it. An order is built either
 * from a line of 15 semicolon-separated fields or from explicit values, with the ticket and magic
 * number taken from the clock. IsMarket and IsPending sort it by Operation.
 * OrdersExecuter.GetOrderTask writes a different, 17-field layout in which the operation is a
 * name, not a digit.
 */
using System;
using System.Globalization;
using ForexTesterSoftware.Lib;

namespace OrdersEngine
{
    public class Order
    {
        public Order() { }

        public Order(string orderText)
        {
            // Commas become dots before splitting, so "1,2345" parses under en-US, but a comma
            // inside Symbol or Comment also turns into a dot. Fields are then read by fixed
            // position 0 to 14. A line with fewer than 15 fields throws IndexOutOfRangeException,
            // and a non-numeric field throws FormatException.
            orderText = orderText.Replace(",",".");
            var orderElements = orderText.Split(';');
            CultureInfo ci = new CultureInfo("en-US"); // Needed to correctly parse doubles
            Ticket = int.Parse(orderElements[0]);
            Operation = GetOperation(orderElements[1]);
            Symbol = orderElements[2];
            Entry = double.Parse(orderElements[3],ci);
            StopLoss =double.Parse(orderElements[4],ci);
            TakeProfit =double.Parse(orderElements[5], ci);
            Lot = double.Parse(orderElements[6], ci);
            // Field 7 holds seconds since 1970-01-01; for example "86400" gives 1970-01-02 00:00,
            // with DateTimeKind.Unspecified.
            OpenTime = (new DateTime(1970, 1, 1, 0, 0, 0, 0)).AddSeconds(double.Parse(orderElements[7], ci));
            Comment = orderElements[8];
            MagicNumber = long.Parse(orderElements[9]);
            
            CurrentProfit = double.Parse(orderElements[10], ci);
            GmtVsLocalTimeDifferenceInHours = 0;

            CurrentMarketPrice = double.Parse(orderElements[11], ci);
            FirstParentTicket = int.Parse(orderElements[12]);
            
            Swap = double.Parse(orderElements[13], ci);
            Commission = double.Parse(orderElements[14], ci);
        }

        /// <summary>
        /// Maps the digit in field 1: "0" to "5" give buy, sell, buy limit, sell limit, buy stop
        /// and sell stop. Any other text, even " 0", throws InvalidCastException, so executed,
        /// pending, delete and modify types never come from text.
        /// </summary>
        private OpType GetOperation(string operationId)
        {
            switch (operationId)
            {
                case "0":
                    return OpType.OpBuy;
                case "1":
                    return OpType.OpSell;
                case "2":
                    return OpType.OpBuylimit;
                case "3":
                    return OpType.OpSelllimit;
                case "4":
                    return OpType.OpBuystop;
                case "5":
                    return OpType.OpSellstop;
            }

            throw new InvalidCastException("This operationId (" + operationId + ") is not supported");
        }

        public Order(OpType oper, string valute, double price, double lot, double sl, double tp)
        {
            // Ticket and magic number are the tick count modulo 10^9, so both fall in 0 to
            // 999,999,999. DateTime.Now is read separately for each, so the two can differ, and
            // orders made within the same tick share a ticket.
            Ticket = DateTime.Now.Ticks % 1000000000;
            Operation = oper;
            Symbol = valute;
            Entry = price;
            StopLoss = sl;
            TakeProfit = tp;
            Lot = lot;
            OpenTime = DateTime.Now;
            Comment = "";
            MagicNumber = DateTime.Now.Ticks % 1000000000;

            CurrentProfit = 0;
            GmtVsLocalTimeDifferenceInHours = 0;
        }

        public long Ticket { get; set; }

        public OpType Operation { get; set; }

        public string Symbol { get; set; }

        public double Entry { get; set; }

        public double StopLoss { get; set; }

        public double TakeProfit { get; set; }

        public double Lot { get; set; }

        /// <summary>
        /// Neither constructor sets PreviousLot. GetOrderTask sends it only when it is above zero
        /// and sends Lot otherwise.
        /// </summary>
        public double PreviousLot { get; set; }

        public DateTime OpenTime { get; set; }
        
        public DateTime? ExpirationDate { get; set; }

        public string Comment { get; set; }

        public long GmtVsLocalTimeDifferenceInHours { get; set; }

        public long MagicNumber { get; set; }

        public double CurrentProfit { get; set; }

        public int AccountNumber { get; set; }

        public double AccountEquity { get; set; }

        public double AccountBalance { get; set; }
        public double CurrentMarketPrice { get; set; }
        public long FirstParentTicket { get; set; }
        public double Swap { get; set; }
        public double Commission { get; set; }

        /// <summary>
        /// Delete and modify operations are neither market nor pending.
        /// </summary>
        public bool IsMarket
        {
            get
            {
                return Operation == OpType.OpBuyExecuted || Operation == OpType.OpBuy 
                       || Operation == OpType.OpSellExecuted || Operation == OpType.OpSell;
            }
        }

        public bool IsPending
        {
            get
            {
                return Operation == OpType.OpBuystop || Operation == OpType.OpSellstop || Operation == OpType.OpBuylimit || Operation == OpType.OpSelllimit 
                    || Operation == OpType.OpBuyPending || Operation == OpType.OpSellPending;
            }
        }

        public override string ToString()
        {
            return string.Format(
                "Ticket={0}, Operation={1}, Symbol={2}, Entry={3}, StopLoss={4}, TakeProfit={5}, Lot={6}, PreviousLot={7} OpenTime={8}, Comment={9}, MagicNumber={10}, CurrentProfit={11}, AccountNumber={12}, AccountEquity={13}, AccountBalance={14}",
                Ticket, Operation, Symbol, Entry, StopLoss, TakeProfit, Lot, PreviousLot, OpenTime, Comment, MagicNumber, CurrentProfit, AccountNumber, AccountEquity, AccountBalance
                );
        }
    }
}
