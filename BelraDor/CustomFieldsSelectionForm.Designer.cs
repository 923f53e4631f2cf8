namespace BelraDor
{
    partial class CustomFieldsSelectionForm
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
            this.FlagFieldLabel = new System.Windows.Forms.Label();
            this.TextFieldLabel = new System.Windows.Forms.Label();
            this.FlagFieldSelection_comboBox = new System.Windows.Forms.ComboBox();
            this.TextFieldSelection_comboBox = new System.Windows.Forms.ComboBox();
            this.SelectedFlagFieldNewName = new System.Windows.Forms.TextBox();
            this.SelectedTextFieldNewName = new System.Windows.Forms.TextBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelButton_ = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // FlagFieldLabel
            // 
            this.FlagFieldLabel.AutoSize = true;
            this.FlagFieldLabel.Location = new System.Drawing.Point(12, 15);
            this.FlagFieldLabel.Name = "FlagFieldLabel";
            this.FlagFieldLabel.Text = "Flag field and its new name:";
            // 
            // TextFieldLabel
            // 
            this.TextFieldLabel.AutoSize = true;
            this.TextFieldLabel.Location = new System.Drawing.Point(12, 75);
            this.TextFieldLabel.Name = "TextFieldLabel";
            this.TextFieldLabel.Text = "Text field and its new name:";
            // 
            // FlagFieldSelection_comboBox
            // 
            this.FlagFieldSelection_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FlagFieldSelection_comboBox.Location = new System.Drawing.Point(12, 38);
            this.FlagFieldSelection_comboBox.Name = "FlagFieldSelection_comboBox";
            this.FlagFieldSelection_comboBox.Size = new System.Drawing.Size(200, 24);
            this.FlagFieldSelection_comboBox.TabIndex = 0;
            // 
            // TextFieldSelection_comboBox
            // 
            this.TextFieldSelection_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TextFieldSelection_comboBox.Location = new System.Drawing.Point(12, 98);
            this.TextFieldSelection_comboBox.Name = "TextFieldSelection_comboBox";
            this.TextFieldSelection_comboBox.Size = new System.Drawing.Size(200, 24);
            this.TextFieldSelection_comboBox.TabIndex = 2;
            // 
            // SelectedFlagFieldNewName
            // 
            this.SelectedFlagFieldNewName.Location = new System.Drawing.Point(225, 38);
            this.SelectedFlagFieldNewName.Name = "SelectedFlagFieldNewName";
            this.SelectedFlagFieldNewName.Size = new System.Drawing.Size(200, 24);
            this.SelectedFlagFieldNewName.TabIndex = 1;
            this.SelectedFlagFieldNewName.Text = "ZENTANIX Critical";
            // 
            // SelectedTextFieldNewName
            // 
            this.SelectedTextFieldNewName.Location = new System.Drawing.Point(225, 98);
            this.SelectedTextFieldNewName.Name = "SelectedTextFieldNewName";
            this.SelectedTextFieldNewName.Size = new System.Drawing.Size(200, 24);
            this.SelectedTextFieldNewName.TabIndex = 3;
            this.SelectedTextFieldNewName.Text = "ZENTANIX Analysis";
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(225, 140);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(95, 30);
            this.OKButton.TabIndex = 4;
            this.OKButton.Text = "OK";
            // 
            // CancelButton_
            // 
            this.CancelButton_.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton_.Location = new System.Drawing.Point(330, 140);
            this.CancelButton_.Name = "CancelButton_";
            this.CancelButton_.Size = new System.Drawing.Size(95, 30);
            this.CancelButton_.TabIndex = 5;
            this.CancelButton_.Text = "Cancel";
            // 
            // CustomFieldsSelectionForm
            // 
            this.AcceptButton = this.OKButton;
            this.CancelButton = this.CancelButton_;
            this.ClientSize = new System.Drawing.Size(440, 185);
            this.Controls.Add(this.FlagFieldLabel);
            this.Controls.Add(this.TextFieldLabel);
            this.Controls.Add(this.FlagFieldSelection_comboBox);
            this.Controls.Add(this.TextFieldSelection_comboBox);
            this.Controls.Add(this.SelectedFlagFieldNewName);
            this.Controls.Add(this.SelectedTextFieldNewName);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelButton_);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomFieldsSelectionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select ZENTANIX Fields";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label FlagFieldLabel;
        private System.Windows.Forms.Label TextFieldLabel;
        internal System.Windows.Forms.ComboBox FlagFieldSelection_comboBox;
        internal System.Windows.Forms.ComboBox TextFieldSelection_comboBox;
        internal System.Windows.Forms.TextBox SelectedFlagFieldNewName;
        internal System.Windows.Forms.TextBox SelectedTextFieldNewName;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button CancelButton_;
    }
}
