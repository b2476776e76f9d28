namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The record toolbar: the buttons of the ';'-listed BTNS_CODE, of any class.
    /// </summary>
    public class dbToolbar : ZZBTNS
    {
        private WebBTNS _XWebBTNS = new WebBTNS();

        public WebBTNS XWebBTNS
        {
            get { return _XWebBTNS; }
        }

        public override void Process()
        {
            base.Process();
            _XWebBTNS.Buttons = BTNS ?? _XWebBTNS.Buttons;
        }
    }
}
