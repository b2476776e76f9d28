using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// A piece of logic working in a session (ZZLiveBlock, ZZLOGON_ID) through a context.
    /// </summary>
    public class BLogic
    {
        /// <summary>
        /// Trans stays null until set; the page and the tests set Trans, ZZLiveBlock and ZZLOGON_ID
        /// before calling Initialize.
        /// </summary>
        private StreamContext _Trans;
        private string _ZZLiveBlock = "";
        private string _ZZLOGON_ID = "";

        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }

        public string ZZLiveBlock
        {
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }

        public string ZZLOGON_ID
        {
            get { return _ZZLOGON_ID; }
            set { _ZZLOGON_ID = value; }
        }
    }
}
