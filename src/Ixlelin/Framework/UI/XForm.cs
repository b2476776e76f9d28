/*
 * Holds a form's fields and writes them as two tables: the main fields sorted by Index in ZZForm,
 * then the security fields in the order added in ZZSecurity. AddXDepend marks fields as required
 * from a list of column names.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A form: its components laid out in Index order in a table (NEW_LINE a new row, NEW_CELL a new cell),
    /// then the security block of read-only captions.
    /// </summary>
    public class XForm
    {
        private string _UID_CODE = "";
        private string _DbName = "";
        private List<AComponent> _Objects = new List<AComponent>();
        private List<AComponent> _AuthObjects = new List<AComponent>();

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }

        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }

        internal List<AComponent> Objects
        {
            get { return _Objects; }
        }

        public void AddObject(AComponent component)
        {
            _Objects.Add(component);
        }

        public void AuthObject(AComponent component)
        {
            _AuthObjects.Add(component);
        }

        /// <summary>
        /// Marks Compulsory the components of the named columns (a component Txt_TABLE_COLUMN is named by COLUMN).
        /// </summary>
        public void AddXDepend(List<string> depends)
        {
            foreach (AComponent component in _Objects)
            {
                // A name ending in _ plus the column matches, so column ID marks both Txt_ORDER_ID
                // and Txt_CUST_ID.
                if (depends.Exists(column => component.Name.EndsWith("_" + column)))
                {
                    component.Compulsory = true;
                }
            }
        }

        internal void Render(HtmlTextWriter writer, Window window)
        {
            // OrderBy is stable, so fields with equal Index keep the order in which they were
            // added.
            Layout(writer, window, "ZZForm", _Objects.OrderBy(component => component.Index));
            Layout(writer, window, "ZZSecurity", _AuthObjects);
        }

        private static void Layout(HtmlTextWriter writer, Window window, string id, IEnumerable<AComponent> components)
        {
            writer.Write("<table id=\"" + id + "\"><tr>");
            string close = "";
            foreach (AComponent component in components)
            {
                // The first field always opens a cell; a later field opens one when NEW_LINE or
                // NEW_CELL is set, and otherwise shares the open cell.
                if (close == "" || component.NEW_LINE || component.NEW_CELL)
                {
                    // NEW_LINE starts a new row only after the first field: fields A and
                    // B(NEW_LINE) give <td>A</td></tr><tr><td>B, and the field that opens a cell
                    // supplies its spans.
                    writer.Write(close + (close != "" && component.NEW_LINE ? "</tr><tr>" : "") + "<td colspan=\"" + component.COLSPAN + "\" rowspan=\"" + component.ROWSPAN + "\">");
                    close = "</td>";
                }
                component.Render(writer, window);
                writer.Write(" ");
            }
            // With no fields, close is "" and the result is an empty row.
            writer.Write(close + "</tr></table>");
        }
    }
}
