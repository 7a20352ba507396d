/*
 * Extends the expert settings with receiver-side options: lot sizing, symbol, lot and order-count
 * filters, reverse mode, comments, symbol renaming, sounds, stop-loss and take-profit adjustments,
 * and execution price borders. XmlSerializer uses the parameterless constructor, which sets the
 * defaults. ReceiverData(true) runs it and then loads a built-in set of symbol name groups. Clone
 * and Equals extend the base versions to the added properties, and handle SymbolsMapping as one
 * object.
 */
using System;
using System.Xml.Serialization;
using ForexTesterSoftware.Lib.Experts.FieldTypes;
using ForexSpeedUp.Installation;
using ForexTesterSoftware.Lib;
using ForexTesterSoftware.Lib.Experts;

namespace ForexSpeedUp.Installation.MTEAConfig
{
	/// <summary>
	/// Because EaType tests the runtime type, every instance of this class reports Receiver.
	/// </summary>
	public class ReceiverData : ExpertData
	{
		/// <summary>
		/// The parameterless constructor starts both lot sizing flags false and both amounts at 0.
		/// </summary>
		public bool AutoAdjustLotSizeBasedOnAccountEquity { get; set; }
		public bool UseFixedLot { get; set; }
		public decimal LotSize { get; set; }
		public decimal RiskPercentage { get; set; }

		// Symbol filter stuff
		public bool CurrencyPairFilterEnabled { get; set; }
		public bool IsEnabledAllowedSymbols { get; set; }

		// Reverse trading
		public bool ReverseMode { get; set; }

		// Lot size filter
		public bool IsEnabledMinLotSize { get; set; }
		/// <summary>
		/// The constructor never assigns MinLotSize or MaxLotSize, so they start at 0, and their
		/// enabling flags start false.
		/// </summary>
		public decimal MinLotSize { get; set; }
		public bool IsEnabledMaxLotSize { get; set; }
		public decimal MaxLotSize { get; set; }
		public bool UseMaxLotSum { get; set; }
		public decimal MaxLotSum { get; set; }

		// Order number filter
		public bool IsEnabledMaxNumberOfOrders { get; set; }
		/// <summary>
		/// Unlike MaxNumberOfOrders, MaxNumberOfOrdersPerSymbol is not assigned in the constructor
		/// and starts at the int default of 0.
		/// </summary>
		public int MaxNumberOfOrders { get; set; }
		public bool IsEnabledMaxNumberOfOrdersPerSymbol { get; set; }
		public int MaxNumberOfOrdersPerSymbol { get; set; }

		// Allow order comments
		public bool IsEnabledAllowedComments { get; set; }

		//ConsiderPendingInMaxLotSum
		public bool ConsiderPendingInMaxLotSum { get; set; }

		// others
		public int NumberOfTries { get; set; }
		/// <summary>
		/// NumberOfTries, PriceDifferencePips, Slippage and ExpirationMinutes are the only integer
		/// settings that start above zero, at 10, 15, 3 and 60.
		/// </summary>
		public int PriceDifferencePips { get; set; }
		public int Slippage { get; set; }
		/// <summary>
		/// The parameterless constructor sets this to a new empty list, and ReceiverData(true)
		/// replaces it with the default groups. Clone and Equals call members on it, so it must not
		/// be null.
		/// </summary>
		public SymbolNameMappingList SymbolsMapping { get; set; }
		public int ExpirationMinutes { get; set; }
		public bool WaitForOpenPrice { get; set; }
		public int MaxLosesInPipsWhileWaitForClose { get; set; }
		public int MinProfitPipsWhileWaitForClose { get; set; }

		public bool Reverse_SL_TP_InReverseMode { get; set; }
		public bool UseSpreadsInReverseMode { get; set; }

		public int StopLossPips { get; set; }
		public int TakeProfitPips { get; set; }

		/// <summary>
		/// Exact comment copying starts off and the replacement text starts empty.
		/// </summary>
		public bool CopyExactCommentsFromMaster { get; set; }
		public string ReplaceCommentWith { get; set; }
		public bool Ignore_SL_TP_ForMarketOrders { get; set; }

		/// <summary>
		/// Prefix and suffix start as empty strings rather than null, with auto-adjusting of symbol
		/// names on.
		/// </summary>
		public string AddSymbolPreffix { get; set; }
		public string AddSymbolSuffix { get; set; }
		public bool AllowAutoAdjustingSymbolName { get; set; }

		public bool DoNotPlayAnySounds { get; set; }
		/// <summary>
		/// Every sound name starts empty, with DoNotPlayAnySounds false.
		/// </summary>
		public string OpenOrderSound { get; set; }
		public string CloseOrderSound { get; set; }
		public string OpenPendingOrderSound { get; set; }
		public string ModifyOrderSound { get; set; }

		public bool AddPipsToSLTP { get; set; }
		public int AddPipsSLTP { get; set; }

		/// <summary>
		/// All four borders start at 0, with EnableExecutionPriceBorders false.
		/// </summary>
		public decimal TopExecutionPriceBorderLong { get; set; }
		public decimal BottomExecutionPriceBorderLong { get; set; }
		public decimal BottomExecutionPriceBorderShort { get; set; }
		public decimal TopExecutionPriceBorderShort { get; set; }
		public bool EnableExecutionPriceBorders { get; set; }

		public bool CloseAnywayByMaxLoss { get; set; }
		public bool SetBreakEvenForNonClosed { get; set; }
		/// <summary>
		/// Starts at 1, while every other decimal amount on this type starts at 0.
		/// </summary>
		public decimal LotMultiplier { get; set; }

		//Empty constructor is required for XML Serialization, to deserialize saved scans
		//Using flag in another constructor - to have the same constructor for WF and Serialization
		public ReceiverData(bool initializeDefaultListValues) : this()
		{
			// With false, SymbolsMapping stays as the empty list from the parameterless
			// constructor; with true, it is replaced by GetDefaultSymbolMapping's groups.
			if (initializeDefaultListValues)
			{
				SymbolsMapping = GetDefaultSymbolMapping();
			}
		}

		[Obsolete("This constructor should be used for serialization only, it does not initialize default list values, for full initialization use ReceiverData(true) constructor")]
		public ReceiverData()
		{
			// The base constructor has already set Guid, Chart, RegistrationKey and
			// CloseAllPositionsOnStopTrading, which nothing below changes. The assignments here to
			// ShowInfoLabels, ShowAdvancedLogs and the StopTrading amounts repeat the values the
			// base gave them.
			ReverseMode = false;
			IsEnabledMinLotSize = false;
			IsEnabledMaxLotSize = false;
			UseMaxLotSum = false;
			IsEnabledMaxNumberOfOrders = false;
			IsEnabledMaxNumberOfOrdersPerSymbol = false;

			IsEnabledAllowedSymbols = false;
			IsEnabledAllowedComments = false;
			ConsiderPendingInMaxLotSum = false;

			MaxNumberOfOrders = 0;

			CurrencyPairFilterEnabled = false;

			NumberOfTries = 10;
			PriceDifferencePips = 15;
			Slippage = 3;
			SymbolsMapping = new SymbolNameMappingList();
			ExpirationMinutes = 60;
			WaitForOpenPrice = false;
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
			AllowAutoAdjustingSymbolName = true;

			DoNotPlayAnySounds = false;
			OpenOrderSound = string.Empty;
			CloseOrderSound = string.Empty;
			OpenPendingOrderSound = string.Empty;
			ModifyOrderSound = string.Empty;

			// AddPipsToSLTP starts true even though AddPipsSLTP starts at 0.
			AddPipsToSLTP = true;
			AddPipsSLTP = 0;

			//Option for multiple brokers execution price borders 
			TopExecutionPriceBorderLong = 0;
			TopExecutionPriceBorderShort = 0;
			BottomExecutionPriceBorderLong = 0;
			BottomExecutionPriceBorderShort = 0;
			EnableExecutionPriceBorders = false;

			// The flags that start true are CloseAnywayByMaxLoss, AllowAutoAdjustingSymbolName,
			// AddPipsToSLTP, and the inherited ShowInfoLabels and CloseAllPositionsOnStopTrading.
			CloseAnywayByMaxLoss = true;
			SetBreakEvenForNonClosed = false;

			ShowInfoLabels = true;
			ShowAdvancedLogs = false;

			LotMultiplier = 1;

			MaxLotSum = 0;
			StopTradingOnDrawdownPercent = 0;
			StopTradingOnDrawdownValue = 0;
			StopTradingWhenEquityIsLessThan = 0;

			AutoAdjustLotSizeBasedOnAccountEquity = false;
			RiskPercentage = 0;
			LotSize = 0;
			UseFixedLot = false;
		}

		/// <summary>
		/// Builds a new list on every call, so instances never share it. It contains ten groups,
		/// each holding the names added to it in order; for example, the gold group holds XAUUSD
		/// and then GOLD.
		/// </summary>
		private SymbolNameMappingList GetDefaultSymbolMapping()
		{
			var defValues = new SymbolNameMappingList();

			var oilCFD_EU = new SymbolNameMapping();
			oilCFD_EU.Add("CRUDE_OIL");
			oilCFD_EU.Add("OIL");
			oilCFD_EU.Add("CL-OIL");
			oilCFD_EU.Add("US-OIL");
			defValues.Add(oilCFD_EU);

			var platinum = new SymbolNameMapping();
			platinum.Add("XPTUSD");
			platinum.Add("Platinum");
			defValues.Add(platinum);

			var palladium = new SymbolNameMapping();
			palladium.Add("XPDUSD");
			palladium.Add("Palladium");
			defValues.Add(palladium);

			var gold = new SymbolNameMapping();
			gold.Add("XAUUSD");
			gold.Add("GOLD");
			defValues.Add(gold);

			var silver = new SymbolNameMapping();
			silver.Add("XAGUSD");
			silver.Add("SILVER");
			defValues.Add(silver);

			var SP500 = new SymbolNameMapping();
			SP500.Add("INX");
			SP500.Add("S&P 500");
			SP500.Add("S&P500");
			SP500.Add("SP 500");
			SP500.Add("SP500");
			defValues.Add(SP500);

			var Dow = new SymbolNameMapping();
			Dow.Add("US30");
			Dow.Add("DJI");
			Dow.Add("DJIA");
			Dow.Add("Dow");
			defValues.Add(Dow);

			var Nasdaq = new SymbolNameMapping();
			Nasdaq.Add("NAS100");
			Nasdaq.Add("NASDAQ");
			Nasdaq.Add("NASDAQ 100");
			Nasdaq.Add("NASDAQ100");
			defValues.Add(Nasdaq);

			var DAX = new SymbolNameMapping();
			DAX.Add("GER30");
			DAX.Add("DAX");
			defValues.Add(DAX);

			var FTSE = new SymbolNameMapping();
			FTSE.Add("UK 100");
			FTSE.Add("UK100");
			FTSE.Add("FTSE 100");
			FTSE.Add("FTSE");
			FTSE.Add("FTSE100");
			defValues.Add(FTSE);

			return defValues;
		}

		public ReceiverData Clone()
		{
			// This hides ExpertData.Clone instead of overriding it, so it runs only through a
			// ReceiverData-typed reference. Besides rebuilding Chart as the base does, it replaces
			// the copied SymbolsMapping reference with the result of SymbolsMapping.Clone.
			var rcvrData = (ReceiverData)MemberwiseClone();

			rcvrData.Chart = new Chart(Chart.Path);
			rcvrData.SymbolsMapping = SymbolsMapping.Clone();

			return rcvrData;
		}

		public override bool Equals(object obj)
		{
			// Null or any object that is not a ReceiverData is unequal, including a plain
			// ExpertData with the same shared settings. Otherwise, base.Equals checks the shared
			// properties and the chain below checks every added property, with SymbolsMapping
			// compared through its own Equals.
			if (obj == null) return false;
			var anotherData = obj as ReceiverData;
			if (anotherData == null) return false;
			return base.Equals(obj) &&
					UseFixedLot == anotherData.UseFixedLot &&
					AutoAdjustLotSizeBasedOnAccountEquity == anotherData.AutoAdjustLotSizeBasedOnAccountEquity &&
					RiskPercentage == anotherData.RiskPercentage &&
					LotSize == anotherData.LotSize &&
					CurrencyPairFilterEnabled == anotherData.CurrencyPairFilterEnabled &&
					IsEnabledAllowedSymbols == anotherData.IsEnabledAllowedSymbols &&
					ReverseMode == anotherData.ReverseMode &&
					IsEnabledMinLotSize == anotherData.IsEnabledMinLotSize &&
					MinLotSize == anotherData.MinLotSize &&
					IsEnabledMaxLotSize == anotherData.IsEnabledMaxLotSize &&
					MaxLotSize == anotherData.MaxLotSize &&
					UseMaxLotSum == anotherData.UseMaxLotSum &&
					IsEnabledMaxNumberOfOrders == anotherData.IsEnabledMaxNumberOfOrders &&
					MaxNumberOfOrders == anotherData.MaxNumberOfOrders &&
					IsEnabledMaxNumberOfOrdersPerSymbol == anotherData.IsEnabledMaxNumberOfOrdersPerSymbol &&
					MaxNumberOfOrdersPerSymbol == anotherData.MaxNumberOfOrdersPerSymbol &&
					IsEnabledAllowedComments == anotherData.IsEnabledAllowedComments &&
					ConsiderPendingInMaxLotSum == anotherData.ConsiderPendingInMaxLotSum &&
					NumberOfTries == anotherData.NumberOfTries &&
					PriceDifferencePips == anotherData.PriceDifferencePips &&
					Slippage == anotherData.Slippage &&
					SymbolsMapping.Equals(anotherData.SymbolsMapping) &&
					ExpirationMinutes == anotherData.ExpirationMinutes &&
					WaitForOpenPrice == anotherData.WaitForOpenPrice &&
					MaxLosesInPipsWhileWaitForClose == anotherData.MaxLosesInPipsWhileWaitForClose &&
					MinProfitPipsWhileWaitForClose == anotherData.MinProfitPipsWhileWaitForClose &&
					Reverse_SL_TP_InReverseMode == anotherData.Reverse_SL_TP_InReverseMode &&
					UseSpreadsInReverseMode == anotherData.UseSpreadsInReverseMode &&
					StopLossPips == anotherData.StopLossPips &&
					TakeProfitPips == anotherData.TakeProfitPips &&
					MaxLotSum == anotherData.MaxLotSum &&
					CopyExactCommentsFromMaster == anotherData.CopyExactCommentsFromMaster &&
					ReplaceCommentWith == anotherData.ReplaceCommentWith &&
					Ignore_SL_TP_ForMarketOrders == anotherData.Ignore_SL_TP_ForMarketOrders &&
					AddSymbolPreffix == anotherData.AddSymbolPreffix &&
					AddSymbolSuffix == anotherData.AddSymbolSuffix &&
					AllowAutoAdjustingSymbolName == anotherData.AllowAutoAdjustingSymbolName &&
					DoNotPlayAnySounds == anotherData.DoNotPlayAnySounds &&
					OpenOrderSound == anotherData.OpenOrderSound &&
					OpenPendingOrderSound == anotherData.OpenPendingOrderSound &&
					CloseOrderSound == anotherData.CloseOrderSound &&
					ModifyOrderSound == anotherData.ModifyOrderSound &&
					AddPipsToSLTP == anotherData.AddPipsToSLTP &&
					AddPipsSLTP == anotherData.AddPipsSLTP &&
					TopExecutionPriceBorderLong == anotherData.TopExecutionPriceBorderLong &&
					TopExecutionPriceBorderShort == anotherData.TopExecutionPriceBorderShort &&
					BottomExecutionPriceBorderLong == anotherData.BottomExecutionPriceBorderLong &&
					BottomExecutionPriceBorderShort == anotherData.BottomExecutionPriceBorderShort &&
					EnableExecutionPriceBorders == anotherData.EnableExecutionPriceBorders &&
					CloseAnywayByMaxLoss == anotherData.CloseAnywayByMaxLoss &&
					SetBreakEvenForNonClosed == anotherData.SetBreakEvenForNonClosed &&
					LotMultiplier == anotherData.LotMultiplier;
		}

		/// <summary>
		/// The base hash of the Guid, which equal settings share.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
