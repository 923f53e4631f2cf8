/*
 * Runs a project's analysis from the add-in. The project is saved as Microsoft Project XML into a
 * local folder derived from its name, then uploaded while a progress window is shown. On success
 * the server's wizard page opens, and the server is polled until the analysis ends. The reports
 * and ZENTANIX file are then downloaded into a subfolder named by the server's dirName; the newest
 * subfolder counts as the last analysis.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Interop.MSProject;
using QuataRa;

namespace BelraDor
{
    public partial class ThisAddIn
    {
        /// <summary>
        /// Created in ThisAddIn_Startup, so it is null until the host raises Startup; the license
        /// forms read it through Globals.ThisAddIn.
        /// </summary>
        public ZENTANIXState State;
        /// <summary>
        /// The host's main window, given to the dialogs as their owner.
        /// </summary>
        public IWin32Window mainWindowHandle;

        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
            mainWindowHandle = this.GetHostItem<IWin32Window>();
            State = new ZENTANIXState();
        }

        /// <summary>
        /// The local folder of the project's analyses, named by the project's local id (its name
        /// without extension). Null when it can't be made.
        /// </summary>
        public static string GetLocalZENTANIXProjectDir(ref Project project)
        {
            try
            {
                // Plan.mpp gives the id Plan, so projects sharing a name without extension,
                // whatever their folder, share one directory.
                return IDUtils.GetAppicationProjectDirectory(Path.GetFileNameWithoutExtension(project.Name));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
            {
                // Only I/O, access and argument errors become null; any other exception reaches
                // the caller.
                return null;
            }
        }

        /// <summary>
        /// Resolves the same folder as GetLocalZENTANIXProjectDir but also shows a stop message on
        /// failure, so callers only need the null check.
        /// </summary>
        public static string SetupLocalAnalysisDir(ref Project project)
        {
            string projectDir = GetLocalZENTANIXProjectDir(ref project);
            if (projectDir == null)
            {
                MessageBox.Show("The local ZENTANIX folder of this project could not be created.",
                    "Operation Failed", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            return projectDir;
        }

        /// <summary>
        /// The newest analysis folder of the project, or null when there is none.
        /// </summary>
        public static string GetLastLocalAnalysisDir(ref Project project)
        {
            string projectDir = GetLocalZENTANIXProjectDir(ref project);
            if (projectDir == null)
                return null;
            // With subfolders A written at t=1 and B at t=2, B's full path is returned; no
            // subfolders gives null.
            return new DirectoryInfo(projectDir).GetDirectories()
                .OrderByDescending(dir => dir.LastWriteTimeUtc).Select(dir => dir.FullName).FirstOrDefault();
        }

        /// <summary>
        /// Polls the server until the analysis has succeeded or failed, then downloads its reports and
        /// ZENTANIX file into the analysis folder &lt;project folder&gt;/&lt;dirName&gt;.
        /// </summary>
        public void WaitForAnalysis(ref Project project, string dirName)
        {
            AnalysisExecution execution = ServerUtils.GetAnalysisExecution(dirName);
            // Asks again every second until the state is SUCCESSED or FAILED; a null execution
            // ends the loop and is reported as a failure.
            while (execution != null && execution.state != AnalysisState.SUCCESSED && execution.state != AnalysisState.FAILED)
            {
                Thread.Sleep(1000);
                execution = ServerUtils.GetAnalysisExecution(dirName);
            }

            if (execution == null || execution.state == AnalysisState.FAILED)
            {
                MessageBox.Show("The ZENTANIX analysis failed.\r\nPlease run another ZENTANIX analysis.",
                    "ZENTANIX Analysis Failed", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            try
            {
                // If GetLocalZENTANIXProjectDir returns null, Path.Combine throws, and that case
                // also ends in the download-error message below.
                string analysisDir = Directory.CreateDirectory(Path.Combine(GetLocalZENTANIXProjectDir(ref project), dirName)).FullName;
                ServerUtils.DownloadFile(execution.report_url, analysisDir, "Report.htm");
                ServerUtils.DownloadFile(execution.tabbed_report_url, analysisDir, "TabbedReport.htm");
                // Both reports are always fetched; the ZENTANIX file is fetched only when the
                // server gave a URL for it.
                if (!string.IsNullOrEmpty(execution.zentanix_file_url))
                    ServerUtils.DownloadFile(execution.zentanix_file_url, analysisDir, "analysis.zentanix");
            }
            catch (Exception ex)
            {
                MessageBox.Show("The ZENTANIX analysis results could not be downloaded.\r\nError: " + ex.Message,
                    "ZENTANIX Analysis Failed", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            MessageBox.Show("The ZENTANIX analysis is complete.\r\nOpen the ZENTANIX menu to view the report or load the ZENTANIX file.",
                "ZENTANIX Analysis Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The licensed run: the same steps as the trial window's Run Analysis, with the upload's
        /// progress in a small window of its own.
        /// </summary>
        public void RunZENTANIXAnalysis(ref Project project)
        {
            string zentanixXMLDirPath = SetupLocalAnalysisDir(ref project);
            if (zentanixXMLDirPath == null)
                return;

            // An unsaved project has no Path, so it is saved first; any exception from that save
            // ends the run.
            if (string.IsNullOrEmpty(project.Path))
            {
                try
                {
                    project.SaveAs();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Problem encountered", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            // For Plan.mpp the XML goes to <project folder>/Plan.xml, beside the analysis
            // subfolders.
            string projectXMLFilePath = Path.Combine(zentanixXMLDirPath, Path.GetFileNameWithoutExtension(project.Name) + ".xml");

            ServerUtils.NotifyOperationZentanixGo();
            // Alerts are off during the XML save so the host shows no prompts, and the finally
            // block restores the user's setting whether the save succeeds or throws.
            bool originalValue = Application.DisplayAlerts;
            Application.DisplayAlerts = false;
            try
            {
                project.SaveAs(projectXMLFilePath, PjFileFormat.pjMPP, Type.Missing, Type.Missing,
                               Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                               Type.Missing, "MSProject.XML", Type.Missing, Type.Missing,
                               Type.Missing, Type.Missing, Type.Missing);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Problem encountered", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            finally
            {
                Application.DisplayAlerts = originalValue;
            }

            // ProgressBar's default range is 0 to 100, so the upload's percentages are expected in
            // that range.
            var progressBar = new ProgressBar { Dock = DockStyle.Fill };
            var progressForm = new Form { Text = "Uploading XML...", Width = 400, Height = 80, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterScreen };
            progressForm.Controls.Add(progressBar);
            progressForm.Show(mainWindowHandle);
            // A lambda can't capture a ref parameter, so the callback works on this copy of the
            // reference.
            Project actProject = project;
            ServerUtils.UploadXML(projectXMLFilePath,
                percentage => progressBar.Value = percentage,
                (success, dirName, errorText, resolveLink) =>
                {
                    progressForm.Close();
                    if (success)
                    {
                        // The wizard page opens in the default program before polling starts.
                        Shell.Open(ServerUtils.GetWizardURL(dirName));
                        WaitForAnalysis(ref actProject, dirName);
                    }
                    else
                    {
                        // The resolve link is added on its own line only when it differs from the
                        // empty string.
                        MessageBox.Show(errorText + ("" != resolveLink ? "\r\nSee " + resolveLink : ""),
                            "Problem encountered", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                });
        }
    }
}
