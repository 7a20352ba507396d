using System;
using System.Globalization;
using System.Windows.Forms;
using ForexSpeedUp.Interfaces;

namespace ForexSpeedUp.UserControls
{
    /// <summary>
    /// A text box holding a price (stop loss, take profit or entry) with five decimals; a comma
    /// is read as the decimal point, and text that is no number is a price of 0.
    /// </summary>
    public class TextboxPrice : TextBox, IPipetEditor
    {
        public delegate void PriceChangedDelegate();

        private double lastPrice;

        public event PriceChangedDelegate PriceChanged;

        public string SymbolName { get; set; }

        public PipetkaType Type { get; set; }

        public double CurrentPrice
        {
            get
            {
                double price;
                return double.TryParse(Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out price) ? price : 0;
            }
            set
            {
                Text = value.ToString("0.00000", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Cancel puts back the price last finished; otherwise the typed price is kept.
        /// </summary>
        public void FinishEditing(bool cancel)
        {
            if (cancel)
                CurrentPrice = lastPrice;
            lastPrice = CurrentPrice;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            PriceChanged?.Invoke();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            FinishEditing(false);
        }
    }
}
