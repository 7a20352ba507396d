using ForexTesterSoftware.Lib;
using Xunit;

namespace Tests.Lib
{
    public class OpTypeTests
    {
        [Fact]
        public void Every_spelling_of_an_operation_is_one_value_with_the_terminals_code()
        {
            Assert.Equal(new[] { 0, 0, 0 }, new[] { (int)OpType.Buy, (int)OpType.BUY, (int)OpType.OpBuy });
            Assert.Equal(new[] { 1, 1, 1 }, new[] { (int)OpType.Sell, (int)OpType.SELL, (int)OpType.OpSell });
            Assert.Equal(new[] { 2, 2, 2, 2, 2 }, new[] { (int)OpType.BuyLimit, (int)OpType.Buy_Limit, (int)OpType.Buylimit, (int)OpType.BUY_LIMIT, (int)OpType.OpBuylimit });
            Assert.Equal(new[] { 3, 3, 3, 3, 3 }, new[] { (int)OpType.SellLimit, (int)OpType.Sell_Limit, (int)OpType.Selllimit, (int)OpType.SELL_LIMIT, (int)OpType.OpSelllimit });
            Assert.Equal(new[] { 4, 4, 4, 4, 4 }, new[] { (int)OpType.BuyStop, (int)OpType.Buy_Stop, (int)OpType.Buystop, (int)OpType.BUY_STOP, (int)OpType.OpBuystop });
            Assert.Equal(new[] { 5, 5, 5, 5, 5 }, new[] { (int)OpType.SellStop, (int)OpType.Sell_Stop, (int)OpType.Sellstop, (int)OpType.SELL_STOP, (int)OpType.OpSellstop });
            Assert.Equal(OpType.Unknown, OpType.UNKN);
            Assert.Equal(OpType.OpBuyExecuted, OpType.Executedbuy);
            Assert.Equal(OpType.OpSellPending, OpType.Sell_Pending);
            Assert.Equal(OpType.OpDelete, OpType.Delete);
        }

        [Theory]
        [InlineData(OpType.Buy, true, true)]
        [InlineData(OpType.Sell, false, true)]
        [InlineData(OpType.BuyLimit, true, false)]
        [InlineData(OpType.BuyStop, true, false)]
        [InlineData(OpType.SellLimit, false, false)]
        [InlineData(OpType.SellStop, false, false)]
        [InlineData(OpType.Executed_Buy, true, true)]
        [InlineData(OpType.Executed_Sell, false, true)]
        [InlineData(OpType.Buy_Pending, true, false)]
        [InlineData(OpType.Delete, false, false)]
        [InlineData(OpType.Unknown, false, false)]
        public void Buys_are_long_and_buys_and_sells_are_market_orders(OpType op, bool isLong, bool isMarket)
        {
            Assert.Equal(isLong, op.IsLong());
            Assert.Equal(isMarket, OpTypeHelper.IsMarketOrderType(op));
        }

        [Fact]
        public void Stop_loss_lies_against_the_order_and_take_profit_with_it_in_points_of_the_symbol()
        {
            Assert.Equal(1.0998, Utils.CalculateRelativeSL(OpType.BuyLimit, "EURUSD", 1.1, 20));
            Assert.Equal(1.1002, Utils.CalculateRelativeTP(OpType.Buy, "EURUSD", 1.1, 20));
            Assert.Equal(150.02, Utils.CalculateRelativeSL(OpType.Sell, "USDJPY", 150.0, 20));
            Assert.Equal(149.98, Utils.CalculateRelativeTP(OpType.SellStop, "USDJPY", 150.0, 20));
            Assert.Equal(-0.0001, Utils.ConvertPipsToPriceDiff(-10, "EURUSD"));
        }
    }
}
