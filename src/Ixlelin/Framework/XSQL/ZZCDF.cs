/*
 * Loads every ZZCDF row of UID_CODE as a VContexts, in ORDINAL order: set UID_CODE, call Process,
 * then read ZZCDFS.
 */
using System.Collections.Generic;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.XSQL
{
    /// <summary>
    /// The custom fields of UID_CODE: a VContexts per ZZCDF row, by ORDINAL.
    /// </summary>
    public class ZZCDF : BLogic
    {
        private string _UID_CODE = "";
        private List<VContexts> _ZZCDFS = new List<VContexts>();

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }

        public List<VContexts> ZZCDFS
        {
            get { return _ZZCDFS; }
        }

        public void Process()
        {
            // Each call swaps in a new list, so a list read before it keeps the old rows.
            _ZZCDFS = Trans.Query("SELECT * FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", _UID_CODE);
        }
    }
}
