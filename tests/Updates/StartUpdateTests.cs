/*
 * Runs the program's non-public start steps by reflection and checks their effects on files in the
 * runner's folder and on the log. Version checks go to an HttpListener on the CheckVersionUrl
 * setting's prefix. A background thread answers it once and records the query, and the test joins
 * that thread before reading it. UpdateLogs.txt, whose write time a test may set, is removed after
 * every test by Dispose, as xUnit makes and disposes one instance per test.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ForexSpeedUp;
using ForexTesterSoftware.Lib;
using Xunit;

namespace Tests.Updates
{
    /// <summary>
    /// The update steps of VelriLia's start (Program.CheckUpdates): the pending file moves of
    /// AdditionalUpdateCommands.txt, the version check against the CheckVersionUrl setting (a
    /// server of the test's own on the loopback) and the 2-hour guard of UpdateLogs.txt; and the
    /// install step of Updater.exe, loaded from its own build folder (beside the runner it would
    /// make the start exit).
    /// </summary>
    [Collection("EngineConfig")]
    public class StartUpdateTests : IDisposable
    {
        /// <summary>
        /// Looked up by name in Config's assembly, so Call can reach its non-public static methods.
        /// </summary>
        private static readonly Type ProgramType = typeof(Config).Assembly.GetType("ForexSpeedUp.Program");
        private readonly string updateLog = Path.Combine(Application.StartupPath, "UpdateLogs.txt");
        /// <summary>
        /// Written on the server thread and read only after Join, which makes the write visible.
        /// </summary>
        private string askedQuery;

        public void Dispose()
        {
            File.Delete(updateLog);
        }

        private static object Call(string method)
        {
            // Only parameterless methods fit, as Invoke passes no arguments. A bool result comes
            // back boxed, and an exception inside arrives wrapped in TargetInvocationException.
            return ProgramType.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        /// <summary>
        /// Answers the next request to the CheckVersionUrl setting's address with the body, and
        /// keeps the query it was asked with.
        /// </summary>
        private Thread AnswerOnce(HttpListener listener, string body)
        {
            var thread = new Thread(() =>
            {
                try
                {
                    // GetContext blocks until a request comes, so the thread ends after one
                    // answer.
                    HttpListenerContext context = listener.GetContext();
                    askedQuery = context.Request.Url.Query;
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    // The length is set before the first write, since the headers go out with it.
                    context.Response.ContentLength64 = bytes.Length;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
                catch (Exception)
                {
                    // The listener was closed before any request came.
                }
            });
            thread.Start();
            return thread;
        }

        private static HttpListener StartServer()
        {
            string url = ConfigurationManager.AppSettings["CheckVersionUrl"];
            var listener = new HttpListener();
            // The prefix is the setting cut just after its last slash, as HttpListener prefixes
            // must end in one, and the setting's own path falls under it.
            listener.Prefixes.Add(url.Substring(0, url.LastIndexOf('/') + 1));
            listener.Start();
            return listener;
        }

        [Fact]
        public void Update_commands_move_each_file_and_skip_blank_and_one_word_lines()
        {
            string folder = Application.StartupPath;
            File.WriteAllText(Path.Combine(folder, "upd-a.tmp"), "a");
            File.WriteAllText(Path.Combine(folder, "upd-c.tmp"), "c");
            string commands = Path.Combine(folder, "AdditionalUpdateCommands.txt");
            // Two lines move a file, and the third word of the last one is ignored. The blank, the
            // spaces-only and the one-word lines are skipped without stopping the rest.
            File.WriteAllText(commands, "upd-a.tmp upd-b.tmp\n\n   \nlonely\nupd-c.tmp upd-d.tmp extra\n");
            try
            {
                Call("AfterUpdatesOperations");

                Assert.False(File.Exists(commands));
                Assert.False(File.Exists(Path.Combine(folder, "upd-a.tmp")) || File.Exists(Path.Combine(folder, "upd-c.tmp")));
                Assert.Equal("a", File.ReadAllText(Path.Combine(folder, "upd-b.tmp")));
                Assert.Equal("c", File.ReadAllText(Path.Combine(folder, "upd-d.tmp")));
            }
            finally
            {
                // File.Delete does not throw for a missing file, so cleanup runs however far the
                // test got.
                foreach (string name in new[] { "upd-a.tmp", "upd-b.tmp", "upd-c.tmp", "upd-d.tmp", "AdditionalUpdateCommands.txt" })
                    File.Delete(Path.Combine(folder, name));
            }
        }

        [Fact]
        public void A_move_that_fails_at_first_is_tried_again_after_a_pause()
        {
            string folder = Application.StartupPath;
            string later = Path.Combine(folder, "upd-later");
            File.WriteAllText(Path.Combine(folder, "upd-e.tmp"), "e");
            string commands = Path.Combine(folder, "AdditionalUpdateCommands.txt");
            // The target folder does not exist yet, so the first move fails. The test passes only
            // if the method tries again after the thread has made the folder a second later.
            File.WriteAllText(commands, "upd-e.tmp upd-later/upd-e.tmp\n");
            // The destination's folder comes a second after the first try.
            var maker = new Thread(() => { Thread.Sleep(1000); Directory.CreateDirectory(later); });
            maker.Start();
            try
            {
                Call("AfterUpdatesOperations");

                Assert.Equal("e", File.ReadAllText(Path.Combine(later, "upd-e.tmp")));
            }
            finally
            {
                maker.Join();
                File.Delete(Path.Combine(folder, "upd-e.tmp"));
                File.Delete(commands);
                Directory.Delete(later, true);
            }
        }

        [Fact]
        public void The_upgrade_moves_each_file_of_the_package_to_its_own_subfolder()
        {
            // Climbs four levels from the runner's folder to the Updater project's build output,
            // which must be built first.
            Assembly updaterExe = Assembly.LoadFrom(Path.Combine(Application.StartupPath, "..", "..", "..", "..", "Updater", "bin", "Debug", "net48", "Updater.exe"));
            string folder = Application.StartupPath;
            string update = Path.Combine(Path.GetTempPath(), "upd-test");
            Directory.CreateDirectory(Path.Combine(update, "Upgrade", "upd-sub"));
            File.WriteAllText(Path.Combine(update, "Upgrade", "upd-a.tmp"), "top");
            File.WriteAllText(Path.Combine(update, "Upgrade", "upd-sub", "upd-a.tmp"), "sub");
            try
            {
                object logger = Activator.CreateInstance(updaterExe.GetType("Updater.Logger"), Path.Combine(update, "log.txt"));
                object updater = Activator.CreateInstance(updaterExe.GetType("Updater.Updater"), "mt", update, logger);
                updater.GetType().GetMethod("Upgrade", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(updater, null);

                // The upd-a.tmp from Upgrade lands in the runner's folder, and the one from
                // Upgrade/upd-sub lands in upd-sub there. The same name at two levels shows the
                // subfolders are kept apart.
                Assert.Equal("top", File.ReadAllText(Path.Combine(folder, "upd-a.tmp")));
                Assert.Equal("sub", File.ReadAllText(Path.Combine(folder, "upd-sub", "upd-a.tmp")));
            }
            finally
            {
                Directory.Delete(update, true);
                File.Delete(Path.Combine(folder, "upd-a.tmp"));
                if (Directory.Exists(Path.Combine(folder, "upd-sub")))
                    Directory.Delete(Path.Combine(folder, "upd-sub"), true);
            }
        }

        [Theory]
        [InlineData("latest", false)]
        [InlineData("2.2.0.0", true)]
        public void The_version_answer_tells_whether_to_update(string answer, bool expected)
        {
            using (HttpListener listener = StartServer())
            {
                Thread server = AnswerOnce(listener, answer);

                Assert.Equal(expected, (bool)Call("NeedUpdates"));
                Assert.True(server.Join(5000));
                Assert.Equal("?v=2.1.1.1-mt", askedQuery);
            }
        }

        [Fact]
        public void No_update_server_means_no_update()
        {
            // No listener is started, so the request fails. NeedUpdates must turn that into false,
            // as an exception would fail the test through Call.
            Assert.False((bool)Call("NeedUpdates"));
        }

        [Theory]
        [InlineData(1.5, "But last update was installed less than 2 hours ago, so updates was canceled!")]
        [InlineData(3, "So, updating was started!")]
        public void A_newer_version_is_installed_only_2_hours_after_the_last_update(double hoursAgo, string logged)
        {
            // Without Updater.exe beside the runner the start goes on instead of exiting.
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, "Updater.exe")));
            File.WriteAllText(updateLog, "");
            // The log's write time is set back by hoursAgo. 1.5 hours is under the 2-hour guard,
            // so the update is cancelled, while 3 hours lets it start.
            File.SetLastWriteTime(updateLog, DateTime.Now.AddHours(-hoursAgo));
            // The log's length before the call, or 0 when the log is absent, lets the check read
            // only what CheckUpdates appends.
            long logLength = File.Exists(Logger.Instance.LogFilePath) ? new FileInfo(Logger.Instance.LogFilePath).Length : 0;
            using (HttpListener listener = StartServer())
            {
                Thread server = AnswerOnce(listener, "2.2.0.0");

                Call("CheckUpdates");
                Assert.True(server.Join(5000));
            }

            using (var log = new FileStream(Logger.Instance.LogFilePath, FileMode.Open, FileAccess.Read))
            {
                log.Seek(logLength, SeekOrigin.Begin);
                Assert.Contains("There is a new version. " + logged, new StreamReader(log).ReadToEnd());
            }
        }
    }
}
