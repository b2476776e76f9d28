using System.Web;
using System.Web.UI;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A read-only field: its caption and its Text.
    /// </summary>
    public class WebCaption : AComponent
    {
        protected override void RenderInput(HtmlTextWriter writer, Window window, bool editable)
        {
            writer.Write("<span>" + HttpUtility.HtmlEncode(Text) + "</span>");
        }
    }
}
