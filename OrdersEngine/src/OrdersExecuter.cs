/*
 * Turns an Order into one semicolon-separated task line and writes it as a new file for each
 * MetaTrader folder, either every folder in EngineConfig or a given list. Each terminal's task
 * folder is %APPDATA%\ForexCopier, or ForexSpeedUp when the config flag is set, plus an ID derived
 * from the terminal's path. CreatedTaskFileName reports each path before its file is written.
 * ClearOldTasks deletes files older than a lifetime from the same folders and reports the count
 * per folder through FilesWasCleared.
 */
using ForexTesterSoftware.Lib;
using System;
using System.Collections.Generic;
using System.IO;

namespace OrdersEngine
{
    public class OrdersExecuter
    {
        /// <summary>
        /// Raised with the full task path before the file is created, so a handler cannot yet read
        /// its contents.
        /// </summary>
        public delegate void CreatedTaskFileNameCallback(string fileName);

        public event CreatedTaskFileNameCallback CreatedTaskFileName;

        private void InvokeCreatedTaskFileName(string fileName)
        {
            var handler = CreatedTaskFileName;
            if (handler != null)
                handler(fileName);
        }
        /// <summary>
        /// These names fill field 1 of the task line; the executed names contain a space, not an
        /// underscore.
        /// </summary>
        private const string BUY_NAME = "BUY";
        private const string SELL_NAME = "SELL";
        private const string BUY_LIMIT_NAME = "BUY_LIMIT";
        private const string BUY_STOP_NAME = "BUY_STOP";
        private const string SELL_LIMIT_NAME = "SELL_LIMIT";
        private const string SELL_STOP_NAME = "SELL_STOP";
        private const string DELETE_NAME = "DELETE";
        private const string MODIFY_NAME = "MODIFY";
        private const string EXECUTED_BUY_NAME = "EXECUTED BUY";
        private const string EXECUTED_SELL_NAME = "EXECUTED SELL";
        private const string PENDING_SELL_NAME = "SELL_PENDING";
        private const string PENDING_BUY_NAME = "BUY_PENDING";

        public delegate void FilesWasClearedDelegate(int numberOfFiles, string tradePlatformPath);

        public event FilesWasClearedDelegate FilesWasCleared;

        private void InvokeFilesWasCleared(int numberoffiles, string tradeplatformpath)
        {
            var handler = FilesWasCleared;
            if (handler != null) handler(numberoffiles, tradeplatformpath);
        }

        /// <summary>
        /// The folder comes from the private GetTasksFolder, which always uses
        /// Terminal.CalculateTerminalAppdataID. The public overload gives the same ID for every
        /// platform except MetaTrader3. Empty folder paths are logged and skipped.
        /// </summary>
        public void ClearOldTasks(int lifetimeTaskInSeconds = 5)
        {
            foreach (var mtFolderPath in EngineConfig.Instance.MtFolderPaths)
            {
                if (!string.IsNullOrEmpty(mtFolderPath))
                {
                    var tasksFolder = GetTasksFolder(mtFolderPath);
                    
                    int numberofclearedfiles = ClearOldFilesInFolder(tasksFolder, lifetimeTaskInSeconds);
                    if (numberofclearedfiles > 0)
                    {
                        InvokeFilesWasCleared(numberofclearedfiles, mtFolderPath);
                    }
                
                }
                else
                {
                    Logger.Instance.Log("Empty MT Folder path", LogMessageType.Error);
                }
            }
        }

        /// <summary>
        /// Returns 0 for a null, empty or missing folder. Only files are listed; subfolders are
        /// left alone. Age is measured from creation time and must exceed the lifetime strictly:
        /// with 5 s, a file created 6 s ago is deleted and one created exactly 5 s ago stays.
        /// Candidates are collected first and checked again before deletion, since the reader may
        /// remove them in between. A failed delete is logged and not counted.
        /// </summary>
        private int ClearOldFilesInFolder(string tasksFolder, int lifetimeTaskInSeconds = 5)
        {
            if (string.IsNullOrEmpty(tasksFolder) || !Directory.Exists(tasksFolder))
                return 0;

            int countremovedfiles = 0;
            string[] files = Directory.GetFiles(tasksFolder);

            if (files.Length != 0)
            {
                List<string> listToRemove = new List<string>();
                foreach (var file in files)
                {
                    if (!File.Exists(file))
                    {
                        continue;
                    }

                    if ((DateTime.Now - File.GetCreationTime(file)).TotalSeconds > lifetimeTaskInSeconds)
                    {
                        listToRemove.Add(file);
                    }

                }

                foreach (var file in listToRemove)
                {
                    
                    if (File.Exists(file))
                    {
                        try
                        {
                            File.Delete(file);
                            countremovedfiles++;
                        }
                        catch (Exception ex)
                        {
                            Logger.Instance.Log("Can not delete task file " + file, LogMessageType.Error);
                            Logger.Instance.LogException(ex, "");
                            
                        }
                        
                    }
                    
                }
            }
            return countremovedfiles;
        }

        private string GetTasksFolder(string tradePlatformPath)
        {
            string app = "ForexCopier";
            if (EngineConfig.Instance.isForexSpeedUp)
            {
                app = "ForexSpeedUp";
            }

            var terminalId = Terminal.CalculateTerminalAppdataID(tradePlatformPath);

            // Path.Combine throws ArgumentNullException if the APPDATA variable is unset.
            var appDataFolder = Environment.GetEnvironmentVariable("APPDATA");

            return Path.Combine(Path.Combine(appDataFolder, app), terminalId);
        }

        /// <summary>
        /// MetaTrader3 folders are keyed by Utils.GetMD5Checksum of the path; every other platform
        /// uses Terminal.CalculateTerminalAppdataID.
        /// </summary>
        public static string GetTasksFolder(string mtFolderPath, TradingPlatform platform = TradingPlatform.MetaTrader4)
        {
            string app = "ForexCopier";
            if (EngineConfig.Instance.isForexSpeedUp)
            {
                app = "ForexSpeedUp";
            }

            string terminalId = "";
            if (platform == TradingPlatform.MetaTrader3)
                terminalId = Utils.GetMD5Checksum(mtFolderPath);
            else
                terminalId = Terminal.CalculateTerminalAppdataID(mtFolderPath);

            var appDataFolder = Environment.GetEnvironmentVariable("APPDATA");

            return Path.Combine(Path.Combine(appDataFolder, app), terminalId);
        }



        /// <summary>
        /// One shared generator, so calls in quick succession still draw different suffixes.
        /// </summary>
        static readonly Random rand = new Random();
        /// <summary>
        /// Builds task_&lt;ms since 1970&gt;_0_&lt;ticket&gt;_&lt;0..9999&gt;.dat, for example
        /// task_5000_0_123_42.dat. The random suffix keeps two tasks with the same millisecond and
        /// ticket apart. The tasks folder is created if missing, and the returned path lies inside
        /// it.
        /// </summary>
        private static string GetTaskFileName(long providerTicket, string mtFolderPath, TradingPlatform platform)
        {
            // calculate milliseconds for unique task name
            long mlSeconds = (long)Math.Abs((DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);
            string fileName = string.Format("task_{0}_{1}_{2}_{3}.dat", mlSeconds, 0, providerTicket, rand.Next(0, 10000));

            // calculate task path
            string taskFName = Path.Combine(Terminal.MtExpertsFilesPath(mtFolderPath), fileName);

            // calculate folder for received files
            string tasksFolder = GetTasksFolder(mtFolderPath, platform);
            if (!Directory.Exists(tasksFolder))
            {
                Directory.CreateDirectory(tasksFolder);
            }

            taskFName = Path.Combine(tasksFolder, fileName);

            return taskFName;
        }

        private void SendTaskToMt(string message, long providerTicket, string mtFolderPath, TradingPlatform platform)
        {
            string taskFileName = GetTaskFileName(providerTicket, mtFolderPath, platform);
            InvokeCreatedTaskFileName(taskFileName);
            // StreamWriter creates or overwrites the file and writes the line plus a newline in
            // UTF-8.
            using (var sr = new StreamWriter(taskFileName))
            {
                sr.WriteLine(message);
            }
        }

        /// <summary>
        /// Any OpType without a name here throws ArgumentOutOfRangeException, which stops
        /// ExecuteOrder before any file is written.
        /// </summary>
        private static string ConvertOperationToString(OpType opType)
        {
            string strResult;

            switch (opType)
            {
                case OpType.OpBuy:
                    strResult = BUY_NAME;
                    break;
                case OpType.OpSell:
                    strResult = SELL_NAME;
                    break;
                case OpType.OpSellstop:
                    strResult = SELL_STOP_NAME;
                    break;
                case OpType.OpSelllimit:
                    strResult = SELL_LIMIT_NAME;
                    break;
                case OpType.OpBuystop:
                    strResult = BUY_STOP_NAME;
                    break;
                case OpType.OpBuylimit:
                    strResult = BUY_LIMIT_NAME;
                    break;
                case OpType.OpDelete:
                    strResult = DELETE_NAME;
                    break;
                case OpType.OpModify:
                    strResult = MODIFY_NAME;
                    break;
                case OpType.OpSellExecuted:
                    strResult = EXECUTED_SELL_NAME;
                    break;
                case OpType.OpBuyExecuted:
                    strResult = EXECUTED_BUY_NAME;
                    break;
                case OpType.OpSellPending:
                    strResult = PENDING_SELL_NAME;
                    break;
                case OpType.OpBuyPending:
                    strResult = PENDING_BUY_NAME;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("opType");
            }

            return strResult;
        }

        /// <summary>
        /// Builds 17 fields: prices with 5 decimals, and lots, equity and balance with 3. Times go
        /// through Utils.GetMtDateTime, and the custom field comes last. The field after Comment is
        /// PreviousLot, or Lot when PreviousLot is not above zero: Lot 0.1 with PreviousLot 0 gives
        /// "0.100" twice. The string is formatted in the current culture, so commas are replaced
        /// with dots; this also changes commas in Symbol and Comment.
        /// </summary>
        public string GetOrderTask(Order order)
        {
            string message = string.Format(
            "{0:D};{1};{2};{3:F5};{4:F5};{5:F5};{6:0.000};{7:D};{8};{9:0.000};{10};{11};{12};{13:0.000};{14:0.000};{15:D};{16}",
            order.Ticket,
            ConvertOperationToString(order.Operation),
            order.Symbol,
            order.Entry,
            order.StopLoss,
            order.TakeProfit,
            order.Lot,
            Utils.GetMtDateTime(order.OpenTime),
            order.Comment,
            order.PreviousLot > 0 ? order.PreviousLot : order.Lot,
            order.GmtVsLocalTimeDifferenceInHours,
            order.MagicNumber,
            order.AccountNumber,
            order.AccountEquity,
            order.AccountBalance,
            Utils.GetMtDateTime(order.ExpirationDate),
            GetCustomParameters(order));
            return message.Replace(",",".");
        }

        private string GetCustomParameters(Order order)
        {
            // An empty result leaves the line ending in a trailing ";".
            return "";
        }

        /// <summary>
        /// Method execute order for all mt4 folders
        /// </summary>
        public void  ExecuteOrder(Order order, TradingPlatform platform = TradingPlatform.MetaTrader4)
        {
           // The message is built once, and every folder gets the same text in its own uniquely
           // named file.
           string message = GetOrderTask(order);
            foreach (var mtFolderPath in EngineConfig.Instance.MtFolderPaths)
            {
                if (!string.IsNullOrEmpty(mtFolderPath))
                {
                    SendTaskToMt(message, order.Ticket, mtFolderPath, platform);
                }
                else
                {
                    Logger.Instance.Log("Empty MT Folder path", LogMessageType.Error);
                }
            }
           
        }

        /// <summary>
        /// The task folder is always named with the MetaTrader4 scheme, whatever terminals the list
        /// holds.
        /// </summary>
        public void ExecuteOrderInFewMt4Folders(Order order, List<string> mtFolders)
        {
            string message = GetOrderTask(order);
            foreach (var mtFolderPath in mtFolders)
            {
                if (!string.IsNullOrEmpty(mtFolderPath))
                {
                    SendTaskToMt(message, order.Ticket, mtFolderPath, TradingPlatform.MetaTrader4);
                }
                else
                {
                    Logger.Instance.Log("Empty MT Folder path", LogMessageType.Error);
                }
            }

        }
    }


}
