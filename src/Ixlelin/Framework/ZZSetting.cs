using System.Collections.Generic;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
    public class ZZSetting : BLogic
    {
        /// <summary>
        /// The ZZSETTING value of code, else def; "YES" is true.
        /// </summary>
        public bool getBoolean(string code, string def)
        {
            List<VContexts> rows = Trans.Query("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @p0", code);
            return (rows.Count > 0 ? rows[0].getValue("SETTING_VALUE") : def) == "YES";
        }
    }
}
