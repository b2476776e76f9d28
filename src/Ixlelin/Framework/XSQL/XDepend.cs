/*
 * Reads the COLUMN_NAME values of ZZDEPEND for UID_CODE: set UID_CODE, call Process, then read
 * Depends.
 */
using System.Collections.Generic;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.XSQL
{
    /// <summary>
    /// The ZZDEPEND column names of UID_CODE: the fields the screen requires.
    /// </summary>
    public class XDepend : BLogic
    {
        private string _UID_CODE = "";
        private List<string> _Depends = new List<string>();

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }

        public List<string> Depends
        {
            get { return _Depends; }
        }

        public void Process()
        {
            // Each call builds a new list, so a Depends list read earlier keeps its old contents;
            // before any call, Depends is empty.
            _Depends = Trans.Query("SELECT COLUMN_NAME FROM ZZDEPEND WHERE UID_CODE = @p0", _UID_CODE).ConvertAll(row => row["COLUMN_NAME"]);
        }
    }
}
