using System.Windows.Forms;

namespace BelraDor
{
    /// <summary>
    /// Chooses the Flag and Text fields that an ZENTANIX file is imported into, and their new names.
    /// </summary>
    public partial class CustomFieldsSelectionForm : Form
    {
        public CustomFieldsSelectionForm()
        {
            InitializeComponent();
        }
    }
}
