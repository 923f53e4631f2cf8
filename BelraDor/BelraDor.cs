using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.MSProject;
using Forms = System.Windows.Forms;

namespace BelraDor
{
    class BelraDor
    {
        /// <summary>
        /// Imports an ZENTANIX file into the active project, or into Projects[projectIndex]. Line 1 is
        /// the project name. Line 2 is "numTasks,lastTextField,lastFlagField". Each following line
        /// is "taskId,text,flag", for example "12,ZENTANIX-A,1".
        /// </summary>
        public static void LoadZENTANIXFile(string zentanixFilePath, int? projectIndex = null)
        {
            Microsoft.Office.Interop.MSProject.Application thisApplication = Globals.ThisAddIn.Application;
            // Select project to import ZENTANIX file to
            Microsoft.Office.Interop.MSProject.Project actProject;
            if (projectIndex == null)
                actProject = thisApplication.ActiveProject;
            else
                actProject = thisApplication.Projects[projectIndex.Value];

            // Read ZENTANIX file
            StreamReader zentanix_r = null;
            try
            {
                // The file is decoded with Windows code page 1255, so its text values must use
                // that encoding.
                zentanix_r = new StreamReader(zentanixFilePath, Encoding.GetEncoding(1255));
                string projName = zentanix_r.ReadLine();
                string[] numTasksSelectedFields = zentanix_r.ReadLine().Split(',');
                int numTasks = int.Parse(numTasksSelectedFields[0]);
                int lastSelectedTextField = int.Parse(numTasksSelectedFields[1]);
                int lastSelectedFlagField = int.Parse(numTasksSelectedFields[2]);

                // Check that the ZENTANIX file (name) and MSP match
                Microsoft.Office.Interop.MSProject.Task projTask = actProject.ProjectSummaryTask;
                // A name mismatch only warns, because the user may still import. A task count
                // mismatch below always aborts.
                if (projTask.Name.Trim() != projName.Trim())
                {
                    DialogResult dr =
                        Forms.MessageBox.Show("ZENTANIX data file does not match the project.\n" +
                        "Are you sure you want to import?\n\n" +
                        "Name of project in ZENTANIX data file: " + projName + "\n" +
                        "Name of current project         : " + projTask.Name + "\n\n" +
                        "If the project was modified, run ZENTANIX Analysis again\n\n" +
                        "ZENTANIX data file : " + zentanixFilePath + "\n",
                        "File / Project incompatibility",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (dr != DialogResult.Yes)
                        return;
                }
                // If the number of tasks aren't the same, stop the import
                if (actProject.Tasks.Count != numTasks)
                {
                    Forms.MessageBox.Show("ZENTANIX data file does not match the project.\n" +
                        "The data file will not be imported!\n\n" +
                        "Number of tasks in ZENTANIX data file: " + numTasks + "\n" +
                        "Number of tasks in project      : " + actProject.Tasks.Count + "\n\n" +
                        "If the project was modified, run ZENTANIX Analysis again\n\n" +
                        "ZENTANIX data file : " + zentanixFilePath + "\n" +
                        "Current project: " + projTask.Name,
                        "File / Project incompatibility",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                
                using CustomFieldsSelectionForm selectionForm = new CustomFieldsSelectionForm();
                // Select range for fields: 1-20
                for (int i = 1; i <= 20; i++)
                {
                    selectionForm.FlagFieldSelection_comboBox.Items.Add(new MSPCustomField(thisApplication, "Flag", i));
                    selectionForm.TextFieldSelection_comboBox.Items.Add(new MSPCustomField(thisApplication, "Text", i));
                }

                selectionForm.FlagFieldSelection_comboBox.SelectedIndex = lastSelectedFlagField - 1;
                selectionForm.TextFieldSelection_comboBox.SelectedIndex = lastSelectedTextField - 1;

                if (selectionForm.ShowDialog() == DialogResult.OK)
                {
                    MSPCustomField flagField = (MSPCustomField)selectionForm.FlagFieldSelection_comboBox.SelectedItem;
                    MSPCustomField textField = (MSPCustomField)selectionForm.TextFieldSelection_comboBox.SelectedItem;

                    // Clear out existing entries
                    foreach (Microsoft.Office.Interop.MSProject.Task t in actProject.Tasks)
                    {
                        // The Tasks collection can hold null entries for blank rows, which are
                        // skipped.
                        if (t != null)
                        {
                            // Every task is cleared first, so tasks absent from the file keep no
                            // values from an earlier import.
                            t.SetField(textField.PjField, null);
                            setFlagFldValue(t, flagField.PjCustomField, false);
                        }
                    }
                    string lineStr;
                    while ((lineStr = zentanix_r.ReadLine()) != null)
                    {
                        string[] fields = lineStr.Split(',');
                        // Modify Master MSP file accordingly
                        int taskId = int.Parse(fields[0]);
                        string textVal = fields[1];
                        int flagVal = int.Parse(fields[2]);
                        Microsoft.Office.Interop.MSProject.Task task = actProject.Tasks[taskId];
                        task.SetField(textField.PjField, textVal);
                        // Only the value 1 sets the flag; any other number clears it.
                        setFlagFldValue(task, flagField.PjCustomField, flagVal == 1);
                    }
                    // Rename the new columns 
                    try
                    {
                        // Rename failures are ignored so the imported values are kept even if the
                        // names clash.
                        thisApplication.CustomFieldRename(flagField.PjCustomField, selectionForm.SelectedFlagFieldNewName.Text);
                        thisApplication.CustomFieldRename(textField.PjCustomField, selectionForm.SelectedTextFieldNewName.Text);
                    }
                    catch (COMException)
                    {
                        //Assume rename error is because of an existing field with this name.
                    }
                    try
                    {
                        // Modify Gantt Chart display for the Text Field
                        thisApplication.GanttBarStyleEdit("ZENTANIX", Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                               Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                               Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                               Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                    }
                    catch (COMException)
                    {
                        //Assume edit error is because of a display format error
                        string pjFlagField = thisApplication.FieldConstantToFieldName(flagField.PjField);
                        // The fallback restyles the "ZENTANIX" bar using the chosen flag field as its
                        // show condition.
                        thisApplication.GanttBarStyleEdit("-1", true, "ZENTANIX", 20, 0, 12, 0, 0, 0, 20, 0, 12, pjFlagField, Type.Missing, Type.Missing,
                                               Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                    }
                }
            }
            finally
            {
                if (zentanix_r != null)
                    zentanix_r.Close();
            }

        }

        public static void BackToMSP()
        {
            // Get user selections
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "ZENTANIX Files (*.zentanix)|*.zentanix";
            openFileDialog.DefaultExt = "*.zentanix";
            openFileDialog.Title = "Select ZENTANIX file for this project";
            openFileDialog.CheckFileExists = true;

            if (Forms.DialogResult.OK == openFileDialog.ShowDialog())
            {
                string zentanixFilePath = openFileDialog.FileName;
                LoadZENTANIXFile(zentanixFilePath);

            }
        }

        /// <summary>
        /// Sets the value of a task flag (by name)
        /// The getting/setting of Task flags is covered by CustomFields
        /// Setting the value for a specific task does not work by setting a value to PJ.field.
        /// </summary>
        /// <param name="task">The task</param>
        /// <param name="customFlagField">Task Flag field</param>
        /// <param name="val"></param>
        private static void setFlagFldValue(Microsoft.Office.Interop.MSProject.Task task, PjCustomField customFlagField, bool val)
        {
            switch (customFlagField)
            {
                case PjCustomField.pjCustomTaskFlag1:
                    task.Flag1 = val;
                    break;
                case PjCustomField.pjCustomTaskFlag2:
                    task.Flag2 = val;
                    break;
                case PjCustomField.pjCustomTaskFlag3:
                    task.Flag3 = val;
                    break;
                case PjCustomField.pjCustomTaskFlag4:
                    task.Flag4 = val;
                    break;
                case PjCustomField.pjCustomTaskFlag5:
                    task.Flag5 = val;
                    break;
                case PjCustomField.pjCustomTaskFlag6:
                    task.Flag6 = val;
                    break;
                case PjCustomField.pjCustomTaskFlag7:
                    task.Flag7 = val;
                    break;
                case PjCustomField.pjCustomTaskFlag8:
                    task.Flag8 = val;
                    break;
                case PjCustomField.pjCustomTaskFlag9:
                    task.Flag9 = val;
                    break;
                case PjCustomField.pjCustomTaskFlag10:
                    task.Flag10 = val;
                    break;
                case PjCustomField.pjCustomTaskFlag11:
                    task.Flag11 = val;
                    break;
                case PjCustomField.pjCustomTaskFlag12:
                    task.Flag12 = val;
                    break;
                case PjCustomField.pjCustomTaskFlag13:
                    task.Flag13 = val;
                    break;
                case PjCustomField.pjCustomTaskFlag14:
                    task.Flag14 = val;
                    break;
                case PjCustomField.pjCustomTaskFlag15:
                    task.Flag15 = val;
                    break;
                case PjCustomField.pjCustomTaskFlag16:
                    task.Flag16 = val;
                    break;
                case PjCustomField.pjCustomTaskFlag17:
                    task.Flag17 = val;
                    break;
                case PjCustomField.pjCustomTaskFlag18:
                    task.Flag18 = val;
                    break;
                case PjCustomField.pjCustomTaskFlag19:
                    task.Flag19 = val;
                    break;
                case PjCustomField.pjCustomTaskFlag20:
                    task.Flag20 = val;
                    break;
            }
        }

        /// <summary>
        /// Returns false when the column is not in the current view. Callers must skip
        /// auto-filtering in that case, because filtering fails without a valid selection.
        /// </summary>
        private static bool CheckColumnDisplayed(Microsoft.Office.Interop.MSProject.Application app, string columnName)
        {
            //MSP uses exception to report that a column selection is invalid.
            //Without selection, auto filter fails.
            //Need to identify this case, and avoid the auto filter
            try
            {
                app.SelectTaskColumn (columnName);
                return true;
            }
            catch (COMException)
            {
                //Invalid selection causes COM exception. Column not displayed.
                return false;
            }
        }
        /// <summary>
        /// The following methods make heavy use of TEXT!
        /// They detect the language of MSProject, and apply the localized text accordingly.
        /// 2 features need to be localized, when MSProj language is not English:
        /// 1. Auto-Filter - to determine which tasks will be colored.
        /// 2. The auto-Filter method (FilterApply) needs the name of the Summary Task - hardcoded per locale
        /// Get the text for Filter Name and the Summary Task
        /// </summary>
        private static string[] GetFilters(Int64 locale_id)
        {
            // Returns { auto-filter comparison text, summary-task filter name }. An unknown locale
            // returns an empty array, which callers reject by its length.
            switch (locale_id)
            {
                case 9:     // English
                case 1033:  // English US
                case 2057:  // English UK
                case 4096:
                    return new string[] { "is greater than or equal to", "&Summary Tasks" };
                case 13:    // Hebrew
                case 1037:  // Hebrew
                    return new string[] { "גדול או שווה ל-", "&פעילויות ערסל" };
                default:
                    return new string[0];
            }
        }

        /// <summary>
        /// Get the color (in long format) used for the respectively numbered text field.
        /// </summary>
        private static long TextFieldNumToColorNumber(int textFieldNum)
        {
            // Each of Text9–Text20 has its own color; any other number falls back to white.
            switch (textFieldNum)
            {
                case 9:
                    return 14211288;
                case 10:
                    return 12566463;
                case 11:
                    return 13395456;
                case 12:
                    return 16763955;
                case 13:
                    return 16750899;
                case 14:
                    return 16737894;
                case 15:
                    return 16737996;
                case 16:
                    return 13382655;
                case 17:
                    return 6684927;
                case 18:
                    return 26367;
                case 19:
                    return 52479;
                case 20:
                    return 65535;
                default:
                    return 16777215;  //white
            }
        }

        /// <summary>
        /// Colors one ZENTANIX text column. Only fields whose custom name starts with "ZENTANIX" and that are
        /// shown in the view are touched.
        /// </summary>
        private static void ColorTextField(Microsoft.Office.Interop.MSProject.Application thisApplication,
            int fieldNum, string[] filters)
        {
            MSPCustomField textField = new MSPCustomField(thisApplication, "Text", fieldNum);
            string customName = textField.CustomName;

            if (customName == null || !customName.StartsWith("ZENTANIX"))
            {
                // Text field was not selected by the ZENTANIX tool.
                return;
            }
            if (false == CheckColumnDisplayed(thisApplication, customName))
            {
                return;
            }

            // Clear formats left from a previous selection.
            thisApplication.SelectTaskColumn(customName);
            // Formats are cleared before coloring, so colors from a field chosen earlier do not
            // linger.
            thisApplication.EditClearFormats();  
            // Apply auto-filter
            thisApplication.SetAutoFilter(customName, PjAutoFilterType.pjAutoFilterCustom, filters[0], 0);
            // Apply Color format
            thisApplication.Font32Ex(Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                     Type.Missing, Type.Missing, TextFieldNumToColorNumber(fieldNum), Type.Missing, Type.Missing);

            // Switching to the summary-task filter and clearing formats removes the color from
            // summary rows, so only non-summary rows keep it.
            thisApplication.FilterClear();
            thisApplication.FilterApply(filters[1]);

            thisApplication.SelectTaskColumn(customName);
            thisApplication.EditClearFormats();
            thisApplication.FilterClear();
            return;
        }

        /// <summary>
        /// Apply generic settings to default ZENTANIX text fields.
        /// </summary>
        /// <param name="projectIndex"></param>
        public static void ColorZENTANIXFields(int? projectIndex = null)
        {
            Microsoft.Office.Interop.MSProject.Application thisApplication = Globals.ThisAddIn.Application;
            // Select project to color ZENTANIX fields
            Microsoft.Office.Interop.MSProject.Project actProject;
            if (projectIndex == null)
                actProject = thisApplication.ActiveProject;
            else
                actProject = thisApplication.Projects[projectIndex.Value];

           // Both filter strings depend on the application language; without exactly two strings
           // the coloring cannot run.
           string[] filters = GetFilters(thisApplication.LocaleID());
            if (filters.Length != 2)
            {
                Forms.MessageBox.Show(string.Format(
                        "MSProject language not supported.\n" +
                        "Consider contacting the ZENTANIX team to add support for your laguage.\n" +
                        "Locale Id: {0}", thisApplication.LocaleID()),
                        "Operation Failed", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                      
                return;
            }

            // Save the filter to restore it on exit.
            string currentFilter = actProject.CurrentFilter;
            // Text9–Text20 are the only fields with colors assigned. The loop stops at the first
            // failure instead of reporting each remaining field.
            for (int i = 9; i <= 20; i++)
            {
                try
                {
                    ColorTextField(thisApplication, i, filters);
                }
                catch (Exception ex1)
                {

                    Forms.MessageBox.Show(string.Format(
                        "Failed coloring field 'text{0}'.\n" +
                        "Error: {1}", i, ex1.Message), "Operation Failed", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                      
                    break;
                }
            }

             
            // Restore the original fitler used oin the project.
            thisApplication.FilterApply(currentFilter);
        }
    }


    /// <summary>
    /// Pairs a generic field such as "Text5" with its enum values and its user-given name.
    /// </summary>
    class MSPCustomField
    {
        public string GenericName;
        public int GenericNumber;
        public string CustomName;
        public PjField PjField;
        public PjCustomField PjCustomField;

        public MSPCustomField(Microsoft.Office.Interop.MSProject.Application thisApplication, string genericPrefix, int genericFieldNum)
        {
            GenericName = genericPrefix + genericFieldNum.ToString();
            GenericNumber = genericFieldNum;
            string pjCustomField = "pjCustomTask" + genericPrefix + genericFieldNum.ToString();
            // Enum.Parse throws ArgumentException if the prefix and number do not form an existing
            // member, such as "Text21".
            this.PjCustomField = (PjCustomField)System.Enum.Parse(typeof(PjCustomField), pjCustomField);
            string pjField = "pjTask" + genericPrefix + genericFieldNum.ToString();
            this.PjField = (PjField)System.Enum.Parse(typeof(PjField), pjField);
            this.CustomName = thisApplication.CustomFieldGetName(PjCustomField);
        }

        public override string ToString()
        {
            // Without a custom name only the generic name is shown, for example "Flag3" rather
            // than "Flag3 (ZENTANIX)".
            return GenericName + ((this.CustomName != null) ? " (" + this.CustomName + ")" : "");
        }
    }
}
