/*
 * Reads a stored query definition from ZZUSQL and ZZUSQLCOL and builds a ZZQLite from it. oZZQLite
 * is null until Process runs, and each call replaces it. Restrict is passed into the ZZQLite
 * constructor by value, so changing Restrict after Process does not affect the built query.
 */
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// Builds oZZQLite from the ZZUSQL and ZZUSQLCOL rows of a code, limited to Restrict rows.
    /// </summary>
    public class ZZSQLStatement : BLogic
    {
        private string _UID_CODE = "";
        private int _Restrict = 0;
        private ZZQLite _oZZQLite;

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }

        public int Restrict
        {
            get { return _Restrict; }
            set { _Restrict = value; }
        }

        public ZZQLite oZZQLite
        {
            get { return _oZZQLite; }
        }

        public void Process(string usqlCode)
        {
            List<VContexts> from = Trans.Query("SELECT FROM_CLAUSE FROM ZZUSQL WHERE USQL_CODE = @p0", usqlCode);
            // An unknown code gives an empty FROM clause.
            _oZZQLite = new ZZQLite(from.Count > 0 ? from[0].getValue("FROM_CLAUSE") : "", _Restrict);
            // ORDER BY ORDINAL keeps the stored column order. That order also decides which column
            // ZZQLite.Make sorts by.
            foreach (VContexts column in Trans.Query("SELECT TABLE_NAME, COLUMN_NAME FROM ZZUSQLCOL WHERE USQL_CODE = @p0 ORDER BY ORDINAL", usqlCode))
            {
                AttributeMapping mapping = new AttributeMapping();
                mapping.TableName = column.getValue("TABLE_NAME");
                mapping.ColumnName = column.getValue("COLUMN_NAME");
                mapping.Name = mapping.ColumnName;
                _oZZQLite.AttributeMappings.Add(mapping);
            }
        }
    }
}
