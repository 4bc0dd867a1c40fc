namespace CS_TeklaStructures_RFEM_Link
{
    /// <summary>
    /// Keys and markers looked for in the cells of an exported workbook. The row readers remove all
    /// spaces from a cell first, so no marker that is matched against a cell holds a space.
    /// </summary>
    public static class constants
    {
        // Localization key of the wrong-format warning
        public const string WRONGFORMAT = "WRONGFORMAT";

        // Rebar position, e.g. "+z (bottom)" or "-z (top)"
        public const string BOTTOM = "bottom";
        public const string TOP = "top";

        // Material description, e.g. "Concrete C30/37 | DIN EN 1992-1-1": the name ends before "|"
        public const string TYPE_ROW_FIRST_MATERIAL_SPLIT = "|";
        public const string TYPE_ROW_SECOND_MATERIAL_SPLIT = " ";

        // Headline row of a rebar sheet, e.g. "Set of members No. 1 * Profile: 500*300"
        public const string REBAR_HEADLINE_IDENTIFICATOR = "SetofmembersNo.";
        public const string REBAR_PROFILE_IDENTIFICATOR = "Profile:";
        public const string MULTIPLICATE = "*";
    }
}
