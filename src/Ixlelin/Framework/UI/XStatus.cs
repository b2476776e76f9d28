using System.Collections.Generic;
using System.Web;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The window's status values: the posted value of a key, "" when absent, or what was set.
    /// </summary>
    public class XStatus
    {
        private HttpContext _Context;
        private Dictionary<string, string> _Values = new Dictionary<string, string>();

        public string this[string key]
        {
            get
            {
                if (!_Values.ContainsKey(key))
                {
                    _Values[key] = _Context == null ? "" : _Context.Request[key] ?? "";
                }
                return _Values[key];
            }
            set { _Values[key] = value; }
        }

        internal Dictionary<string, string> Values
        {
            get { return _Values; }
        }

        public void OnInit(HttpContext context)
        {
            _Context = context;
        }
    }
}
