namespace BelraDor
{
    partial class TrialVerForm
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrialVerForm));
            this.SAnalysisButtonTrial = new System.Windows.Forms.Button();
            this.PurchaseLicenseButton = new System.Windows.Forms.Button();
            this.EnterLicenseButton = new System.Windows.Forms.Button();
            this.TrialLeftDaysLabel = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.uploadProgressBar = new System.Windows.Forms.ProgressBar();
            this.labelUploadPercentage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // SAnalysisButtonTrial
            // 
            this.SAnalysisButtonTrial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SAnalysisButtonTrial.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.SAnalysisButtonTrial.Location = new System.Drawing.Point(22, 178);
            this.SAnalysisButtonTrial.Margin = new System.Windows.Forms.Padding(6, 4, 6, 4);
            this.SAnalysisButtonTrial.Name = "SAnalysisButtonTrial";
            this.SAnalysisButtonTrial.Size = new System.Drawing.Size(640, 76);
            this.SAnalysisButtonTrial.TabIndex = 0;
            this.SAnalysisButtonTrial.Text = "Run Analysis";
            this.SAnalysisButtonTrial.UseVisualStyleBackColor = true;
            this.SAnalysisButtonTrial.Click += new System.EventHandler(this.SAnalysisButtonTrial_Click);
            // 
            // PurchaseLicenseButton
            // 
            this.PurchaseLicenseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PurchaseLicenseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.PurchaseLicenseButton.Location = new System.Drawing.Point(22, 267);
            this.PurchaseLicenseButton.Margin = new System.Windows.Forms.Padding(6, 4, 6, 4);
            this.PurchaseLicenseButton.Name = "PurchaseLicenseButton";
            this.PurchaseLicenseButton.Size = new System.Drawing.Size(298, 76);
            this.PurchaseLicenseButton.TabIndex = 1;
            this.PurchaseLicenseButton.Text = "Purchase License";
            this.PurchaseLicenseButton.UseVisualStyleBackColor = true;
            this.PurchaseLicenseButton.Click += new System.EventHandler(this.PurchaseLicenseButton_Click);
            // 
            // EnterLicenseButton
            // 
            this.EnterLicenseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.EnterLicenseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.EnterLicenseButton.Location = new System.Drawing.Point(360, 267);
            this.EnterLicenseButton.Margin = new System.Windows.Forms.Padding(6, 4, 6, 4);
            this.EnterLicenseButton.Name = "EnterLicenseButton";
            this.EnterLicenseButton.Size = new System.Drawing.Size(298, 76);
            this.EnterLicenseButton.TabIndex = 2;
            this.EnterLicenseButton.Text = "Enter License Key";
            this.EnterLicenseButton.UseVisualStyleBackColor = true;
            this.EnterLicenseButton.Click += new System.EventHandler(this.EnterLicenseKey_Click);
            // 
            // TrialLeftDaysLabel
            // 
            this.TrialLeftDaysLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TrialLeftDaysLabel.AutoSize = true;
            this.TrialLeftDaysLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.TrialLeftDaysLabel.ForeColor = System.Drawing.Color.DarkRed;
            this.TrialLeftDaysLabel.Location = new System.Drawing.Point(14, 23);
            this.TrialLeftDaysLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.TrialLeftDaysLabel.Name = "TrialLeftDaysLabel";
            this.TrialLeftDaysLabel.Size = new System.Drawing.Size(421, 36);
            this.TrialLeftDaysLabel.TabIndex = 3;
            this.TrialLeftDaysLabel.Text = "{#} days left for Trial Version";
            this.TrialLeftDaysLabel.Click += new System.EventHandler(this.label1_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Location = new System.Drawing.Point(510, 23);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(6, 4, 6, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(150, 145);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // uploadProgressBar
            // 
            this.uploadProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uploadProgressBar.Location = new System.Drawing.Point(24, 178);
            this.uploadProgressBar.Name = "uploadProgressBar";
            this.uploadProgressBar.Size = new System.Drawing.Size(541, 66);
            this.uploadProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.uploadProgressBar.TabIndex = 7;
            this.uploadProgressBar.Visible = false;
            // 
            // labelUploadPercentage
            // 
            this.labelUploadPercentage.AutoSize = true;
            this.labelUploadPercentage.Location = new System.Drawing.Point(577, 201);
            this.labelUploadPercentage.Name = "labelUploadPercentage";
            this.labelUploadPercentage.Size = new System.Drawing.Size(140, 80);
            this.labelUploadPercentage.TabIndex = 8;
            this.labelUploadPercentage.Text = "0%";
            this.labelUploadPercentage.Visible = false;
            // 
            // TrialVerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(16F, 31F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(682, 353);
            this.Controls.Add(this.labelUploadPercentage);
            this.Controls.Add(this.uploadProgressBar);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.TrialLeftDaysLabel);
            this.Controls.Add(this.EnterLicenseButton);
            this.Controls.Add(this.PurchaseLicenseButton);
            this.Controls.Add(this.SAnalysisButtonTrial);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.Margin = new System.Windows.Forms.Padding(6, 4, 6, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TrialVerForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ZENTANIX Go";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button SAnalysisButtonTrial;
        private System.Windows.Forms.Button PurchaseLicenseButton;
        private System.Windows.Forms.Button EnterLicenseButton;
        private System.Windows.Forms.Label TrialLeftDaysLabel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ProgressBar uploadProgressBar;
        private System.Windows.Forms.Label labelUploadPercentage;
    }
}
