namespace BelraDor
{
    partial class EnterKeyCodeForm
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
            this.KeyCodeLabel = new System.Windows.Forms.Label();
            this.KeyCodeTextBox = new System.Windows.Forms.TextBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelButton_ = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // KeyCodeLabel
            // 
            this.KeyCodeLabel.AutoSize = true;
            this.KeyCodeLabel.Location = new System.Drawing.Point(12, 15);
            this.KeyCodeLabel.Name = "KeyCodeLabel";
            this.KeyCodeLabel.Text = "License key:";
            // 
            // KeyCodeTextBox
            // 
            this.KeyCodeTextBox.Location = new System.Drawing.Point(12, 40);
            this.KeyCodeTextBox.Name = "KeyCodeTextBox";
            this.KeyCodeTextBox.Size = new System.Drawing.Size(318, 24);
            this.KeyCodeTextBox.TabIndex = 0;
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(130, 80);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(95, 30);
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CancelButton_
            // 
            this.CancelButton_.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton_.Location = new System.Drawing.Point(235, 80);
            this.CancelButton_.Name = "CancelButton_";
            this.CancelButton_.Size = new System.Drawing.Size(95, 30);
            this.CancelButton_.Text = "Cancel";
            // 
            // EnterKeyCodeForm
            // 
            this.AcceptButton = this.OKButton;
            this.CancelButton = this.CancelButton_;
            this.ClientSize = new System.Drawing.Size(342, 125);
            this.Controls.Add(this.KeyCodeLabel);
            this.Controls.Add(this.KeyCodeTextBox);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelButton_);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EnterKeyCodeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Enter License Key";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label KeyCodeLabel;
        private System.Windows.Forms.TextBox KeyCodeTextBox;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button CancelButton_;
    }
}
