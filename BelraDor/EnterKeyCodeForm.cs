using System;
using System.Windows.Forms;
using QuataRa;

namespace BelraDor
{
    /// <summary>
    /// Links a license key with this device. Only an accepted key is stored and closes the form with
    /// OK; a refused key keeps it open.
    /// </summary>
    public partial class EnterKeyCodeForm : Form
    {
        public EnterKeyCodeForm()
        {
            InitializeComponent();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            string key = KeyCodeTextBox.Text.Trim();
            if (!ServerUtils.LinkGUID(key))
            {
                MessageBox.Show("The license key was not accepted.\r\nPlease check the key and try again.",
                    "License Key Refused", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            IDUtils.StoreGUID(key);
            Globals.ThisAddIn.State.Refresh();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
