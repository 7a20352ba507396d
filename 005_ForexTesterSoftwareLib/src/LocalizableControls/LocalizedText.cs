using System;
using System.Windows.Forms;
using Loc = ForexTesterSoftware.Lib.Localizator.Localizator;

namespace ForexTesterSoftware.Lib.LocalizableControls
{
    /// <summary>
    /// The text of a localizable control, made from its BaseText, DefaultValue and LocalizeID
    /// (see Compose) and set again on every language change until the control is disposed.
    /// </summary>
    internal sealed class LocalizedText : IDisposable
    {
        private readonly Control owner;
        private string baseText;
        private string defaultValue;
        private int localizeId = -1;

        public LocalizedText(Control owner)
        {
            this.owner = owner;
            Loc.Instance.OnLanguageChanged += Refresh;
        }

        public string BaseText
        {
            get { return baseText; }
            set { baseText = value; Refresh(); }
        }

        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; Refresh(); }
        }

        public int LocalizeID
        {
            get { return localizeId; }
            set { localizeId = value; Refresh(); }
        }

        /// <summary>
        /// DefaultValue is the English text of phrase LocalizeID; BaseText is the English text the
        /// control shows. Shown: BaseText when LocalizeID is -1; the phrase when BaseText is empty
        /// or equals DefaultValue; BaseText with "{0}" replaced by the phrase when it holds one;
        /// otherwise BaseText as it is (a text set at run time that the phrase does not cover).
        /// </summary>
        public static string Compose(string baseText, string defaultValue, int localizeId)
        {
            if (localizeId == -1)
                return baseText;
            if (string.IsNullOrEmpty(baseText) || baseText == defaultValue)
                return Loc.Instance.GetPhrase(localizeId, defaultValue);
            if (baseText.Contains("{0}"))
                return baseText.Replace("{0}", Loc.Instance.GetPhrase(localizeId, defaultValue ?? ""));
            return baseText;
        }

        public void Dispose()
        {
            Loc.Instance.OnLanguageChanged -= Refresh;
        }

        public void Refresh()
        {
            string text = Compose(baseText, defaultValue, localizeId);
            if (text == null || owner.IsDisposed)
                return;
            if (owner.InvokeRequired)
                owner.BeginInvoke((Action)(() => owner.Text = text));
            else
                owner.Text = text;
        }
    }
}
