/*
 * Collects WHERE terms as text and keeps their values apart, then ToSql turns them into a
 * parameterized clause. Each comparison method appends one term and one value. NewCondition nests
 * a child condition whose clause joins an OR group. ToSql numbers its placeholders from the shared
 * args list, so nested conditions and any later caller continue one @p sequence.
 */
using System.Collections.Generic;

namespace Dot.StreamObject
{
    /// <summary>
    /// Terms ANDed; the conditions made by NewCondition() are ORed with each other, and that group is ANDed with the terms.
    /// </summary>
    public class Condition
    {
        /// <summary>
        /// _Terms and _Values are parallel lists: entry i of one pairs with entry i of the other,
        /// and Add keeps them in step.
        /// </summary>
        private List<string> _Terms = new List<string>();
        private List<object> _Values = new List<object>();
        private List<Condition> _OrConditions = new List<Condition>();

        public void Equals(string column, object value)
        {
            Add(column + " = ", value);
        }

        public void GreaterThan(string column, object value)
        {
            Add(column + " > ", value);
        }

        public void LessThan(string column, object value)
        {
            Add(column + " < ", value);
        }

        /// <summary>
        /// An empty column adds nothing. Otherwise the data is wrapped as %data% and bound as a
        /// value, so a match anywhere in the column counts.
        /// </summary>
        public void Expression(string column, string data)
        {
            if (column != "")
            {
                Add(column + " LIKE ", "%" + data + "%");
            }
        }

        public Condition NewCondition()
        {
            Condition condition = new Condition();
            _OrConditions.Add(condition);
            return condition;
        }

        private void Add(string term, object value)
        {
            _Terms.Add(term);
            _Values.Add(value);
        }

        internal string ToSql(List<object> args)
        {
            List<string> parts = new List<string>();
            for (int i = 0; i < _Terms.Count; i++)
            {
                // The placeholder index is args.Count before the value is added. For example, with
                // two args already present the term reads "X = @p2" and its value lands at
                // args[2].
                parts.Add(_Terms[i] + "@p" + args.Count);
                args.Add(_Values[i]);
            }
            List<string> ors = new List<string>();
            foreach (Condition condition in _OrConditions)
            {
                string sql = condition.ToSql(args);
                // A child with no terms returns "" and is left out, so it adds no empty "()" to
                // the OR group.
                if (sql != "")
                {
                    ors.Add("(" + sql + ")");
                }
            }
            if (ors.Count > 0)
            {
                parts.Add("(" + string.Join(" OR ", ors) + ")");
            }
            return string.Join(" AND ", parts);
        }
    }
}
