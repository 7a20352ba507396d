/*
 * Collects the settings for a batch of identical orders and hands them to subscribers of
 * OrderWasSaved. The order-type combo drives whether the price-offset controls are enabled,
 * through CheckPriceOffsetControls on load and on every selection change. On OK, one
 * ValutePairData per requested order is built from the read-only properties and raised as its own
 * event, then the form closes. Cancel closes without raising anything.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ForexTesterSoftware.Lib.LocalizableControls;

namespace ForexSpeedUp.Forms
{
    public partial class WhiteOrderFromGroupForm : LocalizableForm
    {
        #region public Events
        public event NewOrderWasSavedDelegate OrderWasSaved;
        public delegate void NewOrderWasSavedDelegate(ValutePairData orderSettings);
        protected virtual void OnNewOrderWasSaved(ValutePairData ordersettings)
        {
            OrderWasSaved?.Invoke(ordersettings);
        }
        #endregion

        #region public Properties
        public string Symbol { get { return tbSymbol.Text; } }
        public OrderType TOrderType { get { return SelectedOrderType(); } }
        public int PriceOffset { get { return (int)nudOffset.Value; } }
        public decimal Lot { get { return nudLot.Value; } }
        public int StopLoss { get { return (int)nudStopLoss.Value; } }
        public int TakeProfit { get { return (int)nudTakeProfit.Value; } }
        public string Comment { get { return tbComment.Text; } }
        #endregion

        #region Constructor
        public WhiteOrderFromGroupForm()
        {
            InitializeComponent();
            // Only the default symbol text changes with the language setting; the user can still
            // overwrite it.
            if (ForexTesterSoftware.Lib.Localizator.Localizator.Instance.LanguageID == 1)
            {
                tbSymbol.Text = "USDJPY";
            }
        }

        private void NewOrderFromGroupForm_Load(object sender, EventArgs e)
        {
            // Setting the index raises SelectedIndexChanged, and CheckPriceOffsetControls needs a
            // selected item to read.
            if (cbOrderTypes.Items.Count > 0)
                cbOrderTypes.SelectedIndex = 0;

            CheckPriceOffsetControls();
        }
        #endregion

        #region private Functions
        private OrderType SelectedOrderType()
        {
            OrderType retVal;

            try
            {
                // The combo index is cast straight to OrderType, so reordering the combo items
                // changes which order type each entry yields.
                retVal = (OrderType)cbOrderTypes.SelectedIndex;
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                retVal = OrderType.Unknown;
            }
            return retVal;
        }
        #endregion

        #region Event handlers
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // For example, a count of 3 raises OrderWasSaved three times, each time with a new
            // object holding the same values.
            for (int i = 0; i < (int)nudNumberOfOrders.Value; i++)
            {
                ValutePairData ordersettings = new ValutePairData
                {
                    ValutePairName = Symbol,
                    OrderType = TOrderType,
                    Lot = Lot,
                    PriceOffsetPips = PriceOffset,
                    StopLossPips = StopLoss,
                    TakeProfitPips = TakeProfit,
                    Comment = Comment
                };

                OnNewOrderWasSaved(ordersettings);
            }
            Close();
        }

        private void cbOrderTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckPriceOffsetControls();
        }

        private void CheckPriceOffsetControls()
        {
            // Pending types are detected from the visible item text, so renaming items affects
            // this test.
            string selectedItem = cbOrderTypes.SelectedItem.ToString().Trim().ToLower();

            var isPending = (selectedItem.Contains("limit") || selectedItem.Contains("stop"));

            if (isPending)
            {
                // Runs only on the change from disabled to enabled, so an offset the user has
                // already entered is kept when switching between pending types.
                if (!nudOffset.Enabled)
                {
                    // A pending order gets an offset of at least 1.
                    if (nudOffset.Value == 0M)
                    {
                        nudOffset.Value = 1;
                        nudOffset.Minimum = 1;
                    }

                    nudOffset.Enabled = true;
                    lbPriceOffset.Enabled = true;
                    lbPriceOffsetPips.Enabled = true;
                }
            }
            else
            {
                // The minimum is lowered before the value is reset, because a value below the
                // minimum throws.
                nudOffset.Minimum = 0;
                nudOffset.Value = 0;
                nudOffset.Enabled = false;
                lbPriceOffset.Enabled = false;
                lbPriceOffsetPips.Enabled = false;
            }
        }
        #endregion
    }
}
