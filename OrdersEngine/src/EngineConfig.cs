using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Xml.Serialization;
using ForexTesterSoftware.Lib;

namespace OrdersEngine
{
    /// <summary>
    /// Lazily created singleton that reads and writes the terminal folder list and the copier flag
    /// in the exe's appSettings. Every getter reads the settings again, so values are never cached
    /// here.
    /// </summary>
    public class EngineConfig
    {
        private const string MtFolderParameterName = "MTFolderPath";
        private const string MtFolderCountParameterName = "MTFoldersCount";
        private const string IsForexWebCopierParameterName = "IsForexWebCopier";

        private const string MtExpertsFolder = @"experts";
        private const string MtExpertsFilesFolder = @"experts\files";
        private const string MtExpertsLibsFolder = @"experts\libraries";

        private static EngineConfig instance;

        [XmlIgnore]
        public static EngineConfig Instance
        {
            // The null check is not locked, so two threads reading first at the same time can each
            // build an instance. This holds no state, so either instance works the same.
            get
            {
                // делаем ленивую инициализацию
                // вдруг поля еще не определены
                if (instance == null)
                {
                    instance = new EngineConfig();
                }
                
                return instance;
            }
            
        }
        /// <summary>
        /// Reads the value as the exe's config file holds it now, so a value saved in this run is
        /// seen at once (Mono neither refreshes nor writes ConfigurationManager.AppSettings).
        /// </summary>
        private static string GetParameterValue(string parameterName)
        {
            var setting = ConfigurationManager.OpenExeConfiguration(System.Windows.Forms.Application.ExecutablePath).AppSettings.Settings[parameterName];
            return setting == null ? null : setting.Value;
        }

        private void RemoveParameterFromConfig(string parameterName)
        {
            // Opens the exe's own config file, so saving writes to the file next to the
            // executable, and the process needs write access there.
            Configuration config =  ConfigurationManager.OpenExeConfiguration(System.Windows.Forms.Application.ExecutablePath);
            var appSettings = config.AppSettings.Settings;
            
            if (appSettings[parameterName] != null)
            {
                appSettings.Remove(parameterName);
                // Saving happens only when the key existed, so removing a missing key is a no-op
                // and does not touch the file.
                config.Save(ConfigurationSaveMode.Full);
               
                // Force a reload of a changed section.
                ConfigurationManager.RefreshSection("appSettings");
            }
        }
        
        /// <summary>
        /// Adds the key when it is missing, otherwise overwrites it. Each call opens and saves the
        /// file once, so writing N folders costs N+1 saves.
        /// </summary>
        private void SetParameterValue(string parameterName, string value)
        {
            Configuration config =  ConfigurationManager.OpenExeConfiguration(System.Windows.Forms.Application.ExecutablePath);
            var appSettings = config.AppSettings.Settings;
            
            if (appSettings[parameterName] == null)
            {
                appSettings.Add(parameterName, value);
            }
            else
            {
                appSettings[parameterName].Value = value;
            }
            // сохраняем в xml конфигу
            config.Save(ConfigurationSaveMode.Full);
            // применяем изменения имеено на эту сессию.
            ConfigurationManager.RefreshSection("appSettings");
        }
        
        
        /// <summary>
        /// Full way to MQL Experts folder. (MetaTrader folder path + /experts)
        /// </summary>
        public string MtExpertsPath
        {
            get
            {
                string mtFolderPath = MtFolderPath;
                return mtFolderPath == null ? null : Path.Combine(mtFolderPath, MtExpertsFolder);
            }
        }
        /// <summary>
        /// Full way to MQL Experts files folder. (MetaTrader folder path + /experts/files)
        /// </summary>
        public string MTExpertsFilesPath
        {
            get
            {
                string mtFolderPath = MtFolderPath;
                return mtFolderPath == null ? null : Path.Combine(mtFolderPath, MtExpertsFilesFolder);
            }
        }
        /// <summary>
        /// Full way to MQL Experts libraries folder. (MetaTrader folder path + /experts/libraries)
        /// </summary>
        public string MtExpertsLibsPath
        {
            get
            {
                string mtFolderPath = MtFolderPath;
                return mtFolderPath == null ? null : Path.Combine(mtFolderPath, MtExpertsLibsFolder);
            }
        }
        /// <summary>
        /// Support for the parameter old version 1.1
        /// When the version will be more 1.1 this will not be necessary
        /// </summary>
        public string MtFolderPath
        {
            // Returns null, not an empty string, when no folder is configured, and the experts path
            // getters then return null too.
            get
            {
                List<string> paths = MtFolderPaths;
                if (paths.Count > 0)
                    return paths[0];
                return null;
            }
            // Only slot 0 is replaced and any other folders are kept. Writing back stores the
            // whole list again.
            set
            {
                List<string> paths = MtFolderPaths;
                if (paths.Count == 0)
                {
                    paths.Add(value);
                }
                else
                {
                    paths[0] = value;
                }
                MtFolderPaths = paths;
            }

        }
        /// <summary>
        /// For multi mt3 and mt4 platforms
        /// </summary>
        public List<string> MtFolderPaths
        {
            get
            {
                
                List<string> folderPaths = new List<string>();
                int count = 0;
                // A missing or non-numeric count leaves count at 0, which drops into the old
                // single-key migration below.
                if (int.TryParse(GetParameterValue(MtFolderCountParameterName), out count))
                {
                    for (int i = 0; i < count; i++)
                    {
                        try
                        {
                            string mtpath = GetParameterValue(MtFolderParameterName+i);
                            // Empty or missing numbered entries are skipped, so the list can be
                            // shorter than the stored count. Later indexes then shift down, for
                            // example count 3 with entry 1 empty gives [path0, path2].
                            if (!string.IsNullOrEmpty(mtpath))
                            {
                                folderPaths.Add(mtpath);
                            }

                        }
                        catch (Exception ex)
                        {
                            Logger.Instance.Log(ex.Message, LogMessageType.Error);
                        }
                    }
                    
                }
                // Migration from the old unnumbered key. The path is written in the new format
                // first and the old key is removed after that. An empty old value is just removed,
                // and reading it later yields an empty list.
                if (count == 0)
                {
                    // попытка считать и сконвертировать из старого формата
                    string oldPath = GetParameterValue(MtFolderParameterName);
                    if (oldPath != null)
                    {
                        if (oldPath.Length > 0)
                        {
                            folderPaths.Add(oldPath);
                            //  сохраним новый формат
                            MtFolderPaths = folderPaths;
                        }
                        // и удалим старую настройку
                        RemoveParameterFromConfig(MtFolderParameterName);
                    }
                }
                return folderPaths;
            }
            set
            {
                
                if (value != null)
                {
                    try
                    {
                        // The count is written first so the getter knows how many numbered keys
                        // to read.
                        SetParameterValue(MtFolderCountParameterName, value.Count.ToString());
                        // Numbered keys past the new count are left in the file. They are ignored
                        // only because the getter stops at the count.
                        for (int i = 0; i < value.Count; i++)
                        {
                            SetParameterValue(MtFolderParameterName + i, value[i]);                            
                        }

                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.Log(ex.Message, LogMessageType.Error);
                    }
                }

            }
        }

        /// <summary>
        /// Is a builded copier version
        /// </summary>
        public bool isForexSpeedUp
        {
            get
            {
               // Boolean.Parse accepts only "True" or "False", ignoring case and surrounding
               // spaces. Any other non-empty text throws FormatException out of this getter.
               string text  = GetParameterValue(IsForexWebCopierParameterName);
               if (!String.IsNullOrEmpty(text))
                    return Boolean.Parse(text);
                else
                    return false;                    
            }
            set
            {
                SetParameterValue(IsForexWebCopierParameterName, value.ToString()); 
            }
        }
    }
 
}
