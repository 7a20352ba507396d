/*
 * Holds the receiver's settings: lot sizing, order and symbol filters, limits, comment and symbol
 * rewriting, stop levels, price borders and sounds. The parameterless constructor gives every
 * property a default; the XML serializer uses it and then sets only the values it reads. Code that
 * creates new settings should use ReceiverData(true), which also adds the default symbol aliases.
 * Clone gives the copy its own Chart, filter lists and mappings. Equals compares each property
 * declared here on top of base.Equals, and GetHashCode defers to the base.
 */
using ForexTesterSoftware.Lib;
using ForexTesterSoftware.Lib.Experts.FieldTypes;
using System;
using System.Linq;

namespace ForexSpeedUp.SerializeData
{
    /// <summary>
    /// Receiver settings; every filter and limit has its own enable flag, so a stored value takes
    /// effect only when its flag is set.
    /// </summary>
    public class ReceiverData : ExpertData
    {
        /// <summary>
        /// Lot sizing is set by this flag, UseFixedLot, LotSize, RiskPercentage and LotMultiplier;
        /// the parameterless constructor sets all of them to false or 0, except LotMultiplier,
        /// which it sets to 1.
        /// </summary>
        public bool AutoAdjustLotSizeBasedOnAccountEquity { get; set; }

        public bool UseFixedLot // if false - master lot*lotsize
        {
            get;
            set;
        }

        public decimal LotSize
        {
            get;
            set;
        }

        public decimal RiskPercentage
        {
            get;
            set;
        }

        public bool CurrencyPairFilterEnabled { get; set; }

        public bool IsEnabledAllowedSymbols { get; set; }

        /// <summary>
        /// The three filter lists are MqlCompatibleList; Equals compares them item by item with
        /// SequenceEqual, and Clone rebuilds them with CopyTo.
        /// </summary>
        public MqlCompatibleList AllowedComments { get; set; }

        public MqlCompatibleList AllowedSymbols { get; set; }

        public MqlCompatibleList AllowedMagicNumbers { get; set; }

        /// <summary>
        /// Reverse_SL_TP_InReverseMode and UseSpreadsInReverseMode sit beside this flag, and all
        /// three start false.
        /// </summary>
        public bool ReverseMode { get; set; } //set rev=1 or 0

        public bool IsEnabledMinLotSize { get; set; }

        public decimal MinLotSize { get; set; }

        public bool IsEnabledMaxLotSize { get; set; }

        public decimal MaxLotSize { get; set; }

        /// <summary>
        /// This pair uses a Use prefix instead of IsEnabled; both parts start off, at false and 0.
        /// </summary>
        public bool UseMaxLotSum { get; set; }
        public decimal MaxLotSum { get; set; }

        public bool IsEnabledMaxNumberOfOrders { get; set; }

        public int MaxNumberOfOrders { get; set; }

        public bool IsEnabledMaxNumberOfOrdersPerSymbol { get; set; }

        public int MaxNumberOfOrdersPerSymbol { get; set; }

        public bool IsEnabledAllowedComments { get; set; }

        public bool ConsiderPendingInMaxLotSum { get; set; }

        public int NumberOfTries { get; set; }

        public int PriceDifferencePips { get; set; }

        public int Slippage { get; set; }

        /// <summary>
        /// ReceiverData(true) replaces this list with the default aliases; the parameterless
        /// constructor leaves it empty. Equals compares it with SymbolNameMappingList.Equals rather
        /// than SequenceEqual, so that class decides how mappings compare.
        /// </summary>
        public SymbolNameMappingList SymbolsMapping { get; set; }

        public int ExpirationMinutes { get; set; }

        public bool WaitForOpenPrice { get; set; }

        /// <summary>
        /// Starts as WaitForCloseTypes.None, and the two pip thresholds below start at 0.
        /// </summary>
        public WaitForCloseTypes WaitForCloseType { get; set; }

        public int MaxLosesInPipsWhileWaitForClose { get; set; }

        public int MinProfitPipsWhileWaitForClose { get; set; }

        public bool Reverse_SL_TP_InReverseMode { get; set; }

        public bool UseSpreadsInReverseMode { get; set; }

        public int StopLossPips { get; set; }

        public int TakeProfitPips { get; set; }

        public bool CopyExactCommentsFromMaster
        {
            get;
            set;
        }

        public string ReplaceCommentWith { get; set; }

        public bool Ignore_SL_TP_ForMarketOrders
        {
            get;
            set;
        }

        /// <summary>
        /// The prefix, suffix, replacement comment and sound names start as empty strings. Equals
        /// compares strings with ==, so a value loaded as null does not equal one left empty.
        /// </summary>
        public string AddSymbolPreffix { get; set; }

        public string AddSymbolSuffix { get; set; }

        public bool AllowAutoAdjustingSymbolName { get; set; }

        public string OpenOrderSound { get; set; }

        public string CloseOrderSound { get; set; }

        public string OpenPendingOrderSound { get; set; }

        public string ModifyOrderSound { get; set; }

        /// <summary>
        /// Unlike the other flag-and-value pairs, this flag starts enabled, while its amount
        /// AddPipsSLTP starts at 0.
        /// </summary>
        public bool AddPipsToSLTP { get; set; }
        public int AddPipsSLTP { get; set; }


        /// <summary>
        /// Each side, Long and Short, has a top and a bottom border. All four start at 0, and
        /// EnableExecutionPriceBorders, which starts false, gates them.
        /// </summary>
        public decimal TopExecutionPriceBorderLong { get; set; }
        public decimal BottomExecutionPriceBorderLong { get; set; }

        public decimal BottomExecutionPriceBorderShort { get; set; }

        public decimal TopExecutionPriceBorderShort { get; set; }


        public bool EnableExecutionPriceBorders { get; set; }

        /// <summary>
        /// Starts true. The only other booleans the parameterless constructor sets to true are
        /// AllowAutoAdjustingSymbolName, AddPipsToSLTP and ShowInfoLabels.
        /// </summary>
        public bool CloseAnywayByMaxLoss
        {
            get;
            set;
        }

        public bool SetBreakEvenForNonClosed { get; set; }

        public decimal LotMultiplier { get; set; }


        /// <summary>
        /// Passing true also fills SymbolsMapping with the default symbol aliases; false leaves it
        /// empty, as after deserialization.
        /// </summary>
        public ReceiverData(bool initializeDefaultListValues) : this()
        {
            // By this point the base constructor and this() have both run, so SymbolsMapping
            // already holds an empty list; true swaps it for the defaults, and false keeps it
            // empty.
            if (initializeDefaultListValues)
            {
                SymbolsMapping = GetDefaultSymbolMapping();
            }
        }

        /// <summary>
        /// The XML serializer calls this one; lists are created empty so loading can fill them
        /// without first meeting default mappings.
        /// </summary>
        [Obsolete("This constructor should be used for serialization only, it does not initialize default list values, for full initialization use ReceiverData(true) constructor")]
        public ReceiverData()
        {
            // The serializer sets only the properties present in the file, so any property the
            // file lacks keeps the value assigned here.
            ReverseMode = false;

            IsEnabledMinLotSize = false;
            IsEnabledMaxLotSize = false;
            UseMaxLotSum = false;
            IsEnabledMaxNumberOfOrders = false;
            IsEnabledMaxNumberOfOrdersPerSymbol = false;
            IsEnabledAllowedSymbols = false;
            IsEnabledAllowedComments = false;

            ConsiderPendingInMaxLotSum = false;

            // The lists are created here so that none starts out null; Equals and Clone call
            // members on them without checking for null.
            AllowedComments = new MqlCompatibleList();
            AllowedSymbols = new MqlCompatibleList();
            AllowedMagicNumbers = new MqlCompatibleList();

            MaxNumberOfOrders = 0;
            CurrencyPairFilterEnabled = false;

            // Defaults: 10 tries, 15 pips price difference, 3 slippage and 60 minutes expiration.
            NumberOfTries = 10;
            PriceDifferencePips = 15;
            Slippage = 3;
            SymbolsMapping = new SymbolNameMappingList();
            ExpirationMinutes = 60;

            WaitForOpenPrice = false;
            WaitForCloseType = WaitForCloseTypes.None;
            MaxLosesInPipsWhileWaitForClose = 0;
            MinProfitPipsWhileWaitForClose = 0;

            Reverse_SL_TP_InReverseMode = false;
            UseSpreadsInReverseMode = false;

            StopLossPips = 0;
            TakeProfitPips = 0;

            CopyExactCommentsFromMaster = false;
            ReplaceCommentWith = string.Empty;
            Ignore_SL_TP_ForMarketOrders = false;

            AddSymbolPreffix = string.Empty;
            AddSymbolSuffix = string.Empty;
            // Symbol-name adjusting starts allowed, and the prefix and suffix start empty.
            AllowAutoAdjustingSymbolName = true;

            OpenOrderSound = string.Empty;
            CloseOrderSound = string.Empty;
            OpenPendingOrderSound = string.Empty;
            ModifyOrderSound = string.Empty;

            AddPipsToSLTP = true;
            AddPipsSLTP = 0;


            TopExecutionPriceBorderLong = 0;
            TopExecutionPriceBorderShort = 0;
            BottomExecutionPriceBorderLong = 0;
            BottomExecutionPriceBorderShort = 0;
            EnableExecutionPriceBorders = false;

            CloseAnywayByMaxLoss = true;
            SetBreakEvenForNonClosed = false;

            // Set again here although the base constructor already sets the same values.
            ShowInfoLabels = true; //compatible with Provider output parameter
            ShowAdvancedLogs = false; //compatible with Provider output parameter
            
            // A multiplier of 1 leaves the master lot unchanged; 0 here would scale every copied
            // lot to zero.
            LotMultiplier = 1;

            MaxLotSum = 0;

            // These three properties are not declared in this class, so they come from ExpertData;
            // this constructor resets each of them to 0.
            StopTradingOnDrawdownPercent = 0;
            StopTradingOnDrawdownValue = 0;
            StopTradingWhenEquityIsLessThan = 0;

            AutoAdjustLotSizeBasedOnAccountEquity = false;
            RiskPercentage = 0;
            LotSize = 0;
            UseFixedLot = false;
        }

        /// <summary>
        /// Each mapping groups names that stand for the same instrument on different brokers, e.g.
        /// "XAUUSD" and "GOLD".
        /// </summary>
        private SymbolNameMappingList GetDefaultSymbolMapping()
        {
            // Each call builds a new list, so two ReceiverData(true) instances do not share
            // mapping objects.
            var symbols = new SymbolNameMappingList();

            symbols.Add(new SymbolNameMapping()
            {
                "CRUDE_OIL",
                "OIL",
                "CL-OIL",
                "US-OIL"
            });

            symbols.Add(new SymbolNameMapping()
            {
                "XPTUSD",
                "Platinum"
            });

            symbols.Add(new SymbolNameMapping()
            {
                "XPDUSD",
                "Palladium"
            });

            symbols.Add(new SymbolNameMapping()
            {
                "XAUUSD",
                "GOLD"
            });

            symbols.Add(new SymbolNameMapping()
            {
                "XAGUSD",
                "SILVER"
            });

            // Spellings with and without a space each get their own entry in the group.
            symbols.Add(new SymbolNameMapping(){"INX","S&P 500","S&P500","SP 500","SP500"});

            symbols.Add(new SymbolNameMapping(){"US30","DJI","DJIA","Dow"});

            symbols.Add(new SymbolNameMapping()
            {
                "NAS100",
                "NASDAQ",
                "NASDAQ 100",
                "NASDAQ100"
            });

            symbols.Add(new SymbolNameMapping()
            {
                "GER30",
                "DAX"
            });

            symbols.Add(new SymbolNameMapping(){"UK 100" , "UK100" , "FTSE 100" , "FTSE" , "FTSE100"});

            return symbols;
        }

        /// <summary>
        /// Hides ExpertData.Clone instead of overriding it, so calling Clone through an ExpertData
        /// reference, or through ICloneable, runs the base version and shares these lists.
        /// </summary>
        public ReceiverData Clone()
        {
            // MemberwiseClone copies value and string properties directly; the strings can be
            // shared because they cannot change. Reference properties still point at the source's
            // objects until the lines below replace them.
            var clonedObject = (ReceiverData)this.MemberwiseClone();
            // The copy gets its own Chart, built from the source's Path, so it does not share the
            // source's Chart instance; Chart must be set on the source.
            clonedObject.Chart = new Chart(Chart.Path);

            // MemberwiseClone would share the lists with the source; new lists are created first
            // because CopyTo clears and fills the given list.
            clonedObject.AllowedComments = new MqlCompatibleList();
            clonedObject.AllowedSymbols = new MqlCompatibleList();
            clonedObject.AllowedMagicNumbers = new MqlCompatibleList();

            AllowedComments.CopyTo(clonedObject.AllowedComments);
            AllowedSymbols.CopyTo(clonedObject.AllowedSymbols);
            AllowedMagicNumbers.CopyTo(clonedObject.AllowedMagicNumbers);
            // The mapping list is cloned too, so editing the copy's mappings does not change the
            // source.
            clonedObject.SymbolsMapping = SymbolsMapping.Clone();

            return clonedObject;
        }

        /// <summary>
        /// base.Equals checks the shared fields; the string lists are compared item by item, in
        /// order.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null argument is never equal to an existing instance.
            if (null == obj)
            {
                return false;
            }

            // The as cast yields null for any other type, so an ExpertData of another kind is
            // unequal, while a subclass of ReceiverData can still match.
            var other = obj as ReceiverData;
            if (null == other)
            {
                return false;
            }

            // The && chain stops at the first difference, and base.Equals runs first. Decimals
            // compare by value, so a LotSize of 0.1m equals 0.10m. SymbolsMapping is compared by
            // its own Equals, not element by element.
            return base.Equals(obj) 
                && UseFixedLot == other.UseFixedLot
                && AutoAdjustLotSizeBasedOnAccountEquity == other.AutoAdjustLotSizeBasedOnAccountEquity
                && RiskPercentage == other.RiskPercentage
                && LotSize == other.LotSize
                && CurrencyPairFilterEnabled == other.CurrencyPairFilterEnabled
                && IsEnabledAllowedSymbols == other.IsEnabledAllowedSymbols
                && AllowedComments.SequenceEqual(other.AllowedComments)
                && AllowedSymbols.SequenceEqual(other.AllowedSymbols)
                && AllowedMagicNumbers.SequenceEqual(other.AllowedMagicNumbers)
                && ReverseMode == other.ReverseMode
                && IsEnabledMinLotSize == other.IsEnabledMinLotSize
                && MinLotSize == other.MinLotSize
                && IsEnabledMaxLotSize == other.IsEnabledMaxLotSize
                && MaxLotSize == other.MaxLotSize
                && UseMaxLotSum == other.UseMaxLotSum
                && IsEnabledMaxNumberOfOrders == other.IsEnabledMaxNumberOfOrders
                && MaxNumberOfOrders == other.MaxNumberOfOrders
                && IsEnabledMaxNumberOfOrdersPerSymbol == other.IsEnabledMaxNumberOfOrdersPerSymbol
                && MaxNumberOfOrdersPerSymbol == other.MaxNumberOfOrdersPerSymbol
                && IsEnabledAllowedComments == other.IsEnabledAllowedComments
                && ConsiderPendingInMaxLotSum == other.ConsiderPendingInMaxLotSum
                && NumberOfTries == other.NumberOfTries
                && PriceDifferencePips == other.PriceDifferencePips
                && Slippage == other.Slippage
                && SymbolsMapping.Equals(other.SymbolsMapping)
                && ExpirationMinutes == other.ExpirationMinutes
                && WaitForOpenPrice == other.WaitForOpenPrice
                && WaitForCloseType == other.WaitForCloseType
                && MaxLosesInPipsWhileWaitForClose == other.MaxLosesInPipsWhileWaitForClose
                && MinProfitPipsWhileWaitForClose == other.MinProfitPipsWhileWaitForClose
                && Reverse_SL_TP_InReverseMode == other.Reverse_SL_TP_InReverseMode
                && UseSpreadsInReverseMode == other.UseSpreadsInReverseMode
                && StopLossPips == other.StopLossPips
                && TakeProfitPips == other.TakeProfitPips
                && MaxLotSum == other.MaxLotSum
                && CopyExactCommentsFromMaster == other.CopyExactCommentsFromMaster
                && ReplaceCommentWith == other.ReplaceCommentWith
                && Ignore_SL_TP_ForMarketOrders == other.Ignore_SL_TP_ForMarketOrders
                && AddSymbolPreffix == other.AddSymbolPreffix
                && AddSymbolSuffix == other.AddSymbolSuffix
                && AllowAutoAdjustingSymbolName == other.AllowAutoAdjustingSymbolName
                && OpenOrderSound == other.OpenOrderSound
                && OpenPendingOrderSound == other.OpenPendingOrderSound
                && CloseOrderSound == other.CloseOrderSound
                && ModifyOrderSound == other.ModifyOrderSound
                && AddPipsToSLTP == other.AddPipsToSLTP
                && AddPipsSLTP == other.AddPipsSLTP
                && TopExecutionPriceBorderLong == other.TopExecutionPriceBorderLong
                && TopExecutionPriceBorderShort == other.TopExecutionPriceBorderShort
                && BottomExecutionPriceBorderLong == other.BottomExecutionPriceBorderLong
                && BottomExecutionPriceBorderShort == other.BottomExecutionPriceBorderShort
                && EnableExecutionPriceBorders == other.EnableExecutionPriceBorders
                && CloseAnywayByMaxLoss == other.CloseAnywayByMaxLoss 
                && SetBreakEvenForNonClosed == other.SetBreakEvenForNonClosed
                && LotMultiplier == other.LotMultiplier;

        }

        /// <summary>
        /// The base hash of the Guid, which equal settings share.
        /// </summary>
        public override int GetHashCode()
        {
            // Equals is true only when base.Equals is also true, so basing the hash on the base
            // keeps equal settings hashing alike as long as the base hash agrees with base.Equals.
            return base.GetHashCode();
        }
    }
}
