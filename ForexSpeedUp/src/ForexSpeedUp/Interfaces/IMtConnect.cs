/*
 * Declares the connection contract between this program and the terminal side. Callers push the
 * pipetka list and the market info they need through the two update methods. The implementer
 * reports back through events: pipetka value and state changes, order list changes, market info
 * updates and service messages.
 */
using System.Collections.Generic;
using OrdersEngine;
using static ForexTesterSoftware.Lib.Utils;

namespace ForexSpeedUp.Interfaces
{
    public delegate void PipetkaValueChangedDelegate(long pipetkaId, double value);
    public delegate void PipetkaStateChangedDelegate(long pipetkaId, PipetkaState pipetkaState);
    public delegate void OrdersListChangedDelegate(List<TerminalOrders> terminalsOrders);
    public delegate void MarketInfoDataChangedDelegate(MarketInfoData marketInfoData); 
    
    public interface IMtConnect
    {
        event PipetkaValueChangedDelegate PipetkaValueChanged;
        event PipetkaStateChangedDelegate PipetkaStateChanged;
        void UpdateListOfPipetka(List<Pipetka> pipetkas);
        event OrdersListChangedDelegate OrdersListChanged;
        void UpdateNeededMarketInfoData(List<FSUDictionary> neededInfo);
        event MarketInfoDataChangedDelegate MarketInfoDataChanged;
        event MessageDelegate ServiceInfoReceived;
    }
}
