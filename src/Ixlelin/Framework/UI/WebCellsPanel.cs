/*
 * Loads a query's rows into a Wxf store and writes one page of them as a clickable table with page
 * links. Process builds the SQL from USQL_CODE through ZZSQLStatement, adds the clauses given to
 * AddXWhereClause, and reads every row into the store. Each stored row gets a PK_DATA made from
 * its primary-key columns. OnInit must run before Render so the posted page number is in
 * VIEW_STATUS; Render clamps that page and writes the hidden field that ZZPage sets and the next
 * post returns.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The grid: the rows of USQL_CODE, PageSize a page; the row whose PK_DATA is Pointer_Value is marked,
    /// and a click on a row posts RETRIEVE;PICKUP with that PK_DATA.
    /// </summary>
    public class WebCellsPanel : BLogic
    {
        private string _ZZMUKI_EDITION = "";
        private string _Name = "";
        private string _UID_CODE = "";
        private string _USQL_CODE = "";
        private string _STATUS_CODE = "";
        private bool _IsRender = false;
        private string _DbName = "";
        /// <summary>
        /// Render divides by _PageSize, so 0 would throw DivideByZeroException.
        /// </summary>
        private int _PageSize = 15;
        private bool _WxfLook_Up = false;
        private VContexts _VIEW_STATUS = new VContexts();
        private string _VIEW_STATUS_CODE = "";
        private string _VIEW_STAGEU_CODE = "";
        private string _ZZEventArgs = "";
        private string _Pointer_Value = "";
        /// <summary>
        /// Each clause is kept as {mode, columns, value} and applied only in Process, so clauses
        /// must be added before Process runs.
        /// </summary>
        private List<string[]> _Clauses = new List<string[]>();
        private Wxf _Wxf = new Wxf();

        public string ZZMUKI_EDITION
        {
            get { return _ZZMUKI_EDITION; }
            set { _ZZMUKI_EDITION = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }

        public string USQL_CODE
        {
            get { return _USQL_CODE; }
            set { _USQL_CODE = value; }
        }

        public string STATUS_CODE
        {
            get { return _STATUS_CODE; }
            set { _STATUS_CODE = value; }
        }

        public bool IsRender
        {
            get { return _IsRender; }
            set { _IsRender = value; }
        }

        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }

        public int PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; }
        }

        public bool WxfLook_Up
        {
            get { return _WxfLook_Up; }
            set { _WxfLook_Up = value; }
        }

        public VContexts VIEW_STATUS
        {
            get { return _VIEW_STATUS; }
            set { _VIEW_STATUS = value; }
        }

        public string VIEW_STATUS_CODE
        {
            get { return _VIEW_STATUS_CODE; }
            set { _VIEW_STATUS_CODE = value; }
        }

        public string VIEW_STAGEU_CODE
        {
            get { return _VIEW_STAGEU_CODE; }
            set { _VIEW_STAGEU_CODE = value; }
        }

        public string ZZEventArgs
        {
            get { return _ZZEventArgs; }
            set { _ZZEventArgs = value; }
        }

        public string Pointer_Value
        {
            get { return _Pointer_Value; }
            set { _Pointer_Value = value; }
        }

        /// <summary>
        /// The page posted back by the page links.
        /// </summary>
        public void OnInit(HttpContext context)
        {
            // On a first request the field is missing and "" is stored; Render's clamp still keeps
            // the page within 1..pages.
            _VIEW_STATUS["PAGE"] = context.Request[_Name + "_PAGE"] ?? "";
        }

        public void AddXWhereClause(string mode, string columns, string value)
        {
            _Clauses.Add(new string[] { mode, columns, value });
        }

        public void Process()
        {
            ZZSQLStatement statement = new ZZSQLStatement();
            statement.Trans = Trans;
            statement.UID_CODE = _UID_CODE;
            // The clauses go onto the query between statement.Process and Make, since SQLStatement
            // is read only after Make.
            statement.Process(_USQL_CODE);
            ZZQLite query = statement.oZZQLite;
            foreach (string[] clause in _Clauses)
            {
                query.AddXWhereClause(clause[0], clause[1], clause[2]);
            }
            query.Make();
            QueryRows rows = new QueryRows(Trans);
            rows.CommandText = query.SQLStatement;
            rows.Open();
            // One ZZCOLUMN is reused: getDefault is called per mapping and PK_COLUMN_BIT is read
            // straight after, to learn which mapped columns are primary keys.
            ZZCOLUMN column = new ZZCOLUMN();
            column.Trans = Trans;
            List<AttributeMapping> keys = new List<AttributeMapping>();
            _Wxf.XDeclareStart();
            foreach (AttributeMapping mapping in query.AttributeMappings)
            {
                _Wxf.XDeclare(mapping);
                column.getDefault(mapping.TableName, mapping.ColumnName);
                if (column.PK_COLUMN_BIT)
                {
                    keys.Add(mapping);
                }
            }
            _Wxf.XDeclareFinal();
            // Row values are read by position j, so the mappings' order must match the column
            // order of the SELECT that Make produced.
            for (; !rows.EOF; rows.MoveNext())
            {
                _Wxf.AddNew();
                List<string> pk = new List<string>();
                for (int j = 0; j < query.AttributeMappings.Count; j++)
                {
                    AttributeMapping mapping = query.AttributeMappings[j];
                    _Wxf[mapping.Name] = rows[j];
                    if (keys.Contains(mapping))
                    {
                        // Each key part is ColumnName=value, Base64-encoded; parts are joined with
                        // |, so a two-column key gives token1|token2 and a query without key
                        // columns gives "".
                        pk.Add(ZZGeneral.Base64Encoder(mapping.ColumnName + "=" + rows[j]));
                    }
                }
                _Wxf.PK_DATA = string.Join("|", pk);
                _Wxf.Update();
            }
            rows.Close();
        }

        internal void Render(HtmlTextWriter writer, Window window)
        {
            // This is ceiling division: 31 rows at 15 a page gives (31+14)/15 = 3 pages, and 0
            // rows still gives 1 page.
            int pages = Math.Max(1, (_Wxf.Rows.Count + _PageSize - 1) / _PageSize);
            // The posted page is clamped to 1..pages, so a stale page 5 shows page 2 after the
            // rows shrink to 2 pages.
            int page = Math.Min(Math.Max(1, _VIEW_STATUS.getInteger("PAGE")), pages);
            // The page field is written even when the grid is hidden, so the page number survives
            // posts made in other statuses.
            writer.Write("<input type=\"hidden\" name=\"" + _Name + "_PAGE\" value=\"" + page + "\">");
            // Unlike AComponent, an empty STATUS_CODE here matches no status, so the grid shows
            // only when IsRender is set and the window status is listed.
            if (!_IsRender || !Window.InStatus(_STATUS_CODE, window.VIEW_STATUS_CODE))
            {
                return;
            }
            writer.Write("<table border=\"1\"><tr>");
            foreach (AttributeMapping mapping in _Wxf.Columns)
            {
                writer.Write("<th>" + HttpUtility.HtmlEncode(window.Captions.Caption(_UID_CODE, "lbl_" + mapping.ColumnName)) + "</th>");
            }
            writer.Write("</tr>");
            // On page 3 of 31 rows this takes GetRange(30, min(15, 1)), the single last row.
            foreach (VContexts row in _Wxf.Rows.GetRange((page - 1) * _PageSize, Math.Min(_PageSize, _Wxf.Rows.Count - (page - 1) * _PageSize)))
            {
                // A click hands the row's PK_DATA to ZZPick, which posts RETRIEVE;PICKUP; the row
                // equal to Pointer_Value is shaded.
                writer.Write("<tr onclick=\"ZZPick('" + row["PK_DATA"] + "')\"" + (row["PK_DATA"] == _Pointer_Value ? " style=\"background:#ddf\"" : "") + ">");
                foreach (AttributeMapping mapping in _Wxf.Columns)
                {
                    writer.Write("<td>" + HttpUtility.HtmlEncode(row[mapping.Name]) + "</td>");
                }
                writer.Write("</tr>");
            }
            writer.Write("</table><div>");
            for (int i = 1; i <= pages; i++)
            {
                // The current page is bold; each other page calls ZZPage with this panel's name,
                // which sets its _PAGE field and posts with empty event args.
                writer.Write(i == page ? "<b>" + i + "</b> " : "<a href=\"#\" onclick=\"ZZPage('" + _Name + "', " + i + "); return false\">" + i + "</a> ");
            }
            writer.Write("</div>");
        }
    }
}
