/*
 * Holds the window's tab rows and one flat string store for values kept per component, keyed by
 * uid and key joined with a dot. Store turns the whole store into one encoded string and back, so
 * it can go out with the page. setValue and getVContexts nest a whole VContexts in one entry by
 * encoding it. Render writes one link per tab.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The window's tabs, and a store per tab that goes out with the page and comes back with the next post.
    /// </summary>
    public class WebPanels
    {
        private List<VContexts> _Tabs = new List<VContexts>();
        private VContexts _Store = new VContexts();

        public string this[string uid, string key]
        {
            // For example uid "Wxf" and key "PAGE" use the entry "Wxf.PAGE".
            get { return _Store[uid + "." + key]; }
            set { _Store[uid + "." + key] = value; }
        }

        internal List<VContexts> Tabs
        {
            get { return _Tabs; }
            set { _Tabs = value; }
        }

        internal string Store
        {
            get { return _Store.Encode(); }
            // Setting it replaces the whole store with the decoded one, so entries set before are
            // gone.
            set { _Store = VContexts.Decode(value); }
        }

        public void setValue(string uid, string key, VContexts value)
        {
            this[uid, key] = value.Encode();
        }

        public VContexts getVContexts(string uid, string key)
        {
            return VContexts.Decode(this[uid, key]);
        }

        internal void Render(HtmlTextWriter writer)
        {
            writer.Write("<div>");
            foreach (VContexts tab in _Tabs)
            {
                // The link points the form at the tab's TAB_UID_CODE page, then fires
                // RETRIEVE;ACTIVETAB with the current status.
                writer.Write("<a href=\"#\" onclick=\"document.forms[0].action = '" + tab["TAB_UID_CODE"] + ".aspx'; ZZEvent('RETRIEVE;ACTIVETAB', ZZStatus()); return false\">" + HttpUtility.HtmlEncode(tab["CAPTION"]) + "</a> ");
            }
            writer.Write("</div>");
        }
    }
}
