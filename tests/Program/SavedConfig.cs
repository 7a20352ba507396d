using System;
using System.IO;
using System.Windows.Forms;
using ForexSpeedUp;

namespace Tests.Program
{
    /// <summary>
    /// Keeps config.xml (next to the executable) as it is for the length of a test: Dispose puts
    /// the file back and makes Config read it again.
    /// </summary>
    public class SavedConfig : IDisposable
    {
        public static readonly string ConfigFile = Path.Combine(Application.StartupPath, "config.xml");

        private readonly byte[] content = File.Exists(ConfigFile) ? File.ReadAllBytes(ConfigFile) : null;

        public void Dispose()
        {
            if (content == null)
                File.Delete(ConfigFile);
            else
                File.WriteAllBytes(ConfigFile, content);
            Config.Reload();
        }
    }
}
