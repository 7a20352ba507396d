/*
 * Holds the settings shared by every expert kind, and can be serialized to XML with ReceiverData
 * declared as a known subtype. The Guid assigned at construction is its identity: CompareTo and
 * GetHashCode use only that Guid, while Equals also requires every other settable property to
 * match. EaType and TerminalHash are computed from the runtime type and MtPath rather than stored.
 */
using System;
using System.Xml.Serialization;
using ForexTesterSoftware.Lib;

namespace ForexSpeedUp.Installation.MTEAConfig
{
	[Serializable]
	[XmlInclude(typeof(ReceiverData))]
	public class ExpertData : IComparable, ICloneable
	{
		private string _nameInScheme;
		public Guid Guid { get; set; }
		public TradingPlatform MtVersion { get; set; }

		public EaType EaType
		{
			get
			{
				// Any ReceiverData instance, subclasses included, reports Receiver; every other
				// instance reports Provider.
				if (this is ReceiverData)
				{
					return EaType.Receiver;
				}
				return EaType.Provider;
			}
		}

		public string TerminalHash
		{
			get
			{
				if (String.IsNullOrEmpty(MtPath))
					throw new Exception("Terminal path is empty.");
				// MtPath is lower-cased first, so paths differing only in letter case give the
				// same result. A null or empty MtPath throws.
				return Terminal.CalculateTerminalAppdataID(MtPath.ToLower());
			}
		}

		public string NameInScheme
		{
			get { return _nameInScheme; }
			set { _nameInScheme = value; }
		}

		public string MtPath { get; set; }
		public Chart Chart { get; set; }

		public bool ShowInfoLabels { get; set; }
		public bool ShowAdvancedLogs { get; set; }

		public decimal StopTradingOnDrawdownPercent { get; set; }
		public decimal StopTradingOnDrawdownValue { get; set; }
		public bool CloseAllPositionsOnStopTrading { get; set; }
		public decimal StopTradingWhenEquityIsLessThan { get; set; }
		public string RegistrationKey { get; set; }


		/// <summary>
		/// This is the base initialization of expert settings.
		/// This method shows the default settings that wil be set to MT4 local storage 
		/// when EA installation started to the MT4 terminal that was not installed EA before
		/// </summary>
		public ExpertData()
		{
			// XmlSerializer runs this constructor and then overwrites Guid with the stored value
			// when the XML has one.
			Guid = Guid.NewGuid();
			NameInScheme = String.Empty;
			ShowAdvancedLogs = false;
			ShowInfoLabels = true;
			StopTradingOnDrawdownPercent = 0;
			StopTradingOnDrawdownValue = 0;
			StopTradingWhenEquityIsLessThan = 0;
			CloseAllPositionsOnStopTrading = true;

			Chart = new Chart();

			RegistrationKey = "UNREGISTERED";
		}

		public bool IsValid()
		{
			// A new instance fails this check until both values are set, because NameInScheme
			// starts empty and MtPath starts null.
			return !String.IsNullOrEmpty(MtPath) && !String.IsNullOrEmpty(NameInScheme);
		}

		public override string ToString()
		{
			return NameInScheme;
		}

		#region Implementation of ICloneable

		object ICloneable.Clone()
		{
			return Clone();
		}

		public ExpertData Clone()
		{
			// MemberwiseClone copies fields shallowly, so Chart is rebuilt from its Path to avoid
			// sharing that object. Chart must not be null.
			var expertData = (ExpertData)MemberwiseClone();

			expertData.Chart = new Chart(Chart.Path);

			return expertData;
		}
		#endregion

		#region Implementation of IComparable

		public int CompareTo(object obj)
		{
			// Null sorts first and a non-ExpertData argument throws. Equal Guids compare as 0 even
			// when the other settings differ.
			if (obj == null)
				return 1;

			var anotherData = obj as ExpertData;
			if (anotherData != null)
			{
				return Guid.CompareTo(anotherData.Guid);
			}
			throw new Exception("Object is not ExpertData or child of ExpertData");
		}
		#endregion

		public override bool Equals(object obj)
		{
			var compareWith = obj as ExpertData;
			if (compareWith == null) return false;
			// Calls Chart.Equals on this instance, so Chart must not be null.
			return Guid == compareWith.Guid &&
			MtVersion == compareWith.MtVersion &&
			NameInScheme == compareWith.NameInScheme &&
			MtPath == compareWith.MtPath &&
			Chart.Equals(compareWith.Chart) &&
			ShowInfoLabels == compareWith.ShowInfoLabels &&
			ShowAdvancedLogs == compareWith.ShowAdvancedLogs &&			
			StopTradingOnDrawdownPercent == compareWith.StopTradingOnDrawdownPercent &&
			StopTradingOnDrawdownValue == compareWith.StopTradingOnDrawdownValue &&
			CloseAllPositionsOnStopTrading == compareWith.CloseAllPositionsOnStopTrading &&
			StopTradingWhenEquityIsLessThan == compareWith.StopTradingWhenEquityIsLessThan &&
			RegistrationKey == compareWith.RegistrationKey;
		}

		/// <summary>
		/// The hash of the Guid, which Equals requires to match.
		/// </summary>
		public override int GetHashCode()
		{
			return Guid.GetHashCode();
		}
	}
}
