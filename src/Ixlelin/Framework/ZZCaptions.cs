/*
 * Caches ZZCAPTION captions keyed by UID_CODE and LABEL_ID: set DbName, call LoadCaption, and
 * Caption then answers from memory.
 */
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
    /// <summary>
    /// The captions of ZZCAPTION: the row of (uid, label), else the label itself.
    /// </summary>
    public class ZZCaptions
    {
        private string _DbName = "";
        private Dictionary<string, string> _Captions = new Dictionary<string, string>();

        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }

        public void LoadCaption()
        {
            foreach (VContexts row in new StreamContext(_DbName).Query("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION"))
            {
                // Loading again adds to the cache, and a repeated key keeps its last caption.
                _Captions[row["UID_CODE"] + "." + row["LABEL_ID"]] = row["CAPTION"];
            }
        }

        public string Caption(string uid, string label)
        {
            string caption;
            // With no cached row, the label comes back as given, so Caption("X", "Save") gives
            // "Save".
            return _Captions.TryGetValue(uid + "." + label, out caption) ? caption : label;
        }
    }
}
