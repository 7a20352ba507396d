/*
 * Tests the first-launch form's Continue button, which enables only once the chosen terminal
 * folder holds terminal.exe, and the storing of a chosen folder in both the program config and the
 * engine config. Controls are found by name with ProgramStart.Find.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ForexSpeedUp;
using ForexSpeedUp.Forms;
using ForexTesterSoftware.Lib.UserControls;
using OrdersEngine;
using Xunit;

namespace Tests.Program
{
    [Collection("EngineConfig")]
    public class FirstLaunchTests
    {
        [Fact]
        public void Continue_stays_grey_until_the_chosen_folder_holds_terminal_exe()
        {
            string folder = Path.Combine(Path.GetTempPath(), "first-launch-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                using (var form = new FirstLaunchForm())
                {
                    var folders = ProgramStart.Find<MtFoldersUc>(form, "CBTradingPlatform");
                    var next = ProgramStart.Find<Button>(form, "btnContinue");
                    Assert.False(next.Enabled);

                    folders.SetMtFolder(folder);
                    // An existing but empty folder is not enough.
                    Assert.False(next.Enabled);

                    File.WriteAllText(Path.Combine(folder, "terminal.exe"), "");
                    // SetMtFolder is called again so the check runs with the file present.
                    folders.SetMtFolder(folder);
                    Assert.True(next.Enabled);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// CONTINUE stores the folder as SettingsForm.ChangeTradePlatformPath does, also over a
        /// folder that config.xml lists already (a first launch with LaunchCount 0).
        /// </summary>
        [Fact]
        public void Continue_makes_the_chosen_folder_the_terminal_folder()
        {
            // Saved so the finally block can restore the engine's folder list.
            var engineFolders = EngineConfig.Instance.MtFolderPaths;
            using (new SavedConfig())
            {
                try
                {
                    ProgramStart.Connect();
                    // An earlier entry that the new folder is expected to replace, not join.
                    Config.Instance.MtFolders = new List<string> { "/old" };

                    SettingsForm.ChangeTradePlatformPath("/new");
                    // Checking after Config.Reload means the values must survive a reload, not
                    // only sit in memory.
                    Config.Reload();

                    Assert.Equal(new[] { "/new" }, Config.Instance.MtFolders);
                    Assert.Equal("/new", Config.Instance.MTFolderPath);
                    Assert.Equal("/new", EngineConfig.Instance.MtFolderPath);
                }
                finally
                {
                    // Calls RemoveAllTerminals on the connection, then puts the saved engine
                    // folder list back.
                    ProgramStart.Connect().RemoveAllTerminals();
                    EngineConfig.Instance.MtFolderPaths = engineFolders;
                }
            }
        }
    }
}
