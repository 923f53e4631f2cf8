/*
 * Starts one instance of the add-in inside a HostWindow on its own STA thread and gives tests
 * helpers to drive it from their thread. Start must run first. It puts an executable script named
 * xdg-open at the front of PATH so that opened targets are appended to the Opened file, opens a
 * project, builds the window and blocks until the window has loaded. OnUi, Open and Click marshal
 * work onto the window's thread with Invoke. A WinForms timer on that thread reads the shared
 * Answer delegate for each newly visible form and logs its caption in Captions under a lock, while
 * WaitFor, Saw and ChooseFile let tests poll for results and fill in file dialogs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using ProjectHost;
using Xunit;
using MSProject = Microsoft.Office.Interop.MSProject;

namespace Zentanix.Tests
{
    /// <summary>
    /// The add-in as the host stand-in starts it, on a UI thread of its own. A timer there answers
    /// each dialog that opens with Answer, or closes it with Cancel, and records its caption.
    /// </summary>
    public static class AddInHost
    {
        /// <summary>
        /// Stays null until the UI thread assigns it, and Start uses that null as its run-once
        /// guard.
        /// </summary>
        public static HostWindow Window;
        /// <summary>
        /// GetTempFileName creates the file empty when the type is initialised, so WasOpened can
        /// read it before any target is opened. The script only appends and nothing clears the
        /// file, so checks against it see every target opened in the whole run.
        /// </summary>
        public static readonly string Opened = Path.GetTempFileName();
        /// <summary>
        /// Written by the timer on the UI thread and read by tests on theirs, so every access locks
        /// on the list itself.
        /// </summary>
        public static readonly List<string> Captions = new List<string>();
        /// <summary>
        /// Read on the UI thread when each queued answer runs, so the value in force at that moment
        /// decides the form's fate.
        /// </summary>
        public static Func<Form, bool> Answer;

        /// <summary>Starts the host once; a static constructor would deadlock with the UI thread.</summary>
        public static void Start()
        {
            // Later calls return at once, so every test class constructor can call Start.
            if (Window != null)
                return;
            // Reading TestServer.Server runs its static constructor, which starts the server and
            // sets ZENTANIX_SERVER before the add-in is loaded below.
            Assert.NotNull(TestServer.Server);
            // Process.Start of a URL or file goes to xdg-open: this one records what it is given.
            string bin = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            // The script appends only its first argument, one line per call.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> " + Opened + "\n");
            // Waiting for chmod ensures the script is executable before any click can reach it
            // through PATH.
            Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            // Prepending wins over any xdg-open already on PATH. The change is process-wide and is
            // never undone.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));

            // Set from Window.Load, so Start returns only after Window has been assigned and its
            // message loop is running.
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                var app = new MSProject.Application();
                // Opening a project before the HostWindow is constructed means the add-in starts
                // with an active project.
                app.FileOpen(NewProjectFile(QuataRaTests.ProjectXml));
                Window = new HostWindow(app, typeof(BelraDor.ThisAddIn).Assembly.Location);
                // HashSet.Add returns false for a form already seen, so each form is answered
                // once. Forms are never removed from the set.
                var handled = new HashSet<Form>();
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    // The Where clause has a side effect through handled.Add, and ToList runs it
                    // once per tick. Invisible forms are skipped without being marked, so they are
                    // picked up once they are shown.
                    foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f != Window && f.Visible && handled.Add(f)).ToList())
                    {
                        lock (Captions)
                            Captions.Add(form.Text);
                        // Posting the answer lets the Tick handler return first, so the answer
                        // runs from the message loop that the open dialog is pumping.
                        form.BeginInvoke((Action)(() =>
                        {
                            // A null Answer or a false return sets DialogResult to Cancel, which
                            // closes a modal form. After a true return, the form is left as Answer
                            // left it.
                            if (Answer == null || !Answer(form))
                                form.DialogResult = DialogResult.Cancel;
                        }));
                    }
                };
                timer.Start();
                Window.Load += (sender, e) => ready.Set();
                System.Windows.Forms.Application.Run(Window);
            });
            // WinForms dialogs and the COM application need an STA thread, and IsBackground keeps
            // the thread from holding the test process open.
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.Wait();
        }

        public static MSProject.Application App => Window.App;
        public static BelraDor.ThisAddIn AddIn => (BelraDor.ThisAddIn)Window.AddIn;
        public static BelraDor.Ribbon1 Ribbon => (BelraDor.Ribbon1)Window.Ribbons[0];
        /// <summary>
        /// Assumes the menu is the first item of the first group of the first tab; the cast throws
        /// otherwise.
        /// </summary>
        public static RibbonMenu ZentanixMenu => (RibbonMenu)Ribbon.Tabs[0].Groups[0].Items[0];

        public static string NewProjectFile(string xml)
        {
            // For example, Project1a2b3c4d: the first 8 hex digits of a fresh GUID.
            string name = "Project" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string file = Path.Combine(Path.GetTempPath(), name + ".xml");
            // Every occurrence of "Bridge" is replaced, so with ProjectXml both the project name
            // and the summary task name become the unique name.
            File.WriteAllText(file, xml.Replace("Bridge", name));
            return file;
        }

        /// <summary>Opens a new project with the tasks of that XML, named uniquely, as the active one.</summary>
        public static MSProject.Project Open(string xml = QuataRaTests.ProjectXml)
        {
            // After FileOpen, ActiveProject is the project that was just opened.
            return OnUi(() => { App.FileOpen(NewProjectFile(xml)); return App.ActiveProject; });
        }

        public static T OnUi<T>(Func<T> func)
        {
            // Invoke blocks until func has run on the UI thread, and an exception thrown there is
            // rethrown to the caller.
            return (T)Window.Invoke(func);
        }

        public static void OnUi(Action action)
        {
            Window.Invoke(action);
        }

        /// <summary>Opens the menu, as the host does, then clicks the named button.</summary>
        public static void Click(string button, Func<Form, bool> answer = null)
        {
            // Set before the click so that dialogs it opens see it. It stays set until the next
            // Click or the test's Dispose.
            Answer = answer;
            OnUi(() =>
            {
                // Item loading has to run before the lookup so the menu's items exist. Single
                // throws if no item, or more than one, has that name.
                ZentanixMenu.PerformItemsLoading();
                ((RibbonButton)ZentanixMenu.Items.Single(item => item.Name == button)).PerformClick();
            });
        }

        public static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            // Polls every 100 ms and fails the test with "timed out" once 60 seconds have passed.
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(60), "timed out");
                Thread.Sleep(100);
            }
        }

        public static bool Saw(string caption)
        {
            lock (Captions)
                return Captions.Contains(caption);
        }

        public static IEnumerable<Control> Descendants(Control control)
        {
            // Depth-first pre-order: each child is followed by all of its own descendants.
            return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));
        }

        /// <summary>Answers a file dialog with that path.</summary>
        public static void ChooseFile(Form dialog, string path)
        {
            // The first editable combo box is taken as the file name box, and the first button
            // whose text contains Open or Save confirms the dialog.
            Descendants(dialog).OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            Descendants(dialog).OfType<Button>().First(button => button.Text.Contains("Open") || button.Text.Contains("Save")).PerformClick();
        }
    }
}
