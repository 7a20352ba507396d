using System;
using System.Windows.Forms;
using ForexSpeedUp.FTWorkers.FTOrderClasses;

namespace ForexSpeedUp.UserControls
{
    /// <summary>
    /// The base of the shortcut panels: each saves and restores itself as a ValutePairData and
    /// tells its container when it is to be deleted or its settings changed.
    /// </summary>
    public class ValutePairShortcut : UserControl
    {
        public delegate void ShortcutDataChangedDelegate(Control sender);

        /// <summary>
        /// Raised with the shortcut itself as the sender.
        /// </summary>
        public event EventHandler DelPairPress;

        public event ShortcutDataChangedDelegate ShortcutDataChanged;

        protected internal virtual ValutePairData GetValutePairData()
        {
            return new ValutePairData();
        }

        protected internal virtual void SetValutePairData(ValutePairData valutePairData)
        {
        }

        public virtual int GetHeight()
        {
            return Height;
        }

        public virtual bool IsSimilarWithOrderTemplate(IFtOrderTemplate orderTemplate)
        {
            return false;
        }

        protected void OnShortcutDataChanged(Control sender)
        {
            ShortcutDataChanged?.Invoke(sender);
        }

        protected void DelPairs_Click(object sender, EventArgs e)
        {
            DelPairPress?.Invoke(this, e);
        }
    }
}
