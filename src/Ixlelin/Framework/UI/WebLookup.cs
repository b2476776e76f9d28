/*
 * Quick-lookup bar: writes its XWebOption select, a plain text input named Txt_Quick_Data, and a
 * button whose click posts RETRIEVE;LOOKUP in the current status. Window.OnInit fills both the box
 * and the select from the post.
 */
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The quick lookup: XWebOption (the column), a text box and a button that posts RETRIEVE;LOOKUP.
    /// </summary>
    public class WebLookup : WebTextBox
    {
        private StreamContext _Trans;
        private string _DbName = "";
        private WebOption _XWebOption;

        public WebLookup()
        {
            Name = "Txt_Quick_Data";
        }

        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }

        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }

        public WebOption XWebOption
        {
            get { return _XWebOption; }
            set { _XWebOption = value; }
        }

        internal override void Render(HtmlTextWriter writer, Window window)
        {
            writer.Write("<div>");
            // XWebOption must be set before Render, or this throws NullReferenceException; the
            // select renders with its own caption and status rules.
            _XWebOption.Render(writer, window);
            writer.Write(" " + Input(" type=\"text\"", Text) + "<input type=\"button\" value=\"" + window.Caption("lbl_ZZLOOKUP") + "\" onclick=\"ZZEvent('RETRIEVE;LOOKUP', ZZStatus())\"></div>");
        }
    }
}
