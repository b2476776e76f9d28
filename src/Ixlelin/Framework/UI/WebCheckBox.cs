using System.Web.UI;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A check box: Text is "Y" when checked; an unchecked box posts nothing.
    /// </summary>
    public class WebCheckBox : AComponent
    {
        protected override void RenderInput(HtmlTextWriter writer, Window window, bool editable)
        {
            writer.Write(Input(" type=\"checkbox\"" + (Text == "Y" ? " checked" : "") + (editable ? "" : " onclick=\"return false\""), "Y"));
        }
    }
}
