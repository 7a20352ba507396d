/*
 * Holds the parameters of one currency-pair order as settable properties with no logic. Nothing
 * here keeps the mode flags consistent with each other. Grouped orders nest further instances of
 * the same type in GroupParts, and MtFolders lists target folders. Both lists stay null until
 * assigned.
 */
using System.Collections.Generic;

namespace ForexSpeedUp {
    public class ValutePairData {
        public string ValutePairName { get; set; }
        public decimal Lot { get; set; }
        public double TakeProfit { get; set; }
        public double StopLoss { get; set; }
        public double EntryPrice { get; set; }
        public int TakeProfitPips { get; set; }
        public int StopLossPips { get; set; }
        public bool IsMarket { get; set; }
        public bool IsPending { get; set; }
        public bool IsLimitOrder { get; set; }
        public bool IsStopOrder { get; set; }
        public bool UsePips { get; set; }
        public bool UseExactPrice { get; set; }
        public bool ShowAsk { get; set; }
        public bool ShowBid { get; set; }
        public bool UseRisk { get; set; }
        public bool UseRealLot { get; set; }
        public double RiskPercentage { get; set; }
        public bool ShowRiskLabels { get; set; }
        public bool isGroupOrders { get; set; }
        public List<ValutePairData> GroupParts { get; set; }
        public List<string> MtFolders { get; set; }
        public string Comment { get; set; }
        public int PriceOffsetPips { get; set; }
        public OrderType OrderType { get; set; }
    }
}
