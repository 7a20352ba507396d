/*
 * Provides the shared steps for installer actions that write an expert's XML settings into a
 * MetaTrader terminal's data folder. A subclass implements PerformAction. The usual sequence is:
 * resolve a target path with GetPathToFileInMql4Folder or GetPathToFileInMql5Folder, write an
 * empty document with CreateSettingsFile, load it, add elements through the
 * AppendChildNodeToSettingsFile overloads, and save it. CreateUpdateSettingsFile then ensures that
 * a second, empty file exists. The only state the base keeps is the data folder given to the
 * constructor.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ForexTesterSoftware.Lib;

namespace ForexSpeedUp.Installation.MTEAConfig
{
	/// <summary>
	/// Never asks for a terminal restart, and unless overridden its Description reports only the
	/// data folder.
	/// </summary>
	public abstract class ConfigureExpertSettingsActionBase : ITerminalInstallAction
	{
		/// <summary>
		/// Set once by the constructor; subclasses use it as the folder they write under.
		/// </summary>
		protected string _terminalDataFolder;

		public abstract void PerformAction();

		protected ConfigureExpertSettingsActionBase(string terminalDataFolder)
		{
			_terminalDataFolder = terminalDataFolder;
		}

		public bool ShouldRestartTerminal
		{
			get
			{
				return false;
			}
		}

		public virtual string Description
		{
			get
			{
				return String.Format("EA settings installation. Terminal data folder={0}", _terminalDataFolder);
			}
		}		

		/// <summary>
		/// Appends after any existing children, so elements appear in call order, and a repeated
		/// name adds a second element rather than replacing the first. The document must already
		/// have a root element, because DocumentElement is null without one.
		/// </summary>
		protected void AppendChildNodeToSettingsFile(XmlDocument document, string nodeName, string innerValue)
		{
			var childNode = document.CreateElement(nodeName);
			childNode.InnerText = innerValue;
			document.DocumentElement.AppendChild(childNode);
		}

		protected void AppendChildNodeToSettingsFile(XmlDocument document, string nodeName, bool innerValue)
		{
			// Booleans are rendered by Utils.GetBoolAsMqlString instead of bool.ToString.
			AppendChildNodeToSettingsFile(document, nodeName, Utils.GetBoolAsMqlString(innerValue));
		}

		protected void AppendChildNodeToSettingsFile(XmlDocument document, string nodeName, int innerValue)
		{
			AppendChildNodeToSettingsFile(document, nodeName, innerValue.ToString(Utils.EN_US_Culture));
		}

		protected void AppendChildNodeToSettingsFile(XmlDocument document, string nodeName, decimal innerValue)
		{
			// Like the int overload, this formats with Utils.EN_US_Culture instead of the thread
			// culture, so the text does not change with the machine's regional settings.
			AppendChildNodeToSettingsFile(document, nodeName, innerValue.ToString(Utils.EN_US_Culture));
		}

		/// <summary>
		/// Returns folder\MQL4\Files\fileName, so folder D with file s.xml gives
		/// D\MQL4\Files\s.xml. It creates the Files folder and any missing parents first. A null or
		/// empty folder throws after being logged.
		/// </summary>
		protected string GetPathToFileInMql4Folder(string pathToTerminalFolder, string fileName)
		{
			Logger.Instance.Log("GetPathToFileInMql4Folder Path = " + pathToTerminalFolder);
			if (String.IsNullOrEmpty(pathToTerminalFolder))
				throw new Exception("Terminal path is not set");

			// Update settings to the terminal that was used for the installation
			var filesFolder = Path.Combine(pathToTerminalFolder, "MQL4\\Files");
			Logger.Instance.Log("GetPathToFileInMql4Folder filesFolder = " + filesFolder);

			if (!Directory.Exists(filesFolder))
			{
				Directory.CreateDirectory(filesFolder);
			}

			return Path.Combine(filesFolder, fileName);
		}

		/// <summary>
		/// Same as the MQL4 variant, but under MQL5\Files.
		/// </summary>
		protected string GetPathToFileInMql5Folder(string pathToTerminalFolder, string fileName)
		{
			Logger.Instance.Log("GetPathToFileInMql5Folder Path = " + pathToTerminalFolder);

			if (String.IsNullOrEmpty(pathToTerminalFolder))
				throw new Exception("Terminal path is not set");

			// Update settings to the terminal that was used for the installation
			var filesFolder = Path.Combine(pathToTerminalFolder, "MQL5\\Files");
			Logger.Instance.Log("GetPathToFileInMql5Folder filesFolder = " + filesFolder);

			if (!Directory.Exists(filesFolder))
			{
				Directory.CreateDirectory(filesFolder);
			}

			return Path.Combine(filesFolder, fileName);
		}

		/// <summary>
		/// An empty mtPath does nothing. The MQL5 folder is chosen only for Mt5, and this method
		/// does not create the Files folder.
		/// </summary>
		protected void CreateUpdateSettingsFile(string mtPath, string fileName, TradingPlatform tradingPlatform = TradingPlatform.Mt4)
		{
			if (string.IsNullOrEmpty(mtPath)) return;

			string mqlFolderPath = "";

			if (tradingPlatform == TradingPlatform.Mt5) mqlFolderPath = Terminal.GetMQ5FolderPath(mtPath);
			else mqlFolderPath = Terminal.GetMQ4FolderPath(mtPath);


			string filesFolder = Path.Combine(mqlFolderPath, Constants.FILES_FOLDER_NAME);

			string updateSettingsFilePath = Path.Combine(filesFolder, fileName);


			// An existing file is kept as it is and only logged.
			if (File.Exists(updateSettingsFilePath))
			{
				Logger.Instance.Log("UpdateSettings file \"" + updateSettingsFilePath + "\" already exists!");
				return;
			}

			try
			{
				// Dispose releases the handle at once and leaves a zero-byte file.
				File.Create(updateSettingsFilePath).Dispose();
			}
			catch (Exception e)
			{
				Logger.Instance.LogException(e);

				// After one failure it waits two seconds and tries exactly once more. Exceptions
				// from either create call are only logged and do not reach the caller.
				System.Threading.Thread.Sleep(2000);

				//just in case - retry!
				try
				{
					File.Create(updateSettingsFilePath).Dispose();
				}
				catch (Exception exc)
				{
					Logger.Instance.LogException(exc);
				}
			}
		}

		/// <summary>
		/// Writes UTF-8 text containing an XML declaration and an empty root element. XmlTextWriter
		/// creates the file, overwriting any previous settings.
		/// </summary>
		protected static void CreateSettingsFile(string filePath)
		{
			using (var xmlWriter = new XmlTextWriter(filePath, Encoding.UTF8))
			{
				xmlWriter.WriteStartDocument();
				xmlWriter.WriteStartElement(Constants.SETTINGS_START_ELEMENT_NAME_IN_XML);
				xmlWriter.WriteEndElement();
				xmlWriter.Close();
			}
		}
	}
}
