/*
 * Drop-down field built from value/caption pairs kept in the order added. Chosen is Text, or the
 * first option's value when Text is empty, and both the hidden and the visible outputs use it.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A select: Text is the chosen value, the first when none. Where it is not editable it offers only that value.
    /// </summary>
    public class WebOption : AComponent
    {
        private List<KeyValuePair<string, string>> _Option = new List<KeyValuePair<string, string>>();
        private string _VIEW_STATUS_CODE = "";
        private string _VIEW_STAGEU_CODE = "";

        public List<KeyValuePair<string, string>> Option
        {
            get { return _Option; }
            set { _Option = value; }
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

        public void Add(string value, string caption)
        {
            _Option.Add(new KeyValuePair<string, string>(value, caption));
        }

        private string Chosen
        {
            // With options (A, B) and Text "" this gives A; with no options and Text "" it stays
            // "".
            get { return Text == "" && _Option.Count > 0 ? _Option[0].Key : Text; }
        }

        internal override void Render(HtmlTextWriter writer, Window window)
        {
            // A hidden select posts Chosen here rather than a Text that may be empty.
            if (STATUS_CODE == "HIDDEN")
            {
                writer.Write(Input(" type=\"hidden\"", Chosen));
                return;
            }
            base.Render(writer, window);
        }

        protected override void RenderInput(HtmlTextWriter writer, Window window, bool editable)
        {
            writer.Write("<select name=\"" + Name + "\">");
            foreach (KeyValuePair<string, string> option in _Option)
            {
                // When readonly, only the chosen option is written, so the select can post nothing
                // else; a Text that matches no option writes an empty select.
                if (editable || option.Key == Chosen)
                {
                    writer.Write("<option value=\"" + HttpUtility.HtmlAttributeEncode(option.Key) + "\"" + (option.Key == Chosen ? " selected" : "") + ">" + HttpUtility.HtmlEncode(option.Value) + "</option>");
                }
            }
            writer.Write("</select>");
        }
    }
}
