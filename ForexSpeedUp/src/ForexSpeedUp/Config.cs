/*
 * Keeps the application settings as one shared object persisted as XML in config.xml in the
 * startup folder. Instance deserializes the file on first access under a lock and falls back to
 * constructor defaults when it cannot be read. Save writes that shared object back, and Reload
 * drops it so the file is read again. The trading platform folder starts in two single-path
 * properties, which MtFolders moves into a list on first read; paths beginning with '.' are
 * resolved against the startup folder and handed to SettingsForm. Aliases fills in default symbol
 * abbreviations when it holds fewer than two.
 */
namespace ForexSpeedUp
{
	using System;
	using System.Collections.Generic;
	using ForexTesterSoftware.Lib;
    using System.Linq;
    using System.Windows.Forms;
    
    [Serializable]
	public class Config
	{
		/// <summary>
		/// XmlSerializer also runs this constructor before applying the file's values, so any
		/// setting missing from config.xml keeps the default set here.
		/// </summary>
		public Config()
		{
			this.AlwaysOnTop = true;
			this.LaunchCount = 0;
			this.MTFolderPath = "";
			this.MTFolderPath2 = "";
			this.MainForOpacity = 1.0D;
			this.OrdersCount = 0;
			this.PipsValue = 0.00001D;
			this.ShowOrdersControl = true;
			this.UsePipsMode = true;
			this.WaitForClosing = false;
			this.ApplicationCheckTimeInSec = 15;
			// Stored as the enum member's name rather than its number.
			this.CloseOrdersType = CloseType.AllOrders.ToString();
			this.LanguageID = 0;
		}
		/// <summary>
		/// Loads once per process: the lock keeps two first callers from both reading the file. Any
		/// failure, such as FileMode.Open throwing for a missing file or a malformed document,
		/// yields a default Config that is not written until Save is called.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public static Config Instance
		{
			get
			{
				lock(instanceLock)
				{
					if (Config._instance == null)
					{
						try
						{
							using (var fileStream = new System.IO.FileStream(ConfigPath, System.IO.FileMode.Open))
							{
								var serializer = new System.Xml.Serialization.XmlSerializer(typeof(Config));
								Config._instance = (Config)serializer.Deserialize(fileStream);
							}
						}
						catch (Exception)
						{
							Config._instance = new Config();
						}
					}
				}
				return Config._instance;
			}
		}
		
		static string ConfigPath {
			get {
				return System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "config.xml");
			}
		}
		/// <summary>
		/// Only clears the cached instance; the next Instance access rereads the file. This
		/// assignment is not taken under instanceLock.
		/// </summary>
		public static void Reload()
		{
			_instance = null;
		}
		public void Save()
		{
			using (var fileStream = new System.IO.FileStream(ConfigPath, System.IO.FileMode.Create))
			{
				var serializer = new System.Xml.Serialization.XmlSerializer(typeof(Config));
				// Serializes the shared instance, not this object, so Save called on another
				// Config still writes whatever Instance holds.
				serializer.Serialize(fileStream, _instance);
			}
		}

		public string MTExpertsFilesPath
		{
			get
			{
				// Built from the stored field as it is, without the '.' resolution or MtFolders
				// fallback that MTFolderPath applies.
				return System.IO.Path.Combine(_mtPath, "experts\\files");
			}
		}

        /// <summary>
        /// In Forex Tester mode this returns true; otherwise the folder must contain terminal.exe.
        /// It reads the mtFolders field, so checking does not trigger the move that MtFolders
        /// performs.
        /// </summary>
        public bool IsValidMtFolder {
            get {
                if (Global.Instance.IsForexTesterVersion) return true;
                string folderPath = (mtFolders == null || mtFolders.Count == 0) ? MTFolderPath : mtFolders.First();
                return System.IO.File.Exists(System.IO.Path.Combine(folderPath, "terminal.exe"));
            }
        }

        /// <summary>
        /// The '?' pattern matches one character, so ForexTester2.exe, ForexTester3.exe and
        /// ForexTester4.exe are all found. Only the first file returned is checked, and an empty
        /// path or any I/O error gives false.
        /// </summary>
        public bool IsForexTester3
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(MTFolderPath))
                    {
                        var files = System.IO.Directory.GetFiles(MTFolderPath, "ForexTester?.exe");
                        if (files.Length > 0)
                            return files[0].ToLower().EndsWith("forextester3.exe") || files[0].ToLower().EndsWith("forextester4.exe");
                    }
                }
                catch { }
                return false;
            }
        }
        
		public string MTFolderPath
		{
			get
			{
				// A relative path such as ".\FT" is combined with the startup folder and
				// normalized. SettingsForm is told of the new path, and the field is overwritten
				// so this happens once.
				if ((_mtPath.Length > 0) && (_mtPath[0] == '.')) {
					string absPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(Application.StartupPath, _mtPath));
					SettingsForm.ChangeTradePlatformPath(absPath);
					SettingsForm.ApplySettingsForTradePlatform();
					_mtPath = absPath;
				}
				// Once the folder has moved into MtFolders (see there), the first folder of the
				// list stands for it.
				return _mtPath.Length > 0 ? _mtPath : FirstMtFolderOrEmpty;
			}
			set
			{
				_mtPath = value;
			}
		}

		/// <summary>
		/// Only a folder not yet moved into MtFolders is written, so reading config.xml back does
		/// not add the first folder to the list a second time. MtFolders is read first: it moves the
		/// folder into the list before the list itself is written.
		/// </summary>
		public bool ShouldSerializeMTFolderPath()
		{
			return MtFolders.Count == 0 && _mtPath.Length > 0;
		}

		public string MTFolderPath2
		{
			get
			{

				// Same resolution as MTFolderPath, but with no list fallback: an empty field
				// returns empty.
				if ((_mtPath2.Length > 0) && (_mtPath2[0] == '.')) {
					string absPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(Application.StartupPath, _mtPath2));
					SettingsForm.ChangeTradePlatformPath(absPath);
					SettingsForm.ApplySettingsForTradePlatform();
					_mtPath2 = absPath;
				}
				return _mtPath2;
			}
			set
			{
				_mtPath2 = value;
			}
		}
		public string FirstMtFolderOrEmpty {
			get {
				// Reads the field rather than MtFolders: MtFolders reads MTFolderPath, which calls
				// this, so going through the getter would recurse.
				return mtFolders != null && mtFolders.Any() ? mtFolders.First() : string.Empty;
			}
		}
        /// <summary>
        /// On a read while the list is empty, the two path properties are moved into it, first then
        /// second, and cleared. With both empty the list stays empty and the check repeats on the
        /// next read.
        /// </summary>
        public List<string> MtFolders {
            get {
                if (mtFolders == null) {
                    mtFolders = new List<string>();
                }
                if (mtFolders.Count == 0) {
	                // Reading MTFolderPath here resolves a '.' path first, so the list receives
	                // the absolute path.
	                if (!string.IsNullOrWhiteSpace(this.MTFolderPath))  {
	                    mtFolders.Add(this.MTFolderPath); 
	                    this.MTFolderPath = string.Empty; 
	                }
	                if (!string.IsNullOrWhiteSpace(this.MTFolderPath2)) {
	                    mtFolders.Add(this.MTFolderPath2);
	                    this.MTFolderPath2 = string.Empty;
	                }
                }
                return mtFolders;
            }
            set { mtFolders = value; }
        }
		public int OrdersCount
		{
			get
			{
				return _ordersCount;
			}
			set
			{
				_ordersCount = value;
			}
		}

		public bool ShowOrdersControl
		{
			get
			{
				return _showOrders;
			}
			set
			{
				_showOrders = value;
			}
		}

		public bool WaitForClosing
		{
			get
			{
				return _waitForClose;
			}
			set
			{
				_waitForClose = value;
			}
		}

		public XmlSerializableDictionary<string, string> Aliases
		{
			get
			{
				// Fewer than two entries counts as unset, so the six defaults are added; AddAlias
				// leaves any existing entry for the same symbol unchanged. Example: with only
				// EURUSD mapped to a custom alias, that alias stays and the other five are added.
				if (this._aliases.Count < 2) {
					this.AddAlias("EURUSD", "EU");
					this.AddAlias("GBPUSD", "GU");
					this.AddAlias("USDJPY", "UJ");
					this.AddAlias("USDCAD", "UC");
					this.AddAlias("USDCHF", "UF");
					this.AddAlias("GBPJPY", "GJ");
				}
				return _aliases;
			}
			set
			{
				_aliases = value;
			}
		}

		/// <summary>
		/// Keyed by full symbol name; an existing key wins over the new alias.
		/// </summary>
		protected void AddAlias(string fullName, string alias)
		{
			if (this._aliases.ContainsKey(fullName))
				return;
			this._aliases.Add(fullName, alias);
		}
		static readonly object instanceLock = new object();
		/// <summary>
		/// Null until MtFolders is first read or the serializer assigns it.
		/// </summary>
		private List<string> mtFolders;
		private static Config _instance;
		public bool AlwaysOnTop
		{
			get;
			set;
		}


		public double MainForOpacity
		{
			get;
			set;
		}
		
		public bool UsePipsMode
		{
			get;
			set;
		}

		public double PipsValue
		{
			get;
			set;
		}
		
		
		
		/// <summary>
		///  count of module load
		/// </summary>
		public int LaunchCount
		{
			get;
			set;
		}

		public int ApplicationCheckTimeInSec
		{
			get;
			set;
		}

		public string Key
		{
			get;
			set;
		}

		public string RegistrationName
		{
			get;
			set;
		}

		public string CloseOrdersType
		{
			get;
			set;
		}

		public int LanguageID
		{
			get;
			set;
		}
		
		/// <summary>
		/// Must not be set to null: both path getters read Length.
		/// </summary>
		string _mtPath = "", _mtPath2 = "";

		int _ordersCount = 0;

		bool _showOrders = true;

		bool _waitForClose = false;

		XmlSerializableDictionary<string, string> _aliases = new XmlSerializableDictionary<string, string>();
	}
}
