/*
 * Holds one record's fields as strings keyed without regard to case. They are filled from a data
 * record, set by name, or parsed from a query string. Reads go through getValue, so a missing name
 * yields "", and the typed getters build on that.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.Web;

namespace Ixlelin.Framework.Util
{
    /// <summary>
    /// Named values, as one row of a table; an absent name reads "".
    /// </summary>
    [Serializable]
    public class VContexts
    {
        /// <summary>
        /// OrdinalIgnoreCase makes "Name" and "NAME" the same entry, so a later write replaces the
        /// earlier one.
        /// </summary>
        private Dictionary<string, string> _Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public VContexts()
        {
        }

        internal VContexts(IDataRecord record)
        {
            for (int i = 0; i < record.FieldCount; i++)
            {
                // Values are converted with the invariant culture, so 1.5 becomes "1.5" on any
                // machine; a repeated column name keeps its last value.
                _Values[record.GetName(i)] = Convert.ToString(record.GetValue(i), CultureInfo.InvariantCulture);
            }
        }

        public string this[string name]
        {
            get { return getValue(name); }
            set { _Values[name] = value; }
        }

        public int Count
        {
            get { return _Values.Count; }
        }

        /// <summary>
        /// The values as name=value pairs joined by &amp;, both URL-encoded.
        /// </summary>
        internal string Encode()
        {
            List<string> pairs = new List<string>();
            foreach (KeyValuePair<string, string> pair in _Values)
            {
                pairs.Add(HttpUtility.UrlEncode(pair.Key) + "=" + HttpUtility.UrlEncode(pair.Value));
            }
            return string.Join("&", pairs);
        }

        internal static VContexts Decode(string text)
        {
            VContexts values = new VContexts();
            NameValueCollection pairs = HttpUtility.ParseQueryString(text ?? "");
            // ParseQueryString URL-decodes the text, and a name given twice arrives with its
            // values joined by a comma, so "a=1&a=2" yields "1,2".
            foreach (string name in pairs.AllKeys)
            {
                values[name] = pairs[name];
            }
            return values;
        }

        public string getValue(string name)
        {
            string value;
            return _Values.TryGetValue(name, out value) ? value : "";
        }

        public int getInteger(string name)
        {
            int value;
            // A failed parse leaves 0, so "", "12x" and values beyond int range all read as 0.
            int.TryParse(getValue(name), out value);
            return value;
        }

        public bool getBoolean(string name)
        {
            string value = getValue(name).ToUpperInvariant();
            // Case is ignored, so "yes" and "True" give true; anything else, including "", "N" and
            // "0", gives false.
            return value == "Y" || value == "YES" || value == "1" || value == "TRUE";
        }
    }
}
