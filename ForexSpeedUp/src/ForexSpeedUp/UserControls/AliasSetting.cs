/*
 * A one-row editor that pairs a symbol with an alias. Existing rows show the symbol in a fixed
 * label, and new rows show it in an editable text box. The remove button raises DelAliasPress with
 * this control as sender.
 */
using System;
using System.Windows.Forms;

namespace ForexSpeedUp.UserControls
{
    public partial class AliasSetting : UserControl
    {
        public delegate void DeleteAlias(object sender, EventArgs e);
        public event DeleteAlias DelAliasPress;

        /// <summary>
        /// Set only in the constructor. The parameterless constructor keeps the label mode.
        /// </summary>
        private bool isNewControl = false;

        public AliasSetting()
        {
            InitializeComponent();
        }

        public AliasSetting(bool isNew)
        {
            InitializeComponent();

            isNewControl = isNew;
            lbSymbol.Visible = !isNew;
            tbSymbol.Visible = isNew;
        }

        public string Alias
        {
            get { return tbAlias.Text; }
            set { tbAlias.Text = value; }
        }

        public string Symbol
        {
            get
            {
                // The same flag picks which of the two controls both the getter and the setter
                // use.
                if (isNewControl)
                    return tbSymbol.Text;
                else
                    return lbSymbol.Text;
            }
            set
            {
                if (isNewControl)
                    tbSymbol.Text = value;
                else
                    lbSymbol.Text = value;
            }
        }

        private void BtnRemoveControlClick(object sender, EventArgs e)
        {
            // Clicking does nothing when no handler is subscribed.
            if (DelAliasPress != null)
                DelAliasPress(this, e);
        }
    }
}
