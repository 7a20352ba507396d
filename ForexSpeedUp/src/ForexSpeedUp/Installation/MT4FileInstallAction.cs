/*
 * Copies one MT4 file to a fixed destination path as a single install step: PerformAction creates
 * the destination folder if needed, then overwrites any existing file. ShouldRestartTerminal is
 * always true, so any pending copy makes the installer close a running terminal first.
 */
using ForexTesterSoftware.Lib;
using System;
using System.IO;

namespace ForexSpeedUp.Installation
{
    class MT4FileInstallAction : ITerminalInstallAction
    {
        private MtFile _mtFile;
        private string _destinationFilePath;

        public MT4FileInstallAction(MtFile mtFile, string destinationFilePath)
        {
            _mtFile = mtFile;
            _destinationFilePath = destinationFilePath;
        }

        public bool ShouldRestartTerminal
        {
            get { return true; }
        }

        public String Description
        {
            get { return String.Format("File installation. Source file={0}\t Destination path={1}", _mtFile.SourceFilePath, _destinationFilePath); }
        }

        public void PerformAction()
        {
            string mt4FolderPath = new FileInfo(_destinationFilePath).DirectoryName;
            Utils.EnsureDirectoryExists(mt4FolderPath);

            File.Copy(_mtFile.SourceFilePath, _destinationFilePath, true);
        }         
    }
}
