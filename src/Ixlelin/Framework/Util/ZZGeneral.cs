using System;
using System.Configuration;
using System.Text;
using System.Web;

namespace Ixlelin.Framework.Util
{
    public class ZZGeneral
    {
        public static string Base64Encoder(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// The current request's value of name, "" when none.
        /// </summary>
        public static string XRequest(string name)
        {
            HttpContext context = HttpContext.Current;
            return context == null ? "" : context.Request[name] ?? "";
        }

        /// <summary>
        /// The appSetting DbName: the database is |DataDirectory|/DbName.db.
        /// </summary>
        public static string DbName()
        {
            return ConfigurationManager.AppSettings["DbName"];
        }
    }
}
