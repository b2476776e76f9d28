/*
 * Reads toolbar button rows from the ZZBTNS table for each code in the semicolon list BTNS_CODE,
 * ordered by ORDINAL within a code. BTNS is left null when nothing matched, so callers must check
 * it before use.
 */
using System.Collections.Generic;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The ZZBTNS rows of the ';'-listed BTNS_CODE, of BTN_CLASS_CODE (any class when empty); BTNS is null when there are none.
    /// </summary>
    public class ZZBTNS : BLogic
    {
        private string _BTNS_CODE = "";
        private string _UID_CODE = "";
        private string _BTN_CLASS_CODE = "";
        private string _VIEW_STAGEU_CODE = "";
        private string _DATA_STATUS_CODE = "";
        private List<VContexts> _BTNS;

        public string BTNS_CODE
        {
            get { return _BTNS_CODE; }
            set { _BTNS_CODE = value; }
        }

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }

        public string BTN_CLASS_CODE
        {
            get { return _BTN_CLASS_CODE; }
            set { _BTN_CLASS_CODE = value; }
        }

        public string VIEW_STAGEU_CODE
        {
            get { return _VIEW_STAGEU_CODE; }
            set { _VIEW_STAGEU_CODE = value; }
        }

        public string DATA_STATUS_CODE
        {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }

        public List<VContexts> BTNS
        {
            get { return _BTNS; }
        }

        public virtual void Process()
        {
            List<VContexts> buttons = new List<VContexts>();
            // Empty entries are skipped, so "A;;B;" queries A then B, and each code's rows follow
            // in list order.
            foreach (string code in _BTNS_CODE.Split(';'))
            {
                if (code != "")
                {
                    // The @p1 = '' branch passes every row when BTN_CLASS_CODE is empty.
                    buttons.AddRange(Trans.Query("SELECT * FROM ZZBTNS WHERE BTNS_CODE = @p0 AND (@p1 = '' OR BTN_CLASS_CODE = @p1) ORDER BY ORDINAL", code, _BTN_CLASS_CODE));
                }
            }
            // BTNS is also null before Process has run.
            _BTNS = buttons.Count > 0 ? buttons : null;
        }
    }
}
