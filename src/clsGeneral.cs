/*
 * Stateless helpers for title-casing text, comparing values as strings and producing new GUID
 * text.
 */
using System;

namespace eCommLib
{
    public static class clsGeneral
    {
        public static string TitleCaseString(string s)
        {
            if (s == null) return s;

            // Splitting on single spaces keeps empty entries, so runs of spaces survive the join:
            // "hELLO  wORLD" gives "Hello  World". Tabs are not separators.
            string[] words = s.Split(' ');
            for (int i = 0; i < words.Length; i++)
            {
                if (words[i].Length == 0) continue;

                char firstChar = Char.ToUpper(words[i][0]);
                string rest = "";
                if (words[i].Length > 1)
                {
                    rest = words[i].Substring(1).ToLower();
                }
                words[i] = firstChar + rest;
            }
            return string.Join(" ", words);
        }

        public static bool EqualStrings(object obj1, object obj2, StringComparison comparisonType)
        {
            // Two nulls compare equal, one null never does, and 5 equals "5" because each side is
            // compared by its ToString().
            return string.Equals(obj1 != null ? obj1.ToString() : null, obj2 != null ? obj2.ToString() : null, comparisonType);
        }

        public static string GetNewGUIDString()
        {
           return System.Guid.NewGuid().ToString();
        }
    }
}
