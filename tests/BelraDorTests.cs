/*
 * Drives the add-in's ribbon menu end to end through AddInHost. Most tests open a fresh project
 * and often write an analysis file for it. They then click a menu button with an Answer delegate
 * that handles the dialogs that appear, and check task fields, custom field names, captions seen
 * and targets opened. The constructor starts the shared host, and Dispose clears Answer and
 * Captions so one test's dialogs cannot satisfy another test's Saw checks. Analysis files hold the
 * project name, a count line, then one "id,text,flag" record per task, taken from Lines.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using BelraDor;
using QuataRa;
using Xunit;
using static Zentanix.Tests.AddInHost;
using MSProject = Microsoft.Office.Interop.MSProject;

namespace Zentanix.Tests
{
    public class BelraDorTests : IDisposable
    {
        /// <summary>
        /// Splitting on spaces gives three task records. Task 3 carries flag 2, a value other than
        /// 1.
        /// </summary>
        private const string Lines = "1,ZENTANIX-CRITICAL,1 2,ZENTANIX-CRITICAL,1 3,ZENTANIX-OK,2";

        public BelraDorTests()
        {
            AddInHost.Start();
        }

        public void Dispose()
        {
            Answer = null;
            lock (Captions)
                Captions.Clear();
        }

        private static string AnalysisDir(MSProject.Project project)
        {
            // A fresh GUID-named subfolder of the project's local folder, so each call yields a
            // new, empty folder.
            string dir = Path.Combine(ThisAddIn.GetLocalZENTANIXProjectDir(ref project), Guid.NewGuid().ToString());
            return Directory.CreateDirectory(dir).FullName;
        }

        /// <summary>A .zentanix file in a new analysis folder of the project.</summary>
        private static string ZentanixFile(MSProject.Project project, string name = null, int count = 3)
        {
            string file = Path.Combine(AnalysisDir(project), "analysis.zentanix");
            // With the defaults, the lines are the summary task's unique name, "3,9,1", then the
            // three Lines records. Passing another name or count makes the file disagree with the
            // project.
            File.WriteAllLines(file, new[] { name ?? project.ProjectSummaryTask.Name, count + ",9,1" }.Concat(Lines.Split(' ')));
            return file;
        }

        private static bool Ok(Form form)
        {
            // OK closes the modal form with that result, and returning true keeps the host from
            // cancelling it.
            form.DialogResult = DialogResult.OK;
            return true;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return Descendants(form).OfType<T>().Single(control => control.Name == name);
        }

        private static string Text9(MSProject.Project project, int id) => project.Tasks[id].GetField("Text9");

        /// <summary>
        /// Reads the whole log, so a target opened by an earlier test also matches.
        /// </summary>
        private static bool WasOpened(string target) => File.ReadAllText(Opened).Contains(target);

        /// <summary>
        /// Finds items only after the menu's item loading has run.
        /// </summary>
        private static Microsoft.Office.Tools.Ribbon.RibbonControl Item(string name) => ZentanixMenu.Items.Single(item => item.Name == name);

        [Fact]
        public void RunAnalysisWithoutServerSaysSo()
        {
            // The click runs while no server answers, and the server is restarted afterwards.
            TestServer.Down(() => Click("ZENTANIX_RunAnalysis"));
            Assert.True(Saw("Internet Connection Required"));
        }

        [Fact]
        public void RunAnalysisShowsTheExpiredTrial()
        {
            // Click blocks until the button's handler returns, so these values have been set by
            // the time the asserts read them.
            bool runEnabled = true, keyFormStayedOpen = false;
            string days = null;
            Click("ZENTANIX_RunAnalysis", form =>
            {
                if (form is TrialVerForm)
                {
                    runEnabled = Find<Button>(form, "SAnalysisButtonTrial").Enabled;
                    days = Find<Label>(form, "TrialLeftDaysLabel").Text;
                    Find<Button>(form, "PurchaseLicenseButton").PerformClick();
                    Find<Button>(form, "EnterLicenseButton").PerformClick();
                }
                if (form is EnterKeyCodeForm)
                {
                    Find<TextBox>(form, "KeyCodeTextBox").Text = "SOME-KEY";
                    Find<Button>(form, "OKButton").PerformClick();
                    // Read straight after OK: a refused key leaves the key form open.
                    keyFormStayedOpen = form.Visible;
                }
                // Returning false lets the host cancel each form once these steps are done.
                return false;
            });
            Assert.False(runEnabled);
            Assert.StartsWith("Trial version period has ended.", days);
            Assert.True(Saw("License Key Refused"));
            Assert.True(keyFormStayedOpen);
            // The pricing link goes out through the script, so it is polled rather than checked at
            // once.
            WaitFor(() => WasOpened("https://il.vendor.example/pricing/"));
        }

        [Fact]
        public void TrialRunBringsTheResultsIntoTheAnalysisFolder()
        {
            var project = Open();
            // Invokes the private trial-run handler through reflection with a null sender.
            // Invoking a void method returns null, so the expression is true and the form is left
            // open. Any other form is cancelled.
            Click("ZENTANIX_RunAnalysis", form => form is TrialVerForm && null == typeof(TrialVerForm)
                .GetMethod("SAnalysisButtonTrial_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty }));
            Assert.True(Saw("ZENTANIX Analysis Complete"));
            string dir = ThisAddIn.GetLastLocalAnalysisDir(ref project);
            // Ordinal order places the uppercase names before "analysis.zentanix".
            Assert.Equal(new[] { "Report.htm", "TabbedReport.htm", "analysis.zentanix" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal));
            WaitFor(() => WasOpened(ServerUtils.GetWizardURL(Path.GetFileName(dir))));
        }

        [Fact]
        public void LicensedRunBringsTheResultsAndTheMenuEnablesByThem()
        {
            var project = Open();
            // Before any analysis exists, the load button is disabled.
            OnUi(() => ZentanixMenu.PerformItemsLoading());
            Assert.False(Item("ZENTANIX_Load_Button").Enabled);
            // Set directly because RunZENTANIXAnalysis is called without Click. Only the uploading
            // dialog is left open, and every other dialog is cancelled.
            Answer = form => form.Text.StartsWith("Uploading");
            // The call returns before the analysis is complete, so the completion caption is
            // polled.
            OnUi(() => AddIn.RunZENTANIXAnalysis(ref project));
            WaitFor(() => Saw("ZENTANIX Analysis Complete"));
            string file = Path.Combine(ThisAddIn.GetLastLocalAnalysisDir(ref project), "analysis.zentanix");
            // The server's file equals Lines with ",2" turned into ",0": task 3 comes back with
            // flag 0.
            Assert.Equal(new[] { project.ProjectSummaryTask.Name, "3,9,1" }.Concat(Lines.Replace(",2", ",0").Split(' ')), File.ReadAllLines(file));
            OnUi(() => ZentanixMenu.PerformItemsLoading());
            Assert.All(new[] { "ZENTANIX_Load_Button", "OpenReportButton", "OpenPrintableReportButton", "CopyReportTo" }, name => Assert.True(Item(name).Enabled));
        }

        [Fact]
        public void LoadZENTANIXFileImportsValuesFlagsNamesAndBarStyle()
        {
            var project = Open();
            ZentanixFile(project);
            // Set beforehand so the import can be seen to clear it.
            OnUi(() => project.Tasks[3].Flag1 = true);
            Click("ZENTANIX_Load_Button", Ok);
            Assert.Equal("ZENTANIX-CRITICAL", Text9(project, 2));
            Assert.True(project.Tasks[2].Flag1);
            Assert.False(project.Tasks[3].Flag1);   // a flag value other than 1 clears it
            Assert.Equal("ZENTANIX Analysis", App.CustomFieldGetName(MSProject.PjCustomField.pjCustomTaskText9));
            Assert.Equal("ZENTANIX Critical", App.CustomFieldGetName(MSProject.PjCustomField.pjCustomTaskFlag1));
            // The bar style is expected to be bound to Flag1.
            Assert.Equal("Flag1", App.GanttBarStyles["ZENTANIX"]);
        }

        [Fact]
        public void CloseZENTANIXImportsTheChosenFile()
        {
            var project = Open();
            string file = ZentanixFile(project);
            // The button first shows a file dialog, which is answered through ChooseFile, and then
            // the field selection form, which is answered with OK.
            Click("BackTOMSP_Button", form =>
            {
                if (form is CustomFieldsSelectionForm)
                    return Ok(form);
                ChooseFile(form, file);
                return true;
            });
            Assert.Equal("ZENTANIX-OK", Text9(project, 3));
        }

        [Fact]
        public void AnotherProjectsFileWarnsAndAnotherTaskCountStops()
        {
            var project = Open();
            ZentanixFile(project, "Another project");
            // Every dialog is answered No, declining the incompatibility warning, so Text9 stays
            // empty.
            Click("ZENTANIX_Load_Button", form =>
            {
                form.DialogResult = DialogResult.No;
                return true;
            });
            Assert.True(Saw("File / Project incompatibility"));
            Assert.Null(Text9(project, 2));

            project = Open();
            // A count of 4 against the project's 3 tasks: the warning appears, the field selection
            // form never opens, and nothing is imported.
            ZentanixFile(project, null, 4);
            Click("ZENTANIX_Load_Button", Ok);
            Assert.True(Saw("File / Project incompatibility"));
            Assert.False(Saw("Select ZENTANIX Fields"));
            Assert.Null(Text9(project, 2));
        }

        [Fact]
        public void RenameClashKeepsTheImportedValues()
        {
            var project = Open();
            ZentanixFile(project);
            // Flag1 already carries the name the import would give it. Picking index 1 sends the
            // flags to Flag2, and Flag2 gets no name.
            OnUi(() => App.CustomFieldRename(MSProject.PjCustomField.pjCustomTaskFlag1, "ZENTANIX Critical"));
            Click("ZENTANIX_Load_Button", form =>
            {
                Find<ComboBox>(form, "FlagFieldSelection_comboBox").SelectedIndex = 1;
                return Ok(form);
            });
            Assert.True(project.Tasks[2].Flag2);
            Assert.Equal("ZENTANIX-CRITICAL", Text9(project, 2));
            Assert.Null(App.CustomFieldGetName(MSProject.PjCustomField.pjCustomTaskFlag2));
        }

        [Fact]
        public void ColorFieldsColoursTheZENTANIXColumnsOfTasks()
        {
            var project = Open();
            ZentanixFile(project);
            Click("ZENTANIX_Load_Button", Ok);
            // A ZENTANIX field that holds no value is not in the view, and is passed over.
            OnUi(() => App.CustomFieldRename(MSProject.PjCustomField.pjCustomTaskText10, "ZENTANIX old"));
            Click("Color_ZENTANIX_Fields_Button");
            Assert.False(Saw("Operation Failed"));
            // Task 3's Text9 cell gets the expected colour, while task 1's Text9 cell gets none.
            Assert.Equal(14211288L, project.Tasks[3].CellColors["Text9"]);
            Assert.False(project.Tasks[1].CellColors.ContainsKey("Text9"));
            // Colouring leaves the current filter on All Tasks.
            Assert.Equal("&All Tasks", project.CurrentFilter);

            // With this locale id set, the same click ends in "Operation Failed". The variable is
            // process-wide, so it is cleared in finally.
            Environment.SetEnvironmentVariable("PROJECT_LOCALE_ID", "1031");
            try { Click("Color_ZENTANIX_Fields_Button"); }
            finally { Environment.SetEnvironmentVariable("PROJECT_LOCALE_ID", null); }
            Assert.True(Saw("Operation Failed"));
        }

        [Fact]
        public void ReportsLinksAndAboutOpen()
        {
            var project = Open();
            string dir = AnalysisDir(project);
            // Distinct contents show which report the copy button copies.
            File.WriteAllText(Path.Combine(dir, "Report.htm"), "printable");
            File.WriteAllText(Path.Combine(dir, "TabbedReport.htm"), "tabbed");
            foreach (string button in new[] { "OpenReportButton", "OpenPrintableReportButton", "ZENTANIXBoKButton", "FAQButton" })
                Click(button);
            // The help buttons are checked only by a path fragment of the target they open.
            WaitFor(() => new[] { Path.Combine(dir, "TabbedReport.htm"), Path.Combine(dir, "Report.htm"), "/bok/", "/faq/" }.All(WasOpened));

            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".html");
            Click("CopyReportTo", form =>
            {
                ChooseFile(form, copy);
                return true;
            });
            Assert.Equal("tabbed", File.ReadAllText(copy));

            string about = null;
            // The assignment records the form's only label. Comparing it with null gives false, so
            // the form is then cancelled.
            Click("About_Button", form => (about = Descendants(form).OfType<Label>().Single().Text) == null);
            Assert.Equal("ZENTANIX\r\nVersion 1.0.0.0\r\nCopyright © ZENTANIX", about);
        }

        [Fact]
        public void ExpiredPremiumLicenceGetsTheRenewalForm()
        {
            string text = null;
            TestServer.Down(() =>
            {
                // While the real server is down, a bare listener on the same port answers with an
                // expired premium licence whose expiration date was yesterday.
                var licence = new HttpListener();
                licence.Prefixes.Add("http://127.0.0.1:" + TestServer.Port + "/");
                licence.Start();
                Task.Run(() =>
                {
                    // GetContext serves a single request, so only the first licence query gets
                    // this reply.
                    var context = licence.GetContext();
                    byte[] body = Encoding.UTF8.GetBytes("{\"premium\":true,\"expired\":true,\"is_israeli\":true,\"expiration_date\":\"" +
                        DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "\"}");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });
                Click("ZENTANIX_RunAnalysis", form => (text = Descendants(form).OfType<Label>().Single().Text) == null);
                // Closed before Down restarts the server on the same port.
                licence.Close();
            });
            // The text comes from the only label on the form that the run shows.
            Assert.Contains("info@il.vendor.example", text);
        }

        [Fact]
        public void LicenceAboutToExpireWarns()
        {
            // Called directly on the UI thread with an expiration five days ahead, which falls
            // inside the warning period.
            OnUi(() => Ribbon.CheckIfExpirationClose(new Client { expiration_date = DateTime.Now.AddDays(5) }));
            Assert.True(Saw("ZENTANIX Licesne About to Expire"));
        }
    }
}
