/*
 * Gives static access to the add-in instance, the tools factory and the ribbon collection. The
 * add-in and the factory can each be set only once, and a second assignment throws
 * NotSupportedException. The ribbon collection is built on first read from the factory's ribbon
 * factory, so Factory must be set before Ribbons is read.
 */
using System;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Tools;

namespace BelraDor
{
    /// <summary>
    /// DO NOT USE: This class provides global access to your ThisAddIn and ThisWorkbook objects.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "16.0.0.0")]
    internal sealed partial class Globals
    {
        private static Microsoft.Office.Tools.Factory _factory;

        /// <summary>
        /// The private constructor means the class is used only through its static members.
        /// </summary>
        private Globals()
        {
        }

        internal static ThisAddIn ThisAddIn
        {
            get { return _ThisAddIn; }
            set
            {
                if (_ThisAddIn == null)
                    _ThisAddIn = value;
                else
                    throw new System.NotSupportedException();
            }
        }
        internal static Microsoft.Office.Tools.Factory Factory
        {
            get { return _factory; }
            set
            {
                if (_factory == null)
                    _factory = value;
                else
                    throw new System.NotSupportedException();
            }
        }
        internal static ThisRibbonCollection Ribbons
        {
            get
            {
                // The collection is created on the first read and reused on later reads.
                if (_ThisRibbonCollection == null)
                    _ThisRibbonCollection = new ThisRibbonCollection(_factory.GetRibbonFactory());
                return _ThisRibbonCollection;
            }
        }
    }
}
