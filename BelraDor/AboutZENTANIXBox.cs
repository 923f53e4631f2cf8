using System.Reflection;
using System.Windows.Forms;

namespace BelraDor
{
    public partial class AboutZENTANIXBox : Form
    {
        public AboutZENTANIXBox()
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            InfoLabel.Text = string.Format("{0}\r\nVersion {1}\r\n{2}",
                assembly.GetCustomAttribute<AssemblyProductAttribute>().Product,
                assembly.GetName().Version,
                assembly.GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright);
        }
    }
}
