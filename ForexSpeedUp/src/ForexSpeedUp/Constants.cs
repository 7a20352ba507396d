/*
 * Holds shared compile-time strings: data file names, user-facing messages, expert and program
 * names, config file and XML element names. Because these are const, their values are copied into
 * calling code at compile time. Any assembly using them must be rebuilt after a change.
 */
namespace ForexSpeedUp
{
    public static class Constants
    {
        /// <summary>
        /// Pipetka.dat and Pipetka_values.dat differ only by suffix, so renaming one does not
        /// rename the other.
        /// </summary>
        public const string PipetkaFileName = "Pipetka.dat";
        public const string PipetkaValuesFileName = "Pipetka_values.dat";
        public const string MessageCurrencyMustHaveMoreChars = "Currency must have 1 or more chars.";
        public const string MessageCouldNotFindMetatraderFolder = "Could not find destination folder. Please specify MetaTrader 4 folder in Settings form.";
        public const string MessageRestartMt = "We need to restart your Metatrader terminal, please save your work in it and press OK.";
        public const string MessageCouldNotFindForexTesterFolder = "Could not find destination folder. Please specify Forex Tester folder in Settings form.";
        public const string MessageRestartForexTester = "We need to restart your Forex Tester, please save your work in it and press OK.";
        public const string PipetkaDefaultSlOrderName = "NewOrderSL";
        public const string PipetkaDefaultTpOrderName = "NewOrderTP";
        public const string EXPERT_NAME_SPEED_UP = "ForexSpeedUp";
        /// <summary>
        /// EXPERT_NAME_SPEED_UP and EXPERT_NAME_SPEED_UP_FOR_FT3 hold the same text, while this one
        /// adds the "Ea" suffix.
        /// </summary>
        public const string EXPERT_NAME_SPEED_UP_FOR_FT = "ForexSpeedUpEa";
        public const string EXPERT_NAME_SPEED_UP_FOR_FT3 = "ForexSpeedUp";
        /// <summary>
        /// Resolves to "ForexSpeedUp.dll". It is built from EXPERT_NAME_SPEED_UP_FOR_FT3, not from
        /// EXPERT_NAME_SPEED_UP_FOR_FT, so renaming the latter leaves this file name unchanged.
        /// </summary>
        public const string EXPERT_FILENAME_SPEED_UP_FOR_FT = EXPERT_NAME_SPEED_UP_FOR_FT3 + ".dll";
        public const string APPLICATION_PATH_FILENAME = "ForexSpeedUpPath.txt";
        public const string TASKS_FOLDER_PATH_FILENAME = "TasksFolder.txt";
        public const string PLATFORM_ID_FILENAME = "PlatformID.txt";
        public const string PROGRAM_FOLDER = "ForexSpeedUp_files";
        public const string UPDATE_SLAVE_SETTINGS_FILE_NAME = "UpdateForesSpeedUpSettings.txt";
        public const string UPDATE_INFO_ABOUT_HISTORY_ORDERS_FILE_NAME = "UpdateHistoryOrders.txt";
        public const string SETTINGS_START_ELEMENT_NAME_IN_XML = "settings";
        public const string RECEIVER_CONFIG_FILE_NAME = "configForexSpeedUp.xml";
        public const string FILES_FOLDER_NAME = "Files";

    }
}
