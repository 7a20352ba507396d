/*
 * Tests how Order parses a semicolon-separated report line, including the mapping of operation
 * codes and the exceptions raised for a short or malformed line.
 */
using System;
using ForexTesterSoftware.Lib;
using OrdersEngine;
using Xunit;

namespace Tests.OrdersEngine
{
    public class OrderTests
    {
        /// <summary>
        /// Fields in order: ticket, operation code, symbol, entry, SL, TP, lot, open time in Unix
        /// seconds, comment, magic number, profit, market price, first parent ticket, swap and
        /// commission.
        /// </summary>
        private const string ReportLine = "1001;4;GBPUSD;1.25500;1.25000;1.26500;0.20;86400;my,comment;77;-12.5;1.25030;1000;0.5;-1.4";

        [Fact]
        public void A_report_line_becomes_an_order()
        {
            var order = new Order(ReportLine);

            Assert.Equal(1001, order.Ticket);
            Assert.Equal(OpType.OpBuystop, order.Operation);
            Assert.True(order.IsPending);
            Assert.Equal("GBPUSD", order.Symbol);
            Assert.Equal(1.255, order.Entry);
            Assert.Equal(1.25, order.StopLoss);
            Assert.Equal(1.265, order.TakeProfit);
            Assert.Equal(0.2, order.Lot);
            // 86400 seconds is exactly one day after the Unix epoch.
            Assert.Equal(new DateTime(1970, 1, 2), order.OpenTime);
            // The comma in the comment field is expected to come back as a dot.
            Assert.Equal("my.comment", order.Comment);
            Assert.Equal(77, order.MagicNumber);
            Assert.Equal(-12.5, order.CurrentProfit);
            Assert.Equal(1.2503, order.CurrentMarketPrice);
            Assert.Equal(1000, order.FirstParentTicket);
            Assert.Equal(0.5, order.Swap);
            Assert.Equal(-1.4, order.Commission);
        }

        [Theory]
        [InlineData("0", OpType.OpBuy)]
        [InlineData("1", OpType.OpSell)]
        [InlineData("2", OpType.OpBuylimit)]
        [InlineData("3", OpType.OpSelllimit)]
        [InlineData("5", OpType.OpSellstop)]
        public void Report_codes_name_the_operations(string code, OpType expected)
        {
            // ';4;' occurs once in the line, so only the operation code is replaced.
            Assert.Equal(expected, new Order(ReportLine.Replace(";4;", ";" + code + ";")).Operation);
        }

        [Fact]
        public void A_short_or_bad_line_fails_as_the_parser_says()
        {
            // Four fields are too few, so reading a later one is expected to run past the array.
            Assert.Throws<IndexOutOfRangeException>(() => new Order("1001;0;EURUSD;1.1"));
            Assert.Throws<FormatException>(() => new Order(ReportLine.Replace("1.25500", "abc")));
            Assert.Throws<InvalidCastException>(() => new Order(ReportLine.Replace(";4;", ";6;")));
        }
    }
}
