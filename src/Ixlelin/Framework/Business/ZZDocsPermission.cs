namespace Ixlelin.Framework.Business
{
    public class ZZDocsPermission : BLogic
    {
        /// <summary>
        /// True when ZZDOCSRIGHT holds (uid, logonId, right).
        /// </summary>
        public bool AccessRight(string uid, string logonId, string right)
        {
            return Trans.Query("SELECT 1 FROM ZZDOCSRIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2", uid, logonId, right).Count > 0;
        }
    }
}
