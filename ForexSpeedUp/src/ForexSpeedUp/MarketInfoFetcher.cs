/*
 * Keeps one shared SymbolPrices object per symbol and feeds it from the terminal. Asking for an
 * unknown symbol creates an entry and resends the whole wanted list through
 * IMtConnect.UpdateNeededMarketInfoData. Setting MtConnect moves the MarketInfoDataChanged
 * subscription to the new connection and sends the list at once. Each report updates the entries
 * in place, so holders of a SymbolPrices see new prices without asking again, and
 * AccountEquityChanged fires only when the equity changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ForexSpeedUp.Interfaces;

namespace ForexSpeedUp
{
    /// <summary>
    /// Hands out the prices of each symbol and the account equity as the terminal reports them,
    /// and asks the terminal for every symbol that was asked for here.
    /// </summary>
    public class MarketInfoFetcher
    {
        private static readonly MarketInfoFetcher instance = new MarketInfoFetcher();
        /// <summary>
        /// Case-insensitive keys: eurusd and EURUSD share one entry.
        /// </summary>
        private readonly Dictionary<string, SymbolPrices> prices = new Dictionary<string, SymbolPrices>(StringComparer.OrdinalIgnoreCase);
        private IMtConnect mtConnect;

        public static MarketInfoFetcher Instance
        {
            get { return instance; }
        }

        public double AccountEquity { get; private set; }

        public event Action AccountEquityChanged;

        public IMtConnect MtConnect
        {
            set
            {
                // Unsubscribing keeps the old connection's reports from reaching this object.
                if (mtConnect != null)
                    mtConnect.MarketInfoDataChanged -= OnMarketInfoDataChanged;
                mtConnect = value;
                if (mtConnect != null)
                {
                    mtConnect.MarketInfoDataChanged += OnMarketInfoDataChanged;
                    // Symbols asked for before any connection existed are sent here.
                    SendNeededSymbols();
                }
            }
        }

        /// <summary>
        /// Never null: a symbol not reported yet gets prices of 0 that are filled in place later.
        /// </summary>
        public SymbolPrices GetSymbolPrices(string symbol)
        {
            SymbolPrices symbolPrices;
            if (!prices.TryGetValue(symbol, out symbolPrices))
            {
                symbolPrices = new SymbolPrices(symbol);
                prices.Add(symbol, symbolPrices);
                SendNeededSymbols();
            }
            return symbolPrices;
        }

        private void SendNeededSymbols()
        {
            if (mtConnect == null)
                return;
            // Each symbol goes as one FSUDictionary, which prints as Symbol=EURUSD.
            mtConnect.UpdateNeededMarketInfoData(prices.Keys.Select(symbol => new FSUDictionary { { "Symbol", symbol } }).ToList());
        }

        internal void OnMarketInfoDataChanged(MarketInfoData marketInfoData)
        {
            foreach (var info in marketInfoData.Symbols)
            {
                SymbolPrices symbolPrices;
                // A reported symbol that was never asked for is added too, and it joins the list
                // sent next time.
                if (!prices.TryGetValue(info.Symbol, out symbolPrices))
                {
                    symbolPrices = new SymbolPrices(info.Symbol);
                    prices.Add(info.Symbol, symbolPrices);
                }
                symbolPrices.Update(info.Bid, info.Ask, info.Point, info.TickValue);
            }
            // Exact comparison: any difference raises the event, while an equal value does not.
            if (marketInfoData.AccountEquity != AccountEquity)
            {
                AccountEquity = marketInfoData.AccountEquity;
                AccountEquityChanged?.Invoke();
            }
        }
    }
}
