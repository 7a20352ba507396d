using System;
using System.IO;

namespace ForexTesterSoftware.Lib
{
    /// <summary>
    /// Where files go in a terminal's data folder, and whether they are there already.
    /// </summary>
    public static class Mt4Installer
    {
        /// <summary>
        /// Experts go to <c>&lt;data&gt;/MQL4/Experts</c>, dlls to <c>&lt;data&gt;/MQL4/Libraries</c>
        /// (MQL5 for version 5).
        /// </summary>
        public static string GetFolderPathForFile(MtFile mtFile, string terminalDataFolderPath, int version)
        {
            string mqlFolder = Path.Combine(terminalDataFolderPath, version == 5 ? "MQL5" : "MQL4");
            switch (mtFile.FileType)
            {
                case MtFileType.MqlExpert:
                    return Path.Combine(mqlFolder, "Experts");
                case MtFileType.MqlDll:
                    return Path.Combine(mqlFolder, "Libraries");
                default:
                    throw new ArgumentOutOfRangeException("mtFile", mtFile.FileType, null);
            }
        }

        /// <summary>
        /// True when the destination file exists with the same content (MD5) as the source file.
        /// </summary>
        public static bool HasCorrectFileVersionInFolder(MtFile mtFile, string destFilePath)
        {
            return File.Exists(destFilePath)
                && Utils.ComputeMD5Checksum(destFilePath) == Utils.ComputeMD5Checksum(mtFile.SourceFilePath);
        }
    }
}
