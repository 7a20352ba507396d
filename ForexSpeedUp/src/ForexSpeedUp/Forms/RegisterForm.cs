/*
 * Registers the program in one of two ways: automatically, from a name, email and license key, or
 * manually, from a pasted activation key tied to this computer. In the automatic path, the
 * Activate handler checks that the fields are filled and stores them in the machine registry.
 * RegisterKey then tries the license key locally through RegistrationManager; if that fails, it
 * asks the key server and parses the reply. Both paths end in ProcessKeyResponse, which validates
 * the key again, saves it to the registry and Config, raises RegistrationComplete and closes the
 * form. The link label switches between the two sets of controls, and isManualActivation records
 * which set is currently shown.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;
using ForexTesterSoftware.Lib;
using ForexTesterSoftware.Lib.Forms;
using ForexTesterSoftware.Lib.Localizator;
using Microsoft.Win32;

namespace ForexSpeedUp.Forms
{
    public partial class RegisterForm : Form
    {
        /// <summary>
        /// Assigned only inside the constructor's try block, so it stays null if
        /// Utils.GetHardwareId throws first; CheckKey then catches the resulting exception and
        /// reports the key as invalid.
        /// </summary>
        private readonly RegistrationManager registrationManager;
        
        bool shouldChangeColor = false;
        /// <summary>
        /// False while the automatic controls are shown; it matches the
        /// ShowAutoRegistrationControls call made in the constructor.
        /// </summary>
        bool isManualActivation = false;

        /// <summary>
        /// InitializeComponent must run first because every later step touches controls; the form
        /// then starts in automatic mode with fields prefilled from the registry.
        /// </summary>
        public RegisterForm()
        {
            InitializeComponent();
            ShowAutoRegistrationControls();

            GetMasterKeyFromRegister();
            // Any exception here is swallowed silently, leaving the hardware ID box empty and
            // possibly the registration manager unset.
            try
            {
                tbHardwareId.Text = Utils.GetHardwareId();
                registrationManager = new RegistrationManager();
            }
            catch (Exception)
            {
            }
            ActiveControl = tbName;
            // Places the caret at the start without selecting the prefilled name, so typing does
            // not overwrite it.
            tbName.Select(0, 0);
        }


        private void Register_Click(object sender, EventArgs e)
        {
            RegistryKey regKeys = Registry.CurrentUser.CreateSubKey(@"software\Forex Tester Software\Forex Speed Up");
            if (KeyChecker.CheckKey() == true)
            {
                MainForm.Registered = true;
                MessageBox.Show("You program is registered successfully!");
            }

            else
                MessageBox.Show("Your key is wrong, please put right key!", "Wrong key");
        }

        private void RegisterForm_Load(object sender, EventArgs e)
        {
   
        }

        /// <summary>
        /// Replaces the whole box content; Clipboard.GetText returns an empty string when the
        /// clipboard holds no text.
        /// </summary>
        private void btnPaste_Click(object sender, EventArgs e)
        {
            tbKey.Text = Clipboard.GetText();
        }

        private void btnPasteActivationKey_Click(object sender, EventArgs e)
        {
            tbActivationKey.Text = Clipboard.GetText();
        }

        /// <summary>
        /// The flag is flipped after switching, so it always describes the mode now on screen.
        /// </summary>
        private void llManualAutoActivation_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (isManualActivation)
            {
                ShowAutoRegistrationControls();
            }
            else
            {
                ShowManualRegistrationControls();
            }
            isManualActivation = !isManualActivation;
        }

        /// <summary>
        /// Hides the manual table, the yellow warning and each manual child control, and re-enables
        /// the automatic inputs. The link text names the mode the user can switch to, not the
        /// current one.
        /// </summary>
        private void ShowAutoRegistrationControls()
        {
            const string text = "Manual activation";
            llManualAutoActivation.BaseText = text;

            tlpManual.Visible = false;

            panel1.Visible = false;
            llActivationKey.Visible = false;
            tbActivationKey.Visible = false;
            btnPasteActivationKey.Visible = false;
            hiActivationKey.Visible = false;
            btnRegistrer.Visible = false;
            lblHardwareId.Visible = false;
            tbHardwareId.Visible = false;
            btnCopyHID.Visible = false;

            llbName.Enabled = true;
            llbEmail.Enabled = true;
            lbKey.Enabled = true;
            tbName.Enabled = true;
            tbEmail.Enabled = true;
            tbKey.Enabled = true;
            btnPaste.Enabled = true;
            btnActivate.Enabled = true;
            helpIconRegKey.Enabled = true;
        }

        /// <summary>
        /// Mirror of ShowAutoRegistrationControls: shows the manual controls and disables the
        /// automatic ones so only one path can be used at a time.
        /// </summary>
        private void ShowManualRegistrationControls()
        {
            const string text = "Automatic activation";
            llManualAutoActivation.BaseText = text;

            tlpManual.Visible = true;

            panel1.Visible = true;
            llActivationKey.Visible = true;
            tbActivationKey.Visible = true;
            btnPasteActivationKey.Visible = true;
            hiActivationKey.Visible = true;
            btnRegistrer.Visible = true;
            lblHardwareId.Visible = true;
            tbHardwareId.Visible = true;
            btnCopyHID.Visible = true;

            llbName.Enabled = false;
            llbEmail.Enabled = false;
            lbKey.Enabled = false;
            tbName.Enabled = false;
            tbEmail.Enabled = false;
            tbKey.Enabled = false;
            btnPaste.Enabled = false;
            btnActivate.Enabled = false;
            helpIconRegKey.Enabled = false;
        }

        /// <summary>
        /// Prefills the form from HKLM\SOFTWARE\ForexSpeedUp; a missing value yields the ""
        /// default. If a cast fails partway, the values read before it are kept and the rest stay
        /// "". For example, a non-string Name keeps Key but leaves Name, Email and RegKey empty.
        /// </summary>
        private void GetMasterKeyFromRegister()
        {
            string key = @"";
            string name = "";
            string email = "";
            string activationKey = "";
            try
            {
                key = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\ForexSpeedUp", "Key", "");
                name = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\ForexSpeedUp", "Name", "");
                email = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\ForexSpeedUp", "Email", "");
                activationKey = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\ForexSpeedUp", "RegKey", "");

            }
            catch (Exception exc)
            {
                Logger.Instance.LogException(exc, "");
            }

            tbKey.Text = key;
            tbName.Text = name;
            tbEmail.Text = email;
            tbActivationKey.Text = activationKey;
        }

        /// <summary>
        /// Only non-empty fields are written, so clearing a box never erases a stored value. Text
        /// is stored untrimmed, and failures such as lacking write access to HKLM are logged and
        /// ignored.
        /// </summary>
        private void ChangeKeyInRegistery()
        {
            try
            {
                string key = tbKey.Text;
                string name = tbName.Text;
                string email = tbEmail.Text;
                if(!string.IsNullOrEmpty(key))
                {
                    Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\ForexSpeedUp", "Key", key);
                }
                if (!string.IsNullOrEmpty(name))
                {
                    Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\ForexSpeedUp", "Name", name);
                }
                if (!string.IsNullOrEmpty(email))
                {
                    Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\ForexSpeedUp", "Email", email);
                }
            }
            catch (Exception exc)
            {
                Logger.Instance.LogException(exc, "");
            }

        }


        /// <summary>
        /// Colours the label red when the box is empty and black otherwise; whitespace-only text
        /// counts as filled because only null or empty is tested.
        /// </summary>
        private bool IsFieldFilled(TextBox textBox, Label label)
        {
            bool isFilled = true;
            if (String.IsNullOrEmpty(textBox.Text))
            {
                label.ForeColor = System.Drawing.Color.Red;
                isFilled = false;
            }
            else
            {
                label.ForeColor = System.Drawing.Color.Black;
            }
            return isFilled;
        }

        /// <summary>
        /// Uses &amp;= rather than &amp;&amp; so every field is checked and every empty label turns
        /// red. For example, with an empty name and key, both labels turn red and the result is
        /// false.
        /// </summary>
        private bool AreFieldsFilled()
        {
            bool isFilled = true;
            isFilled &= IsFieldFilled(tbName, llbName);
            isFilled &= IsFieldFilled(tbEmail, llbEmail);
            isFilled &= IsFieldFilled(tbKey, lbKey);
            return isFilled;
        }

        /// <summary>
        /// Besides showing an error for a bad key, this sets Global.Instance.Registered to the
        /// result in both the success and the failure case.
        /// </summary>
        private bool IsRegKeyValid(string regKey)
        {
            bool regKeyIsTrue = CheckKey(regKey);

            if (regKeyIsTrue == false)
            {
                string message = Localizator.Instance.GetPhrase(RegistrationPhrases.RegistrationKeyIsInvalid, "Registration key is invalid");
                string error = Localizator.Instance.GetPhrase(RegistrationPhrases.Error, "Error");
                MessageBox.Show(message, error);
            }
            Global.Instance.Registered = regKeyIsTrue;
            return regKeyIsTrue;
        }

        public event Utils.EmptyDelegate RegistrationComplete;

        /// <summary>
        /// Raised only after a successful registration message, just before the form closes.
        /// </summary>
        protected virtual void OnRegistrationComplete()
        {
            if (RegistrationComplete != null)
                RegistrationComplete();
        }

        /// <summary>
        /// An invalid key stops here after IsRegKeyValid shows its error. A valid key is written to
        /// the registry and Config before any message is shown, so it stays saved even if a later
        /// step fails.
        /// </summary>
        private void ProcessKeyResponse(string key)
        {
            if (IsRegKeyValid(key))
            {
                //change registry value
                try
                {
                    if(!string.IsNullOrEmpty(key))
                    {                       
                        Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\ForexSpeedUp", "RegKey", key);
                    }
                }
                catch (Exception exc)
                {
                    Logger.Instance.LogException(exc, "");
                }

                btnActivate.Enabled = false;

                Config.Instance.Key = key;
                Config.Instance.RegistrationName = tbName.Text;
                Config.Instance.Save();

                // The cursor is restored and Activate re-enabled in finally, whether the success
                // path or the error path runs.
                Cursor previousCursor = Cursor.Current;
                Cursor = Cursors.WaitCursor;
                try
                {
                    string success = Localizator.Instance.GetPhrase(RegistrationPhrases.TheProductHasBeenSuccessfullyRegistered, "The product has been successfully registered");
                    string congratulations = Localizator.Instance.GetPhrase(RegistrationPhrases.Congratulations, "Congratulations!");
                    MessageBox.Show(success, congratulations, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    OnRegistrationComplete();

                    Close();
                }
                catch (Exception ex)
                {
                    // Catches exceptions from the message box, the RegistrationComplete handlers
                    // or Close, and shows them as a failed registration.
                    string registrationFailed = Localizator.Instance.GetPhrase(RegistrationPhrases.RegistrationFailed, "Registration failed");
                    string error = Localizator.Instance.GetPhrase(RegistrationPhrases.Error, "Error");
                    MessageBox.Show(registrationFailed + Environment.NewLine + "Error message:" + Environment.NewLine + ex.Message,
                        error, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                finally
                {
                    Cursor = previousCursor;
                    btnActivate.Enabled = true;
                }

                
            }
        }

        /// <summary>
        /// The network fetch and the parsing are kept separate: a null or empty text from the fetch
        /// becomes a "not able to connect" response.
        /// </summary>
        private KeyResponse GetKeyResponse(string key, string hardwareId, string licenseType, string name, string email)
        {
            string text = GetWebResponseInText(key, hardwareId, licenseType, name, email);
            return ProcessResponse(text);
        }


        /// <summary>
        /// HasError depends only on Message being non-empty; a successful reply sets Message to "",
        /// which keeps HasError false.
        /// </summary>
        public class KeyResponse
        {
            public string Key { get; set; }
            public string ErrorType { get; set; }
            public string Message { get; set; }
            public bool IsResponseOk { get; set; }
            public bool HasError
            {
                get { return !string.IsNullOrEmpty(Message); }
            }
        }

        /// <summary>
        /// Treats any reply starting with ERR (any case) as an error of the form ERR,type,message.
        /// For example, "ERR,BADKEY,Key expired" gives IsResponseOk true, ErrorType BADKEY and
        /// message "Key expired", so HasError is true. "ERR,X" has only two parts and leaves
        /// IsResponseOk false. Any other text is taken whole as the key.
        /// </summary>
        private KeyResponse ProcessResponse(string responseInText)
        {
            var res = new KeyResponse();
            res.IsResponseOk = false;
            if (string.IsNullOrEmpty(responseInText))
            {
                res.Message = "Was not able to connect to key server";
                return res;
            }

            if (responseInText.ToUpper().StartsWith("ERR"))
            {
                var sp = responseInText.Split(new[] { ',' });                
                if (sp.Length > 2)
                {
                    res.IsResponseOk = true;
                    res.ErrorType = sp[1];
                    res.Message = sp[2];
                }
            }
            else
            {
                res.IsResponseOk = true;
                res.Key = responseInText;
                res.Message = "";
            }

            return res;

        }

        //   ?id={HardwareID}&type={LicenseType}&mkey={MKey}&name={Name}&email={Email}
        private string GetWebResponseInText(string key, string hardwareId, string licenseType, string name, string email)
        {
            try
            {
                // Only name and email are URL-escaped; the hardware ID, type and key are inserted
                // as they are.
                string urlAddress = string.Format("http://keyserver.example/partners/AffSystem/activate.php?id={0}&type={1}&mkey={2}&name={3}&email={4}", hardwareId, licenseType, key, Uri.EscapeDataString(name), Uri.EscapeDataString(email));
                WebRequest request = WebRequest.Create(urlAddress);
                // WebRequest.Timeout is in milliseconds, so this allows 30 seconds.
                request.Timeout = 30 * 1000;
                using (var stream = request.GetResponse().GetResponseStream())
                {
                    // The whole response body is read as text. Any exception returns null, which
                    // ProcessResponse reports as a connection failure.
                    return new System.IO.StreamReader(stream).ReadToEnd();
                }
            }
            catch (Exception)
            {
                // нет соединения с интернетом или еще какая проблема с сетью
                return null;
            }
            
        }

        /// <summary>
        /// Any exception from the manager, including an unset manager, is logged and treated as an
        /// invalid key.
        /// </summary>
        private bool CheckKey(string key)
        {
            
            bool isKeyRight;
            try
            {
                isKeyRight = registrationManager.CheckKey(key);
            }
            catch (Exception exc)
            {
                Logger.Instance.LogException(exc, "");
                isKeyRight = false;
            }
            return isKeyRight;
        }

        /// <summary>
        /// Inputs are trimmed here. A key that passes the local check is used directly without any
        /// network call. Otherwise the server is asked with license type FSU, and the key it
        /// returns is checked again by ProcessKeyResponse, so Config then holds the server's key
        /// rather than the typed one.
        /// </summary>
        private void RegisterKey()
        {
            string name = tbName.Text.Trim();
            string email = tbEmail.Text.Trim();
            string key = tbKey.Text.Trim();
            string hardwareId = Utils.GetHardwareId();

            if (CheckKey(key))
            {
                ProcessKeyResponse(key);
            }
            else
            {
                var res = GetKeyResponse(key, hardwareId, "FSU", name, email);

                // Both a server error and an unparsable reply end here: the detail is logged and
                // the user sees only a generic warning.
                if (res.HasError || res.IsResponseOk == false)
                {
                    Logger.Instance.Log(res.Message, LogMessageType.Error);
                    string message = @"Sorry, there was a problem with the activation process. Please check the entered data and try again. If you see this message again, let us know at support@vendor.example";
                    (new MagicMB(message, "", MessageType.Warning, -1, false, null)).ShowDialog();
                    return;
                }

                ProcessKeyResponse(res.Key);
            }

        }

        private void lnklblBuy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("https://vendor.example/?utm_source=Program&utm_medium=ForexSpeedUp&utm_campaign=Program_ForexSpeedUp&utm_term=ActivationForm_BuyLink");
        }

        private void btnCopyHID_Click(object sender, EventArgs e)
        {
            // Copies the displayed hardware ID to the clipboard, as the manual activation key is
            // specific to this computer.
            Clipboard.SetText(tbHardwareId.Text);
        }

        /// <summary>
        /// The fields are saved to the registry before activation is attempted, so the entered data
        /// persists even when activation fails.
        /// </summary>
        private void btnActivate_Click(object sender, EventArgs e)
        {
            shouldChangeColor = true;
            if (AreFieldsFilled())
            {
                ChangeKeyInRegistery();
                RegisterKey();
            }
            else
            {
                const string text = "All fields are required. Please fill all fields.";
                (new MagicMB(text, "", MessageType.Error, -1, false, null)).ShowDialog();
            }
        }

        /// <summary>
        /// The manual path skips the server and sends the pasted text untrimmed to
        /// ProcessKeyResponse, which only checks it locally.
        /// </summary>
        private void btnRegistrer_Click(object sender, EventArgs e)
        {
            ProcessKeyResponse(tbActivationKey.Text);
        }
    }
}
