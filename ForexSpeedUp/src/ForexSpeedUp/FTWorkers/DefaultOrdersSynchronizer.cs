/*
 * Keeps two in-memory lists of default order templates, one for sell and one for buy, in step with
 * doSettings.dat in the configured MT folder, and raises added and removed events as that file
 * changes. A load parses the DefaultSell and DefaultBuy sections and gives a buy order the guid of
 * an equal sell order. It then diffs each parsed list into the stored one. A save writes both
 * lists back, at most once per 500 ms by way of a UI timer, and turns the file watcher off around
 * the write so the file just written is not reloaded. Watcher reloads and file writes share one
 * lock around the lists.
 */
using ForexSpeedUp.FTWorkers.FTOrderClasses;
using ForexTesterSoftware.Lib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ForexSpeedUp.FTWorkers
{
    public class DefaultOrdersSynchronizer
    {
        #region Public fields
        /// <summary>
        /// Each event receives only the orders that changed in one diff, and sell and buy changes
        /// arrive as separate calls.
        /// </summary>
        public delegate void OnDefaultOrdersAddedDelegate(List<FTOrderClasses.FTOrder> addedOrders);
        public delegate void OnDefaultOrdersRemovedDelegate(List<FTOrderClasses.FTOrder> removedOrders);
        public event OnDefaultOrdersAddedDelegate OnDefaultOrderAdded;
        public event OnDefaultOrdersRemovedDelegate OnDefaultOrderRemoved;
        /// <summary>
        /// Both lists are set by the first load or by the constructor, so neither is null once
        /// construction ends.
        /// </summary>
        public List<FTOrder> DefaultSellOrders;
        public List<FTOrder> DefaultBuyOrders;
        #endregion

        #region Private fields
        private const string settingsFileName = "doSettings.dat";
        /// <summary>
        /// Used both as the timer interval and as the minimum gap between two writes that
        /// SaveDefaultOrdersSettings measures.
        /// </summary>
        private const int minimumTimeBeforeEachSavingInMilliseconds = 500;
        private string _settingsFilePath="";
        private System.IO.FileSystemWatcher doSettingsDatFileWatcher = null;
        /// <summary>
        /// Starts at DateTime.MinValue, so the first save is never deferred.
        /// </summary>
        private DateTime _lastSavingTime;
        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the UI thread; it is created on first need
        /// and then reused.
        /// </summary>
        private System.Windows.Forms.Timer _saverTimer = null;
        /// <summary>
        /// Shared by the watcher reload and the file write, so neither one sees the lists
        /// half-changed by the other.
        /// </summary>
        private readonly object _ordersLock = new object();
        #endregion
        #region Constructors
        /// <summary>
        /// Loads first and then starts watching, so the file's initial contents are taken in
        /// without raising any added or removed events. Without the file the lists start empty.
        /// </summary>
        public DefaultOrdersSynchronizer()
        {
            LoadDefaultOrders();
            // LoadDefaultOrders sets both lists together or neither of them, so testing the sell
            // list covers the buy list too.
            if (DefaultSellOrders == null)
            {
                DefaultSellOrders = new List<FTOrder>();
                DefaultBuyOrders = new List<FTOrder>();
            }
            UpdateDefaultOrdersFileWatcher();
        }
        #endregion
        #region Private properties
        private string SettingsFilePath
        {
            get {
                // The path is resolved from Config on first use and cached for the lifetime of the
                // object.
                if (string.IsNullOrEmpty(_settingsFilePath))
                {
                    var mtPath = System.IO.Path.GetFullPath(Config.Instance.MTFolderPath);
                    _settingsFilePath = System.IO.Path.Combine(mtPath, settingsFileName);
                }
                return _settingsFilePath;
            }
        }
        #endregion
        #region Private methods

        /// <summary>
        /// Handlers run synchronously on the caller's thread; for a reload started by the watcher,
        /// that is a thread-pool thread.
        /// </summary>
        private void InvokeDefaultOrdersAdded(List<FTOrder> addedOrders)
        {
            if (OnDefaultOrderAdded != null)
            {
                OnDefaultOrderAdded(addedOrders);
            }
        }
        private void InvokeDefaultOrdersRemoved(List<FTOrder> removedOrders)
        {
            if (OnDefaultOrderRemoved != null)
            {
                OnDefaultOrderRemoved(removedOrders);
            }
        }
        /// <summary>
        /// Diffs each incoming list against the stored list of the same side with FTOrderComparer,
        /// so orders match by settings and trailing stop and not by guid. Example: stored sell A,B
        /// and file B,C. C is appended and reported as added. Then A,B,C minus B,C leaves A, which
        /// is removed and reported. A null stored list is just filled, with no events.
        /// </summary>
        private void SyncFtOrders(List<FTOrder> sellOrders, List<FTOrder> buyOrders)
        {
            FTOrderComparer comparer = new FTOrderComparer();
            if (DefaultSellOrders == null)
            {
                DefaultSellOrders = new List<FTOrder>();
                DefaultSellOrders.AddRange(sellOrders);
            }
            else
            {
                // Except yields distinct items, so two equal orders in the file add only one
                // entry.
                var newOrders = sellOrders.Except(DefaultSellOrders, comparer).ToList();
                if (newOrders.Count > 0)
                {
                    DefaultSellOrders.AddRange(newOrders);
                    InvokeDefaultOrdersAdded(newOrders);
                }
                // This runs after the additions, so newly added orders are already in the list and
                // only orders absent from the file are removed.
                var removedOrders = DefaultSellOrders.Except(sellOrders, comparer).ToList();
                if (removedOrders.Count > 0)
                {
                    // List.Remove uses FTOrder.Equals and drops the first equal entry for each
                    // removed order.
                    foreach (var removedOrder in removedOrders)
                        DefaultSellOrders.Remove(removedOrder);
                    InvokeDefaultOrdersRemoved(removedOrders);
                }
            }
            
            if (DefaultBuyOrders == null)
            {
                DefaultBuyOrders = new List<FTOrder>();
                DefaultBuyOrders.AddRange(buyOrders);
            }
            else
            {
                var newOrders = buyOrders.Except(DefaultBuyOrders, comparer).ToList();
                if (newOrders.Count > 0)
                {
                    DefaultBuyOrders.AddRange(newOrders);
                    InvokeDefaultOrdersAdded(newOrders);
                }
                var removedOrders = DefaultBuyOrders.Except(buyOrders, comparer).ToList();
                if (removedOrders.Count > 0)
                {
                    foreach (var removedOrder in removedOrders)
                        DefaultBuyOrders.Remove(removedOrder);
                    InvokeDefaultOrdersRemoved(removedOrders);
                }
            }
        }
        /// <summary>
        /// If the file is missing, nothing changes and no events fire.
        /// </summary>
        private void LoadDefaultOrders()
        {
            if (!System.IO.File.Exists(SettingsFilePath))
                return;

            string settingContent = Utils.ReadFileContent(SettingsFilePath, 20, 100);

            // A missing section gives an empty string from GetXmlTagBody, and that empty string is
            // passed to GroupOfOrders as it is.
            string defaultSellString = FtUtils.GetXmlTagBody(settingContent, "DefaultSell");
            GroupOfOrders sellOrdersGroup = new GroupOfOrders(defaultSellString);
            List<FTOrder> sellOrders = sellOrdersGroup.Orders;

            string defaultBuyString = FtUtils.GetXmlTagBody(settingContent, "DefaultBuy");
            GroupOfOrders buyOrdersGroup = new GroupOfOrders(defaultBuyString);
            List<FTOrder> buyOrders = buyOrdersGroup.Orders;

            // A buy order equal to a sell order takes that sell order's guid, so a template on
            // both sides carries one shared guid; Find returns the first equal sell order.
            foreach(var buyOrder in buyOrders)
            {
                FTOrder sellOrder = sellOrders.Find((order) => buyOrder.Equals(order));
                if (sellOrder != null)
                    buyOrder.UpdateGuid(sellOrder.guid);
            }

            SyncFtOrders(sellOrders, buyOrders);
        }
        /// <summary>
        /// Builds one section: an Info block with an empty ListName, then each order's text, all
        /// wrapped in a templatesName tag with every inner line indented two spaces.
        /// </summary>
        private string FtOrdersTemplatesToText(List<FTOrder> ordersTemplates, string templatesName)
        {
            
            string info = FtUtils.SerializeTagWithValues("Info", "ListName=");
            string orders = "";
            foreach (var ot in ordersTemplates)
            {
                orders += ot.ToString();
            }
            string result = info + orders;
            result = FtUtils.SerializeTagWithValues(templatesName, result);
            return result;
        }
        /// <summary>
        /// Each call inside the throttle window enables the same timer, and its next tick saves the
        /// lists as they stand at that moment.
        /// </summary>
        private void StartSavingTimer()
        {
            if (_saverTimer == null)
            {
                _saverTimer = new System.Windows.Forms.Timer();
                _saverTimer.Interval = minimumTimeBeforeEachSavingInMilliseconds;
                _saverTimer.Tick += new EventHandler(_saverTimer_Tick);
            }
            _saverTimer.Enabled = true;
        }
        private void _saverTimer_Tick(object sender, EventArgs e)
        {
            // The check, together with the disable after saving, makes each enabling produce one
            // save; the timer then stays stopped until StartSavingTimer runs again.
            if (_saverTimer.Enabled)
            {
                SaveSettingsToFtFileAndSendReloadCommand();
                _saverTimer.Enabled = false;
            }
        }
        #endregion
        #region Public methods
        /// <summary>
        /// Example: after a save at t=0, a call at t=200 ms starts the timer and the write happens
        /// on its tick about 500 ms later; a call at t=600 ms writes at once.
        /// </summary>
        public void SaveDefaultOrdersSettings()
        {
            if ((DateTime.Now - _lastSavingTime).TotalMilliseconds < minimumTimeBeforeEachSavingInMilliseconds)
            {
                StartSavingTimer();
            }
            else
                SaveSettingsToFtFileAndSendReloadCommand();
        }
        private void SaveSettingsToFtFileAndSendReloadCommand()
        {
            // The time is stamped before the write and again after the reload command, so the 500
            // ms gap counts from the end of the whole save.
            _lastSavingTime = DateTime.Now;
            // With the watcher off, this write cannot trigger doSettingsDat_Changed and reload the
            // file just written; finally turns the watcher back on even if the write throws.
            DisableFileWatcher();
            try
            {
                lock (_ordersLock)
                {
                    string sellTemplates = FtOrdersTemplatesToText(DefaultSellOrders, "DefaultSell");
                    string buyTemplates = FtOrdersTemplatesToText(DefaultBuyOrders, "DefaultBuy");
                    string result = sellTemplates + buyTemplates;
                    System.IO.File.WriteAllText(SettingsFilePath, result);
                }
                // Called outside the lock, so watcher reloads are not held up while the reload
                // command runs.
                ForexTesterWorker.Instance.SendReloadDefaultOrderSettings();
                _lastSavingTime = DateTime.Now;
            }
            finally
            {
                EnableFileWatcher();
            }
        }
        
        /// <summary>
        /// Replaces any existing watcher with one on doSettings.dat in the MT folder that reacts
        /// only to last-write changes and to creation of the file.
        /// </summary>
        private void UpdateDefaultOrdersFileWatcher()
        {
            DisableFileWatcher();
            var mtPath = System.IO.Path.GetFullPath(Config.Instance.MTFolderPath);
            doSettingsDatFileWatcher = new System.IO.FileSystemWatcher(mtPath, settingsFileName);

            doSettingsDatFileWatcher.NotifyFilter = System.IO.NotifyFilters.LastWrite;
            EnableFileWatcher();
        }
        /// <summary>
        /// Handlers are attached here and detached in DisableFileWatcher, so paired calls keep one
        /// subscription per handler. A new delegate for the same method and target unsubscribes the
        /// earlier one.
        /// </summary>
        private void EnableFileWatcher()
        {
            if (doSettingsDatFileWatcher == null)
                return;
            doSettingsDatFileWatcher.Changed += new System.IO.FileSystemEventHandler(doSettingsDat_Changed);
            doSettingsDatFileWatcher.Created += new System.IO.FileSystemEventHandler(doSettingsDat_Changed);
            doSettingsDatFileWatcher.EnableRaisingEvents = true;
        }
        private void DisableFileWatcher()
        {
            if (doSettingsDatFileWatcher != null)
            {
                doSettingsDatFileWatcher.EnableRaisingEvents = false;
                doSettingsDatFileWatcher.Changed -= new System.IO.FileSystemEventHandler(doSettingsDat_Changed);
                doSettingsDatFileWatcher.Created -= new System.IO.FileSystemEventHandler(doSettingsDat_Changed);
            }
        }
        /// <summary>
        /// This runs on a thread-pool thread, not the UI thread. LoadDefaultOrders may therefore
        /// raise events off the UI thread; the lock keeps its changes to the lists apart from
        /// other reloads and from a save.
        /// </summary>
        private void doSettingsDat_Changed(object sender, System.IO.FileSystemEventArgs e)
        {
            lock (_ordersLock)
                LoadDefaultOrders();
        }
        #endregion
    }
}
