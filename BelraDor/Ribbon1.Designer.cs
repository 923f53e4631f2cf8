namespace BelraDor
{
    public partial class Ribbon1 : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "16.0.0.0")]
        public Ribbon1()
            : base(Globals.Factory.GetRibbonFactory())
        {
            this.InitializeComponent();
        }
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "16.0.0.0")]
        private void InitializeComponent()
        {
            this.tab1 = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.ZENTANIX_Menu = this.Factory.CreateRibbonMenu();
            this.ZENTANIX_RunAnalysis = this.Factory.CreateRibbonButton();
            this.Color_ZENTANIX_Fields_Button = this.Factory.CreateRibbonButton();
            this.OpenReportButton = this.Factory.CreateRibbonButton();
            this.ZENTANIX_Load_Button = this.Factory.CreateRibbonButton();
            this.CopyReportTo = this.Factory.CreateRibbonButton();
            this.OpenPrintableReportButton = this.Factory.CreateRibbonButton();
            this.ZENTANIXBoKButton = this.Factory.CreateRibbonButton();
            this.FAQButton = this.Factory.CreateRibbonButton();
            this.About_Button = this.Factory.CreateRibbonButton();
            this.BackTOMSP_Button = this.Factory.CreateRibbonButton();
            this.tab1.SuspendLayout();
            this.group1.SuspendLayout();
            // 
            // tab1
            // 
            this.tab1.Groups.Add(this.group1);
            this.tab1.Label = "ZENTANIX";
            this.tab1.Name = "tab1";
            // 
            // group1
            // 
            this.group1.Items.Add(this.ZENTANIX_Menu);
            this.group1.Label = "ZENTANIX Tools";
            this.group1.Name = "group1";
            // 
            // ZENTANIX_Menu
            // 
            this.ZENTANIX_Menu.Image = global::BelraDor.Properties.Resources.Main;
            this.ZENTANIX_Menu.Items.Add(this.ZENTANIX_RunAnalysis);
            this.ZENTANIX_Menu.Items.Add(this.Color_ZENTANIX_Fields_Button);
            this.ZENTANIX_Menu.Items.Add(this.OpenReportButton);
            this.ZENTANIX_Menu.Items.Add(this.ZENTANIX_Load_Button);
            this.ZENTANIX_Menu.Items.Add(this.CopyReportTo);
            this.ZENTANIX_Menu.Items.Add(this.OpenPrintableReportButton);
            this.ZENTANIX_Menu.Items.Add(this.ZENTANIXBoKButton);
            this.ZENTANIX_Menu.Items.Add(this.FAQButton);
            this.ZENTANIX_Menu.Items.Add(this.About_Button);
            this.ZENTANIX_Menu.Items.Add(this.BackTOMSP_Button);
            this.ZENTANIX_Menu.Label = "Run Project Analysis";
            this.ZENTANIX_Menu.Name = "ZENTANIX_Menu";
            this.ZENTANIX_Menu.ItemsLoading += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ZENTANIX_Menu_ItemsLoading);
            // 
            // ZENTANIX_RunAnalysis
            // 
            this.ZENTANIX_RunAnalysis.Label = "Run Analysis";
            this.ZENTANIX_RunAnalysis.Name = "ZENTANIX_RunAnalysis";
            this.ZENTANIX_RunAnalysis.ScreenTip = "Uploads the project for a ZENTANIX analysis";
            this.ZENTANIX_RunAnalysis.ShowImage = true;
            this.ZENTANIX_RunAnalysis.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ZENTANIX_RunAnalysis_Click);
            // 
            // Color_ZENTANIX_Fields_Button
            // 
            this.Color_ZENTANIX_Fields_Button.Label = "Color Fields";
            this.Color_ZENTANIX_Fields_Button.Name = "Color_ZENTANIX_Fields_Button";
            this.Color_ZENTANIX_Fields_Button.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Color_ZENTANIX_Fields_Button_Click);
            // 
            // OpenReportButton
            // 
            this.OpenReportButton.Label = "Open ZENTANIX Report";
            this.OpenReportButton.Name = "OpenReportButton";
            this.OpenReportButton.ScreenTip = "Opens ZENTANIX Report";
            this.OpenReportButton.ShowImage = true;
            this.OpenReportButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.OpenReportButton_Click);
            // 
            // ZENTANIX_Load_Button
            // 
            this.ZENTANIX_Load_Button.Label = "Load ZENTANIX File";
            this.ZENTANIX_Load_Button.Name = "ZENTANIX_Load_Button";
            this.ZENTANIX_Load_Button.ScreenTip = "Load ZENTANIX schedule\'s analysis, complete with identification of critical tasks etc" +
    ". ";
            this.ZENTANIX_Load_Button.ShowImage = true;
            this.ZENTANIX_Load_Button.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ZENTANIX_Load_Button_Click_1);
            // 
            // CopyReportTo
            // 
            this.CopyReportTo.Label = "Copy ZENTANIX Report To...";
            this.CopyReportTo.Name = "CopyReportTo";
            this.CopyReportTo.ScreenTip = "Copies ZENTANIX Report To new Location";
            this.CopyReportTo.ShowImage = true;
            this.CopyReportTo.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.CopyReportTo_Click);
            // 
            // OpenPrintableReportButton
            // 
            this.OpenPrintableReportButton.Label = "Open ZENTANIX Printable Report";
            this.OpenPrintableReportButton.Name = "OpenPrintableReportButton";
            this.OpenPrintableReportButton.ScreenTip = "Opens ZENTANIX Printable Report";
            this.OpenPrintableReportButton.ShowImage = true;
            this.OpenPrintableReportButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.OpenPrintableReportButton_Click);
            // 
            // ZENTANIXBoKButton
            // 
            this.ZENTANIXBoKButton.Label = "ZENTANIX BoK";
            this.ZENTANIXBoKButton.Name = "ZENTANIXBoKButton";
            this.ZENTANIXBoKButton.ScreenTip = "Opens ZENTANIX BoK Webpage\r\nGeneral Guide to ZENTANIX Analysis, in English.\r\n";
            this.ZENTANIXBoKButton.ShowImage = true;
            this.ZENTANIXBoKButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ZENTANIXBoKButton_Click);
            // 
            // FAQButton
            // 
            this.FAQButton.Label = "F.A.Q.";
            this.FAQButton.Name = "FAQButton";
            this.FAQButton.ScreenTip = "Opens BoK FAQ page";
            this.FAQButton.ShowImage = true;
            this.FAQButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.FAQButton_Click);
            // 
            // About_Button
            // 
            this.About_Button.Label = "About";
            this.About_Button.Name = "About_Button";
            this.About_Button.ShowImage = true;
            this.About_Button.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.About_Button_Click);
            // 
            // BackTOMSP_Button
            // 
            this.BackTOMSP_Button.Label = "Close ZENTANIX";
            this.BackTOMSP_Button.Name = "BackTOMSP_Button";
            this.BackTOMSP_Button.ShowImage = true;
            this.BackTOMSP_Button.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.BackTOMSP_Button_Click);
            // 
            // Ribbon1
            // 
            this.Name = "Ribbon1";
            this.RibbonType = "Microsoft.Project.Project";
            this.Tabs.Add(this.tab1);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.Ribbon1_Load);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton BackTOMSP_Button;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ZENTANIX_Load_Button;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton Color_ZENTANIX_Fields_Button;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ZENTANIXBoKButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton FAQButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton About_Button;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton OpenReportButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu ZENTANIX_Menu;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton OpenPrintableReportButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton CopyReportTo;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ZENTANIX_RunAnalysis;
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "16.0.0.0")]
    internal sealed class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal Ribbon1 Ribbon1
        {
            get { return this.GetRibbon<Ribbon1>(); }
        }

        internal ThisRibbonCollection(Microsoft.Office.Tools.Ribbon.RibbonFactory factory)
            : base(factory)
        {
        }
    }
}
