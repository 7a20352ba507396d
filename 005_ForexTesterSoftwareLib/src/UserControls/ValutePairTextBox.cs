using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ForexTesterSoftware.Lib.UserControls
{
    /// <summary>
    /// A labelled text box for a symbol. With TerminalPath set it offers the symbols that terminal
    /// quotes (from its MarketInfo.dat) as completions.
    /// </summary>
    public class ValutePairTextBox : UserControl
    {
        private const string MarketInfoFileName = "MarketInfo.dat";

        private readonly Label label = new Label();
        private readonly TextBox textBox = new TextBox();
        private string terminalPath;

        public ValutePairTextBox()
        {
            label.AutoSize = true;
            label.Dock = DockStyle.Left;
            label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            textBox.Dock = DockStyle.Fill;
            textBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            textBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            Controls.Add(textBox);
            Controls.Add(label);
            Height = textBox.PreferredHeight;
        }

        public string LabelText
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        /// <summary>
        /// The symbol the box starts with; setting it replaces the text.
        /// </summary>
        public string DefaultValutePair
        {
            get { return textBox.Tag as string; }
            set { textBox.Tag = value; textBox.Text = value ?? ""; }
        }

        /// <summary>
        /// The entered symbol, trimmed; the default one when the box is blank.
        /// </summary>
        public string ValutePair
        {
            get { return string.IsNullOrWhiteSpace(textBox.Text) ? DefaultValutePair : textBox.Text.Trim(); }
        }

        /// <summary>
        /// The terminal folder whose symbols are offered; null or a folder without quotes offers none.
        /// </summary>
        public string TerminalPath
        {
            get { return terminalPath; }
            set { terminalPath = value; LoadSymbols(); }
        }

        private void LoadSymbols()
        {
            textBox.AutoCompleteCustomSource.Clear();
            if (string.IsNullOrEmpty(terminalPath))
                return;
            string marketInfo = Path.Combine(Terminal.MtExpertsFilesPath(terminalPath), MarketInfoFileName);
            if (!File.Exists(marketInfo))
                return;
            string[] symbols = Utils.ReadFileContent(marketInfo, 3, 100)
                .Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Skip(1)
                .Select(line => line.Split(';')[0].Trim())
                .Where(symbol => symbol.Length > 0)
                .ToArray();
            textBox.AutoCompleteCustomSource.AddRange(symbols);
        }
    }
}
