/*
 * Exception that carries three strings (a name, a logistic code and a reference) and joins them
 * into its message as "name: logistic refx".
 */
using System;

namespace Dot.StreamObject
{
    [Serializable]
    public class LogisticException : Exception
    {
        private string _Name = "";
        private string _Logistic = "";
        private string _Refx = "";

        /// <summary>
        /// For example ("ITEM_NO", "DataNotFd", "W99") gives the message "ITEM_NO: DataNotFd W99".
        /// </summary>
        public LogisticException(string name, string logistic, string refx) : base(name + ": " + logistic + " " + refx)
        {
            _Name = name;
            _Logistic = logistic;
            _Refx = refx;
        }

        public string Name
        {
            get { return _Name; }
        }

        public string Logistic
        {
            get { return _Logistic; }
        }

        public string Refx
        {
            get { return _Refx; }
        }
    }
}
