/*
 * Turns the requested page's file name into a class name, creates that class from this assembly as
 * a BaseAction, and drives it through one request. Only the file name counts, so /a/X.aspx and
 * /X.aspx reach the same class. A name with no matching class answers 404. The handler keeps no
 * per-request state in fields, so one instance can serve many requests.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.Aspx
{
    /// <summary>
    /// The start: for /UID.aspx, creates Ixlelin.UserPanel.UIDUI and calls OnInit, Process and Render.
    /// Registered for *.aspx in Web.config.
    /// </summary>
    public class XPageHandler : IHttpHandler
    {
        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            Type type = typeof(XPageHandler).Assembly.GetType("Ixlelin.UserPanel." + Path.GetFileNameWithoutExtension(context.Request.Url.AbsolutePath) + "UI");
            if (type == null)
            {
                throw new HttpException(404, context.Request.Url.AbsolutePath);
            }
            // A type that exists but does not derive from BaseAction throws InvalidCastException
            // here.
            BaseAction action = (BaseAction)Activator.CreateInstance(type);
            action.OnInit(context);
            action.Process();
            context.Response.ContentType = "text/html";
            context.Response.Charset = "utf-8";
            action.Render(new HtmlTextWriter(context.Response.Output));
        }
    }
}
