/*
 * Reads the ZZOPTION rows of OPT_CODE as value/caption pairs: set OPT_CODE, call Process, then
 * read Option, which is empty before that call.
 */
using System.Collections.Generic;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.XSQL
{
    /// <summary>
    /// The ZZOPTION value/caption pairs of OPT_CODE.
    /// </summary>
    public class XOption : BLogic
    {
        private string _UID_CODE = "";
        private string _OPT_CODE = "";
        private List<KeyValuePair<string, string>> _Option = new List<KeyValuePair<string, string>>();

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }

        public string OPT_CODE
        {
            get { return _OPT_CODE; }
            set { _OPT_CODE = value; }
        }

        public List<KeyValuePair<string, string>> Option
        {
            get { return _Option; }
        }

        public void Process()
        {
            // Pairs keep ORDINAL order, with OPT_VALUE as Key and CAPTION as Value; each call
            // replaces the list, so one read earlier keeps the old pairs.
            _Option = Trans.Query("SELECT OPT_VALUE, CAPTION FROM ZZOPTION WHERE OPT_CODE = @p0 ORDER BY ORDINAL", _OPT_CODE)
                .ConvertAll(row => new KeyValuePair<string, string>(row["OPT_VALUE"], row["CAPTION"]));
        }
    }
}
