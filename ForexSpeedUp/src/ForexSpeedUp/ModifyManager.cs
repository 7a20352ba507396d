using ForexSpeedUp.Forms;
using ForexTesterSoftware.Lib;
using OrdersEngine;
using System.Windows.Forms;

namespace ForexSpeedUp
{
    /// <summary>
    /// Changes an open order: asks for its stop loss, take profit and, for a pending order, its
    /// entry price, and sends them to the terminal as a MODIFY task.
    /// </summary>
    public class ModifyManager
    {
        private static readonly ModifyManager instance = new ModifyManager();

        public static ModifyManager Instance
        {
            get { return instance; }
        }

        public void Modify(Order order)
        {
            using (var form = new ModifyOrderForm(order))
            {
                if (form.ShowDialog() != DialogResult.OK)
                    return;
                var modification = new Order
                {
                    Ticket = order.Ticket,
                    Operation = OpType.Modify,
                    Symbol = order.Symbol,
                    Entry = order.IsPending ? form.EntryPrice : order.Entry,
                    StopLoss = form.StopLoss,
                    TakeProfit = form.TakeProfit,
                    Lot = order.Lot,
                    OpenTime = order.OpenTime,
                    Comment = order.Comment,
                    MagicNumber = order.MagicNumber
                };
                new OrdersExecuter().ExecuteOrder(modification, TradingPlatform.MT4);
            }
        }
    }
}
