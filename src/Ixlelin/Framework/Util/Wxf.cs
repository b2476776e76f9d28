/*
 * Collects grid rows. XDeclareStart, XDeclare per column and XDeclareFinal reset the columns and
 * rows. Each AddNew then starts a row, the indexer and PK_DATA fill it, and Update appends it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
    /// <summary>
    /// A grid of rows: the declared columns, then one row per AddNew ... Update, each with its PK_DATA.
    /// </summary>
    [Serializable]
    public class Wxf
    {
        private List<AttributeMapping> _Columns = new List<AttributeMapping>();
        private List<VContexts> _Rows = new List<VContexts>();
        private VContexts _Row = new VContexts();

        public List<AttributeMapping> Columns
        {
            get { return _Columns; }
        }

        public List<VContexts> Rows
        {
            get { return _Rows; }
        }

        public object this[string name]
        {
            // Values are stored as invariant-culture strings, so 2.5m becomes "2.5".
            set { _Row[name] = Convert.ToString(value, CultureInfo.InvariantCulture); }
        }

        public string PK_DATA
        {
            get { return _Row["PK_DATA"]; }
            set { _Row["PK_DATA"] = value; }
        }

        public void XDeclareStart()
        {
            _Columns.Clear();
        }

        public void XDeclare(AttributeMapping mapping)
        {
            _Columns.Add(mapping);
        }

        public void XDeclareFinal()
        {
            _Rows.Clear();
        }

        public void AddNew()
        {
            // Writes before the first AddNew go to the row created with the object.
            _Row = new VContexts();
        }

        public void Update()
        {
            // Adds the current row itself, not a copy, so writes made before the next AddNew still
            // change it, and a second Update adds it twice.
            _Rows.Add(_Row);
        }
    }
}
