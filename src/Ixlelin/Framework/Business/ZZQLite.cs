/*
 * Assembles a SELECT text. Callers add column mappings and lookup clauses, then Make joins them
 * with the FROM clause and the row limit into SQLStatement. Lookup values are quoted into the text
 * rather than bound, with single quotes doubled. Make needs at least one mapping, because it
 * orders by the first column.
 */
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// A query in plain SQL text: the selected columns, the FROM clause and the lookup clauses.
    /// </summary>
    public class ZZQLite
    {
        private string _FromClause = "";
        private int _Restrict = 0;
        private List<AttributeMapping> _AttributeMappings = new List<AttributeMapping>();
        private List<string> _Where = new List<string>();
        private string _SQLStatement = "";

        internal ZZQLite(string fromClause, int restrict)
        {
            _FromClause = fromClause;
            _Restrict = restrict;
        }

        public List<AttributeMapping> AttributeMappings
        {
            get { return _AttributeMappings; }
        }

        public string SQLStatement
        {
            get { return _SQLStatement; }
        }

        /// <summary>
        /// mode "": column LIKE '%value%'; mode ZZLOOKUP_ANY_COLUMN: that LIKE ORed over the ';' list of columns.
        /// </summary>
        public void AddXWhereClause(string mode, string columns, string value)
        {
            List<string> likes = new List<string>();
            // Any mode other than ZZLOOKUP_ANY_COLUMN treats columns as a single name, even if it
            // contains ';'.
            foreach (string column in mode == "ZZLOOKUP_ANY_COLUMN" ? columns.Split(';') : new string[] { columns })
            {
                if (column != "" && value != "")
                {
                    // A quote inside the value is doubled, so it's becomes '%it''s%'.
                    likes.Add(column + " LIKE '%" + value.Replace("'", "''") + "%'");
                }
            }
            if (likes.Count > 0)
            {
                // Each call adds one parenthesized group, and Make ANDs the groups together. An
                // empty value, or no non-empty column, adds nothing.
                _Where.Add("(" + string.Join(" OR ", likes) + ")");
            }
        }

        public void Make()
        {
            // Columns are qualified as Table.Column in the order the mappings were added.
            List<string> columns = _AttributeMappings.ConvertAll(mapping => mapping.TableName + "." + mapping.ColumnName);
            // Rows sort by the first column. A Restrict of 0 or less adds no LIMIT, while 50
            // appends " LIMIT 50".
            _SQLStatement = "SELECT " + string.Join(", ", columns) + " FROM " + _FromClause
                + (_Where.Count > 0 ? " WHERE " + string.Join(" AND ", _Where) : "")
                + " ORDER BY " + columns[0]
                + (_Restrict > 0 ? " LIMIT " + _Restrict : "");
        }
    }
}
