/*
 * Holds the serializable settings for one expert instance: terminal path, chart, display flags,
 * drawdown stop limits and a registration key. The XmlInclude attribute lets XML serialization
 * write and read a ReceiverData wherever an ExpertData is declared, and EaType is worked out from
 * the runtime type. The Guid is the identity: CompareTo orders by it and GetHashCode hashes it.
 * Equals also requires every setting to match. Clone makes a shallow copy and gives the copy its
 * own Chart.
 */
using System;
using System.Xml.Serialization;
using ForexTesterSoftware.Lib;

namespace ForexSpeedUp.SerializeData
{
    [Serializable]
    [XmlInclude(typeof(ReceiverData))]
    public class ExpertData : ICloneable , IComparable
    {
        private string _nameInScheme;

        public Guid Guid { get; set; }

        public EaType EaType
        {
            get
            {
                // EaType is computed from the runtime type and never stored, so any subclass other
                // than ReceiverData reports Undefined.
                if(this is ReceiverData)
                {
                    return EaType.Receiver;
                }
                return EaType.Undefined;
            }
        }

        public string TerminalHash
        {
            get
            {
                // Throws instead of hashing a missing path, so MtPath must be set before this
                // property is read.
                if(string.IsNullOrEmpty(MtPath)) throw new Exception("Terminal path is empty.");
                return Terminal.CalculateTerminalAppdataID(MtPath);
            }
        }

        public string NameInScheme
        {
            get
            {
                return _nameInScheme;
            }
            set
            {
                _nameInScheme = value;
            }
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


        public ExpertData()
        {
            // Each new instance gets a fresh Guid. When XML deserialization later sets Guid from
            // saved data, the stored value replaces this one.
            Guid = Guid.NewGuid();

            NameInScheme = string.Empty;

            ShowAdvancedLogs = false;
            ShowInfoLabels = true;

            StopTradingOnDrawdownPercent = 0;
            StopTradingOnDrawdownValue = 0;
            StopTradingWhenEquityIsLessThan = 0;
            CloseAllPositionsOnStopTrading = true;

            Chart = new Chart();

            RegistrationKey = "UNREGISTERED";
        }

        /// <summary>
        /// A freshly constructed instance is invalid. NameInScheme starts as an empty string and
        /// MtPath starts as null, so both must be set first.
        /// </summary>
        public bool IsValid()
        {
            return !string.IsNullOrEmpty(MtPath)
                && !string.IsNullOrEmpty(NameInScheme);
        }

        public override string ToString()
        {
            return NameInScheme;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public ExpertData Clone()
        {
            // MemberwiseClone copies the Guid, so the clone sorts and hashes the same as the
            // original.
            var clonedObject = (ExpertData)this.MemberwiseClone();
            // The Chart is rebuilt from its Path alone. Changing the clone's chart then leaves the
            // original's chart untouched.
            clonedObject.Chart = new Chart(Chart.Path);
            return clonedObject;
        }

        public int CompareTo(object obj)
        {
            // A null argument sorts before any instance, because a positive result means this
            // instance is greater.
            if (obj == null) return 1;

            var other = obj as ExpertData;
            if (other != null)
            {
                // Guid order only. Two instances with the same Guid compare as 0 even when their
                // other settings differ.
                return Guid.CompareTo(other.Guid);
            }
            else
                throw new Exception("Object is not ExpertData or child of ExpertData");
        }


        public override bool Equals(object obj)
        {
            if (null == obj)
            {
                return false;
            }

            var other = obj as ExpertData;
            if (null == other)
            {
                return false;
            }

            return 
                   Guid                                            == other.Guid 
                   && NameInScheme                                 == other.NameInScheme
                   && MtPath                                       == other.MtPath 
                   && Chart.Equals(other.Chart)                     
                   && ShowInfoLabels                               == other.ShowInfoLabels 
                   && ShowAdvancedLogs                             == other.ShowAdvancedLogs 
                   && StopTradingOnDrawdownPercent                 == other.StopTradingOnDrawdownPercent
                   && StopTradingOnDrawdownValue                   == other.StopTradingOnDrawdownValue
                   && CloseAllPositionsOnStopTrading               == other.CloseAllPositionsOnStopTrading
                   && StopTradingWhenEquityIsLessThan              == other.StopTradingWhenEquityIsLessThan
                   && RegistrationKey                              == other.RegistrationKey

                ;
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
