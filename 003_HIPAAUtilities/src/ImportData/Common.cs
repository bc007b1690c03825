/*
 * Converts between flat XML and string dictionaries, reads dictionary values by an uppercased key,
 * and doubles apostrophes in text. ConvertDictionaryToString writes each pair as a child of a root
 * element, and ConvertElelemtToDict reads the children of any root back, so the two round-trip
 * when every key is a valid XML name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;


namespace HIPAAUtilities.ImportData
{
    public class Common
    {
        #region XmlUtils
        /// <summary>
        /// convert string to dictionary string
        /// </summary>
        public static Dictionary<string, string> ConvertElelemtToDict(string str)
        {
            var dict = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(str))
            {
                // Only direct children are read, keyed by local name. A repeated child name makes
                // Dictionary.Add throw, and a null or empty string gives an empty dictionary.
                foreach (var element in XElement.Parse(str).Elements())
                {
                    dict.Add(element.Name.LocalName, element.Value);
                }
            }
            return dict;
        }

        /// <summary>
        /// convert dictionary to string 
        /// </summary>
        public static string ConvertDictionaryToString(Dictionary<string, string> dict)
        {
            return new XElement("root", dict.Select(kv => new XElement(kv.Key, kv.Value))).ToString();
        }

        public static string GetValue(Dictionary<string, string> dict, string key)
        {
            var value = string.Empty;

            // The key is uppercased before lookup, so key "name" finds "NAME" but not "Name". A
            // missing key, a null dictionary or an empty value all give string.Empty.
            if (dict != null && dict.ContainsKey(key.ToUpper()))
            {
                var result = dict.Where(x => x.Key.Equals(key.ToUpper())).Select(x => x.Value).FirstOrDefault();
                if (!string.IsNullOrEmpty(result))
                {
                    value = result;
                }
            }
            return value;
        }
      
        #endregion
               
        public static string RemoveSpecialCharacter(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            // Each apostrophe becomes two, so it's becomes it''s.
            str = str.Replace("'", "''");
            return str;
        }


        

    }
}
