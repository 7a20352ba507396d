/*
 * Writes a receiver expert's settings file into a terminal's data folder. UpdateReceiverSettings
 * picks the MQL4 or MQL5 Files folder from MtVersion, rebuilds the file, fills it, and then asks
 * the base class for the update file. Files land under the constructor's folder, while the written
 * values are derived from the receiver's MtPath.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using ForexSpeedUp.Installation;
using ForexTesterSoftware.Lib;
using OrdersEngine;

namespace ForexSpeedUp.Installation.MTEAConfig
{
	public class ConfigureReceiverExpertSettingsAction : ConfigureExpertSettingsActionBase
	{
		private readonly ReceiverData _receiverData;

		public ConfigureReceiverExpertSettingsAction(ReceiverData receiverData, string terminalDataFolder) :
			base(terminalDataFolder)
		{
			_receiverData = receiverData;
		}

		public override string Description
		{
			get
			{
				return String.Format("EA settings installation. Terminal data folder={0}\t Settings file={1}", _terminalDataFolder, Constants.RECEIVER_CONFIG_FILE_NAME);
			}
		}

		public override void PerformAction()
		{
			SaveSettingsAsReceiver(_receiverData);
		}

		private void SaveSettingsAsReceiver(ReceiverData receiverData)
		{
			Logger.Instance.Log("Save ForexSpeedUp EA Settings fot terminal '" + receiverData.MtPath);
			UpdateReceiverSettings(receiverData, _terminalDataFolder);
		}

		private void UpdateReceiverSettings(ReceiverData expertData, string mtPath)
		{
			// Does nothing if neither subfolder exists. If only one exists, the Files folder
			// chosen below by MtVersion is still created when it is missing.
			if (!Directory.Exists(Path.Combine(mtPath, "MQL4\\"))
				&& !Directory.Exists(Path.Combine(mtPath, "MQL5\\")))
				return;

			string pathForSettings = "";

			// Update settings to the terminal that was used for the installation
			if (expertData.MtVersion == TradingPlatform.Mt5)
				pathForSettings = GetPathToFileInMql5Folder(mtPath, Constants.RECEIVER_CONFIG_FILE_NAME);
			else pathForSettings = GetPathToFileInMql4Folder(mtPath, Constants.RECEIVER_CONFIG_FILE_NAME);

			// Must come before WriteDataForReceiver, because Load needs an existing file with a
			// root element; previous contents are discarded.
			CreateSettingsFile(pathForSettings);

			// Fill the settings file with the data
			WriteDataForReceiver(expertData, pathForSettings);

			CreateUpdateSettingsFile(mtPath, Constants.UPDATE_SLAVE_SETTINGS_FILE_NAME, expertData.MtVersion);
		}

		private void WriteDataForReceiver(ReceiverData receiverData, string filePath)
		{
			var doc = new XmlDocument();
			doc.Load(filePath);
			FillXmlDocWithReceiverData(receiverData, doc);
			doc.Save(filePath);
		}

		/// <summary>
		/// Writes three elements in this order: the key from Config.Instance, the ID calculated
		/// from MtPath, and the tasks folder for MtPath and MtVersion. No other ReceiverData
		/// property reaches this file.
		/// </summary>
		private void FillXmlDocWithReceiverData(ReceiverData receiverData, XmlDocument document)
		{
			AppendChildNodeToSettingsFile(document, "RegKey",
				Config.Instance.Key);
			AppendChildNodeToSettingsFile(document, "TerminalFSUID", Terminal.CalculateTerminalAppdataID(receiverData.MtPath));
			AppendChildNodeToSettingsFile(document, "TasksFolder",
				OrdersExecuter.GetTasksFolder(receiverData.MtPath, receiverData.MtVersion));
		}
	}
}
