/*
 * Collects the choices for a new order shortcut from paired radio buttons and a symbol box, packs
 * them into an OrderShortCutSettings object and hands it to ReadyToAdd subscribers before closing.
 * There are two paths to that point. The single-order button builds the settings with IsGroupOrder
 * false. The group button opens a GroupOrdersForm modally and, when that form raises
 * GroupSettingAreFilled, builds the same settings plus the group's name and order list. The window
 * height follows the flow panel, whose height follows the position of the add button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ForexSpeedUp.Forms {
    public partial class NewOrderShortcutForm: Form {
        /// <summary>
        /// Subscribers get a filled settings object; GroupName and GroupOrder are set only on the
        /// group path.
        /// </summary>
        public delegate void ReadyToAddDelegate( OrderShortCutSettings orderShortcutSettings );
        public NewOrderShortcutForm() {
            InitializeComponent();
        }

        private void NewOrderShortcutFormLoad( object sender, EventArgs e ) {
            // The symbol box is created with TerminalPath null, so the configured terminal folder
            // is supplied here once the form loads.
            valutePairTextBox1.TerminalPath = Config.Instance.MTFolderPath;
        }

        private void FlowLayoutPanel1SizeChanged( object sender, EventArgs e ) {
            // Keeps the window sized to the flow panel's bottom edge; with the initial panel at Y
            // 67 and height 188, the height becomes 188 + 67 - 30 = 225.
            this.Height = flowLayoutPanel1.Height + flowLayoutPanel1.Location.Y - 30;
        }

        /// <summary>
        /// Each flag pair mirrors one radio-button pair that starts with one button checked, so
        /// each pair holds one true and one false value; the limit/stop pair is copied whatever
        /// IsMarket is.
        /// </summary>
        public class OrderShortCutSettings {
            public bool IsMarket { get; set; }
            public bool IsPending { get; set; }
            public bool IsLimitOrder { get; set; }
            public bool IsStopOrder { get; set; }
            public bool UsePips { get; set; }
            public bool UseExactPrice { get; set; }
            public bool UseRisk { get; set; }
            public bool UseRealLotValue { get; set; }
            public string ValutePair { get; set; }
            public bool IsGroupOrder { get; set; }
            public string GroupName { get; set; }
            public List<ValutePairData> GroupOrder { get; set; }
        }

        public event ReadyToAddDelegate ReadyToAdd;

        /// <summary>
        /// With no subscriber attached, raising the event does nothing.
        /// </summary>
        public void OnReadyToAdd( OrderShortCutSettings orderShortcutSettings ) {
            if ( ReadyToAdd != null ) {
                ReadyToAdd( orderShortcutSettings );
            }
        }

        private void BtnAddOrderShortcutClick( object sender, EventArgs e ) {
            OrderShortCutSettings orderShortcutSettings = new OrderShortCutSettings {
                                                                                         IsMarket = rbMarket.Checked,
                                                                                         IsPending = rbPending.Checked,
                                                                                         IsLimitOrder = rbLimitOrder.Checked,
                                                                                         IsStopOrder = rbStopOrder.Checked,
                                                                                         ValutePair = valutePairTextBox1.ValutePair,
                                                                                         UsePips = rbPips.Checked,
                                                                                         UseExactPrice = rbExactPrice.Checked,
                                                                                         UseRealLotValue = rbUseRealValue.Checked,
                                                                                         UseRisk = rbUseRisk.Checked,
                                                                                         IsGroupOrder = false
                                                                                     };
            // The form is hidden before subscribers run and closed only after they return.
            Visible = false;
            OnReadyToAdd( orderShortcutSettings );
            Close();
        }

        private void RbMarketCheckedChanged( object sender, EventArgs e ) {
        }

        private void BtnAddOrderShortcutLocationChanged( object sender, EventArgs e ) {
            // Fits the flow panel to end 5 pixels below the button; the initial button at Y 157
            // with height 23 gives 185. The resulting SizeChanged event then resizes the window.
            flowLayoutPanel1.Height = btnAddOrderShortcut.Location.Y + btnAddOrderShortcut.Height + 5;
        }

        private void NewOrderShortcutForm_FormClosed( object sender, FormClosedEventArgs e ) {
        }

        private void btnAddGroupOfOrders_Click( object sender, EventArgs e ) {
            // The handler is attached before ShowDialog, so it can fire while the group dialog is
            // still open.
            GroupOrdersForm groupForm = new GroupOrdersForm();
            groupForm.GroupSettingAreFilled += GroupForm_GroupSettingAreFilled;
            groupForm.ShowDialog();
        }

        private void GroupForm_GroupSettingAreFilled( GroupOfOrders groupOfOrders ) {
            // Uses the same fields as the single-order path, with IsGroupOrder true; the group's
            // list object itself is passed on, not a copy.
            OrderShortCutSettings orderShortcutSettings = new OrderShortCutSettings {
                                                                                         IsMarket = rbMarket.Checked,
                                                                                         IsPending = rbPending.Checked,
                                                                                         IsLimitOrder = rbLimitOrder.Checked,
                                                                                         IsStopOrder = rbStopOrder.Checked,
                                                                                         ValutePair = valutePairTextBox1.ValutePair,
                                                                                         UsePips = rbPips.Checked,
                                                                                         UseExactPrice = rbExactPrice.Checked,
                                                                                         UseRealLotValue = rbUseRealValue.Checked,
                                                                                         UseRisk = rbUseRisk.Checked,
                                                                                         IsGroupOrder = true,
                                                                                         GroupName = groupOfOrders.Name,
                                                                                         GroupOrder = groupOfOrders.OrderValutePairDatas
                                                                                     };
            Visible = false;
            OnReadyToAdd( orderShortcutSettings );
            Close();
        }
    }
}
