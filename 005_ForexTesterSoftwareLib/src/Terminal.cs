using System.IO;
using System.Text;

namespace ForexTesterSoftware.Lib
{
    /// <summary>
    /// A MetaTrader terminal, known by its folder.
    /// </summary>
    public class Terminal
    {
        private const string ExpertsFilesFolder = @"experts\files";

        /// <summary>
        /// The terminal's own id of its data folder: the MD5 of the folder path, upper-cased and
        /// without a trailing separator, over its UTF-16LE bytes, as 32 upper-case hex digits.
        /// </summary>
        public static string CalculateTerminalAppdataID(string mtFolderPath)
        {
            string path = (mtFolderPath ?? "").TrimEnd('\\', '/').ToUpperInvariant();
            return Utils.ToHex(Utils.MD5Hash(Encoding.Unicode.GetBytes(path)));
        }

        /// <summary>
        /// The folder the terminal's expert reads and writes its files in.
        /// </summary>
        public static string MtExpertsFilesPath(string mtFolderPath)
        {
            return Path.Combine(mtFolderPath, ExpertsFilesFolder);
        }
    }
}
