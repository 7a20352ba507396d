/*
 * Shows an order's ticket, symbol, open price and profit as read-only labels, plus three price
 * boxes prefilled with its stop loss, take profit and entry. These are laid out as caption and
 * value rows of a two-column table. The entry price row appears only for a pending order. The
 * caller reads StopLoss, TakeProfit and EntryPrice after ShowDialog returns OK, which the Modify
 * button sets.
 */
using System.Globalization;
using System.Windows.Forms;
using ForexSpeedUp.UserControls;
using ForexTesterSoftware.Lib.Localizator;
using OrdersEngine;

namespace ForexSpeedUp.Forms
{
    /// <summary>
    /// The dialog of ModifyManager: the order's figures, and its stop loss, take profit and, for a
    /// pending order, entry price to change.
    /// </summary>
    public class ModifyOrderForm : Form
    {
        private readonly TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, Padding = new Padding(10), AutoSize = true };
        private readonly TextboxPrice tbStopLoss = new TextboxPrice();
        private readonly TextboxPrice tbTakeProfit = new TextboxPrice();
        private readonly TextboxPrice tbEntryPrice = new TextboxPrice();

        public ModifyOrderForm(Order order)
        {
            var localizator = Localizator.Instance;
            Text = localizator.GetPhrase(ModifyFormPhrases.ModifyForm, "Modify order");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // TopMost keeps the dialog above non-topmost windows.
            TopMost = true;

            AddRow(localizator.GetPhrase(ModifyFormPhrases.Order, "Order"), new Label { Text = order.Ticket.ToString(), AutoSize = true });
            AddRow(localizator.GetPhrase(ModifyFormPhrases.Symbol, "Symbol"), new Label { Text = order.Symbol, AutoSize = true });
            // Five decimals in invariant culture: an entry of 1.2345 shows as 1.23450.
            AddRow(localizator.GetPhrase(ModifyFormPhrases.OpenPrice, "Open price"), new Label { Text = order.Entry.ToString("0.00000", CultureInfo.InvariantCulture), AutoSize = true });
            // Two decimals: a profit of -3.456 shows as -3.46.
            AddRow(localizator.GetPhrase(ModifyFormPhrases.Profit, "Profit"), new Label { Text = order.CurrentProfit.ToString("0.00", CultureInfo.InvariantCulture), AutoSize = true });
            tbStopLoss.CurrentPrice = order.StopLoss;
            tbTakeProfit.CurrentPrice = order.TakeProfit;
            // The entry box is filled even when it is not shown, so EntryPrice then returns the
            // order's own entry.
            tbEntryPrice.CurrentPrice = order.Entry;
            AddRow(localizator.GetPhrase(ModifyFormPhrases.StopLoss, "Stop loss"), tbStopLoss);
            AddRow(localizator.GetPhrase(ModifyFormPhrases.TakeProfit, "Take profit"), tbTakeProfit);
            if (order.IsPending)
                AddRow(localizator.GetPhrase(ModifyFormPhrases.EntryPrice, "Entry price"), tbEntryPrice);

            var btnModify = new Button { Text = localizator.GetPhrase(ModifyFormPhrases.Modify, "Modify"), DialogResult = DialogResult.OK, AutoSize = true };
            // RowCount already points past the last field row, so the button sits below the fields
            // in the value column.
            table.Controls.Add(btnModify, 1, table.RowCount);
            AcceptButton = btnModify;
            Controls.Add(table);
        }

        public double StopLoss
        {
            get { return tbStopLoss.CurrentPrice; }
        }

        public double TakeProfit
        {
            get { return tbTakeProfit.CurrentPrice; }
        }

        public double EntryPrice
        {
            get { return tbEntryPrice.CurrentPrice; }
        }

        /// <summary>
        /// Puts the caption in column 0 and the control in column 1 of the current last row, then
        /// advances RowCount so the next row and the button go below it.
        /// </summary>
        private void AddRow(string caption, Control value)
        {
            table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, table.RowCount);
            value.Anchor = AnchorStyles.Left;
            // Only TextBox-based controls get a fixed width of 90; labels keep their auto size.
            if (value is TextBox)
                value.Width = 90;
            table.Controls.Add(value, 1, table.RowCount);
            table.RowCount++;
        }
    }
}
