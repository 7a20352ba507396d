/*
 * A list of Order values that also carries a TerminalHash string.
 */
using System.Collections.Generic;

namespace OrdersEngine
{
    public class TerminalOrders : List<Order>
    {
        
        public string TerminalHash { get; set; }
    }
}
