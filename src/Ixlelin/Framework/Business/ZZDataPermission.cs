/*
 * Loads the user's ZZDATARIGHT row for one table and turns its SECURITY_CODE1 to SECURITY_CODE6
 * into equality terms on a Condition. Set TABLE_NAME, then call DataAccessRight, then pass
 * conditions to AccessCondition, UpdateCondition or DeleteCondition. All three methods add the
 * same terms.
 */
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// The rows a user may reach: those whose ZSECURITY_CODEn match the SECURITY_CODEn of the user's ZZDATARIGHT row.
    /// </summary>
    public class ZZDataPermission : BLogic
    {
        private string _TABLE_NAME = "";
        private VContexts _ACCESS_AUTH = new VContexts();

        public string TABLE_NAME
        {
            get { return _TABLE_NAME; }
            set { _TABLE_NAME = value; }
        }

        public VContexts ACCESS_AUTH
        {
            get { return _ACCESS_AUTH; }
        }

        public void DataAccessRight()
        {
            List<VContexts> rows = Trans.Query("SELECT * FROM ZZDATARIGHT WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", ZZLOGON_ID, _TABLE_NAME);
            // Only the first matching row is kept. With no match, ACCESS_AUTH becomes a new, empty
            // VContexts.
            _ACCESS_AUTH = rows.Count > 0 ? rows[0] : new VContexts();
        }

        public void AccessCondition(Condition condition)
        {
            Restrict(condition);
        }

        public void UpdateCondition(Condition condition)
        {
            Restrict(condition);
        }

        public void DeleteCondition(Condition condition)
        {
            Restrict(condition);
        }

        private void Restrict(Condition condition)
        {
            // Slots with an empty code add nothing, so a user whose codes are all empty adds no
            // restriction. SECURITY_CODE2 "A" alone adds only ZSECURITY_CODE2 = "A".
            for (int i = 1; i <= 6; i++)
            {
                string code = _ACCESS_AUTH.getValue("SECURITY_CODE" + i);
                if (code != "")
                {
                    // The terms go into the condition the caller passes, which ANDs them with the
                    // terms it already holds.
                    condition.Equals("ZSECURITY_CODE" + i, code);
                }
            }
        }
    }
}
