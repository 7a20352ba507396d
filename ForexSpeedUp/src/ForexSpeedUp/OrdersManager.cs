/*
 * A single shared instance takes order lists from whatever connection is assigned to MtConnect,
 * keeps the latest unless Locked is set, and forwards it to its own subscribers. Each close method
 * picks orders from that kept list with a predicate and sends each as a delete to MT4, so it acts
 * on the last reported state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ForexSpeedUp.Interfaces;
using ForexTesterSoftware.Lib;
using OrdersEngine;

namespace ForexSpeedUp
{
    /// <summary>
    /// Keeps the last orders the terminals reported, passes them on, and closes orders the way a
    /// row of the orders table does: the order with the DELETE operation, through OrdersExecuter.
    /// </summary>
    public class OrdersManager
    {
        private static readonly OrdersManager instance = new OrdersManager();
        private IMtConnect mtConnect;
        private List<TerminalOrders> lastOrders = new List<TerminalOrders>();

        public static OrdersManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// While locked, the reported lists are not taken.
        /// </summary>
        public bool Locked { get; set; }

        public event OrdersListChangedDelegate OrdersListChanged;

        public IMtConnect MtConnect
        {
            set
            {
                // Unsubscribing from the old connection first stops a replaced connection from
                // still delivering lists; assigning null only detaches.
                if (mtConnect != null)
                    mtConnect.OrdersListChanged -= OnOrdersListChanged;
                mtConnect = value;
                if (mtConnect != null)
                    mtConnect.OrdersListChanged += OnOrdersListChanged;
            }
        }

        internal void OnOrdersListChanged(List<TerminalOrders> terminalsOrders)
        {
            // A list that arrives while locked is dropped, not queued, so lastOrders keeps the
            // earlier list until the next unlocked report.
            if (Locked)
                return;
            lastOrders = terminalsOrders;
            OrdersListChanged?.Invoke(terminalsOrders);
        }

        public int LastOrdersCount()
        {
            // Sums over all terminals: lists of 3 and 2 orders give 5, and it is 0 before any
            // report.
            return lastOrders.Sum(orders => orders.Count);
        }

        public void CloseAllOrders()
        {
            CloseOrders(order => true);
        }

        public void CloseAllMarketOrders()
        {
            CloseOrders(order => order.IsMarket);
        }

        public void CloseAllPendingOrders()
        {
            CloseOrders(order => order.IsPending);
        }

        public void CloseAllProfitableOrders()
        {
            CloseOrders(order => order.CurrentProfit > 0);
        }

        public void CloseAllLossOrders()
        {
            // An order whose profit is exactly 0 matches neither this filter nor the profitable
            // one.
            CloseOrders(order => order.CurrentProfit < 0);
        }

        private void CloseOrders(Func<Order, bool> shouldClose)
        {
            var executer = new OrdersExecuter();
            // ToList takes the selection before any order is changed or sent.
            foreach (var order in lastOrders.SelectMany(orders => orders).Where(shouldClose).ToList())
            {
                order.Operation = OpType.Delete;
                executer.ExecuteOrder(order, TradingPlatform.MT4);
            }
        }
    }
}
