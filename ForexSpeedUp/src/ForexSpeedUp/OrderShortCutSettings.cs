/*
 * Holds an order shortcut's settings as settable properties: order-kind flags, price and volume
 * mode flags, a pair or named group, and folder strings, with no logic or checks.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ForexSpeedUp {
	public class OrderShortCutSettings {
		#region [ Properties ]
		public bool IsMarket { get; set; }
		public bool IsPending { get; set; }
		public bool IsLimitOrder { get; set; }
		public bool IsStopOrder { get; set; }

		public bool UsePips { get; set; }
		public bool UseExactPrice { get; set; }
		public bool UseRisk { get; set; }
		public bool UseRealLotValue { get; set; }

		public string ValutePair { get; set; }
		public bool IsGroupOrder { get; set; }
		public string GroupName { get; set; }
		public List<ValutePairData> GroupOrder { get; set; }
		public List<string> MtFolders { get; set; }
		#endregion

		/// <summary>
		/// Sets nothing, so both lists start null until assigned; XmlSerializer needs this public
		/// parameterless constructor.
		/// </summary>
		public OrderShortCutSettings() {
		}
	}
}
