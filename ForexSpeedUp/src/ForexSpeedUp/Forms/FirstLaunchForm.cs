/*
 * First-run dialog in which the user points the program at a Metatrader or Forex Tester folder,
 * chosen at load by Global.Instance.IsForexTesterVersion. Continue is enabled only while the
 * folder control reports a valid, non-empty folder, and pressing it saves the path through
 * SettingsForm and closes the dialog. Any other close by the user asks whether to quit the whole
 * program.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ForexTesterSoftware.Lib;

namespace ForexSpeedUp.Forms
{
    public partial class FirstLaunchForm : Form
    {
        /// <summary>
        /// Set only by Continue, so that FormClosing lets that Close through without asking.
        /// </summary>
        private bool _isContinuePressed = false;

        public FirstLaunchForm()
        {
            InitializeComponent();

            CBTradingPlatform.UpdateLocalizationCodes(MtSelectorPhrases.SpecifyOtherLocation, MtSelectorPhrases.PleaseSpecifyMt4Folder, MtSelectorPhrases.InvalidFolder);
            // Both handlers are called once by hand because their events fire only on later
            // changes; this greys out the button that the designer leaves blue but disabled.
            CBTradingPlatform_MtFolderValidChanged(false);
            btnContinue_EnabledChanged(null, null);
        }
        private void btnContinue_Click(object sender, EventArgs e)
        {
            _isContinuePressed = true;
            // The path is stored before the settings for it are applied.
            SettingsForm.ChangeTradePlatformPath(CBTradingPlatform.SelectedMtFolder);
            SettingsForm.ApplySettingsForTradePlatform();
            Close();
        }

        private void CBTradingPlatform_MtFolderValidChanged(bool isMtFolderValid)
        {
            // The argument is ignored and the state is read back from the control, which is why
            // the constructor can simply pass false.
            btnContinue.Enabled = CBTradingPlatform.IsMtFolderValid && !string.IsNullOrEmpty(CBTradingPlatform.SelectedMtFolder);
        }

        private void FirstLaunchForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_isContinuePressed)
                return;

            // Only a close by the user prompts; closes for any other reason go through.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                DialogResult dialogResult = MessageBox.Show("Do you really want to exit?", "Exit", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (dialogResult == DialogResult.Yes)
                {
                    // Ends the whole application, not just this form. Application.Exit would end only
                    // this dialog's loop under Mono (the main window is still loading), leaving the
                    // program running without a window.
                    Environment.Exit(0);
                }
                else
                {
                    // Cancelling keeps the dialog open so the user can pick a folder.
                    e.Cancel = true;
                }
            }
        }

        private void FirstLaunchForm_Load(object sender, EventArgs e)
        {
            if (Global.Instance.IsForexTesterVersion)
            {
                lbChooseYourPlatform.Text = "Choose your Forex Tester";
                CBTradingPlatform.Platform = TradingPlatform.ForexTester;
            }
            else
            {
                lbChooseYourPlatform.Text = "Choose your Metatrader";
                CBTradingPlatform.Platform = TradingPlatform.Mt4;
            }
        }

        private void btnContinue_EnabledChanged(object sender, EventArgs e)
        {
            if (btnContinue.Enabled)
            {
                btnContinue.BackColor = Color.FromArgb(47, 128, 237);
            }
            else
            {
                btnContinue.BackColor = Color.LightGray;
            }
        }
    }
}
