/*
 * Fills empty field values from the ZZDEFAULT table for the screen named in UID_CODE, so UID_CODE
 * must be set before getDefault is called.
 */
using System.Collections.Generic;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// An empty (or 0) value takes the ZZDEFAULT value of (UID_CODE, column); any other value stays.
    /// </summary>
    public class ZZDefault : BLogic
    {
        private string _UID_CODE = "";

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }

        public string getDefault(string column, string value)
        {
            if (value != "")
            {
                return value;
            }
            List<VContexts> rows = Trans.Query("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", _UID_CODE, column);
            // A column with no ZZDEFAULT row gives "".
            return rows.Count > 0 ? rows[0].getValue("DEFAULT_VALUE") : "";
        }

        public decimal getDefault(string column, decimal value)
        {
            // A non-zero value returns without a query. A value of 0 looks up the string default
            // and converts it with XConvert.ToDecimal.
            return value != 0 ? value : new XConvert().ToDecimal(getDefault(column, ""));
        }
    }
}
