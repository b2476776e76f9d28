/*
 * Loads the ZZTAB rows of one UID_CODE into a WebPanels: set UID_CODE, call Create, then read
 * Panels.
 */
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The tabs of UID_CODE, from ZZTAB.
    /// </summary>
    public class dbTab : BLogic
    {
        private string _UID_CODE = "";
        private WebPanels _Panels = new WebPanels();

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }

        public WebPanels Panels
        {
            get { return _Panels; }
        }

        public void Create()
        {
            // Rows come back in ORDINAL order, and each call replaces the Tabs set earlier.
            _Panels.Tabs = Trans.Query("SELECT * FROM ZZTAB WHERE UID_CODE = @p0 ORDER BY ORDINAL", _UID_CODE);
        }
    }
}
