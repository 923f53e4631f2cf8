/*
 * Dialog for the trial period of the add-in. On load it reads the client in the add-in state and
 * either disables the analysis button or shows the days left. A click on the analysis button
 * prepares the local analysis folder and saves the project if it has no path. It then exports the
 * project as XML into that folder and uploads the file. Upload progress and the upload result come
 * back through the two handler methods, and the result handler closes the form.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Interop.MSProject;
using QuataRa;


namespace BelraDor
{
    public partial class TrialVerForm : Form
    {
        public TrialVerForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prefix for the label text; Form1_Load adds either a day count or a last-day note after
        /// it.
        /// </summary>
        private static string trialLeftDaysString = "Days left in trial version period:\r\n";
        private static string trialExpiredText = "Trial version period has ended.\r\nPlease consider purchasing\r\na ZENTANIX license.";

        private void Form1_Load(object sender, EventArgs e)
        {
            QuataRa.Client client = Globals.ThisAddIn.State.client;
            string trialTxt = "";
            if (client.expired)
            {
                SAnalysisButtonTrial.Enabled = false;
                trialTxt = trialExpiredText;
            }
            else
            {
                // Math.Ceiling counts a partial day as a whole one. For example, 2.3 days left
                // shows "3 days" and 0.4 days shows "1 day". The result is 0 only when the expiry
                // time is now or less than a day past while the client is not yet marked expired.
                TimeSpan left = client.expiration_date - DateTime.Now;
                int days = (int)Math.Ceiling(left.TotalDays);
                if (days == 0)
                    trialTxt = trialLeftDaysString + "Last day in trial.\r\nLicense expired today!";
                else
                    trialTxt = trialLeftDaysString + days + " day";
                // The "s" is added only above one day, so 1 gives "1 day"; the 0 case already has
                // its own text.
                if (days > 1)
                    trialTxt += "s";
            }
            TrialLeftDaysLabel.Text = trialTxt;
        }

        private void EnterLicenseKey_Click(object sender, EventArgs e)
        {
            EnterKeyCodeForm enterKeyCodeForm = new EnterKeyCodeForm();
            // The key form is owned by this form's owner. This dialog closes only when key entry
            // returns OK and otherwise stays open.
            DialogResult result = enterKeyCodeForm.ShowDialog(this.Owner);
            if (DialogResult.OK == result)
                this.Close();
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void PurchaseLicenseButton_Click(object sender, EventArgs e)
        {
            IDUtils.GetPricingByLocale(Globals.ThisAddIn.State.client);
        }

        /// <summary>
        /// Callback passed to UploadXML. It swaps the run button for the progress bar and label,
        /// which sit in the same spot. The bar keeps its default range, so percentage is expected
        /// to stay between 0 and 100.
        /// </summary>
        private void UploadProgressChangedHandler(int percentage)
        {
            this.Text = string.Format("Uploading XML... ({0}%)", percentage.ToString());
            SAnalysisButtonTrial.Visible = false;
            uploadProgressBar.Visible = true;
            uploadProgressBar.Value = percentage;
            labelUploadPercentage.Visible = true;
            labelUploadPercentage.Text = string.Format("{0}%", percentage.ToString());
        }

        /// <summary>
        /// Callback for the end of the upload. On success it opens the wizard URL for dirName,
        /// passes the project and dirName to WaitForAnalysis, and re-enables the button. On failure
        /// it shows errorText. With a non-empty resolveLink, OK opens that link and the local
        /// project folder.
        /// </summary>
        private void UploadFinishedHandler(bool success, string dirName, string errorText, string resolveLink)
        {
            Project actProject = Globals.ThisAddIn.Application.ActiveProject;

            if (success)
            {
                QuataRa.Shell.Open(ServerUtils.GetWizardURL(dirName));
                Globals.ThisAddIn.WaitForAnalysis(ref actProject, dirName);
                SAnalysisButtonTrial.Enabled = true;
            }
            else
            {
                string captionTxt = "Problem encountered";
                string txt = errorText;

                if ("" != resolveLink)
                {
                    // The prompt is appended directly after errorText.
                    txt += string.Format("Click 'OK' to:\n\r(1) Visit {0} and resolve this issue.\n\r(2) Open the xml file location.", resolveLink);
                    DialogResult rslt = MessageBox.Show(txt, captionTxt, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                    if (DialogResult.OK == rslt)
                    {
                        QuataRa.Shell.Open(resolveLink);
                        // A null folder path means only the link is opened.
                        string zentanixXMLDirPath = ThisAddIn.GetLocalZENTANIXProjectDir (ref actProject);
                        if (zentanixXMLDirPath != null)
                            QuataRa.Shell.Open(zentanixXMLDirPath);
                    }
                }
                else
                    MessageBox.Show(txt, captionTxt, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // Runs after both outcomes, so a failed upload still closes the dialog.
            this.Close();
        }

        /// <summary>
        /// Exports the active project as XML into its local analysis folder and starts the upload.
        /// The button stays disabled from here until the upload succeeds, or until a step before
        /// the upload stops the run.
        /// </summary>
        private void SAnalysisButtonTrial_Click(object sender, EventArgs e)
        {
            // Disabling the button first blocks a second run while this one is in progress. Each
            // early return below enables it again.
            SAnalysisButtonTrial.Enabled = false;

            Project actProject = Globals.ThisAddIn.Application.ActiveProject;
            
            // Make sure the directory where the analysis will be saved to is set.
            // The path of the directory is used to save the xml file locally,
            string zentanixXMLDirPath = ThisAddIn.SetupLocalAnalysisDir(ref actProject);
            // A null path means the analysis folder could not be set up, so nothing is exported.
            if (zentanixXMLDirPath == null)
            {
                SAnalysisButtonTrial.Enabled = true;
                return;
            }

            // Save local copy of MSP file.
            if (string.IsNullOrEmpty(actProject.Path))
            {
                // An unsaved project has an empty path. SaveAs prompts for one, and an error or
                // cancel is shown and aborts the run.
                try
                {
                    actProject.SaveAs();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Problem encountered", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    SAnalysisButtonTrial.Enabled = true;
                    return;
                }
            }
            // The XML file is named after the project, so "Plan.mpp" becomes "Plan.xml" in the
            // analysis folder.
            string projFileNoExt = System.IO.Path.GetFileNameWithoutExtension(actProject.Name);
            string projectXMLFileName = projFileNoExt + ".xml";
            string projectXMLFilePath = Path.Combine(zentanixXMLDirPath, projectXMLFileName);

            // Activate ZENTANIX Go service.
            ServerUtils.NotifyOperationZentanixGo();
            this.Text = "Exporting project as XML...";
            // Refresh repaints the new title at once, before the export runs on this thread.
            this.Refresh();
            // Save XML file
            bool originalValue = Globals.ThisAddIn.Application.DisplayAlerts;
            // Alerts are turned off so SaveAs does not stop on prompts such as overwrite
            // confirmation. The user's setting is restored right after, even when the export fails.
            Globals.ThisAddIn.Application.DisplayAlerts = false;
            try
            {
                // The FormatID argument "MSProject.XML" selects XML output for this save.
                actProject.SaveAs(projectXMLFilePath, PjFileFormat.pjMPP, Type.Missing, Type.Missing,
                                  Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                  Type.Missing, "MSProject.XML", Type.Missing, Type.Missing,
                                  Type.Missing, Type.Missing, Type.Missing);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Problem encountered", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                SAnalysisButtonTrial.Enabled = true;
                return;
            }
            finally
            {
                Globals.ThisAddIn.Application.DisplayAlerts = originalValue;
            }

            // Upload XML
            this.Text = "Uploading XML...";
            this.Refresh();
            // The upload reports back only through the two handlers. From here the button is
            // enabled again only by the success branch of UploadFinishedHandler.
            ServerUtils.UploadXML(projectXMLFilePath, UploadProgressChangedHandler, UploadFinishedHandler);


        }

        
    }
}
