namespace BelraDor
{
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        internal Microsoft.Office.Interop.MSProject.Application Application;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ThisAddIn(global::Microsoft.Office.Tools.Factory factory, global::System.IServiceProvider serviceProvider)
            : base(factory, serviceProvider)
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void Initialize()
        {
            base.Initialize();
            Globals.Factory = this.Factory;
            this.Application = this.GetHostItem<Microsoft.Office.Interop.MSProject.Application>();
            Globals.ThisAddIn = this;
            this.Startup += new System.EventHandler(this.ThisAddIn_Startup);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override Microsoft.Office.Tools.Ribbon.RibbonBase[] CreateRibbonObjects()
        {
            return new Microsoft.Office.Tools.Ribbon.RibbonBase[] { new Ribbon1() };
        }
    }

    internal sealed partial class Globals
    {
        private static ThisAddIn _ThisAddIn;

        private static ThisRibbonCollection _ThisRibbonCollection;
    }
}
