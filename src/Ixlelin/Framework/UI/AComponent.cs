/*
 * Base of the form fields: it holds a field's settings and writes its caption and input as HTML.
 * Render chooses hidden or visible output from STATUS_CODE and works out whether the field is
 * editable against the window's VIEW_STATUS_CODE. It then hands that result to RenderInput, which
 * subclasses override, and which joins Attributes and Input into the tag. Window.OnInit fills Text
 * from the post before Render writes it back as the value.
 */
using System.Web;
using System.Web.UI;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A field of a form: its caption (a * when Compulsory) and an input named Name holding Text.
    /// STATUS_CODE lists the window statuses in which it is editable, empty meaning all; elsewhere it is readonly,
    /// so that it still posts. "HIDDEN" makes it a hidden input.
    /// </summary>
    public abstract class AComponent
    {
        /// <summary>
        /// Posted values are read back under this name, so two fields with the same name receive
        /// the same posted value.
        /// </summary>
        private string _Name = "";
        private string _Text = "";
        private string _Caption = "";
        private string _OnBlurEvents = "";
        private int _Length = 0;
        private int _Height = 0;
        private int _Decimal_Point = 0;
        private string _STATUS_CODE = "";
        private bool _Compulsory = false;
        private int _COLSPAN = 1;
        private int _ROWSPAN = 1;
        /// <summary>
        /// Index orders the field within its form; NEW_LINE and NEW_CELL decide in XForm.Layout
        /// whether it starts a row or a cell, and COLSPAN and ROWSPAN go on that cell, not on the
        /// input.
        /// </summary>
        private int _Index = 0;
        private bool _NEW_LINE = false;
        private bool _NEW_CELL = true;
        private bool _LINE_REVEAL = false;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        public string Caption
        {
            get { return _Caption; }
            set { _Caption = value; }
        }

        public string OnBlurEvents
        {
            get { return _OnBlurEvents; }
            set { _OnBlurEvents = value; }
        }

        public int Length
        {
            get { return _Length; }
            set { _Length = value; }
        }

        public int Height
        {
            get { return _Height; }
            set { _Height = value; }
        }

        public int Decimal_Point
        {
            get { return _Decimal_Point; }
            set { _Decimal_Point = value; }
        }

        public string STATUS_CODE
        {
            get { return _STATUS_CODE; }
            set { _STATUS_CODE = value; }
        }

        public bool Compulsory
        {
            get { return _Compulsory; }
            set { _Compulsory = value; }
        }

        public int COLSPAN
        {
            get { return _COLSPAN; }
            set { _COLSPAN = value; }
        }

        public int ROWSPAN
        {
            get { return _ROWSPAN; }
            set { _ROWSPAN = value; }
        }

        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        public bool NEW_LINE
        {
            get { return _NEW_LINE; }
            set { _NEW_LINE = value; }
        }

        public bool NEW_CELL
        {
            get { return _NEW_CELL; }
            set { _NEW_CELL = value; }
        }

        public bool LINE_REVEAL
        {
            get { return _LINE_REVEAL; }
            set { _LINE_REVEAL = value; }
        }

        /// <summary>
        /// What the input adds to its attributes.
        /// </summary>
        protected virtual string Attributes
        {
            // Subclasses replace this whole string, so a date or number box writes no size;
            // WebTextBox appends its list attribute to it.
            get { return " type=\"text\" size=\"" + _Length + "\""; }
        }

        internal virtual void Render(HtmlTextWriter writer, Window window)
        {
            // A hidden field writes neither caption nor readonly and ignores the window's status.
            if (_STATUS_CODE == "HIDDEN")
            {
                writer.Write(Input(" type=\"hidden\"", Text));
                return;
            }
            writer.Write(HttpUtility.HtmlEncode(_Caption) + (_Compulsory ? "*" : "") + " ");
            // An empty STATUS_CODE makes the field editable in every status; otherwise STATUS_CODE
            // "NEW,EDIT" with VIEW_STATUS_CODE "EDIT" gives editable, and "VIEW" or "" (read as
            // VIEW) gives readonly.
            RenderInput(writer, window, _STATUS_CODE == "" || Window.InStatus(_STATUS_CODE, window.VIEW_STATUS_CODE));
        }

        protected virtual void RenderInput(HtmlTextWriter writer, Window window, bool editable)
        {
            // A readonly input still posts its value, unlike a disabled one; onblur is
            // attribute-encoded so quotes in the script do not end the attribute.
            writer.Write(Input(Attributes + (_OnBlurEvents == "" ? "" : " onblur=\"" + HttpUtility.HtmlAttributeEncode(_OnBlurEvents) + "\"") + (editable ? "" : " readonly"), Text));
        }

        protected string Input(string attributes, string value)
        {
            // The value is attribute-encoded, so a Text such as a"b becomes a&quot;b and stays
            // inside the quotes.
            return "<input name=\"" + _Name + "\"" + attributes + " value=\"" + HttpUtility.HtmlAttributeEncode(value) + "\">";
        }
    }
}
