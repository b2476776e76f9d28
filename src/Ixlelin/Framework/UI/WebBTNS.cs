/*
 * Writes the toolbar: one HTML button per VContexts row whose STATUS_CODE list contains the given
 * status, in list order, each calling the page's ZZEvent script with the row's EVENT_ARGS and
 * EVENT_STATUS.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// Toolbar buttons: each shown in the statuses of its STATUS_CODE posts EVENT_ARGS, to enter EVENT_STATUS on success.
    /// </summary>
    public class WebBTNS
    {
        private List<VContexts> _Buttons = new List<VContexts>();

        internal List<VContexts> Buttons
        {
            get { return _Buttons; }
            set { _Buttons = value; }
        }

        internal void Render(HtmlTextWriter writer, string status)
        {
            writer.Write("<div>");
            foreach (VContexts button in _Buttons)
            {
                // Rows whose STATUS_CODE lacks the status are skipped entirely; InStatus reads an
                // empty status as VIEW.
                if (Window.InStatus(button["STATUS_CODE"], status))
                {
                    writer.Write("<input type=\"button\" value=\"" + HttpUtility.HtmlAttributeEncode(button["CAPTION"]) + "\" onclick=\"ZZEvent('" + button["EVENT_ARGS"] + "', '" + button["EVENT_STATUS"] + "')\"> ");
                }
            }
            writer.Write("</div>");
        }
    }
}
