// Stand-in for Microsoft Project's projects and tasks (Microsoft.Office.Interop.MSProject), which
// can't be had here. A project is read from and written to a subset of Microsoft Project's XML format:
// the project Name, and per task UID, ID, Name, Summary, Critical and the Text and Flag values it holds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.MSProject
{
    public class Project
    {
        private static readonly XNamespace ns = "http://schemas.microsoft.com/project";
        public string Name { get; private set; }
        /// <summary>The folder of the project's file; empty while the project is unsaved.</summary>
        public string Path { get; private set; } = "";
        public int Index { get; internal set; }
        public Tasks Tasks { get; } = new Tasks();
        public Task ProjectSummaryTask { get; } = new Task { Summary = true };
        public string CurrentFilter { get; internal set; } = "&All Tasks";
        internal readonly Dictionary<string, string> customNames = new Dictionary<string, string>();

        internal Project(string name)
        {
            Name = ProjectSummaryTask.Name = name;
        }

        internal Project(string file, XDocument xml) : this(System.IO.Path.GetFileName(file))
        {
            Path = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(file));
            ProjectSummaryTask.Name = (string)xml.Root.Element(ns + "Name");
            foreach (XElement element in xml.Root.Element(ns + "Tasks").Elements(ns + "Task"))
            {
                var task = (int)element.Element(ns + "ID") == 0 ? ProjectSummaryTask : new Task();
                task.UID = (int)element.Element(ns + "UID");
                task.ID = (int)element.Element(ns + "ID");
                task.Name = (string)element.Element(ns + "Name");
                task.Summary = (string)element.Element(ns + "Summary") == "1";
                task.Critical = (string)element.Element(ns + "Critical") == "1";
                for (int i = 1; i <= 20; i++)
                {
                    // Text and Flag values come from elements named Text1–Text20 and Flag1–Flag20.
                    // Project's own XML keeps custom field values as ExtendedAttribute entries
                    // keyed by a field ID, so values written by Project itself are not read here.
                    task.texts["Text" + i] = (string)element.Element(ns + ("Text" + i));
                    task.flags[i] = (string)element.Element(ns + ("Flag" + i)) == "1";
                }
                if (task != ProjectSummaryTask)
                    Tasks.Add(task);
            }
        }

        /// <summary>
        /// Saves the project in the stand-in's one format, XML. With no name it asks for a path, as
        /// Project does for an unsaved project, and throws when that is cancelled. An export
        /// (FormatID "MSProject.XML") keeps the project's own name and path.
        /// </summary>
        public void SaveAs(object Name = null, object Format = null, object Backup = null, object ReadOnly = null, object TaskInformation = null,
            object Filtered = null, object Table = null, object UserID = null, object DatabasePassWord = null, object FormatID = null,
            object Map = null, object ClearBaseline = null, object ClearActuals = null, object ClearResourceAssignments = null, object ClearDates = null)
        {
            // Only Name and FormatID have any effect. Format, Backup, ReadOnly, Table and the
            // other arguments are ignored, so the file is XML whatever Format asks for, where
            // Project would write the format requested.
            string file = Name as string;
            if (file == null)
            {
                using (var dialog = new SaveFileDialog { FileName = this.Name + ".xml", Filter = "XML files (*.xml)|*.xml" })
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                        throw new COMException("The file was not saved.");
                    file = dialog.FileName;
                }
            }
            var tasks = new[] { ProjectSummaryTask }.Concat(Tasks).Select(task => new XElement(ns + "Task",
                new XElement(ns + "UID", task.UID), new XElement(ns + "ID", task.ID), new XElement(ns + "Name", task.Name),
                new XElement(ns + "Summary", task.Summary ? 1 : 0), new XElement(ns + "Critical", task.Critical ? 1 : 0),
                Enumerable.Range(1, 20).Where(i => task.GetField("Text" + i) != null).Select(i => new XElement(ns + ("Text" + i), task.GetField("Text" + i))),
                Enumerable.Range(1, 20).Where(i => task.flags[i]).Select(i => new XElement(ns + ("Flag" + i), 1))));
            new XDocument(new XElement(ns + "Project", new XElement(ns + "Name", ProjectSummaryTask.Name), new XElement(ns + "Tasks", tasks))).Save(file);
            if ((FormatID as string) != "MSProject.XML")
            {
                this.Name = System.IO.Path.GetFileName(file);
                Path = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(file));
            }
        }
    }

    public class Projects : IEnumerable<Project>
    {
        private readonly List<Project> projects = new List<Project>();
        public int Count => projects.Count;
        public Project this[int index] => projects[index - 1];

        internal Project Add(Project project)
        {
            projects.Add(project);
            project.Index = projects.Count;
            return project;
        }

        public IEnumerator<Project> GetEnumerator() => projects.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Task
    {
        public int UID { get; internal set; }
        public int ID { get; internal set; }
        public string Name { get; set; }
        public bool Summary { get; internal set; }
        public bool Critical { get; internal set; }
        internal readonly bool[] flags = new bool[21];
        internal readonly Dictionary<string, string> texts = new Dictionary<string, string>();
        /// <summary>Cell colours by field name ("Name", "Text9"), as BGR numbers.</summary>
        public Dictionary<string, long> CellColors { get; } = new Dictionary<string, long>();

        public void SetField(PjField FieldID, string Value)
        {
            texts[Application.FieldName(FieldID)] = Value;
        }

        /// <summary>The value shown in a field's column: text, "Yes"/"No" for a flag, or null.</summary>
        public string GetField(string field)
        {
            // Project's Task.GetField takes a PjField rather than a column name such as "Text3".
            // It gives an empty string for a text field that was never set, where this one gives
            // null.
            if (field == "Name")
                return Name;
            if (field.StartsWith("Flag"))
                return flags[int.Parse(field.Substring(4))] ? "Yes" : "No";
            return texts.TryGetValue(field, out string value) ? value : null;
        }

        public bool Flag1 { get => flags[1]; set => flags[1] = value; }
        public bool Flag2 { get => flags[2]; set => flags[2] = value; }
        public bool Flag3 { get => flags[3]; set => flags[3] = value; }
        public bool Flag4 { get => flags[4]; set => flags[4] = value; }
        public bool Flag5 { get => flags[5]; set => flags[5] = value; }
        public bool Flag6 { get => flags[6]; set => flags[6] = value; }
        public bool Flag7 { get => flags[7]; set => flags[7] = value; }
        public bool Flag8 { get => flags[8]; set => flags[8] = value; }
        public bool Flag9 { get => flags[9]; set => flags[9] = value; }
        public bool Flag10 { get => flags[10]; set => flags[10] = value; }
        public bool Flag11 { get => flags[11]; set => flags[11] = value; }
        public bool Flag12 { get => flags[12]; set => flags[12] = value; }
        public bool Flag13 { get => flags[13]; set => flags[13] = value; }
        public bool Flag14 { get => flags[14]; set => flags[14] = value; }
        public bool Flag15 { get => flags[15]; set => flags[15] = value; }
        public bool Flag16 { get => flags[16]; set => flags[16] = value; }
        public bool Flag17 { get => flags[17]; set => flags[17] = value; }
        public bool Flag18 { get => flags[18]; set => flags[18] = value; }
        public bool Flag19 { get => flags[19]; set => flags[19] = value; }
        public bool Flag20 { get => flags[20]; set => flags[20] = value; }
    }

    /// <summary>The project's tasks by ID (from 1); the project summary task is not among them.</summary>
    public class Tasks : IEnumerable<Task>
    {
        private readonly List<Task> tasks = new List<Task>();
        public int Count => tasks.Count;
        public Task this[int id] => tasks.First(task => task.ID == id);

        internal void Add(Task task)
        {
            tasks.Add(task);
        }

        public IEnumerator<Task> GetEnumerator() => tasks.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
