/*
 * Helpers for building small JSON fragments and cleaning text. GetPropertyUpdate wraps one
 * property in a list, and GetJsonString writes that list as a JSON object, quoting values through
 * JsonConvert.ToString unless the type is "int". The other methods are independent text helpers
 * for percent-encoding a few characters, changing case, decoding HTML and shortening descriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace eCommLib
{
    public static class clsStringProcessing
    {
        public class PropertyItem
        {
            public string Property { get; set; }
            public string PropertyValue { get; set; }
            public string PropertyType { get; set; }
        }

        /// <summary>
        /// Each pair is written as name, colon, value and newline, with a comma after every pair
        /// but the last. For example, the single item price/12/int gives "{\n  \"price\":12\n}". An
        /// empty list returns an empty string rather than "{}". Int values are copied verbatim. A
        /// null value with any other type throws on ToString.
        /// </summary>
        public static string GetJsonString(List<PropertyItem>propertyItems ) 
        {
            string Result = string.Empty;
            
            string JsonDelimiter = ",";
            string JsonStart = "{" + "\n  ";
            string JsonEnd = "}";
            int Count = 0;

            foreach (PropertyItem properyItem in propertyItems)
            {
                if (Count == 0)
                {
                    Result = JsonStart;
                }

                string JsonProperty = "\"" + properyItem.Property + "\"" + ":";
                string PropertyValue = properyItem.PropertyType == "int"
                                        ? properyItem.PropertyValue + "\n"
                                        : Newtonsoft.Json.JsonConvert.ToString(properyItem.PropertyValue.ToString()) + "\n";
                
                Result += JsonProperty + PropertyValue;

                if (propertyItems.Count > 1)
                {
                    if (Count < propertyItems.Count - 1)
                    {
                        Result += JsonDelimiter;
                    }
                }

                if (Count == propertyItems.Count - 1) //its the last one
                {
                    Result += JsonEnd;
                }
                Count++;
            }
            

            return Result;
        }

        /// <summary>
        /// Convenience wrapper for the common case of a single property.
        /// </summary>
        public static string GetPropertyUpdate(string property, 
                                               string propertyValue, 
                                               string PropertyType)
        {
            // Create a list to hold multiple property items
            List<PropertyItem> propertyItems = new List<PropertyItem>();


            // Create a new property item
            PropertyItem propertyItem = new PropertyItem();

            propertyItem.Property = property;
            propertyItem.PropertyValue = propertyValue;
            propertyItem.PropertyType = PropertyType;


            // Add it to the list
            propertyItems.Add(propertyItem);
            

            return GetJsonString(propertyItems);
        }

        /// <summary>
        /// The order of steps matters. Removing "amp;" first turns "&amp;amp;" into "&amp;", which
        /// then becomes %26. Double quotes are first swapped for ″, and every ″ then becomes the
        /// percent sequence. For example, 5" &amp; 6# gives 5%E2%80%B3 %26 6%23. A null input
        /// throws.
        /// </summary>
        public static string ReplaceSpecialChars(string toCleanUp)
        {
            toCleanUp = toCleanUp.Replace("amp;", "");
            toCleanUp = toCleanUp.Replace("\"", "″");
            if (toCleanUp.Contains("&"))
            {
                toCleanUp = toCleanUp.Replace("&", "%26");
            }
            if (toCleanUp.Contains("#"))
            {
                toCleanUp = toCleanUp.Replace("#", "%23");
            }
            if (toCleanUp.Contains("″"))
            {
                toCleanUp = toCleanUp.Replace("″", "%E2%80%B3");
            }
            if (toCleanUp.Contains("+"))
            {
                toCleanUp = toCleanUp.Replace("+", "%2B");
            }


            

            return toCleanUp;

        }

        /// <summary>
        /// Splits on single spaces, so runs of spaces survive as empty words and come back
        /// unchanged. For example, "hELLO  wORLD" gives "Hello  World". Casing follows the current
        /// culture.
        /// </summary>
        public static string TitleCaseString(string s)
        {
            if (s == null) return s;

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


        /// <summary>
        /// Uses the invariant culture, unlike TitleCaseString; null or empty input is returned as
        /// is.
        /// </summary>
        public static string UpperCaseString(string s)
        {
            if (string.IsNullOrEmpty(s)) return s;

            return s.ToUpperInvariant();
        }

        public static string EncodeUrlSpecialCharacters(string input)
        {
            return Uri.EscapeDataString(input);
        }

        public static string DecodeHtmlEntities(string input)
        {
            return System.Web.HttpUtility.HtmlDecode(input);
        }

        /// <summary>
        /// LastIndexOf searches backward from index maxLength, so a full stop exactly at maxLength
        /// is kept and the result is maxLength+1 characters long. For example, "Ab. Cd." with
        /// maxLength 5 finds the stop at index 2 and returns "Ab.". With no stop, the result is
        /// maxLength characters plus "...". A null description throws.
        /// </summary>
        public static string TrimDescription(string description, int maxLength)
        {
            if (description.Length <= maxLength)
            {
                return description;
            }

            int lastFullStop = description.LastIndexOf('.', maxLength);
            if (lastFullStop == -1)
            {
                return description.Substring(0, maxLength) + "...";
            }

            return description.Substring(0, lastFullStop + 1);
        }

    }


}
