using System.Windows.Forms;
using QuataRa;

namespace BelraDor
{
    /// <summary>
    /// Shown to a premium client whose license has expired.
    /// </summary>
    public partial class LicenseRenewalForm : Form
    {
        public LicenseRenewalForm()
        {
            InitializeComponent();
            RenewalLabel.Text = string.Format("Your ZENTANIX license has expired.\r\nTo renew it, please contact\r\n{0}",
                IDUtils.getSupportEmailByLocale(Globals.ThisAddIn.State.client));
        }
    }
}
