using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Loc = ForexTesterSoftware.Lib.Localizator.Localizator;

namespace ForexTesterSoftware.Lib.UserControls
{
    /// <summary>
    /// Picks a terminal folder: a list of the folders given to SetMtFolder ending with an entry
    /// that browses for another folder, and below it a line that says when no folder or an invalid
    /// one is chosen. A folder is valid when it holds terminal.exe (MetaTrader) or ForexTester*.exe
    /// (Forex Tester). Every check of the chosen folder raises MtFolderValidChanged.
    /// </summary>
    public class MtFoldersUc : UserControl
    {
        public delegate void MtFolderValidChangedDelegate(bool isMtFolderValid);

        private readonly ComboBox cbMtFolder = new ComboBox();
        private readonly Label lbStatus = new Label();
        private readonly OtherLocationItem otherLocation = new OtherLocationItem();
        private TradingPlatform platform = TradingPlatform.Mt4;
        private int specifyOtherLocationId = -1;
        private int pleaseSpecifyFolderId = -1;
        private int invalidFolderId = -1;
        private int lastIndex = -1;
        private bool changing;

        public MtFoldersUc()
        {
            cbMtFolder.DropDownStyle = ComboBoxStyle.DropDownList;
            cbMtFolder.Dock = DockStyle.Top;
            cbMtFolder.SelectedIndexChanged += CbMtFolder_SelectedIndexChanged;
            lbStatus.Dock = DockStyle.Top;
            lbStatus.Height = 20;
            lbStatus.ForeColor = Color.Red;
            Controls.Add(lbStatus);
            Controls.Add(cbMtFolder);
            Size = new Size(350, 50);

            otherLocation.Text = GetPhrase(specifyOtherLocationId, "Specify other location...");
            FillItems();
            ShowStatus();
            Loc.Instance.OnLanguageChanged += UpdateTexts;
        }

        public event MtFolderValidChangedDelegate MtFolderValidChanged;

        public ComboBox CBmtFolder
        {
            get { return cbMtFolder; }
        }

        /// <summary>
        /// The platform whose folders are listed and validated.
        /// </summary>
        public TradingPlatform Platform
        {
            get { return platform; }
            set
            {
                if (platform == value)
                    return;
                platform = value;
                string selected = SelectedMtFolder;
                FillItems();
                SetMtFolder(selected);
            }
        }

        /// <summary>
        /// The text of the line under the list, until the chosen folder is next checked.
        /// </summary>
        public string LabelText
        {
            get { return lbStatus.Text; }
            set { lbStatus.Text = value; lbStatus.Visible = true; }
        }

        /// <summary>
        /// The chosen folder, "" when none is chosen.
        /// </summary>
        public string SelectedMtFolder
        {
            get { return cbMtFolder.SelectedItem as string ?? ""; }
        }

        public bool IsMtFolderValid { get; private set; }

        /// <summary>
        /// Chooses the folder, adding it to the list when it is not there; null or "" chooses none.
        /// </summary>
        public void SetMtFolder(string mtFolder)
        {
            int index = -1;
            if (!string.IsNullOrWhiteSpace(mtFolder))
            {
                index = IndexOfFolder(mtFolder);
                if (index < 0)
                {
                    index = cbMtFolder.Items.Count - 1;
                    cbMtFolder.Items.Insert(index, mtFolder);
                }
            }
            Select(index);
            CheckFolder();
        }

        /// <summary>
        /// The phrase ids (any enum) of the browse entry, of "please specify the folder" and of
        /// "invalid folder".
        /// </summary>
        public void UpdateLocalizationCodes(Enum specifyOtherLocation, Enum pleaseSpecifyFolder, Enum invalidFolder)
        {
            specifyOtherLocationId = Convert.ToInt32(specifyOtherLocation);
            pleaseSpecifyFolderId = Convert.ToInt32(pleaseSpecifyFolder);
            invalidFolderId = Convert.ToInt32(invalidFolder);
            UpdateTexts();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Loc.Instance.OnLanguageChanged -= UpdateTexts;
            base.Dispose(disposing);
        }

        private static bool IsValidFolder(string folder, TradingPlatform platform)
        {
            try
            {
                if (!Directory.Exists(folder))
                    return false;
                if (platform == TradingPlatform.ForexTester)
                    return Directory.GetFiles(folder, "ForexTester*.exe").Length > 0;
                return File.Exists(Path.Combine(folder, "terminal.exe"));
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void FillItems()
        {
            changing = true;
            cbMtFolder.Items.Clear();
            cbMtFolder.Items.Add(otherLocation);
            changing = false;
            lastIndex = -1;
        }

        private int IndexOfFolder(string mtFolder)
        {
            string wanted = mtFolder.TrimEnd('\\', '/');
            for (int i = 0; i < cbMtFolder.Items.Count; i++)
            {
                var folder = cbMtFolder.Items[i] as string;
                if (folder != null && string.Equals(folder.TrimEnd('\\', '/'), wanted, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        private void Select(int index)
        {
            changing = true;
            cbMtFolder.SelectedIndex = index;
            changing = false;
            lastIndex = index;
        }

        private void CbMtFolder_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (changing)
                return;
            if (cbMtFolder.SelectedItem != otherLocation)
            {
                lastIndex = cbMtFolder.SelectedIndex;
                CheckFolder();
                return;
            }

            // The browse entry is never left chosen: a cancelled browse goes back to the last folder.
            string previous = lastIndex >= 0 ? cbMtFolder.Items[lastIndex] as string : null;
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.Description = PleaseSpecifyText();
                dialog.SelectedPath = previous ?? "";
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK && !string.IsNullOrEmpty(dialog.SelectedPath))
                {
                    SetMtFolder(dialog.SelectedPath);
                }
                else
                {
                    Select(lastIndex);
                }
            }
        }

        private void CheckFolder()
        {
            string folder = SelectedMtFolder;
            IsMtFolderValid = folder.Length > 0 && IsValidFolder(folder, platform);
            ShowStatus();
            MtFolderValidChangedDelegate handler = MtFolderValidChanged;
            if (handler != null)
                handler(IsMtFolderValid);
        }

        private void ShowStatus()
        {
            if (SelectedMtFolder.Length == 0)
                lbStatus.Text = PleaseSpecifyText();
            else
                lbStatus.Text = IsMtFolderValid ? "" : GetPhrase(invalidFolderId, "Invalid folder");
            lbStatus.Visible = !IsMtFolderValid;
        }

        private string PleaseSpecifyText()
        {
            return GetPhrase(pleaseSpecifyFolderId, platform == TradingPlatform.ForexTester
                ? "Please specify Forex Tester folder"
                : "Please specify MT4 folder");
        }

        private void UpdateTexts()
        {
            otherLocation.Text = GetPhrase(specifyOtherLocationId, "Specify other location...");
            int index = cbMtFolder.Items.IndexOf(otherLocation);
            if (index >= 0)
            {
                // Putting the item back makes the list show its new text.
                changing = true;
                cbMtFolder.Items[index] = otherLocation;
                changing = false;
            }
            ShowStatus();
        }

        private static string GetPhrase(int id, string defaultText)
        {
            return Loc.Instance.GetPhrase(id, defaultText);
        }

        private sealed class OtherLocationItem
        {
            public string Text { get; set; }

            public override string ToString()
            {
                return Text;
            }
        }
    }
}
