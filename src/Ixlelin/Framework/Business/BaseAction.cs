/*
 * Defines the life cycle every screen class implements and the request values it carries.
 * XPageHandler calls OnInit, then Process, then Render. Process reads ZZEventArgs, so any event
 * other than a plain retrieve needs ZZEventArgs set during OnInit.
 */
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// The action of a screen: OnInit, Process (dispatches ZZEventArgs, written ACTION;CODE, to the handlers), Render.
    /// </summary>
    public abstract class BaseAction
    {
        private StreamContext _Trans;
        private string _DbName = "";
        private string _ZZEventArgs = "";
        private string _ZZVIEW_STATUS_CODE = "";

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

        public string ZZEventArgs
        {
            get { return _ZZEventArgs; }
            set { _ZZEventArgs = value; }
        }

        public string ZZVIEW_STATUS_CODE
        {
            get { return _ZZVIEW_STATUS_CODE; }
            set { _ZZVIEW_STATUS_CODE = value; }
        }

        public abstract void OnInit(HttpContext objHttpContext);

        public abstract void Render(HtmlTextWriter objTextWriter);

        public abstract void OnRetrieve(string cDefined_Code);

        public abstract void OnDefault();

        public abstract void OnAddNew();

        public abstract void OnUpdate();

        public abstract void OnDelete();

        public abstract void OnUserDef(string cAction_Code, string cDefined_Code);

        public virtual void Process()
        {
            // Splitting into at most two parts keeps later semicolons inside the code, so
            // "USER1;A;B" gives action "USER1" and code "A;B". A null value reads as "".
            string[] args = (_ZZEventArgs ?? "").Split(new char[] { ';' }, 2);
            string code = args.Length > 1 ? args[1] : "";
            switch (args[0])
            {
                // An empty action falls to RETRIEVE; ";X" calls OnRetrieve("X") and "" calls
                // OnRetrieve("").
                case "":
                case "RETRIEVE":
                    OnRetrieve(code);
                    break;
                case "DEFAULT":
                    OnDefault();
                    break;
                case "ADDNEW":
                    OnAddNew();
                    break;
                case "UPDATE":
                    OnUpdate();
                    break;
                case "DELETE":
                    OnDelete();
                    break;
                // Matching is case-sensitive, so "update" reaches OnUserDef with code "" rather
                // than OnUpdate.
                default:
                    OnUserDef(args[0], code);
                    break;
            }
        }
    }
}
