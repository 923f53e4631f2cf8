// Stand-in for Microsoft Project's Application object (Microsoft.Office.Interop.MSProject), which
// can't be had here. It keeps the state each call changes: custom field names, the active view's
// columns, selection, filter and cell colours, and the Gantt bar styles.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.MSProject
{
    public class Application
    {
        private static readonly string[] summaryFilters = { "&Summary Tasks", "&פעילויות ערסל" };
        private static readonly string[] greaterOrEqualTests = { "is greater than or equal to", "גדול או שווה ל-" };
        private Func<Task, bool> filter = task => true;
        private string selectedColumn;

        public Projects Projects { get; } = new Projects();
        public Project ActiveProject { get; private set; }
        public bool DisplayAlerts { get; set; } = true;
        /// <summary>Gantt bar styles by name, with the field each one shows for.</summary>
        public Dictionary<string, string> GanttBarStyles { get; } = new Dictionary<string, string> { ["Task"] = "Normal" };

        public bool FileOpen(string Name)
        {
            ActiveProject = Projects.Add(new Project(Name, XDocument.Load(Name)));
            return true;
        }

        public bool FileNew()
        {
            ActiveProject = Projects.Add(new Project("Project" + (Projects.Count + 1)));
            return true;
        }

        /// <summary>The language of the user interface: 1033, or the number PROJECT_LOCALE_ID gives.</summary>
        public int LocaleID()
        {
            return int.Parse(Environment.GetEnvironmentVariable("PROJECT_LOCALE_ID") ?? "1033");
        }

        private static string FieldName(PjCustomField field) => field.ToString().Substring("pjCustomTask".Length);

        internal static string FieldName(PjField field) => field.ToString().Substring("pjTask".Length);

        public string CustomFieldGetName(PjCustomField FieldID)
        {
            return ActiveProject.customNames.TryGetValue(FieldName(FieldID), out string name) ? name : null;
        }

        public void CustomFieldRename(PjCustomField FieldID, string NewName)
        {
            if (ActiveProject.customNames.Any(pair => pair.Value == NewName && pair.Key != FieldName(FieldID)))
                throw new COMException("The name is already used by another field.");
            ActiveProject.customNames[FieldName(FieldID)] = NewName;
        }

        public string FieldConstantToFieldName(PjField Field)
        {
            return FieldName(Field);
        }

        /// <summary>
        /// The fields the active view shows: Name, and each Text or Flag field that holds a value on a task.
        /// </summary>
        public List<string> ViewColumns()
        {
            var tasks = ActiveProject.Tasks.ToList();
            return new[] { "Name" }.Concat(new[] { "Text", "Flag" }.SelectMany(kind => Enumerable.Range(1, 20).Select(i => kind + i))
                .Where(field => tasks.Any(task => !string.IsNullOrEmpty(task.GetField(field)) && task.GetField(field) != "No"))).ToList();
        }

        /// <summary>A column's heading: the field's custom name, or its own name.</summary>
        public string ColumnTitle(string field)
        {
            return ActiveProject.customNames.TryGetValue(field, out string name) ? name : field;
        }

        private string ColumnField(object column)
        {
            string field = ViewColumns().FirstOrDefault(f => ColumnTitle(f) == (string)column || f == (string)column);
            if (field == null)
                throw new COMException("The column is not in the view: " + column);
            return field;
        }

        /// <summary>The tasks the filter shows.</summary>
        public IEnumerable<Task> VisibleTasks()
        {
            return ActiveProject.Tasks.Where(filter);
        }

        public bool SelectTaskColumn(object Column)
        {
            selectedColumn = ColumnField(Column);
            return true;
        }

        public bool EditClearFormats()
        {
            foreach (Task task in VisibleTasks())
                task.CellColors.Remove(selectedColumn);
            return true;
        }

        public bool Font32Ex(object Name = null, object Size = null, object Bold = null, object Italic = null, object Underline = null,
            object Color = null, object Reset = null, object CellColor = null, object Pattern = null, object Strikethrough = null)
        {
            if (CellColor is long color)
                foreach (Task task in VisibleTasks())
                    task.CellColors[selectedColumn] = color;
            return true;
        }

        public bool SetAutoFilter(string FieldName, PjAutoFilterType FilterType, object Test1, object Criteria1)
        {
            string field = ColumnField(FieldName);
            if (!greaterOrEqualTests.Contains(Test1 as string))
                throw new COMException("Unknown comparison: " + Test1);
            filter = task => string.CompareOrdinal(task.GetField(field) ?? "", Criteria1.ToString()) >= 0;
            return true;
        }

        public bool FilterClear()
        {
            return FilterApply("&All Tasks");
        }

        /// <summary>The summary-task filter, by its English or Hebrew name, shows summary tasks; any other shows all.</summary>
        public bool FilterApply(string Name)
        {
            filter = summaryFilters.Contains(Name) ? (Func<Task, bool>)(task => task.Summary) : task => true;
            ActiveProject.CurrentFilter = Name;
            return true;
        }

        /// <summary>
        /// Edits the bar style named Item, which must exist; with Create true, adds the style Name
        /// shown for ShowFor instead.
        /// </summary>
        public bool GanttBarStyleEdit(object Item, object Create = null, object Name = null, object StartShape = null, object StartType = null,
            object StartColor = null, object MiddleShape = null, object MiddleColor = null, object MiddlePattern = null, object EndShape = null,
            object EndType = null, object EndColor = null, object ShowFor = null, object Row = null, object From = null, object To = null,
            object BottomText = null, object TopText = null, object LeftText = null, object RightText = null, object InsideText = null)
        {
            if (Create is true)
                GanttBarStyles[(string)Name] = ShowFor as string;
            else if (!GanttBarStyles.ContainsKey((string)Item))
                throw new COMException("There is no bar style named " + Item);
            else if (ShowFor is string showFor)
                GanttBarStyles[(string)Item] = showFor;
            return true;
        }
    }
}
