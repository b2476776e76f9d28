/*
 * Fills a datalist for a text box with the distinct values of one column, read through the
 * window's Trans and sorted.
 */
using System.Web;
using System.Web.UI;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The values a text box offers: those of ACTIVE_FIELD (TABLE.COLUMN) in the database, as an HTML datalist.
    /// </summary>
    public class WebBrowser
    {
        private string _UGET_CODE = "";
        private string _Data_Viewer = "";
        private string _ACTIVE_FIELD = "";

        public string UGET_CODE
        {
            get { return _UGET_CODE; }
            set { _UGET_CODE = value; }
        }

        public string Data_Viewer
        {
            get { return _Data_Viewer; }
            set { _Data_Viewer = value; }
        }

        public string ACTIVE_FIELD
        {
            get { return _ACTIVE_FIELD; }
            set { _ACTIVE_FIELD = value; }
        }

        internal void Render(HtmlTextWriter writer, Window window, string id)
        {
            // ACTIVE_FIELD must hold a dot, as in ORDERS.CITY, so that field[0] is the table and
            // field[1] the column; without a dot, field[1] throws IndexOutOfRangeException.
            string[] field = _ACTIVE_FIELD.Split('.');
            writer.Write("<datalist id=\"" + id + "\">");
            // The column is aliased VALUE so each row is read by that one key, whatever the column
            // is called.
            foreach (VContexts row in window.Trans.Query("SELECT DISTINCT " + field[1] + " AS VALUE FROM " + field[0] + " ORDER BY 1"))
            {
                writer.Write("<option value=\"" + HttpUtility.HtmlAttributeEncode(row["VALUE"]) + "\">");
            }
            writer.Write("</datalist>");
        }
    }
}
