/*
 * Handles the ribbon menu's commands. Each time the menu opens, ItemsLoading looks up the active
 * project's last local analysis folder, records which of three output files exist there and
 * enables buttons to match. The click handlers then trust those cached fields instead of checking
 * the disk again, so what they act on is what existed when the menu last opened. Run Analysis
 * checks connectivity and license state before handing the active project to the add-in, while the
 * other handlers open files or pages through QuataRa.Shell, copy the tabbed report, or pass the
 * cached project index on.
 */
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using MSProject = Microsoft.Office.Interop.MSProject;

namespace BelraDor
{
    public partial class Ribbon1
    {
        // What the menu found of the last analysis when it last opened.
        private int? projectIndex;
        /// <summary>
        /// Null when no analysis folder was found for the project; every path below is then null
        /// and every exists flag false.
        /// </summary>
        private string lastAnalysisDir;
        private bool lastAnalysisExists;
        private string reportFilePath;
        private bool reportExists;
        private string printableReportFilePath;
        private bool printableReportExists;
        private string zentanixFilePath;
        private bool zentanixFileExists;
        /// <summary>
        /// Invisible button created on first use and added to or removed from the menu on alternate
        /// openings.
        /// </summary>
        private Microsoft.Office.Tools.Ribbon.RibbonButton hiddenControl;
        /// <summary>
        /// True means the next toggle adds the hidden button; false means it removes it.
        /// </summary>
        private bool toggleAddRemoveFlag = true;

        private void Ribbon1_Load(object sender, RibbonUIEventArgs e)
        {
        }

        /// <summary>
        /// Shows a warning with the client's remaining day count only while licenseAboutToExpire is
        /// set; otherwise it does nothing.
        /// </summary>
        public void CheckIfExpirationClose(QuataRa.Client client)
        {
            if (client.licenseAboutToExpire)
            {
                string caption = "ZENTANIX Licesne About to Expire";
                MessageBox.Show(string.Format("{0} days left until your license will expire.\r\nIn order to extend your license, please contact ZENTANIX.", client.daysLeftInTrial),
                    caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void BackTOMSP_Button_Click(object sender, RibbonControlEventArgs e)
        {
            BelraDor.BackToMSP();
        }

        private void ZENTANIX_Load_Button_Click(object sender, RibbonControlEventArgs e)
        {
        }

        private void About_Button_Click(object sender, RibbonControlEventArgs e)
        {
            AboutZENTANIXBox aboutBox = new AboutZENTANIXBox();
            // Shown modally, owned by the add-in's main window handle.
            aboutBox.ShowDialog(Globals.ThisAddIn.mainWindowHandle);
        }

        /// <summary>
        /// The checks run in a fixed order: offline stops everything, then expired premium opens
        /// the renewal form, then premium warns and analyses, and anything else, such as an expired
        /// non-premium client, gets the trial form.
        /// </summary>
        private void ZENTANIX_RunAnalysis_Click(object sender, RibbonControlEventArgs e)
        {
            // A false result means the connection is still unavailable, so nothing else runs.
            if (!Globals.ThisAddIn.State.RefreshIfOffline())
            {
                string caption = "Internet Connection Required";
                MessageBox.Show("No Internet connection detected. \n\rPlease reconnect and try again.",
                    caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The active project is read at click time and passed by reference to the analysis.
            MSProject.Project project = Globals.ThisAddIn.Application.ActiveProject;
            QuataRa.Client client = Globals.ThisAddIn.State.client;

            if (client.expired && client.premium)
            {
                LicenseRenewalForm renewalForm = new LicenseRenewalForm();
                renewalForm.ShowDialog(Globals.ThisAddIn.mainWindowHandle);
                return;
            }

            if (client.premium)
            {
                CheckIfExpirationClose(client);
                Globals.ThisAddIn.RunZENTANIXAnalysis(ref project);
                return;
            }

            TrialVerForm trialForm = new TrialVerForm();
            trialForm.ShowDialog(Globals.ThisAddIn.mainWindowHandle);
        }

        /// <summary>
        /// Both guards read fields cached by ItemsLoading, so a file deleted after the menu opened
        /// is not detected here.
        /// </summary>
        private void ZENTANIX_Load_Button_Click_1(object sender, RibbonControlEventArgs e)
        {
            if (lastAnalysisDir == null)
            {
                string caption = "No ZENTANIX Analysis Detected";
                MessageBox.Show("No ZENTANIX Analysis preformed.\r\nYou have to run an ZENTANIX analysis before loading the ZENTANIX file.",
                    caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (!zentanixFileExists)
            {
                string caption = "No ZENTANIX Reported Detected";
                MessageBox.Show("An ZENTANIX analysis report could not be found.\r\nYou have to run an ZENTANIX analysis before you can view the report.",
                    caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Passes the project index recorded when the menu last opened, not the one read now.
            BelraDor.LoadZENTANIXFile(zentanixFilePath, projectIndex);
        }

        private void Color_ZENTANIX_Fields_Button_Click(object sender, RibbonControlEventArgs e)
        {
            // This button is always enabled, so the index is passed even when no analysis folder
            // exists.
            BelraDor.ColorZENTANIXFields(projectIndex);
        }

        private void ZENTANIXBoKButton_Click(object sender, RibbonControlEventArgs e)
        {
            QuataRa.Shell.Open("https://www.vendor.example/bok/");
        }

        private void FAQButton_Click(object sender, RibbonControlEventArgs e)
        {
            QuataRa.Shell.Open("https://www.vendor.example/faq/");
        }

        /// <summary>
        /// Same guard pattern as the tabbed report, but for Report.htm and its cached flag.
        /// </summary>
        private void OpenPrintableReportButton_Click(object sender, RibbonControlEventArgs e)
        {
            if (lastAnalysisDir == null)
            {
                string caption = "No ZENTANIX Reported Detected";
                MessageBox.Show("An ZENTANIX analysis report could not be found.\r\nYou have to run an ZENTANIX analysis before you can view the report.",
                    caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (!printableReportExists)
            {
                string caption = "No Report Detected";
                MessageBox.Show("The Report file could not be found.\r\nPlease run another ZENTANIX analysis.",
                    caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            QuataRa.Shell.Open(printableReportFilePath);
        }

        /// <summary>
        /// Opens TabbedReport.htm only when a folder was found and the file existed at the last
        /// menu opening.
        /// </summary>
        private void OpenReportButton_Click(object sender, RibbonControlEventArgs e)
        {
            if (lastAnalysisDir == null)
            {
                string caption = "No ZENTANIX Reported Detected";
                MessageBox.Show("An ZENTANIX analysis report could not be found.\r\nYou have to run an ZENTANIX analysis before you can view the report.",
                    caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (!reportExists)
            {
                string caption = "No Report Detected";
                MessageBox.Show("The Report file could not be found.\r\nPlease run another ZENTANIX analysis.",
                    caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            QuataRa.Shell.Open(reportFilePath);
        }

        /// <summary>
        /// Only reportExists is checked; the file copied is always TabbedReport.htm, whichever name
        /// is suggested.
        /// </summary>
        private void CopyReportTo_Click(object sender, RibbonControlEventArgs e)
        {
            if (!reportExists)
            {
                string caption = "No Report Detected";
                MessageBox.Show("The Report file could not be found.\r\nPlease run another ZENTANIX analysis.",
                    caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            using (SaveFileDialog saveDialog = new SaveFileDialog())
            {
                MSProject.Project activeProject = Globals.ThisAddIn.Application.ActiveProject;
                // Removes every ".mpp" in the name, so "Plan.mpp" becomes "Plan".
                string projectName = activeProject.Name.Replace(".mpp", "");
                // A null is_israeli counts as true, so Hebrew file names are suggested by default.
                bool hebrew = Globals.ThisAddIn.State.client.is_israeli.GetValueOrDefault(true);

                if (hebrew)
                {
                    // The suggested title changes with whether the analysis file exists, though
                    // the copied file does not.
                    saveDialog.FileName = zentanixFileExists
                        ? string.Format("דוח ניתוח ZENTANIX לפרויקט {0}", projectName)
                        : string.Format("דוח ניתוח איכות לוח הזמנים לפרויקט {0}", projectName);
                }
                else
                {
                    saveDialog.FileName = zentanixFileExists
                        ? string.Format("ZENTANIX Report for {0} Project", projectName)
                        : string.Format("ZENTANIX Network Analysis for {0} Project", projectName);
                }

                saveDialog.InitialDirectory = activeProject.Path;
                saveDialog.DefaultExt = "html";
                saveDialog.AddExtension = true;
                saveDialog.Filter = "html files (*.html)|*.html|All files (*.*)|*.*";
                saveDialog.OverwritePrompt = true;
                saveDialog.RestoreDirectory = true;

                // Copies only after OK with a non-blank name; overwrite is allowed because the
                // dialog has already confirmed any replacement.
                if (saveDialog.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(saveDialog.FileName))
                {
                    File.Copy(reportFilePath, saveDialog.FileName, true);
                }
            }
        }

        /// <summary>
        /// Alternates between adding and removing the invisible button, so the menu's item
        /// collection changes on every call: the first call adds it, the second removes it, and so
        /// on.
        /// </summary>
        private void toggleAddRemoveHidden()
        {
            if (hiddenControl == null)
            {
                hiddenControl = this.Factory.CreateRibbonButton();
                hiddenControl.Visible = false;
            }

            if (toggleAddRemoveFlag)
            {
                ZENTANIX_Menu.Items.Add(hiddenControl);
                toggleAddRemoveFlag = false;
            }
            else
            {
                ZENTANIX_Menu.Items.Remove(hiddenControl);
                toggleAddRemoveFlag = true;
            }
        }

        /// <summary>
        /// Runs as the menu opens, refreshing every cached path and flag that the click handlers
        /// read later.
        /// </summary>
        private void ZENTANIX_Menu_ItemsLoading(object sender, RibbonControlEventArgs e)
        {
            MSProject.Project project = Globals.ThisAddIn.Application.ActiveProject;
            // Cached so that loading and coloring target the project that was active when the menu
            // opened.
            projectIndex = project.Index;
            lastAnalysisDir = ThisAddIn.GetLastLocalAnalysisDir(ref project);
            lastAnalysisExists = lastAnalysisDir != null;

            // File names are fixed inside the analysis folder; each exists flag is false when the
            // folder is null or the file is absent.
            reportFilePath = lastAnalysisExists ? Path.Combine(lastAnalysisDir, "TabbedReport.htm") : null;
            reportExists = reportFilePath != null && File.Exists(reportFilePath);

            printableReportFilePath = lastAnalysisExists ? Path.Combine(lastAnalysisDir, "Report.htm") : null;
            printableReportExists = printableReportFilePath != null && File.Exists(printableReportFilePath);

            zentanixFilePath = lastAnalysisExists ? Path.Combine(lastAnalysisDir, "analysis.zentanix") : null;
            zentanixFileExists = zentanixFilePath != null && File.Exists(zentanixFilePath);

            // CopyReportTo is enabled when a folder exists even without the tabbed report, which
            // its handler then reports as missing.
            ZENTANIX_Load_Button.Enabled = zentanixFileExists;
            Color_ZENTANIX_Fields_Button.Enabled = true;
            OpenReportButton.Enabled = reportExists;
            OpenPrintableReportButton.Enabled = printableReportExists;
            CopyReportTo.Enabled = lastAnalysisExists;

            // Toggled last, after all button states have been set.
            toggleAddRemoveHidden();
        }
    }
}
