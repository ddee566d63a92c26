/*
 * Supplies date format choices for the current culture. Each choice pairs a display string with a
 * print string and is stored under an integer key. The static constructor builds one Formats table
 * from the name of CultureInfo.CurrentCulture at first use, and that table is kept for the life of
 * the process. Key 0 is the "none" entry and keys 1 to 3 depend on the culture. Callers read
 * either string by key, list all display strings, or test a string against the none entry with
 * IsNone.
 */
using System.Collections.Generic;
using System.Globalization;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class DateFormatClass
    {
        /// <summary>
        /// Key of the "no format" entry; Formats reads it while being built, after the static
        /// constructor has assigned it.
        /// </summary>
        private static readonly int _noneIndex;
        private static Formats _dateFormatStringLists;

        public static string GetDateFormatPrintString(int key)
        {
            // Throws KeyNotFoundException for any key other than 0 to 3; key 0 returns an empty
            // string here.
            return _dateFormatStringLists.FormatDict[key].PrintStringFormat;
        }

        public static string GetDateFormatDisplayString(int key)
        {
            // Same lookup as the print getter; for key 0 this returns "--/--/--".
            return _dateFormatStringLists.FormatDict[key].DispStringFormat;
        }

        public static List<string> GetDateFormatList()
        {
            List<string> ret = new List<string>();

            foreach (KeyValuePair<int, Formats.FormatsString> i in _dateFormatStringLists.FormatDict)
            {
                ret.Add(i.Value.DispStringFormat);
            }

            return ret;
        }

        public static bool IsNone(string str)
        {
            // Either string of the none entry matches, so IsNone("--/--/--") and IsNone("") are
            // both true, while IsNone(null) is false.
            if (str == _dateFormatStringLists.FormatDict[_noneIndex].DispStringFormat || str == _dateFormatStringLists.FormatDict[_noneIndex].PrintStringFormat)
            {
                return true;
            }

            return false;
        }

        static DateFormatClass()
        {
            _noneIndex = 0;
            // TextInfo.CultureName gives a full name such as "ja-JP"; any name not listed in the
            // Formats switch gets the default list.
            _dateFormatStringLists = new Formats(CultureInfo.CurrentCulture.TextInfo.CultureName);
        }

        public class Formats
        {
            Dictionary<int, FormatsString> _formatDict;

            public Dictionary<int, FormatsString> FormatDict
            {
                get { return _formatDict; }
                set { _formatDict = value; }
            }

            public Formats(string lang)
            {
                FormatDict =  new Dictionary<int, FormatsString>();
                // Key 0 is added before the switch, so it exists whatever lang is; its empty print
                // string marks the none choice.
                FormatDict[DateFormatClass._noneIndex] = new FormatsString("--/--/--", "");

                // Matching is exact and case-sensitive, so "en-GB" or "ja" falls to default and
                // gets the month-first list.
                switch (lang)
                {
                    // The same key means different patterns per culture: key 1 is yy/mm/dd here
                    // but dd/mm/yy for de-DE, so a stored key keeps its meaning only under the
                    // same culture.
                    case ("ja-JP"):
                        // yy/mm/dd
                        FormatDict[1] = new FormatsString("yy/mm/dd", "yy/mm/dd");
                        // mm/dd/yy
                        FormatDict[2] = new FormatsString("mm/dd/yy", "mm/dd/yy");
                        // mm/dd/yyyy
                        FormatDict[3] = new FormatsString("mm/dd/yyyy", "mm/dd/yyyy");
                        break;

                    case ("ko-KR"):
                        // yy/mm/dd
                        FormatDict[1] = new FormatsString("yy/mm/dd", "yy/mm/dd");
                        // mm/dd/yy
                        FormatDict[2] = new FormatsString("mm/dd/yy", "mm/dd/yy");
                        // mm/dd/yyyy
                        FormatDict[3] = new FormatsString("mm/dd/yyyy", "mm/dd/yyyy");
                        break;

                    case ("de-DE"):
                        // dd/mm/yy
                        FormatDict[1] = new FormatsString("dd/mm/yy", "dd/mm/yy");
                        // dd/mm/yyyy
                        FormatDict[2] = new FormatsString("dd/mm/yyyy", "dd/mm/yyyy");
                        // yyyy/mm/dd
                        FormatDict[3] = new FormatsString("yyyy/mm/dd", "yyyy/mm/dd");
                        break;

                    case ("fr-FR"):
                    case ("it-IT"):
                    case ("es-ES"):
                        // dd/mm/yy
                        FormatDict[1] = new FormatsString("dd/mm/yy", "dd/mm/yy");
                        // dd/mm/yyyy
                        FormatDict[2] = new FormatsString("dd/mm/yyyy", "dd/mm/yyyy");
                        // yyyy/mm/dd
                        FormatDict[3] = new FormatsString("yyyy/mm/dd", "yyyy/mm/dd");
                        break;

                    case ("en-US"):
                    case ("pt-BR"):
                    // en-US and pt-BR share this branch with every unlisted culture name.
                    default:
                        // mm/dd/yy
                        FormatDict[1] = new FormatsString("mm/dd/yy", "mm/dd/yy");
                        // mm/dd/yyyy
                        FormatDict[2] = new FormatsString("mm/dd/yyyy", "mm/dd/yyyy");
                        // yyyy/mm/dd
                        FormatDict[3] = new FormatsString("yyyy/mm/dd", "yyyy/mm/dd");
                        break;

                }
            }

            /// <summary>
            /// Holds one choice as two strings, one for the UI list and one for printing; they
            /// differ only in the none entry.
            /// </summary>
            public class FormatsString
            {
                string _dispStringFormat;
                string _printStringFormat;

                public FormatsString(string disp, string print)
                {
                    DispStringFormat = disp;
                    PrintStringFormat = print;
                }

                public string DispStringFormat
                {
                    get { return _dispStringFormat; }
                    set { _dispStringFormat = value; }
                }

                public string PrintStringFormat
                {
                    get { return _printStringFormat; }
                    set { _printStringFormat = value; }
                }
            }
        }
    }
}
