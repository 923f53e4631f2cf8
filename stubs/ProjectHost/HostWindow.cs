// Stand-in for Microsoft Project as an add-in's host, which can't be had here: one window with the
// add-in's ribbon and the active project's task table, and no more.
// Usage: mono ProjectHost.exe <project.xml, or - for a new project> [<add-in assembly>]
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using MSProject = Microsoft.Office.Interop.MSProject;

namespace ProjectHost
{
    public class HostWindow : Form, IServiceProvider
    {
        public MSProject.Application App { get; }
        public AddInBase AddIn { get; }
        public RibbonBase[] Ribbons { get; } = new RibbonBase[0];
        private readonly DataGridView table = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };
        private readonly Label status = new Label { Dock = DockStyle.Bottom, Height = 24 };

        [STAThread]
        public static void Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            var app = new MSProject.Application();
            if (args.Length > 0 && args[0] != "-")
                app.FileOpen(args[0]);
            else
                app.FileNew();
            System.Windows.Forms.Application.Run(new HostWindow(app, args.Length > 1 ? args[1] : null));
        }

        public HostWindow(MSProject.Application app, string addInPath)
        {
            App = app;
            Size = new Size(900, 500);
            Controls.Add(table);
            Controls.Add(status);
            var ribbon = new TabControl { Dock = DockStyle.Top, Height = 64 };
            Controls.Add(ribbon);
            if (addInPath != null)
            {
                // The add-in's own folder is where its dependencies are found, as in an Office host.
                string addInDir = Path.GetDirectoryName(Path.GetFullPath(addInPath));
                AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
                {
                    string file = Path.Combine(addInDir, new AssemblyName(e.Name).Name + ".dll");
                    return File.Exists(file) ? Assembly.LoadFrom(file) : null;
                };
                // The add-in is the one type in the assembly that derives from AddInBase; if there
                // is none, or more than one, Single throws. Office instead finds an add-in through
                // its registration.
                Type type = Assembly.LoadFrom(addInPath).GetTypes().Single(t => t.IsSubclassOf(typeof(AddInBase)));
                AddIn = (AddInBase)Activator.CreateInstance(type, new Factory(), this);
                AddIn.Initialize();
                AddIn.OnStartup();
                Ribbons = AddIn.CreateRibbonObjects();
                FormClosed += (sender, e) => AddIn.OnShutdown();
            }
            foreach (RibbonBase ribbonObject in Ribbons)
            {
                ribbonObject.PerformLoad();
                foreach (RibbonTab tab in ribbonObject.Tabs)
                {
                    var strip = new ToolStrip { Dock = DockStyle.Fill };
                    foreach (RibbonGroup group in tab.Groups)
                    {
                        strip.Items.Add(new ToolStripLabel(group.Label + ":"));
                        strip.Items.AddRange(group.Items.Select(item => Item(item, false)).ToArray());
                        strip.Items.Add(new ToolStripSeparator());
                    }
                    var page = new TabPage(tab.Label);
                    page.Controls.Add(strip);
                    ribbon.TabPages.Add(page);
                }
            }
            RefreshView();
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            return serviceType.IsInstanceOfType(App) ? App : serviceType.IsInstanceOfType(this) ? this : null;
        }

        /// <summary>A ribbon control as a tool strip item: a menu raises ItemsLoading as it opens, a button its Click.</summary>
        private ToolStripItem Item(RibbonControl control, bool inMenu)
        {
            ToolStripItem item;
            if (control is RibbonMenu menu)
            {
                var dropDown = new ToolStripDropDownButton(menu.Label, menu.Image);
                dropDown.DropDownItems.Add("...");
                dropDown.DropDownOpening += (sender, e) =>
                {
                    menu.PerformItemsLoading();
                    dropDown.DropDownItems.Clear();
                    dropDown.DropDownItems.AddRange(menu.Items.Select(child => Item(child, true)).ToArray());
                };
                item = dropDown;
            }
            else
            {
                item = inMenu ? new ToolStripMenuItem(control.Label) : (ToolStripItem)new ToolStripButton(control.Label);
                item.Click += (sender, e) =>
                {
                    (control as RibbonButton)?.PerformClick();
                    // The table is redrawn only here and once at the end of construction, so
                    // project changes made any other way show only after the next button click,
                    // unlike Project, whose views follow the project as it changes.
                    RefreshView();
                };
            }
            item.Name = control.Name;
            item.ToolTipText = control.ScreenTip;
            // These values are copied once, when the item is built, so later changes to the ribbon
            // control do not reach the tool strip. The exception is a menu's children, which are
            // rebuilt each time the menu opens.
            item.Enabled = control.Enabled;
            item.Visible = control.Visible;
            return item;
        }

        /// <summary>Shows the active project's tasks as the view has them: its columns, filter and cell colours.</summary>
        public void RefreshView()
        {
            MSProject.Project project = App.ActiveProject;
            Text = project.Name + " - Microsoft Project stand-in";
            var columns = App.ViewColumns();
            table.Rows.Clear();
            table.Columns.Clear();
            table.Columns.Add("ID", "ID");
            foreach (string field in columns)
                table.Columns.Add(field, App.ColumnTitle(field));
            foreach (MSProject.Task task in App.VisibleTasks())
            {
                var row = table.Rows[table.Rows.Add(new object[] { task.ID }.Concat(columns.Select(task.GetField)).ToArray())];
                foreach (var cell in task.CellColors.Where(cell => columns.Contains(cell.Key)))
                    row.Cells[cell.Key].Style.BackColor = Color.FromArgb((int)(cell.Value & 0xFF), (int)(cell.Value >> 8 & 0xFF), (int)(cell.Value >> 16 & 0xFF));
                if (task.Summary)
                    row.DefaultCellStyle.Font = new Font(table.Font, FontStyle.Bold);
            }
            status.Text = "Filter: " + project.CurrentFilter + "    Bar styles: " +
                string.Join(", ", App.GanttBarStyles.Select(style => style.Key + (style.Value != null ? " (" + style.Value + ")" : "")));
        }
    }
}
