using System.IO;

namespace ForexTesterSoftware.Lib
{
    /// <summary>
    /// A file to install into a terminal.
    /// </summary>
    public class MtFile
    {
        public string SourceFilePath { get; set; }

        public MtFileType FileType { get; set; }

        /// <summary>
        /// The file name of SourceFilePath; both '\' and '/' count as separators, as the callers
        /// write Windows paths that also run on Linux.
        /// </summary>
        public string SourceFileName
        {
            get { return Path.GetFileName((SourceFilePath ?? "").Replace('\\', '/')); }
        }
    }
}
