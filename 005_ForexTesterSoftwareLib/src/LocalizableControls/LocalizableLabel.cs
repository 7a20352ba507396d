using System.Windows.Forms;

namespace ForexTesterSoftware.Lib.LocalizableControls
{
    /// <summary>
    /// A label shown in the current language; see LocalizedText.Compose for how BaseText,
    /// DefaultValue and LocalizeID (-1: not localized) make its text.
    /// </summary>
    public class LocalizableLabel : Label
    {
        private readonly LocalizedText localized;

        public LocalizableLabel()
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

        /// <summary>
        /// Shows the text in the current language again instead of clearing it; the program calls
        /// it on a language change.
        /// </summary>
        public override void ResetText()
        {
            localized.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                localized.Dispose();
            base.Dispose(disposing);
        }
    }
}
