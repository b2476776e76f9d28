/*
 * Holds the entity type, row limit, condition and ORDER BY text that StreamContext.RetrieveEntitys
 * reads to build a SELECT.
 */
using System;

namespace Dot.StreamObject
{
    public class CriteriaRetrieve
    {
        private Type _EntityType;
        private int _Top = 0;
        private Condition _Condition = new Condition();
        private string _Order = "";

        public CriteriaRetrieve(Type entityType)
        {
            _EntityType = entityType;
        }

        /// <summary>
        /// At most this many rows; 0 means all
        /// </summary>
        public int Top
        {
            get { return _Top; }
            set { _Top = value; }
        }

        internal Type EntityType
        {
            get { return _EntityType; }
        }

        internal Condition Condition
        {
            get { return _Condition; }
        }

        internal string Order
        {
            get { return _Order; }
        }

        public Condition NewCondition()
        {
            // Replaces the earlier condition, so terms added to a previously returned one no
            // longer reach the query.
            _Condition = new Condition();
            return _Condition;
        }

        public void OrderBy(string column, bool ascending)
        {
            // Each call appends a column; OrderBy("A", true) followed by OrderBy("B", false) gives
            // "A ASC, B DESC".
            _Order += (_Order == "" ? "" : ", ") + column + (ascending ? " ASC" : " DESC");
        }
    }
}
