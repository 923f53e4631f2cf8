namespace BelraDor
{
    partial class LicenseRenewalForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.RenewalLabel = new System.Windows.Forms.Label();
            this.OKButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // RenewalLabel
            // 
            this.RenewalLabel.AutoSize = true;
            this.RenewalLabel.Location = new System.Drawing.Point(12, 15);
            this.RenewalLabel.Name = "RenewalLabel";
            this.RenewalLabel.Text = "";
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(235, 100);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(95, 30);
            this.OKButton.Text = "OK";
            // 
            // LicenseRenewalForm
            // 
            this.AcceptButton = this.OKButton;
            this.CancelButton = this.OKButton;
            this.ClientSize = new System.Drawing.Size(342, 145);
            this.Controls.Add(this.RenewalLabel);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseRenewalForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ZENTANIX License Expired";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label RenewalLabel;
        private System.Windows.Forms.Button OKButton;
    }
}
