// Stand-in for cs_net_lib, the maker's library that cannot be had here: the licence check, which
// always refuses, the resolver of the code's hidden strings, which decodes nothing, and the
// localization, which knows the English text of the keys the program uses.
using System.Collections.Generic;

namespace cs_net_lib
{
    public class Security
    {
        static Security instance;

        public string SecretProgramNameString;
        public string SecretVersionNumberString;

        public static Security GetInstance()
        {
            if (instance == null)
            {
                instance = new Security();
            }
            return instance;
        }

        /// <summary>
        /// No licence server can be reached here, so permission is never given.
        /// </summary>
        public bool ObtainPermission(bool interactive)
        {
            return false;
        }
    }

    public static class StringResolver
    {
        /// <summary>
        /// The hidden strings are not decoded: the number itself is returned as text.
        /// </summary>
        public static string GetString(int id)
        {
            return id.ToString();
        }
    }

    public class CSLocalization
    {
        static readonly Dictionary<string, string> texts = new Dictionary<string, string>
        {
            { "EXCELNOTFOUND", "Excel was not found." },
            { "NOSHEETSLOADED", "No sheets were loaded." },
            { "COULDNOTREADSHEETNAMES", "Could not read the sheet names of " },
            { "WARNING", "Warning" },
            { "SHEET NOT FOUND", "Sheet not found:" },
            { "WRONGFORMAT", "Wrong format (" },
            { "WORKBOOK", "Workbook:" },
            { "BROWSE", "Browse..." },
            { "NODES", "Nodes:" },
            { "LINES", "Lines:" },
            { "MATERIALS", "Materials:" },
            { "MEMBERS", "Members:" },
            { "SETSOFMEMBERS", "Sets of members:" },
            { "LONGITUDINAL", "Longitudinal rebar:" },
            { "SHEAR", "Shear rebar:" },
            { "IMPORT", "Import" },
            { "READRESULT", "Read {0} nodes, {1} lines, {2} materials, {3} members, {4} sets of members, {5} longitudinal and {6} shear rebar rows, {7} set profiles." },
            { "NOTHINGREAD", "Nothing was read." },
        };

        public string GetText(string key)
        {
            string text;
            return texts.TryGetValue(key, out text) ? text : key;
        }
    }
}
