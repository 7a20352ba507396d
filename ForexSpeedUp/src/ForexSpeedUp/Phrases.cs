/*
 * Declares the enums shared by the UI and the order logic. The *Phrases enums use explicit values
 * that, as written, fit into one numbering from 1 to 162 with no value used twice and 161 left
 * free. CloseType, DataName, OrderType, PipetkaState and PipetkaType count from 0. Inserting a
 * member before an explicit value shifts every later implicit value in that enum.
 */
namespace ForexSpeedUp
{
    /// <summary>
    /// Version starts at 1, so About is 7, and SettingsFormPhrases continues at 8.
    /// </summary>
    public enum AboutBoxPhrases
    {
        Version = 1,
        ProductName,
        Description,
        OK,
        Email,
        Site,
        About
    }

    public enum CloseType
    {
        AllOrders,
        MarketOrders,
        PendingOrders,
        ProfitableOrders,
        LossOrders
    }

    public enum DataName
    {
        ListOfOrders,
        PipetkaValues,
        CommandsForMetatrader,
        CommandsForForexSpeedUp
    }

    /// <summary>
    /// GroupName is 99, so BuyLimit is 115. BuyStop is pinned to 128 and SellLimit back to 116, so
    /// SellStop through ClickToDeleteGroupShortcut take 117 to 127.
    /// </summary>
    public enum GroupShortcutPhrases
    {
        GroupName = 99,
        Orders,
        Type,
        Offset,
        Lot,
        SL,
        TP,
        Edit,
        Delete,
        Add,
        Save,
        Cancel,
        GroupOfOrders,
        OrderType,
        Buy,
        Sell,
        BuyLimit,
        BuyStop = 128,
        SellLimit = 116,
        SellStop,
        PriceOffset,
        ValutePair,
        Comment,
        Pips,
        OrdersProperties,
        ClickToChangeSettingsOfGroupOfOrders,
        ClickToOpenGroupOfOrders,
        OpenButtonText,
        EditButtonText,
        ClickToDeleteGroupShortcut,
        /// <summary>
        /// AddOrders is pinned to 132 and TypeColumn to 144, so OK ends at 151, and NumberOfOrders
        /// takes 162.
        /// </summary>
        AddOrders = 132,
        TypeColumn = 144,
        OffsetColumn,
        LotColumn,
        SLColumn,
        TPColumn,
        Stoploss,
        Takeprofit,
        OK,
        NumberOfOrders = 162
    }

    /// <summary>
    /// NewShortcut is 40, so CloseAllOrdersMessage is 64 and OrdersTablePhrases continues at 65.
    /// </summary>
    public enum MainFormPhrases 
    {
        NewShortcut = 40,
        SomeProblemWithExecutingCommands,
        ApplyChanges,
        CancelChanges,
        AllOrders,
        MarketOrders,
        PendingOrders,
        ProfitableOrders,
        LossOrders,
        ClickToCloseOrder,
        BuyAlias,
        SellAlias,
        SellStopAlias,
        SellLimitAlias,
        SellPendingAlias,
        BuyStopAlias,
        BuyLimitAlias,
        BuyPendingAlias,
        DeleteAlias,
        ModifyAlias,
        ExecutedSellAlias,
        ExecutedBuyAlias,
        CurrentSymbol,
        ActiveSymbol,
        CloseAllOrdersMessage
    }

    /// <summary>
    /// Order is 16 and ModifyForm 25, just below NewShortcutFormPhrases at 26.
    /// </summary>
    public enum ModifyFormPhrases
    {
        Order = 16,
        OpenPrice,
        Profit,
        StopLoss,
        TakeProfit,
        Modify,
        Symbol,
        Unknown,
        EntryPrice,
        ModifyForm
    }

    public enum MtSelectorPhrases
    {
        SpecifyOtherLocation = 153,
        PleaseSpecifyMt4Folder,
        InvalidFolder
    }

    public enum NewShortcutFormPhrases 
    {
        Market = 26,
        Pending,
        SetSLTPin,
        Pips,
        ExactPrice,
        StopOrder,
        LimitOrder,
        AddOrderShortcutForm,
        LotManagement,
        UseRiskPercent,
        UseFixedLot,
        AddGroupOfOrdersShortcut,
        AddOrderShortcutButton,
        CurrencyMustHave1OrMoreChars,
        /// <summary>
        /// Single to UpdateOrderShortcut are pinned to 129, 130, 131 and 133, around AddOrders at
        /// 132.
        /// </summary>
        Single = 129,
        Symbol = 130,
        CreateButton = 131,
        UpdateOrderShortcut = 133
    }

    /// <summary>
    /// Implicit values 0 to 6, with Unknown last at 6.
    /// </summary>
    public enum OrderType
    {
        Buy,
        Sell,
        BuyLimit,
        BuyStop,
        SellLimit,
        SellStop,
        Unknown
    }

    public enum OrdersTablePhrases
    {
        OrderType = 65,
        Symbol,
        Lot,
        EntryPrice,
        OpenTime,
        Profit,
        NoOrders,
        TotalProfit,
        AccountEquity,
        CloseOrders,
        /// <summary>
        /// CloseOrders ends the first run at 74; SL and TP are pinned to 142 and 143.
        /// </summary>
        SL = 142,
        TP = 143
    }

    public enum PipetkaState
    {
        Created,
        Working,
        Deleted,
        Unknown
    }

    public enum PipetkaType
    {
        StopLoss,
        TakeProfit,
        EntryPrice
    }

    public enum RegistrationPhrases
    {
        RegistrationKeyIsInvalid = 156,
        Error,
        TheProductHasBeenSuccessfullyRegistered,
        Congratulations,
        RegistrationFailed
    }

    public enum SettingsFormPhrases
    {
        Opacity = 8,
        Aliases,
        AddNew,
        Symbol,
        GeneralTabName,
        ShowOrders,
        SettingsFormName,
        AlwaysOnTop,
        /// <summary>
        /// AlwaysOnTop ends the first run at 15; AliasesTabName to MtFolderLabel take 134 to 138,
        /// and LanguageLabel is 152.
        /// </summary>
        AliasesTabName = 134,
        SaveButton,
        CancelButton,
        RunApplicationFromEa,
        MtFolderLabel,
        LanguageLabel = 152
    }

    public enum ShortcutPhrases
    {
        BuyLimit = 75,
        BuyStop,
        SellLimit,
        SellStop,    
        Risk,
        ClickToOpenBuyOrder,
        NotAvailable,
        CantCalculateLot,
        ClickToDeleteShortcut,
        DoYouWantToOpenTheOrderWithLotsize,
        OpenningOrder,
        CantCalculateLotReason,
        UnknownProblem,
        StoplossWasNotSet,
        UnknownPrice,
        EntryPriceWasNotSet,
        CantUseYourStoploss,
        CantGetEquity,
        CantGetPip,
        DoesntSetRiskInPercentValue,
        OpenOrderWithNLotsRiskNOfEquity,
        EnterRiskPercentageOfEquity,
        Ask,
        Bid,
        /// <summary>
        /// Bid ends the first run at 98; SL, TP and Lot take 139 to 141.
        /// </summary>
        SL = 139, 
        TP, 
        Lot
    }
}
