/*
 * Builds an About dialog entirely in code. The product name comes from the executing assembly's
 * AssemblyProductAttribute and the version from its assembly name, followed by a fixed
 * description. Each caption is looked up through Localizator by a phrase id, with an English text
 * given alongside.
 */
using System.Reflection;
using System.Windows.Forms;
using ForexTesterSoftware.Lib.Localizator;

namespace ForexSpeedUp.Forms
{
    /// <summary>
    /// The product's name, version and description.
    /// </summary>
    public class AboutBox : Form
    {
        public AboutBox()
        {
            var localizator = Localizator.Instance;
            var assembly = Assembly.GetExecutingAssembly();
            string product = ((AssemblyProductAttribute)assembly.GetCustomAttribute(typeof(AssemblyProductAttribute))).Product;
            Text = localizator.GetPhrase(AboutBoxPhrases.About, "About");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            AutoSize = true;
            // GrowAndShrink makes the form fit the auto-sized panel exactly.
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            // Labels stack top to bottom inside 12 pixels of padding.
            var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(12) };
            panel.Controls.Add(new Label { Text = localizator.GetPhrase(AboutBoxPhrases.ProductName, "Product") + ": " + product, AutoSize = true });
            // The assembly version prints with its four parts, e.g. 1.0.0.0.
            panel.Controls.Add(new Label { Text = localizator.GetPhrase(AboutBoxPhrases.Version, "Version") + ": " + assembly.GetName().Version, AutoSize = true });
            panel.Controls.Add(new Label { Text = localizator.GetPhrase(AboutBoxPhrases.Description, "Opens orders in the MetaTrader 4 terminal with one click."), AutoSize = true });
            // The OK result closes the dialog when it is shown modally, and AcceptButton lets
            // Enter press it.
            var btnOk = new Button { Text = localizator.GetPhrase(AboutBoxPhrases.OK, "OK"), DialogResult = DialogResult.OK };
            panel.Controls.Add(btnOk);
            AcceptButton = btnOk;
            Controls.Add(panel);
        }
    }
}
