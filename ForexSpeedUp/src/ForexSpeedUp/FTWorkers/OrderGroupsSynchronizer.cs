/*
 * Mirrors the order groups stored in orders.lst in the MT folder as a list of GroupOfOrders, and
 * reports added, modified and removed groups as the file changes. Each Group tag body is parsed
 * into a group, and the parsed list is diffed against the stored one; ListName decides whether an
 * unknown group is a change to an existing group or a new one. Saving writes every group back and
 * then calls the reload command. The watcher stays active during a save, so the saved file is read
 * back in. One lock keeps watcher reloads and saves apart.
 */
using ForexSpeedUp.FTWorkers.FTOrderClasses;
using ForexTesterSoftware.Lib;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ForexSpeedUp.FTWorkers
{
    public class OrderGroupsSynchronizer
    {
        #region Public fields
        public delegate void OnGroupOfOrdersAddedDelegate(List<GroupOfOrders> addedOrderGroups);
        public delegate void OnGroupOfOrdersModifiedDelegate(List<GroupOfOrders> modifiedOrderGroups);
        public delegate void OnGroupOfOrdersRemovedDelegate(List<GroupOfOrders> removedOrderGroups);
        public event OnGroupOfOrdersAddedDelegate OnGroupOfOrdersAdded;
        public event OnGroupOfOrdersModifiedDelegate OnGroupOfOrdersModified;
        public event OnGroupOfOrdersRemovedDelegate OnGroupOfOrdersRemoved;
        public List<GroupOfOrders> OrderGroups;
        #endregion
        #region Private constants
        private const string _settingsFileName = "orders.lst";
        #endregion
        #region Private fields
        private string _settingsFilePath = "";
        System.IO.FileSystemWatcher ordersLstFileWatcher = null;
        private readonly object _groupsLock = new object();
        #endregion
        #region Constructors
        /// <summary>
        /// The first load finds OrderGroups null and fills it through the null branch of
        /// SyncGroupOfOrders, which raises OnGroupOfOrdersAdded before any handler can have
        /// subscribed.
        /// </summary>
        public OrderGroupsSynchronizer()
        {
            LoadOrderGroups();
            // Watching starts only after the initial load.
            UpdateOrderGroupsFileWatcher();
            // Without the file, LoadOrderGroups returns early, so the list is created empty here.
            if (OrderGroups == null)
            {
                OrderGroups = new List<GroupOfOrders>();
            }
        }
        #endregion
        #region Private properties
        private string SettingsFilePath
        {
            get {
                if (string.IsNullOrEmpty(_settingsFilePath))
                {
                    var mtPath = System.IO.Path.GetFullPath(Config.Instance.MTFolderPath);
                    // The path is resolved from Config on first use and cached for the lifetime of
                    // the object.
                    _settingsFilePath = System.IO.Path.Combine(mtPath, _settingsFileName);
                }
                return _settingsFilePath;
            }
        }
        #endregion
        #region Private functions
        private void UpdateOrderGroupsFileWatcher()
        {
            // Stops the old watcher's events and detaches its handlers before a new watcher
            // replaces it.
            if (ordersLstFileWatcher != null)
            {
                ordersLstFileWatcher.EnableRaisingEvents = false;
                ordersLstFileWatcher.Changed -= new System.IO.FileSystemEventHandler(ordersLst_Changed);
                ordersLstFileWatcher.Created -= new System.IO.FileSystemEventHandler(ordersLst_Changed);
            }
            var mtPath = System.IO.Path.GetFullPath(Config.Instance.MTFolderPath);
            ordersLstFileWatcher = new System.IO.FileSystemWatcher(mtPath, _settingsFileName);
            // Only last-write changes and creation of the file trigger a reload.
            ordersLstFileWatcher.NotifyFilter = System.IO.NotifyFilters.LastWrite;
            ordersLstFileWatcher.Changed += new System.IO.FileSystemEventHandler(ordersLst_Changed);
            ordersLstFileWatcher.Created += new System.IO.FileSystemEventHandler(ordersLst_Changed);
            ordersLstFileWatcher.EnableRaisingEvents = true;
        }
        /// <summary>
        /// This runs on a thread-pool thread when orders.lst is written, including by our own save,
        /// which does not disable the watcher. The lock keeps its changes to OrderGroups apart from
        /// other reloads and from a save.
        /// </summary>
        private void ordersLst_Changed(object sender, System.IO.FileSystemEventArgs e)
        {
            lock (_groupsLock)
                LoadOrderGroups();
        }
        private void LoadOrderGroups()
        {
            if (!System.IO.File.Exists(SettingsFilePath))
                return; 

            string ordersListContent = Utils.ReadFileContent(SettingsFilePath, 20, 100);
            List<GroupOfOrders> ordersGroupsFromFile = new List<GroupOfOrders>();
            // The lazy pattern ends each body at the nearest following "</Group".
            var groupsInText = System.Text.RegularExpressions.Regex.Matches(ordersListContent, "(?<=Group>)(.*?)(?=</Group)"
                , System.Text.RegularExpressions.RegexOptions.Singleline
                );
            foreach (var groupInText in groupsInText)
            {
                System.Text.RegularExpressions.Match match = groupInText as System.Text.RegularExpressions.Match;          
                    if (match.Success)
                    {
                        GroupOfOrders group = new GroupOfOrders(match.Value.Trim());
                        ordersGroupsFromFile.Add(group);
                    }
            }
            SyncGroupOfOrders(ordersGroupsFromFile);
        }
        private void SyncGroupOfOrders(List<GroupOfOrders> ordersGroupsForCheck)
        {
            // This branch reports every group as added. After construction OrderGroups is no
            // longer null, so later reloads take the diff branch.
            if (OrderGroups == null)
            {
                OrderGroups = new List<GroupOfOrders>();
                OrderGroups.AddRange(ordersGroupsForCheck);
                InvokeGroupOfOrdersAdded(ordersGroupsForCheck); 
            }
            else
            {
                //detect all new groups
                List<GroupOfOrders> unknownOrderGroups = ordersGroupsForCheck.Except<GroupOfOrders>(OrderGroups).ToList();
                // Unknown groups are file groups with no equal stored group under GroupOfOrders'
                // own Equals and GetHashCode, since no comparer is passed.
                if (unknownOrderGroups.Count > 0)
                {
                    //detect modified groups, calsulate using ListName as unique identificator
                    List<GroupOfOrders> modifiedGroups = new List<GroupOfOrders>();
                    List<GroupOfOrders> newGroups = new List<GroupOfOrders>();
                    foreach(GroupOfOrders newGroup in unknownOrderGroups)
                    {
                        // A group whose ListName is already stored counts as modified; any other
                        // counts as new. Example: stored X and Y, and a file with X holding
                        // changed orders plus Z. X is modified and Z is new.
                        if(OrderGroups.Exists((group)=> group.Info.ListName == newGroup.Info.ListName))
                        {
                            modifiedGroups.Add(newGroup);
                        }
                        else
                        {
                            newGroups.Add(newGroup);
                        }
                    }
                    if (modifiedGroups.Count > 0)
                    {
                        foreach(GroupOfOrders modifiedGroup in modifiedGroups)
                        {
                            GroupOfOrders group = OrderGroups.Find((g) => g.Info.ListName == modifiedGroup.Info.ListName);
                            // Only the Orders of the stored object are replaced, so references to
                            // it held elsewhere see the new orders. The Modified event carries the
                            // groups parsed from the file, not the stored ones. If two file groups
                            // share a ListName, both update the first stored match, and the later
                            // one's orders remain.
                            group.Orders = modifiedGroup.Orders;
                        }
                        InvokeGroupOfOrdersModified(modifiedGroups);
                    }
                    if (newGroups.Count > 0)
                    {
                        OrderGroups.AddRange(newGroups);
                        InvokeGroupOfOrdersAdded(newGroups);
                    }
                }
                // detect removed groups
                List<GroupOfOrders> removedGroupOfOrders = OrderGroups.Except(ordersGroupsForCheck).ToList();
                // This runs after the updates and additions, so stored groups are compared in
                // their updated state. In the example, Y, absent from the file, lands here unless
                // some file group equals it.
                if (removedGroupOfOrders.Count > 0)
                {
                    // List.Remove drops the first stored entry equal to each removed group.
                    foreach (var ordersGroup in removedGroupOfOrders)
                        OrderGroups.Remove(ordersGroup);
                    InvokeGroupOfOrdersRemoved(removedGroupOfOrders);
                }
            }
        }
        #endregion
        #region Public functions
        /// <summary>
        /// Builds the whole file from each group's ToString inside the lock, then calls the reload
        /// command outside it. The watcher sees this write and reloads the file just written.
        /// </summary>
        public void SaveGroupOfOrdersSettings()
        {
            string result = "";
            lock (_groupsLock)
            {
                foreach(GroupOfOrders ordersGroup in OrderGroups)
                {
                    result += ordersGroup.ToString();
                }
                System.IO.File.WriteAllText(SettingsFilePath, result);
            }
            ForexTesterWorker.Instance.SendReloadGroupOfOrdersSettings();
        }
        /// <summary>
        /// Handlers run synchronously on the caller's thread; for a reload started by the watcher,
        /// that is a thread-pool thread.
        /// </summary>
        private void InvokeGroupOfOrdersAdded(List<GroupOfOrders> addedOrderGroups)
        {
            if (OnGroupOfOrdersAdded != null)
            {
                OnGroupOfOrdersAdded(addedOrderGroups);
            }
        }
        private void InvokeGroupOfOrdersModified(List<GroupOfOrders> modifiedOrderGroups)
        {
            if (OnGroupOfOrdersModified != null)
            {
                OnGroupOfOrdersModified(modifiedOrderGroups);
            }
        }
        private void InvokeGroupOfOrdersRemoved(List<GroupOfOrders> removedOrderGroups)
        {
            if (OnGroupOfOrdersRemoved != null)
            {
                OnGroupOfOrdersRemoved(removedOrderGroups);
            }
        }
        #endregion
    }
}
