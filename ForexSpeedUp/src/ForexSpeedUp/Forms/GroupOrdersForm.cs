/*
 * Edits a GroupOfOrders in place, with a list box that mirrors its OrderValutePairDatas. Add
 * appends each order that a modal OrderFromGroupForm reports through OrderWasSaved, and Delete
 * removes the selected one. Save copies the name box into the group, raises GroupSettingAreFilled
 * with that same object and closes the form. Added and deleted orders change the group at once,
 * while the name changes only on Save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ForexSpeedUp.Forms
{
    /// <summary>
    /// Edits a group of orders: its name and its orders, each added through OrderFromGroupForm.
    /// Save hands the group to GroupSettingAreFilled.
    /// </summary>
    public class GroupOrdersForm : Form
    {
        public delegate void GroupSettingAreFilledDelegate(GroupOfOrders groupOfOrders);

        private readonly GroupOfOrders groupOfOrders;
        private readonly TextBox tbName = new TextBox { Dock = DockStyle.Top };
        private readonly ListBox lbOrders = new ListBox { Dock = DockStyle.Fill };

        public event GroupSettingAreFilledDelegate GroupSettingAreFilled;

        /// <summary>
        /// A new group starts with an empty name and an empty order list; MtFolders stays null.
        /// </summary>
        public GroupOrdersForm() : this(new GroupOfOrders { Name = "", OrderValutePairDatas = new List<ValutePairData>() })
        {
        }

        public GroupOrdersForm(GroupOfOrders groupOfOrders)
        {
            // The caller's object is kept and edited directly, not copied.
            this.groupOfOrders = groupOfOrders;
            Text = "Group of orders";
            StartPosition = FormStartPosition.CenterParent;
            Width = 360;
            Height = 320;
            tbName.Text = groupOfOrders.Name;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            var btnAdd = new Button { Text = "Add", AutoSize = true };
            var btnDelete = new Button { Text = "Delete", AutoSize = true };
            var btnSave = new Button { Text = "Save", AutoSize = true };
            btnAdd.Click += BtnAdd_Click;
            btnDelete.Click += BtnDelete_Click;
            btnSave.Click += BtnSave_Click;
            buttons.Controls.AddRange(new Control[] { btnAdd, btnDelete, btnSave });
            // The Fill list is added first, so it takes only the space left by the top name box
            // and the bottom buttons.
            Controls.Add(lbOrders);
            Controls.Add(tbName);
            Controls.Add(buttons);
            ShowOrders();
        }

        private void ShowOrders()
        {
            lbOrders.Items.Clear();
            foreach (var order in groupOfOrders.OrderValutePairDatas)
                lbOrders.Items.Add(string.Format("{0} {1} {2}", order.OrderType, order.ValutePairName, order.Lot));
        }

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            using (var orderForm = new OrderFromGroupForm())
            {
                orderForm.OrderWasSaved += order =>
                {
                    groupOfOrders.OrderValutePairDatas.Add(order);
                    ShowOrders();
                };
                orderForm.ShowDialog(this);
            }
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected.
            if (lbOrders.SelectedIndex < 0)
                return;
            // ShowOrders lists the orders in list order, so the selected index is also the order's
            // index in the group.
            groupOfOrders.OrderValutePairDatas.RemoveAt(lbOrders.SelectedIndex);
            ShowOrders();
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            groupOfOrders.Name = tbName.Text;
            // With no subscriber the group is still renamed and the form still closes.
            GroupSettingAreFilled?.Invoke(groupOfOrders);
            Close();
        }
    }
}
