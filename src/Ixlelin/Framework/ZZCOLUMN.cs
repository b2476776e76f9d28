using Ixlelin.Framework.Business;

namespace Ixlelin.Framework
{
    /// <summary>
    /// What the schema says of one column.
    /// </summary>
    public class ZZCOLUMN : BLogic
    {
        private bool _PK_COLUMN_BIT = false;

        public bool PK_COLUMN_BIT
        {
            get { return _PK_COLUMN_BIT; }
        }

        public void getDefault(string table, string column)
        {
            _PK_COLUMN_BIT = Trans.Keys(table).Contains(column);
        }
    }
}
