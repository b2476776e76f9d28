/*
 * Runs a SQL text through StreamContext.Run and copies the rows into memory, then lets the caller
 * walk them like a cursor. Open fills the buffer, EOF, the indexer and MoveNext step through it,
 * and Close empties it.
 */
using System.Collections.Generic;

namespace Dot.StreamObject
{
    /// <summary>
    /// Reads at most Top rows (0 = all) of a plain SQL text; a NULL reads as "".
    /// </summary>
    public class QueryRows
    {
        private StreamContext _Trans;
        private string _CommandText = "";
        private int _Top = 0;
        private List<object[]> _Rows = new List<object[]>();
        /// <summary>
        /// _Index points at the current row in _Rows. EOF turns true once it reaches the row count.
        /// </summary>
        private int _Index = 0;

        public QueryRows(StreamContext trans)
        {
            _Trans = trans;
        }

        public string CommandText
        {
            get { return _CommandText; }
            set { _CommandText = value; }
        }

        public int Top
        {
            get { return _Top; }
            set { _Top = value; }
        }

        public bool EOF
        {
            get { return _Index >= _Rows.Count; }
        }

        public object this[int column]
        {
            // Reading at or past EOF indexes beyond _Rows and throws ArgumentOutOfRangeException.
            get { return _Rows[_Index][column]; }
        }

        public void Open()
        {
            _Rows.Clear();
            _Index = 0;
            // No parameters are bound, so CommandText must be complete SQL.
            _Trans.Run(_CommandText, new object[0], record =>
            {
                // Rows past Top are still read from the reader but not kept. For example, Top 2 on
                // a five-row result keeps the first two.
                if (_Top == 0 || _Rows.Count < _Top)
                {
                    object[] row = new object[record.FieldCount];
                    for (int i = 0; i < row.Length; i++)
                    {
                        row[i] = record.IsDBNull(i) ? "" : record.GetValue(i);
                    }
                    _Rows.Add(row);
                }
            });
        }

        public void MoveNext()
        {
            _Index++;
        }

        public void Close()
        {
            _Rows.Clear();
        }
    }
}
