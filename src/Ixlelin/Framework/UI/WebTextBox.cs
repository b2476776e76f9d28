/*
 * Text input that, given a Browser, links itself to a datalist of suggestions written right after
 * it.
 */
using System.Web.UI;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A text box; with a Browser it offers the Browser's values.
    /// </summary>
    public class WebTextBox : AComponent
    {
        private WebBrowser _Browser;
        private string _UGET_CODE = "";

        public WebBrowser Browser
        {
            get { return _Browser; }
            set { _Browser = value; }
        }

        public string UGET_CODE
        {
            get { return _UGET_CODE; }
            set { _UGET_CODE = value; }
        }

        protected override string Attributes
        {
            // The list id Name_List must equal the id passed to the Browser below, or the
            // suggestions are not linked.
            get { return base.Attributes + (_Browser == null ? "" : " list=\"" + Name + "_List\""); }
        }

        protected override void RenderInput(HtmlTextWriter writer, Window window, bool editable)
        {
            base.RenderInput(writer, window, editable);
            // Without a Browser only the plain input is written.
            if (_Browser != null)
            {
                _Browser.Render(writer, window, Name + "_List");
            }
        }
    }
}
