// Stand-in for Microsoft Project's interop assembly (Microsoft.Office.Interop.MSProject), which can't be
// had here: the enums whose members BelraDor builds by name and parses.
namespace Microsoft.Office.Interop.MSProject
{
    /// <summary>
    /// Members here take C#'s default values 0, 1, 2 and so on, and only the task Text1–20 and
    /// Flag1–20 fields exist, whereas Project's own enums give each member a fixed large value and
    /// hold many more fields.
    /// </summary>
    public enum PjField
    {
        pjTaskText1,
        pjTaskText2,
        pjTaskText3,
        pjTaskText4,
        pjTaskText5,
        pjTaskText6,
        pjTaskText7,
        pjTaskText8,
        pjTaskText9,
        pjTaskText10,
        pjTaskText11,
        pjTaskText12,
        pjTaskText13,
        pjTaskText14,
        pjTaskText15,
        pjTaskText16,
        pjTaskText17,
        pjTaskText18,
        pjTaskText19,
        pjTaskText20,
        pjTaskFlag1,
        pjTaskFlag2,
        pjTaskFlag3,
        pjTaskFlag4,
        pjTaskFlag5,
        pjTaskFlag6,
        pjTaskFlag7,
        pjTaskFlag8,
        pjTaskFlag9,
        pjTaskFlag10,
        pjTaskFlag11,
        pjTaskFlag12,
        pjTaskFlag13,
        pjTaskFlag14,
        pjTaskFlag15,
        pjTaskFlag16,
        pjTaskFlag17,
        pjTaskFlag18,
        pjTaskFlag19,
        pjTaskFlag20,
    }

    public enum PjCustomField
    {
        pjCustomTaskText1,
        pjCustomTaskText2,
        pjCustomTaskText3,
        pjCustomTaskText4,
        pjCustomTaskText5,
        pjCustomTaskText6,
        pjCustomTaskText7,
        pjCustomTaskText8,
        pjCustomTaskText9,
        pjCustomTaskText10,
        pjCustomTaskText11,
        pjCustomTaskText12,
        pjCustomTaskText13,
        pjCustomTaskText14,
        pjCustomTaskText15,
        pjCustomTaskText16,
        pjCustomTaskText17,
        pjCustomTaskText18,
        pjCustomTaskText19,
        pjCustomTaskText20,
        pjCustomTaskFlag1,
        pjCustomTaskFlag2,
        pjCustomTaskFlag3,
        pjCustomTaskFlag4,
        pjCustomTaskFlag5,
        pjCustomTaskFlag6,
        pjCustomTaskFlag7,
        pjCustomTaskFlag8,
        pjCustomTaskFlag9,
        pjCustomTaskFlag10,
        pjCustomTaskFlag11,
        pjCustomTaskFlag12,
        pjCustomTaskFlag13,
        pjCustomTaskFlag14,
        pjCustomTaskFlag15,
        pjCustomTaskFlag16,
        pjCustomTaskFlag17,
        pjCustomTaskFlag18,
        pjCustomTaskFlag19,
        pjCustomTaskFlag20,
    }

    public enum PjAutoFilterType
    {
        pjAutoFilterCustom,
    }

    public enum PjFileFormat
    {
        pjMPP,
    }
}
