/*
 * Builds the whole HTML page of one screen and carries its state across posts. OnInit copies
 * posted values into the lookup and form fields and restores the panels' store. Render loads
 * captions and writes the status values as hidden inputs, then the tabs, toolbar, lookups,
 * exceptions, forms and grids in that order. The embedded script posts every event through one
 * form: ZZEvent sets ZZEventArgs and ZZEventStatus, and ZZPick and ZZPage add the picked key or
 * the page first.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The page of a screen: one form holding the status values, the tabs, the toolbar, the lookup, the exceptions,
    /// the forms and the grid.
    /// </summary>
    public class Window : BLogic
    {
        /// <summary>
        /// ZZEvent with DEFAULT clears the non-hidden inputs and selects inside the ZZForm table
        /// before posting, unchecking check boxes; hidden inputs keep their values. The script
        /// expects the single form and the ZZ hidden inputs that Render writes.
        /// </summary>
        private const string Script = @"
function ZZStatus() { return document.forms[0].ZZVIEW_STATUS_CODE.value; }
function ZZEvent(args, status) {
    var f = document.forms[0];
    if (args == 'DEFAULT') {
        var e = document.getElementById('ZZForm').querySelectorAll('input,select');
        for (var i = 0; i < e.length; i++) {
            if (e[i].type == 'checkbox') e[i].checked = false; else if (e[i].type != 'hidden') e[i].value = '';
        }
    }
    f.ZZEventArgs.value = args;
    f.ZZEventStatus.value = status;
    f.submit();
}
function RefreshData(code, action, control) { ZZEvent(action + ';' + code, ZZStatus()); }
function ZZPick(pk) { document.forms[0].ZZEventOpts.value = pk; ZZEvent('RETRIEVE;PICKUP', ZZStatus()); }
function ZZPage(name, page) { document.forms[0][name + '_PAGE'].value = page; ZZEvent('', ZZStatus()); }
";

        private string _LOGON_LANG = "";
        private string _DbName = "";
        private string _UID_CODE = "";
        private string _Template = "";
        private string _VIEW_STATUS_CODE = "";
        private string _VIEW_STAGEU_CODE = "";
        /// <summary>
        /// Render writes each of these values as a hidden input, so they are posted back with every
        /// request.
        /// </summary>
        private XStatus _WindowsStatus = new XStatus();
        private List<LogisticException> _Exceptions = new List<LogisticException>();
        private WebPanels _Panels = new WebPanels();
        private List<WebLookup> _LookUps = new List<WebLookup>();
        private List<XForm> _Forms = new List<XForm>();
        private List<WebCellsPanel> _WxfPanels = new List<WebCellsPanel>();
        private WebBTNS _ToolBar = new WebBTNS();
        private ZZCaptions _Captions = new ZZCaptions();

        public string LOGON_LANG
        {
            get { return _LOGON_LANG; }
            set { _LOGON_LANG = value; }
        }

        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }

        public string Template
        {
            get { return _Template; }
            set { _Template = value; }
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

        public XStatus WindowsStatus
        {
            get { return _WindowsStatus; }
            set { _WindowsStatus = value; }
        }

        public List<LogisticException> Exceptions
        {
            get { return _Exceptions; }
            set { _Exceptions = value; }
        }

        internal ZZCaptions Captions
        {
            get { return _Captions; }
        }

        /// <summary>
        /// AddPanels and AddToolBar replace the current one, while the Add methods for lookups,
        /// forms and grids append.
        /// </summary>
        public void AddPanels(WebPanels panels)
        {
            _Panels = panels;
        }

        public void AddLookUp(WebLookup lookup)
        {
            _LookUps.Add(lookup);
        }

        public void AddWebForm(XForm form)
        {
            _Forms.Add(form);
        }

        public void AddWxfPanel(WebCellsPanel panel)
        {
            _WxfPanels.Add(panel);
        }

        public void AddToolBar(WebBTNS toolbar)
        {
            _ToolBar = toolbar;
        }

        /// <summary>
        /// Puts the posted values into every component and restores the panels' store.
        /// </summary>
        public void OnInit(HttpContext context)
        {
            // Each lookup contributes its text box and its select, so XWebOption must be set
            // before OnInit.
            List<AComponent> components = new List<AComponent>();
            foreach (WebLookup lookup in _LookUps)
            {
                components.Add(lookup);
                components.Add(lookup.XWebOption);
            }
            _Forms.ForEach(form => components.AddRange(form.Objects));
            foreach (AComponent component in components)
            {
                // A field absent from the post keeps its current Text; an unchecked WebCheckBox
                // posts nothing, so it keeps its old Text too.
                component.Text = context.Request[component.Name] ?? component.Text;
            }
            _Panels.Store = context.Request["ZZPanels"];
        }

        /// <summary>
        /// Whether status (empty meaning VIEW) is one of the ','-listed statuses.
        /// </summary>
        internal static bool InStatus(string statuses, string status)
        {
            // InStatus("NEW,EDIT", "EDIT") is true, and InStatus("VIEW,EDIT", "") is true since ""
            // becomes VIEW; entries are not trimmed, so "NEW, EDIT" misses EDIT.
            return Array.IndexOf(statuses.Split(','), status == "" ? "VIEW" : status) >= 0;
        }

        internal string Caption(string label)
        {
            return _Captions.Caption(_UID_CODE, label);
        }

        public void Render(HtmlTextWriter writer)
        {
            _Captions.DbName = DbName;
            // Captions load here, with the window's DbName, before any Caption call on the page.
            _Captions.LoadCaption();
            // The event fields are cleared so the next post carries empty event values unless the
            // script fills them.
            _WindowsStatus["IsPostBack"] = "1";
            _WindowsStatus["ZZEventArgs"] = "";
            _WindowsStatus["ZZEventOpts"] = "";
            _WindowsStatus["ZZEventStatus"] = "";
            _WindowsStatus["ZZPanels"] = _Panels.Store;
            writer.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + HttpUtility.HtmlEncode(Caption("lbl_" + _UID_CODE)) + "</title><script>" + Script + "</script></head><body><form method=\"post\">");
            // Every status value, including ones read from the post through XStatus, is echoed as
            // a hidden input.
            foreach (KeyValuePair<string, string> value in _WindowsStatus.Values)
            {
                writer.Write("<input type=\"hidden\" name=\"" + value.Key + "\" value=\"" + HttpUtility.HtmlAttributeEncode(value.Value) + "\">");
            }
            _Panels.Render(writer);
            _ToolBar.Render(writer, _VIEW_STATUS_CODE);
            _LookUps.ForEach(lookup => lookup.Render(writer, this));
            foreach (LogisticException exception in _Exceptions)
            {
                // Each exception line joins the caption of its Name, the caption of its Logistic
                // and its Refx, all encoded together.
                writer.Write("<p style=\"color:red\">" + HttpUtility.HtmlEncode(Caption("lbl_" + exception.Name) + " " + Caption(exception.Logistic) + " " + exception.Refx) + "</p>");
            }
            _Forms.ForEach(form => form.Render(writer, this));
            _WxfPanels.ForEach(panel => panel.Render(writer, this));
            writer.Write("</form></body></html>");
        }
    }
}
