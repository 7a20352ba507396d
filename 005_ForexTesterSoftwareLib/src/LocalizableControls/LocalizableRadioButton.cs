using System.Windows.Forms;

namespace ForexTesterSoftware.Lib.LocalizableControls
{
    /// <summary>
    /// A radio button shown in the current language; see LocalizedText.Compose for how BaseText,
    /// DefaultValue and LocalizeID (-1: not localized) make its text.
    /// </summary>
    public class LocalizableRadioButton : RadioButton
    {
        private readonly LocalizedText localized;

        public LocalizableRadioButton()
        {
            localized = new LocalizedText(this);
        }

        public string BaseText
        {
            get { return localized.BaseText; }
            set { localized.BaseText = value; }
        }

        public string DefaultValue
        {
            get { return localized.DefaultValue; }
            set { localized.DefaultValue = value; }
        }

        public int LocalizeID
        {
            get { return localized.LocalizeID; }
            set { localized.LocalizeID = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                localized.Dispose();
            base.Dispose(disposing);
        }
    }
}
