/*
 * Checks the order-type helpers: which operations are long and which are market orders, and the
 * stop-loss and take-profit prices set a number of points away from a price.
 */
using ForexTesterSoftware.Lib;
using Xunit;

namespace Tests.Lib
{
    public class OpTypeTests
    {
        [Theory]
        [InlineData(OpType.Buy, true, true)]
        [InlineData(OpType.Sell, false, true)]
        [InlineData(OpType.BuyLimit, true, false)]
        [InlineData(OpType.SellLimit, false, false)]
        public void Buys_are_long_and_buys_and_sells_are_market_orders(OpType op, bool isLong, bool isMarket)
        {
            Assert.Equal(isLong, op.IsLong());
            Assert.Equal(isMarket, OpTypeHelper.IsMarketOrderType(op));
        }

        [Fact]
        public void Stop_loss_lies_against_the_order_and_take_profit_with_it_in_points_of_the_symbol()
        {
            // 20 points of EURUSD is 0.0002, so the buy-limit stop sits below 1.1; for USDJPY 20
            // points is 0.02, placing the sell's stop above 150.0.
            Assert.Equal(1.0998, Utils.CalculateRelativeSL(OpType.BuyLimit, "EURUSD", 1.1, 20));
            Assert.Equal(1.1002, Utils.CalculateRelativeTP(OpType.Buy, "EURUSD", 1.1, 20));
            Assert.Equal(150.02, Utils.CalculateRelativeSL(OpType.Sell, "USDJPY", 150.0, 20));
            Assert.Equal(149.98, Utils.CalculateRelativeTP(OpType.SellStop, "USDJPY", 150.0, 20));
            // -10 points gives -0.0001, so the sign is kept.
            Assert.Equal(-0.0001, Utils.ConvertPipsToPriceDiff(-10, "EURUSD"));
        }
    }
}
