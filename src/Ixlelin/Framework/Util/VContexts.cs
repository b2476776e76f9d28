using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace Ixlelin.Framework.Util
{
    /// <summary>
    /// Named values, as one row of a table; an absent name reads "".
    /// </summary>
    [Serializable]
    public class VContexts
    {
        private Dictionary<string, string> _Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public VContexts()
        {
        }

        internal VContexts(IDataRecord record)
        {
            for (int i = 0; i < record.FieldCount; i++)
            {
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

        internal Dictionary<string, string> Values
        {
            get { return _Values; }
        }

        public string getValue(string name)
        {
            string value;
            return _Values.TryGetValue(name, out value) ? value : "";
        }

        public int getInteger(string name)
        {
            int value;
            int.TryParse(getValue(name), out value);
            return value;
        }

        public bool getBoolean(string name)
        {
            string value = getValue(name).ToUpperInvariant();
            return value == "Y" || value == "YES" || value == "1" || value == "TRUE";
        }
    }
}
