using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.XSQL
{
    /// <summary>
    /// The live sessions: a ZZLIVEBLOCK row stands in for a signed-in session (sign-in is not part of this product).
    /// </summary>
    public class XLiveManagement
    {
        private static XLiveManagement _Instance = new XLiveManagement();
        private string _DbName = "";

        public static XLiveManagement getInstance()
        {
            return _Instance;
        }

        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }

        /// <summary>
        /// The ZZLIVEBLOCK row of liveBlock, empty when none.
        /// </summary>
        public VContexts this[string liveBlock]
        {
            get
            {
                List<VContexts> rows = new StreamContext(_DbName).Query("SELECT * FROM ZZLIVEBLOCK WHERE LIVE_BLOCK = @p0", liveBlock);
                return rows.Count > 0 ? rows[0] : new VContexts();
            }
        }
    }
}
