/*
 * Drives a server-rendered form and result grid for item master records, with a set of fixed item
 * fields plus custom fields defined per screen. OnInit must run first: it reads the request
 * status, opens the StreamContext shared by every helper, and builds the form layout, lookup box,
 * permission-gated caption fields and grid on one Window. setValue copies the form's field text
 * into the UID02167AE entity, and getValue copies the entity back into the fields and audit
 * captions. Render runs last: it builds the toolbars from the entity's data status, applies any
 * quick-lookup filter to the grid and has the Window write the HTML.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.XSQL;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel {
    /// <summary>
    /// 物料主檔
    /// </summary>
    public class UID02167AV {
        // 宣告常數
        private const string ZFILE_NAME = "UID02167AV";
        /// <summary>
        /// Edition code handed to the grid panel in OnInit as ZZMUKI_EDITION.
        /// </summary>
        private const string IXLELIN_EDITION = "MIN";
        // 物料主檔
        private XForm oXForm;
        /// <summary>
        /// Created in OnInit from DbName and then given to the converter, permissions, tabs,
        /// settings, options, lookup, toolbars and grid, so none of them has a StreamContext before
        /// OnInit runs.
        /// </summary>
        private StreamContext Trans;

        #region 宣告元件及變數
        /// <summary>
        /// Replaced in OnInit by the panels that dbTab builds, so a value set through ZZPanels
        /// before OnInit is discarded.
        /// </summary>
        private WebPanels objWebPanels = new WebPanels();
        private XEventArgs objXEventArgs = new XEventArgs();
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        private XStatus _STATUS_DATA = new XStatus();
        private WebLookup _WebLookup = new WebLookup();
        private WebOption _WebOption = new WebOption();
        private Window oWindow = new Window();
        private WebBTNS objWebBTNS = new WebBTNS();
        private WebCellsPanel _WebCellsPanel = new WebCellsPanel();
        private WebCaption objPARTBLM_USECURITY_CODE1 = new WebCaption();
        private WebCaption objPARTBLM_USECURITY_CODE2 = new WebCaption();
        private WebCaption objPARTBLM_USECURITY_CODE3 = new WebCaption();
        private WebCaption objPARTBLM_USECURITY_CODE4 = new WebCaption();
        private WebCaption objPARTBLM_USECURITY_CODE5 = new WebCaption();
        private WebCaption objPARTBLM_USECURITY_CODE6 = new WebCaption();
        private WebCaption objPARTBLM_UZADD_DATE = new WebCaption();
        private WebCaption objPARTBLM_UZADD_USER = new WebCaption();
        private WebCaption objPARTBLM_UZCHG_DATE = new WebCaption();
        private WebCaption objPARTBLM_UZCHG_USER = new WebCaption();
        private WebCaption objPARTBLM_USECURITY_RIGHT = new WebCaption();
        private WebCaption objPARTBLM_USTAGE_CODE = new WebCaption();
        private WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
        private WebCaption objPARTBLM_XUID_CODE = new WebCaption();
        /// <summary>
        /// Holds the components built from the custom field definitions in OnInit; setValue and
        /// getValue neither read nor write them.
        /// </summary>
        private List<AComponent> _ZZCDFElect = new List<AComponent>();

        /// <summary>
        /// Passed to the Window just before rendering, so entries added by a caller any time before
        /// Render reach the output.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();
        private string _ATVT_CODE = "";
        private string UID_CODE = "UID02167A";
        private string _DbName = "";
        /// <summary>
        /// Only reachable through the DATA_STATUS_CODE property; Render uses the entity's own
        /// DATA_STATUS_CODE for the toolbars instead.
        /// </summary>
        private string _DATA_STATUS_CODE = "NONE";
        private string _LOGON_LANG = "";
        private string _ZZLiveBlock = "";
        private string _ZZEventOpts = "";
        private string _ZZVIEW_STATUS_CODE = "";
        private string _ZZVIEW_STAGEU_CODE = "";
        private string _ZZEventStatus = "";
        private string _ZZEventStage = "";
        private string _ZZEventArgs = "";
        private string _ZZLOGON_ID = "";

        private XConvert _Convert = new XConvert();
        private ZZCaptions _Captions = new ZZCaptions();
        //宣告前端傳來內容
        private UID02167AE _UID02167AEntity = new UID02167AE();
        //宣告使用元件
        private WebTextBox objPARTBLM_ITEM_NO = new WebTextBox();
        private WebTextBox objPARTBLM_ITEM_ABBR_NAME = new WebTextBox();
        private WebTextBox objPARTBLM_ITEM_NAME01 = new WebTextBox();
        private WebTextBox objPARTBLM_ITEM_NAME02 = new WebTextBox();
        private WebTextBox objPARTBLM_ITEM_ALIAS_NAME = new WebTextBox();
        private WebTextBox objPARTBLM_UOM_CODE = new WebTextBox();
        private WebTextBox objPARTBLM_PROJ_NO = new WebTextBox();
        private WebTextBox objPARTBLM_CLASS_CODE = new WebTextBox();
        private WebTextBox objPARTBLM_CAT_CODE = new WebTextBox();
        private WebOption objPARTBLM_ABC_CLASS_CODE = new WebOption();
        private WebFloatBox objPARTBLM_MIN_STK = new WebFloatBox();
        private WebTextBox objPARTBLM_HAND_CODE = new WebTextBox();
        private WebBrowser objPARTBLM_HAND_CODEBrw = new WebBrowser();

        #endregion
        /// <summary>
        /// Copies every editable field's text into the entity, converting each value through
        /// _Convert, so it must run after OnInit has named and bound the fields.
        /// </summary>
        public void setValue() {
            _UID02167AEntity.ITEM_NO = _Convert.ToString(objPARTBLM_ITEM_NO.Text);
            // Only when the IsPostBack status entry is empty and lnk_PARTBLM_ITEM_NO gives a
            // non-empty value does that value replace the item number typed in the field;
            // otherwise the field text stands.
            if (_STATUS_DATA["IsPostBack"] == "") {
                if (ZZGeneral.XRequest("lnk_PARTBLM_ITEM_NO") != "") {
                    _UID02167AEntity.ITEM_NO = ZZGeneral.XRequest("lnk_PARTBLM_ITEM_NO");
                }
            }
            _UID02167AEntity.ITEM_ABBR_NAME = _Convert.ToString(objPARTBLM_ITEM_ABBR_NAME.Text);
            _UID02167AEntity.ITEM_NAME01 = _Convert.ToString(objPARTBLM_ITEM_NAME01.Text);
            _UID02167AEntity.ITEM_NAME02 = _Convert.ToString(objPARTBLM_ITEM_NAME02.Text);
            _UID02167AEntity.ITEM_ALIAS_NAME = _Convert.ToString(objPARTBLM_ITEM_ALIAS_NAME.Text);
            _UID02167AEntity.UOM_CODE = _Convert.ToString(objPARTBLM_UOM_CODE.Text);
            _UID02167AEntity.PROJ_NO = _Convert.ToString(objPARTBLM_PROJ_NO.Text);
            _UID02167AEntity.CLASS_CODE = _Convert.ToString(objPARTBLM_CLASS_CODE.Text);
            _UID02167AEntity.CAT_CODE = _Convert.ToString(objPARTBLM_CAT_CODE.Text);
            _UID02167AEntity.ABC_CLASS_CODE = _Convert.ToString(objPARTBLM_ABC_CLASS_CODE.Text);
            // The only numeric field: its text goes through ToDecimal, while all other fields stay
            // strings.
            _UID02167AEntity.MIN_STK = _Convert.ToDecimal(objPARTBLM_MIN_STK.Text);
            _UID02167AEntity.HAND_CODE = _Convert.ToString(objPARTBLM_HAND_CODE.Text);
        }

        /// <summary>
        /// Reverse of setValue: pushes entity values into the fields for display, and also fills
        /// the security and audit captions that setValue never reads back.
        /// </summary>
        public void getValue() {
            objPARTBLM_ITEM_NO.Text = _Convert.ToString(_UID02167AEntity.ITEM_NO);
            objPARTBLM_ITEM_ABBR_NAME.Text = _Convert.ToString(_UID02167AEntity.ITEM_ABBR_NAME);
            objPARTBLM_ITEM_NAME01.Text = _Convert.ToString(_UID02167AEntity.ITEM_NAME01);
            objPARTBLM_ITEM_NAME02.Text = _Convert.ToString(_UID02167AEntity.ITEM_NAME02);
            objPARTBLM_ITEM_ALIAS_NAME.Text = _Convert.ToString(_UID02167AEntity.ITEM_ALIAS_NAME);
            objPARTBLM_UOM_CODE.Text = _Convert.ToString(_UID02167AEntity.UOM_CODE);
            objPARTBLM_PROJ_NO.Text = _Convert.ToString(_UID02167AEntity.PROJ_NO);
            objPARTBLM_CLASS_CODE.Text = _Convert.ToString(_UID02167AEntity.CLASS_CODE);
            objPARTBLM_CAT_CODE.Text = _Convert.ToString(_UID02167AEntity.CAT_CODE);
            objPARTBLM_ABC_CLASS_CODE.Text = _Convert.ToString(_UID02167AEntity.ABC_CLASS_CODE);
            objPARTBLM_MIN_STK.Text = _Convert.ToString(_UID02167AEntity.MIN_STK);
            objPARTBLM_HAND_CODE.Text = _Convert.ToString(_UID02167AEntity.HAND_CODE);
            // These captions take the entity values as they are, without _Convert; they are filled
            // even when the permission check in OnInit left them unnamed and off the form.
            objPARTBLM_USECURITY_CODE1.Text = _UID02167AEntity.USECURITY_CODE1;
            objPARTBLM_USECURITY_CODE2.Text = _UID02167AEntity.USECURITY_CODE2;
            objPARTBLM_USECURITY_CODE3.Text = _UID02167AEntity.USECURITY_CODE3;
            objPARTBLM_USECURITY_CODE4.Text = _UID02167AEntity.USECURITY_CODE4;
            objPARTBLM_USECURITY_CODE5.Text = _UID02167AEntity.USECURITY_CODE5;
            objPARTBLM_USECURITY_CODE6.Text = _UID02167AEntity.USECURITY_CODE6;
            objPARTBLM_USECURITY_RIGHT.Text = _UID02167AEntity.USECURITY_RIGHT.ToString();
            objPARTBLM_UZADD_DATE.Text = _UID02167AEntity.UZADD_DATE;
            objPARTBLM_UZADD_USER.Text = _UID02167AEntity.UZADD_USER;
            objPARTBLM_UZCHG_DATE.Text = _UID02167AEntity.UZCHG_DATE;
            objPARTBLM_UZCHG_USER.Text = _UID02167AEntity.UZCHG_USER;
        }

        /// <summary>
        /// Builds everything the other methods rely on, in an order that matters: status data
        /// first, then the StreamContext, then helpers that need it, then captions, then the
        /// components that use captions.
        /// </summary>
        public void OnInit(HttpContext objHttpContext) {
            UID_CODE = "UID02167A";
            // Goes through the DbName property; the StreamContext, captions, lookup, form and grid
            // below all read this value.
            DbName = ZZGeneral.DbName();
            // The status store has to be initialised from the context before any of its keys are
            // written or read below.
            _STATUS_DATA.OnInit(objHttpContext);
            _STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
            _STATUS_DATA["ZZUSQL_CODE"] = "QID02167A";
            // Request state copied into properties here; ZZVIEW_STATUS_CODE and ZZVIEW_STAGEU_CODE
            // are written back to the status store in Render.
            ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
            ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
            LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
            ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
            ZZEventStage = _STATUS_DATA["ZZEventStage"];
            ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
            ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
            ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];
            Trans = new StreamContext(DbName);
            ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);
            // The logon id comes from the live block named by ZZLiveBlock, and later decides
            // whether the security captions are added.
            XLiveManagement oLiveManagement = XLiveManagement.getInstance();
            oLiveManagement.DbName = DbName;
            ZZLOGON_ID = oLiveManagement[ZZLiveBlock].getValue("LOGON_ID");
            // An explicit language in the status data wins; only when it is empty does the live
            // block's LOGON_LANG apply.
            if (LOGON_LANG == "") {
                LOGON_LANG = oLiveManagement[ZZLiveBlock].getValue("LOGON_LANG");
            }

            // 數值轉換
            _Convert.ZZLiveBlock = ZZLiveBlock;
            // The converter needs the live block and the StreamContext before setValue or getValue
            // use it.
            _Convert.Trans = Trans;

            // 抓取畫面元件及語系檔
            _Captions = new ZZCaptions();
            // LoadCaption is called further down only after DbName is set here, and every Caption
            // lookup in this method comes after that load.
            _Captions.DbName = DbName;

            // 登入者的相關權限
            _DocsPermission.Trans = Trans;

            // Tab自訂的名單
            dbTab xwebtab = new dbTab();
            xwebtab.UID_CODE = UID_CODE;
            xwebtab.Trans = Trans;
            // Create must run after UID_CODE and Trans are set, since its Panels become the
            // window's panels on the next lines.
            xwebtab.Create();
            objWebPanels = xwebtab.Panels;
            oWindow.AddPanels(objWebPanels);
            oWindow.Trans = Trans;
            oWindow.ZZLiveBlock = ZZLiveBlock;
            oWindow.LOGON_LANG = LOGON_LANG;

            // Setting Page Size
            ZZSetting setting = new ZZSetting();
            // Trans is set before the setting is read for ZZLOOKUP_ANY_COLUMN below.
            setting.Trans = Trans;
            // Caption and localIt Message
            _Captions.LoadCaption();

            //區塊語系
            _WebOption.Name = "Txt_Quick_Field";
            // The quick-field selector starts as VIEW; both codes below stay VIEW unless the
            // any-column setting is on.
            _WebOption.STATUS_CODE = "VIEW";
            _WebOption.VIEW_STATUS_CODE = "VIEW";
            bool lookupAnyColumn = setting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES");
            // When the setting is on, the any-column choice is added first and the selector's
            // STATUS_CODE and VIEW_STAGEU_CODE become HIDDEN, while VIEW_STATUS_CODE stays VIEW.
            if (lookupAnyColumn) {
                _WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
                _WebOption.STATUS_CODE = "HIDDEN";
                _WebOption.VIEW_STAGEU_CODE = "HIDDEN";
            }
            // Option keys use the table.column form that Render passes to AddXWhereClause, so a
            // key added here must match a column the grid query can filter on.
            _WebOption.Add("PARTBLM.ITEM_NO", _Captions.Caption(UID_CODE, "lbl_ITEM_NO"));
            _WebOption.Add("PARTBLM.ITEM_ABBR_NAME", _Captions.Caption(UID_CODE, "lbl_ITEM_ABBR_NAME"));
            _WebOption.Add("PARTBLM.ITEM_NAME01", _Captions.Caption(UID_CODE, "lbl_ITEM_NAME01"));
            _WebOption.Add("PARTBLM.ITEM_NAME02", _Captions.Caption(UID_CODE, "lbl_ITEM_NAME02"));
            _WebOption.Add("PARTBLM.ITEM_ALIAS_NAME", _Captions.Caption(UID_CODE, "lbl_ITEM_ALIAS_NAME"));
            _WebOption.Add("PARTBLM.UOM_CODE", _Captions.Caption(UID_CODE, "lbl_UOM_CODE"));
            _WebOption.Add("PARTBLM.PROJ_NO", _Captions.Caption(UID_CODE, "lbl_PROJ_NO"));
            _WebOption.Add("PARTBLM.CLASS_CODE", _Captions.Caption(UID_CODE, "lbl_CLASS_CODE"));
            _WebOption.Add("PARTBLM.CAT_CODE", _Captions.Caption(UID_CODE, "lbl_CAT_CODE"));
            _WebOption.Add("PARTBLM.ABC_CLASS_CODE", _Captions.Caption(UID_CODE, "lbl_ABC_CLASS_CODE"));
            _WebOption.Add("PARTBLM.HAND_CODE", _Captions.Caption(UID_CODE, "lbl_HAND_CODE"));

            // The lookup reads its selected column from the option list set two lines below, and
            // the Window gets it before the form is added.
            _WebLookup.UGET_CODE = "QDD02167A"; //查詢組態方案
            _WebLookup.Trans = Trans;
            _WebLookup.DbName = DbName;
            _WebLookup.XWebOption = _WebOption;
            oWindow.AddLookUp(_WebLookup);

            // Option, dependency and custom-field loaders share the screen code and StreamContext;
            // each is used only after its own Process call further down.
            XOption op = new XOption();
            op.UID_CODE = UID_CODE;
            op.Trans = Trans;
            XDepend depend = new XDepend();
            depend.UID_CODE = UID_CODE;
            depend.Trans = Trans;
            ZZCDF customFields = new ZZCDF();
            customFields.UID_CODE = UID_CODE;
            customFields.Trans = Trans;


            oXForm = new XForm();
            oXForm.UID_CODE = UID_CODE;
            oXForm.DbName = DbName;
            // 物料編號
            objPARTBLM_ITEM_NO.Name = "Txt_PARTBLM_ITEM_NO";
            objPARTBLM_ITEM_NO.OnBlurEvents = "";
            // Length 18 and Compulsory true; the item number and the unit of measure are the only
            // fixed fields marked compulsory.
            objPARTBLM_ITEM_NO.Length = 18;
            objPARTBLM_ITEM_NO.Height = 0;
            objPARTBLM_ITEM_NO.Decimal_Point = 0;
            objPARTBLM_ITEM_NO.STATUS_CODE = "";
            objPARTBLM_ITEM_NO.Compulsory = true;
            objPARTBLM_ITEM_NO.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_NO");
            objPARTBLM_ITEM_NO.COLSPAN = 1;
            objPARTBLM_ITEM_NO.ROWSPAN = 1;
            // Index values for the fixed fields rise from 102000 to 117000 in the order the fields
            // are added here.
            objPARTBLM_ITEM_NO.Index = 102000;
            objPARTBLM_ITEM_NO.NEW_LINE = true;
            objPARTBLM_ITEM_NO.NEW_CELL = true;
            objPARTBLM_ITEM_NO.LINE_REVEAL = false;
            oXForm.AddObject(objPARTBLM_ITEM_NO);

            // 物料簡稱
            objPARTBLM_ITEM_ABBR_NAME.Name = "Txt_PARTBLM_ITEM_ABBR_NAME";
            objPARTBLM_ITEM_ABBR_NAME.OnBlurEvents = "";
            objPARTBLM_ITEM_ABBR_NAME.Length = 12;
            objPARTBLM_ITEM_ABBR_NAME.Height = 0;
            objPARTBLM_ITEM_ABBR_NAME.Decimal_Point = 0;
            objPARTBLM_ITEM_ABBR_NAME.STATUS_CODE = "";
            objPARTBLM_ITEM_ABBR_NAME.Compulsory = false;
            objPARTBLM_ITEM_ABBR_NAME.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_ABBR_NAME");
            objPARTBLM_ITEM_ABBR_NAME.COLSPAN = 1;
            objPARTBLM_ITEM_ABBR_NAME.ROWSPAN = 1;
            objPARTBLM_ITEM_ABBR_NAME.Index = 103000;
            objPARTBLM_ITEM_ABBR_NAME.NEW_LINE = true;
            objPARTBLM_ITEM_ABBR_NAME.NEW_CELL = true;
            objPARTBLM_ITEM_ABBR_NAME.LINE_REVEAL = false;
            oXForm.AddObject(objPARTBLM_ITEM_ABBR_NAME);

            // 物料規格
            objPARTBLM_ITEM_NAME01.Name = "Txt_PARTBLM_ITEM_NAME01";
            objPARTBLM_ITEM_NAME01.OnBlurEvents = "";
            objPARTBLM_ITEM_NAME01.Length = 40;
            objPARTBLM_ITEM_NAME01.Height = 0;
            objPARTBLM_ITEM_NAME01.Decimal_Point = 0;
            objPARTBLM_ITEM_NAME01.STATUS_CODE = "";
            objPARTBLM_ITEM_NAME01.Compulsory = false;
            objPARTBLM_ITEM_NAME01.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_NAME01");
            objPARTBLM_ITEM_NAME01.COLSPAN = 4;
            objPARTBLM_ITEM_NAME01.ROWSPAN = 1;
            objPARTBLM_ITEM_NAME01.Index = 104000;
            objPARTBLM_ITEM_NAME01.NEW_LINE = true;
            objPARTBLM_ITEM_NAME01.NEW_CELL = true;
            objPARTBLM_ITEM_NAME01.LINE_REVEAL = false;
            oXForm.AddObject(objPARTBLM_ITEM_NAME01);

            // 物料品名
            objPARTBLM_ITEM_NAME02.Name = "Txt_PARTBLM_ITEM_NAME02";
            objPARTBLM_ITEM_NAME02.OnBlurEvents = "";
            objPARTBLM_ITEM_NAME02.Length = 40;
            objPARTBLM_ITEM_NAME02.Height = 0;
            objPARTBLM_ITEM_NAME02.Decimal_Point = 0;
            objPARTBLM_ITEM_NAME02.STATUS_CODE = "";
            objPARTBLM_ITEM_NAME02.Compulsory = false;
            objPARTBLM_ITEM_NAME02.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_NAME02");
            objPARTBLM_ITEM_NAME02.COLSPAN = 4;
            objPARTBLM_ITEM_NAME02.ROWSPAN = 1;
            objPARTBLM_ITEM_NAME02.Index = 105000;
            objPARTBLM_ITEM_NAME02.NEW_LINE = true;
            objPARTBLM_ITEM_NAME02.NEW_CELL = true;
            objPARTBLM_ITEM_NAME02.LINE_REVEAL = false;
            oXForm.AddObject(objPARTBLM_ITEM_NAME02);

            // 物料爿語
            objPARTBLM_ITEM_ALIAS_NAME.Name = "Txt_PARTBLM_ITEM_ALIAS_NAME";
            objPARTBLM_ITEM_ALIAS_NAME.OnBlurEvents = "";
            objPARTBLM_ITEM_ALIAS_NAME.Length = 20;
            objPARTBLM_ITEM_ALIAS_NAME.Height = 0;
            objPARTBLM_ITEM_ALIAS_NAME.Decimal_Point = 0;
            objPARTBLM_ITEM_ALIAS_NAME.STATUS_CODE = "";
            objPARTBLM_ITEM_ALIAS_NAME.Compulsory = false;
            objPARTBLM_ITEM_ALIAS_NAME.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_ALIAS_NAME");
            objPARTBLM_ITEM_ALIAS_NAME.COLSPAN = 1;
            objPARTBLM_ITEM_ALIAS_NAME.ROWSPAN = 1;
            objPARTBLM_ITEM_ALIAS_NAME.Index = 108000;
            objPARTBLM_ITEM_ALIAS_NAME.NEW_LINE = true;
            objPARTBLM_ITEM_ALIAS_NAME.NEW_CELL = true;
            objPARTBLM_ITEM_ALIAS_NAME.LINE_REVEAL = false;
            oXForm.AddObject(objPARTBLM_ITEM_ALIAS_NAME);

            // 庫存單位
            objPARTBLM_UOM_CODE.Name = "Txt_PARTBLM_UOM_CODE";
            objPARTBLM_UOM_CODE.OnBlurEvents = "";
            objPARTBLM_UOM_CODE.Length = 6;
            objPARTBLM_UOM_CODE.Height = 0;
            objPARTBLM_UOM_CODE.Decimal_Point = 0;
            objPARTBLM_UOM_CODE.STATUS_CODE = "";
            objPARTBLM_UOM_CODE.Compulsory = true;
            objPARTBLM_UOM_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UOM_CODE");
            objPARTBLM_UOM_CODE.COLSPAN = 1;
            objPARTBLM_UOM_CODE.ROWSPAN = 1;
            objPARTBLM_UOM_CODE.Index = 109000;
            // NEW_LINE is false here, unlike on the field before it; the same holds for
            // CLASS_CODE, ABC_CLASS_CODE and HAND_CODE.
            objPARTBLM_UOM_CODE.NEW_LINE = false;
            objPARTBLM_UOM_CODE.NEW_CELL = true;
            objPARTBLM_UOM_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objPARTBLM_UOM_CODE);

            // 專案編號
            objPARTBLM_PROJ_NO.Name = "Txt_PARTBLM_PROJ_NO";
            objPARTBLM_PROJ_NO.OnBlurEvents = "";
            objPARTBLM_PROJ_NO.Length = 18;
            objPARTBLM_PROJ_NO.Height = 0;
            objPARTBLM_PROJ_NO.Decimal_Point = 0;
            objPARTBLM_PROJ_NO.STATUS_CODE = "";
            objPARTBLM_PROJ_NO.Compulsory = false;
            objPARTBLM_PROJ_NO.Caption = _Captions.Caption(UID_CODE, "lbl_PROJ_NO");
            objPARTBLM_PROJ_NO.COLSPAN = 1;
            objPARTBLM_PROJ_NO.ROWSPAN = 1;
            objPARTBLM_PROJ_NO.Index = 110000;
            objPARTBLM_PROJ_NO.NEW_LINE = true;
            objPARTBLM_PROJ_NO.NEW_CELL = true;
            objPARTBLM_PROJ_NO.LINE_REVEAL = false;
            oXForm.AddObject(objPARTBLM_PROJ_NO);

            // 產品系列
            objPARTBLM_CLASS_CODE.Name = "Txt_PARTBLM_CLASS_CODE";
            objPARTBLM_CLASS_CODE.OnBlurEvents = "";
            objPARTBLM_CLASS_CODE.Length = 8;
            objPARTBLM_CLASS_CODE.Height = 0;
            objPARTBLM_CLASS_CODE.Decimal_Point = 0;
            objPARTBLM_CLASS_CODE.STATUS_CODE = "";
            objPARTBLM_CLASS_CODE.Compulsory = false;
            objPARTBLM_CLASS_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_CLASS_CODE");
            objPARTBLM_CLASS_CODE.COLSPAN = 1;
            objPARTBLM_CLASS_CODE.ROWSPAN = 1;
            objPARTBLM_CLASS_CODE.Index = 111000;
            objPARTBLM_CLASS_CODE.NEW_LINE = false;
            objPARTBLM_CLASS_CODE.NEW_CELL = true;
            objPARTBLM_CLASS_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objPARTBLM_CLASS_CODE);

            // 產品類別
            objPARTBLM_CAT_CODE.Name = "Txt_PARTBLM_CAT_CODE";
            objPARTBLM_CAT_CODE.OnBlurEvents = "";
            objPARTBLM_CAT_CODE.Length = 8;
            objPARTBLM_CAT_CODE.Height = 0;
            objPARTBLM_CAT_CODE.Decimal_Point = 0;
            objPARTBLM_CAT_CODE.STATUS_CODE = "";
            objPARTBLM_CAT_CODE.Compulsory = false;
            objPARTBLM_CAT_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_CAT_CODE");
            objPARTBLM_CAT_CODE.COLSPAN = 1;
            objPARTBLM_CAT_CODE.ROWSPAN = 1;
            objPARTBLM_CAT_CODE.Index = 112000;
            objPARTBLM_CAT_CODE.NEW_LINE = true;
            objPARTBLM_CAT_CODE.NEW_CELL = true;
            objPARTBLM_CAT_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objPARTBLM_CAT_CODE);

            // ABC 等級
            objPARTBLM_ABC_CLASS_CODE.Name = "Txt_PARTBLM_ABC_CLASS_CODE";
            objPARTBLM_ABC_CLASS_CODE.OnBlurEvents = "";
            objPARTBLM_ABC_CLASS_CODE.Length = 5;
            objPARTBLM_ABC_CLASS_CODE.Height = 0;
            objPARTBLM_ABC_CLASS_CODE.Decimal_Point = 0;
            // ABC class, minimum stock and warehouse carry ADDNEW,UPDATE as STATUS_CODE; every
            // other fixed field leaves it empty.
            objPARTBLM_ABC_CLASS_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objPARTBLM_ABC_CLASS_CODE.Compulsory = false;
            objPARTBLM_ABC_CLASS_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_ABC_CLASS_CODE");
            objPARTBLM_ABC_CLASS_CODE.COLSPAN = 1;
            objPARTBLM_ABC_CLASS_CODE.ROWSPAN = 1;
            objPARTBLM_ABC_CLASS_CODE.Index = 113000;
            objPARTBLM_ABC_CLASS_CODE.NEW_LINE = false;
            objPARTBLM_ABC_CLASS_CODE.NEW_CELL = true;
            objPARTBLM_ABC_CLASS_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objPARTBLM_ABC_CLASS_CODE);
            // OPT_CODE must be set before Process, and Option is read only after Process has
            // filled it.
            op.OPT_CODE = "OPT_ABC_CLASS";
            op.Process();
            objPARTBLM_ABC_CLASS_CODE.Option = op.Option;

            // 基本存量
            objPARTBLM_MIN_STK.Name = "Txt_PARTBLM_MIN_STK";
            objPARTBLM_MIN_STK.OnBlurEvents = "";
            objPARTBLM_MIN_STK.Length = 15;
            objPARTBLM_MIN_STK.Height = 0;
            // Decimal_Point stays 0 on this float box, and setValue converts its text with
            // ToDecimal.
            objPARTBLM_MIN_STK.Decimal_Point = 0;
            objPARTBLM_MIN_STK.STATUS_CODE = "ADDNEW,UPDATE";
            objPARTBLM_MIN_STK.Compulsory = false;
            objPARTBLM_MIN_STK.Caption = _Captions.Caption(UID_CODE, "lbl_MIN_STK");
            objPARTBLM_MIN_STK.COLSPAN = 1;
            objPARTBLM_MIN_STK.ROWSPAN = 1;
            objPARTBLM_MIN_STK.Index = 115000;
            objPARTBLM_MIN_STK.NEW_LINE = true;
            objPARTBLM_MIN_STK.NEW_CELL = true;
            objPARTBLM_MIN_STK.LINE_REVEAL = false;
            oXForm.AddObject(objPARTBLM_MIN_STK);

            // 存放倉庫代號
            objPARTBLM_HAND_CODE.Name = "Txt_PARTBLM_HAND_CODE";
            objPARTBLM_HAND_CODE.OnBlurEvents = "";
            objPARTBLM_HAND_CODE.Length = 8;
            objPARTBLM_HAND_CODE.Height = 0;
            objPARTBLM_HAND_CODE.Decimal_Point = 0;
            objPARTBLM_HAND_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objPARTBLM_HAND_CODE.Compulsory = false;
            objPARTBLM_HAND_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_HAND_CODE");
            objPARTBLM_HAND_CODE.COLSPAN = 1;
            objPARTBLM_HAND_CODE.ROWSPAN = 1;
            objPARTBLM_HAND_CODE.Index = 117000;
            objPARTBLM_HAND_CODE.NEW_LINE = false;
            objPARTBLM_HAND_CODE.NEW_CELL = true;
            objPARTBLM_HAND_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objPARTBLM_HAND_CODE);
            // The warehouse field gets a browser bound to HANDTBM.HAND_CODE; both the browser and
            // the text box use HAND_CODE as UGET_CODE.
            objPARTBLM_HAND_CODE.Browser = objPARTBLM_HAND_CODEBrw;
            objPARTBLM_HAND_CODEBrw.UGET_CODE = "HAND_CODE";
            objPARTBLM_HAND_CODEBrw.Data_Viewer = "";
            objPARTBLM_HAND_CODEBrw.ACTIVE_FIELD = "HANDTBM.HAND_CODE";
            // This blur handler replaces the empty string set earlier for this field, calling
            // RefreshData with HAND_CODE, XREF and the field's own name.
            objPARTBLM_HAND_CODE.OnBlurEvents = "RefreshData('HAND_CODE','XREF','Txt_PARTBLM_HAND_CODE');";
            objPARTBLM_HAND_CODE.UGET_CODE = "HAND_CODE";

            // 取得客製欄位設計
            customFields.Process();
            // One component per custom field definition loaded by Process; with no definitions the
            // loop adds nothing and the form holds only fixed fields.
            foreach (VContexts ctx in customFields.ZZCDFS) {
                AComponent component;
                // Type code D gives a date box, L a check box, N a float box; any other code,
                // including an empty one, falls to a plain text box.
                if (ctx.getValue("CDF_TP_CODE") == "D") {
                    component = new WebDateBox();
                } else if (ctx.getValue("CDF_TP_CODE") == "L") {
                    component = new WebCheckBox();
                } else if (ctx.getValue("CDF_TP_CODE") == "N") {
                    component = new WebFloatBox();
                } else {
                    component = new WebTextBox();
                }
                // The component name is the CDF_CODE with a Txt_CDF_ prefix, so a code of X1 gives
                // Txt_CDF_X1.
                component.Name = "Txt_CDF_" + ctx.getValue("CDF_CODE");
                component.Length = ctx.getInteger("CDF_LENGTH");
                component.Height = 1;
                component.Decimal_Point = ctx.getInteger("DECIMAL_POINT");
                component.STATUS_CODE = ctx.getValue("STATUS_CODE");
                // A column that may be null is optional; a non-nullable column makes the field
                // compulsory.
                component.Compulsory = !ctx.getBoolean("COLUMN_NULLABLE");
                // A non-empty LABEL_ID is resolved through the loaded captions; otherwise the
                // definition's CDF_NAME01 is shown as it is.
                if (ctx.getValue("LABEL_ID") != "") {
                    component.Caption = _Captions.Caption(UID_CODE, ctx.getValue("LABEL_ID"));
                } else {
                    component.Caption = ctx.getValue("CDF_NAME01");
                }
                component.COLSPAN = 1;
                component.ROWSPAN = 1;
                // Index comes straight from ORDINAL rather than from a fixed value like the fields
                // above.
                component.Index = ctx.getInteger("ORDINAL");
                component.NEW_LINE = true;
                component.NEW_CELL = true;
                component.LINE_REVEAL = false;
                // Each component goes both into _ZZCDFElect and onto the form.
                _ZZCDFElect.Add(component);
                oXForm.AddObject(component);
            }

            #region 權限管理
            // The security codes, rights, stage and audit captions are named and registered only
            // when this check passes for the logged-on user; otherwise they never reach the form.
            if (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE")) {
                objPARTBLM_USECURITY_CODE1.NEW_LINE = true;
                objPARTBLM_USECURITY_CODE1.Name = "Txt_PARTBLM_USECURITY_CODE1";
                objPARTBLM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE1");
                // These captions go through AuthObject rather than AddObject, and NEW_LINE is true
                // on every other one, starting each pair: codes 1 and 2, 3 and 4, 5 and 6, right
                // and stage, add date and user, change date and user.
                oXForm.AuthObject(objPARTBLM_USECURITY_CODE1);

                objPARTBLM_USECURITY_CODE2.Name = "Txt_PARTBLM_USECURITY_CODE2";
                objPARTBLM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE2");
                oXForm.AuthObject(objPARTBLM_USECURITY_CODE2);

                objPARTBLM_USECURITY_CODE3.NEW_LINE = true;
                objPARTBLM_USECURITY_CODE3.Name = "Txt_PARTBLM_USECURITY_CODE3";
                objPARTBLM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE3");
                oXForm.AuthObject(objPARTBLM_USECURITY_CODE3);

                objPARTBLM_USECURITY_CODE4.Name = "Txt_PARTBLM_USECURITY_CODE4";
                objPARTBLM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE4");
                oXForm.AuthObject(objPARTBLM_USECURITY_CODE4);

                objPARTBLM_USECURITY_CODE5.NEW_LINE = true;
                objPARTBLM_USECURITY_CODE5.Name = "Txt_PARTBLM_USECURITY_CODE5";
                objPARTBLM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE5");
                oXForm.AuthObject(objPARTBLM_USECURITY_CODE5);

                objPARTBLM_USECURITY_CODE6.Name = "Txt_PARTBLM_USECURITY_CODE6";
                objPARTBLM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE6");
                oXForm.AuthObject(objPARTBLM_USECURITY_CODE6);

                objPARTBLM_USECURITY_RIGHT.NEW_LINE = true;
                objPARTBLM_USECURITY_RIGHT.Name = "Txt_PARTBLM_USECURITY_RIGHT";
                objPARTBLM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_RIGHT");
                oXForm.AuthObject(objPARTBLM_USECURITY_RIGHT);

                // Its Text is set in Render from ZZVIEW_STAGEU_CODE, not by getValue.
                objPARTBLM_USTAGE_CODE.NEW_LINE = false;
                objPARTBLM_USTAGE_CODE.Name = "Txt_PARTBLM_USTAGE_CODE";
                objPARTBLM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_USTAGE_CODE");
                oXForm.AuthObject(objPARTBLM_USTAGE_CODE);

                objPARTBLM_UZADD_DATE.NEW_LINE = true;
                objPARTBLM_UZADD_DATE.Name = "Txt_PARTBLM_UZADD_DATE";
                objPARTBLM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_DATE");
                oXForm.AuthObject(objPARTBLM_UZADD_DATE);

                objPARTBLM_UZADD_USER.Name = "Txt_PARTBLM_UZADD_USER";
                objPARTBLM_UZADD_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_USER");
                oXForm.AuthObject(objPARTBLM_UZADD_USER);

                objPARTBLM_UZCHG_DATE.NEW_LINE = true;
                objPARTBLM_UZCHG_DATE.Name = "Txt_PARTBLM_UZCHG_DATE";
                objPARTBLM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_DATE");
                oXForm.AuthObject(objPARTBLM_UZCHG_DATE);

                objPARTBLM_UZCHG_USER.Name = "Txt_PARTBLM_UZCHG_USER";
                objPARTBLM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_USER");
                oXForm.AuthObject(objPARTBLM_UZCHG_USER);
            }

            // Added with HIDDEN status whatever the permission check returned.
            objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
            objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UXDIR_CODE");
            objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
            objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
            // 102002 sits just after the item number's 102000.
            objDATA_VFS_UXDIR_CODE.Index = 102002;
            objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
            oXForm.AddObject(objDATA_VFS_UXDIR_CODE);

            // Registered for every user, outside the permission check, with its text fixed to the
            // screen code.
            objPARTBLM_XUID_CODE.NEW_LINE = true;
            objPARTBLM_XUID_CODE.Name = "Txt_PARTBLM_XUID_CODE";
            objPARTBLM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
            objPARTBLM_XUID_CODE.Text = UID_CODE;
            oXForm.AuthObject(objPARTBLM_XUID_CODE);
            #endregion
            // 取得必要欄位
            depend.Process();
            // The dependencies are loaded only after every component is on the form, and the form
            // is handed to the Window after that.
            oXForm.AddXDepend(depend.Depends);

            // 表單交給視窗程式控管
            oWindow.AddWebForm(oXForm);

            #region 網格的處理
            // The grid runs the same query code QID02167A that OnInit stored as ZZUSQL_CODE, 15
            // rows per page.
            _WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
            _WebCellsPanel.Name = "Wxf";
            _WebCellsPanel.UID_CODE = UID_CODE;
            _WebCellsPanel.USQL_CODE = "QID02167A";
            _WebCellsPanel.STATUS_CODE = "VIEW";
            _WebCellsPanel.IsRender = true;
            _WebCellsPanel.DbName = DbName;
            _WebCellsPanel.PageSize = 15;
            // The grid is initialised from the context before WxfLook_Up is set on it.
            _WebCellsPanel.OnInit(objHttpContext);
            _WebCellsPanel.WxfLook_Up = true;
            // USQL_CODE was set to a constant just above, so this check passes here.
            if (_WebCellsPanel.USQL_CODE != "") {
                oWindow.AddWxfPanel(_WebCellsPanel);
            }
            #endregion
            // DbName is set on the Window just before its OnInit, which runs last once panels,
            // lookup, form and grid are all attached.
            oWindow.DbName = DbName;
            oWindow.OnInit(objHttpContext);
        }

        /// <summary>
        /// Must follow OnInit and, for the current record, setValue or an Entity assignment,
        /// because the toolbars, panel values and grid pointer all read the entity.
        /// </summary>
        public void Render(System.Web.UI.HtmlTextWriter objTextWriter) {

            // The grid's view status, the view stage and the entity's item number are stored on
            // this screen's panels before rendering.
            objWebPanels.setValue(UID_CODE, "view_status", _WebCellsPanel.VIEW_STATUS);
            objWebPanels[UID_CODE, "stage"] = ZZVIEW_STAGEU_CODE;
            objWebPanels[UID_CODE, "XITEM_NO"] = _UID02167AEntity.ITEM_NO;
            // The toolbar is built from the UPDATE button set and the entity's data status, so the
            // buttons offered follow the record's state.
            dbToolbar btns = new dbToolbar();
            btns.BTNS_CODE = "UPDATE;";
            btns.UID_CODE = UID_CODE;
            btns.Trans = Trans;
            // Each of the three button sets reads the entity's DATA_STATUS_CODE, not the class's
            // own DATA_STATUS_CODE property.
            btns.DATA_STATUS_CODE = _UID02167AEntity.DATA_STATUS_CODE;
            btns.Process();
            objWebBTNS = btns.XWebBTNS;

            ZZBTNS fun = new ZZBTNS();
            fun.BTNS_CODE = "UID02167A_FUNS;Basic_VFS";
            fun.UID_CODE = UID_CODE;
            fun.BTN_CLASS_CODE = "FUNS";
            fun.Trans = Trans;
            fun.DATA_STATUS_CODE = _UID02167AEntity.DATA_STATUS_CODE;
            fun.Process();
            // Function and print buttons are appended only when their loader returned a list, so a
            // null result leaves the toolbar as built above.
            if (fun.BTNS != null) {
                objWebBTNS.Buttons.AddRange(fun.BTNS);
            }

            ZZBTNS printfun = new ZZBTNS();
            //印表機中的報表名稱
            printfun.BTNS_CODE = "ADVANCE;UID02167A";
            printfun.UID_CODE = UID_CODE;
            printfun.BTN_CLASS_CODE = "PRINT";
            printfun.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            printfun.Trans = Trans;
            printfun.DATA_STATUS_CODE = _UID02167AEntity.DATA_STATUS_CODE;
            printfun.Process();
            if (printfun.BTNS != null) {
                objWebBTNS.Buttons.AddRange(printfun.BTNS);
            }

            // The toolbar goes to the Window only after both extra button sets have been appended
            // to it.
            oWindow.AddToolBar(objWebBTNS);
            objPARTBLM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
            // The view codes read in OnInit, or set through the properties since, are written back
            // to the status store and the Window.
            _STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
            _STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
            oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;

            #region 網格的處理
            // Trans, view codes, event args and the entity's primary key are given to the grid
            // before it runs its query.
            _WebCellsPanel.Trans = Trans;
            _WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            _WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.ZZEventArgs = ZZEventArgs;
            _WebCellsPanel.Pointer_Value = _UID02167AEntity.PK_DATA;
            if (_WebCellsPanel.USQL_CODE != "") {
                // Web Option
                if (_WebOption.Text != "" && _WebLookup.Text != "") {
                    // Same columns as the quick-field options in OnInit, each with a leading
                    // semicolon, giving ;PARTBLM.ITEM_NO;...;PARTBLM.HAND_CODE.
                    string lookupColumns = "";
                    lookupColumns += ";PARTBLM.ITEM_NO";
                    lookupColumns += ";PARTBLM.ITEM_ABBR_NAME";
                    lookupColumns += ";PARTBLM.ITEM_NAME01";
                    lookupColumns += ";PARTBLM.ITEM_NAME02";
                    lookupColumns += ";PARTBLM.ITEM_ALIAS_NAME";
                    lookupColumns += ";PARTBLM.UOM_CODE";
                    lookupColumns += ";PARTBLM.PROJ_NO";
                    lookupColumns += ";PARTBLM.CLASS_CODE";
                    lookupColumns += ";PARTBLM.CAT_CODE";
                    lookupColumns += ";PARTBLM.ABC_CLASS_CODE";
                    lookupColumns += ";PARTBLM.HAND_CODE";

                    ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);
                    // A filter is added only when both a field choice and lookup text exist; with
                    // either empty the grid runs unfiltered.
                    if (_WebOption.Text.IndexOf(";") < 0) {
                        // The any-column choice searches all listed columns; for example lookup
                        // text A1 passes the whole column list with A1.
                        if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN") {
                            _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", lookupColumns, _WebLookup.Text);
                        } else {
                            // A single column choice such as PARTBLM.CAT_CODE with lookup A1 gives
                            // AddXWhereClause with an empty first argument, PARTBLM.CAT_CODE and
                            // A1.
                            _WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);
                        }
                    } else {
                        // A choice that already contains semicolons is treated as its own column
                        // list for an any-column search.
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
                    }
                }
            }
            // Runs whether or not a filter was added above.
            _WebCellsPanel.Process();
            #endregion

            // The status store, including the view codes written above, goes to the Window along
            // with the shared exception list before it writes the page.
            oWindow.WindowsStatus = _STATUS_DATA;
            oWindow.UID_CODE = UID_CODE;
            oWindow.Template = "";
            oWindow.Trans = Trans;
            oWindow.Exceptions = Exceptions;
            oWindow.Render(objTextWriter);
        }

        #region 宣告屬性存取
        /// <summary>
        /// Replacing the entity changes what setValue fills and what getValue and Render read.
        /// </summary>
        public UID02167AE Entity {
            get { return _UID02167AEntity; }
            set { _UID02167AEntity = value; }
        }

        /// <summary>
        /// Proxies the lookup box's text, which Render uses as the search value.
        /// </summary>
        public string ZZLookup {
            get { return _WebLookup.Text; }
            set { _WebLookup.Text = value; }
        }
        /// <summary>
        /// Proxies the quick-field choice, which Render checks for semicolons and for
        /// ZZLOOKUP_ANY_COLUMN.
        /// </summary>
        public string ZZWebOption {
            get { return _WebOption.Text; }
            set { _WebOption.Text = value; }
        }
        public WebPanels ZZPanels {
            get { return objWebPanels; }
            set { objWebPanels = value; }
        }
        /// <summary>
        /// OnInit overwrites this from ZZGeneral.DbName, so a value set before OnInit does not
        /// last.
        /// </summary>
        public string DbName {
            get { return _DbName; }
            set { _DbName = value; }
        }
        /// <summary>
        /// Like the other ZZ properties below, overwritten in OnInit from the status store;
        /// ZZLiveBlock also selects the live block for the logon id and language.
        /// </summary>
        public string ZZLiveBlock {
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }
        public string ZZLOGON_ID {
            get { return _ZZLOGON_ID; }
            set { _ZZLOGON_ID = value; }
        }
        public string ZZEventOpts {
            get { return _ZZEventOpts; }
            set { _ZZEventOpts = value; }
        }
        /// <summary>
        /// Read in Render, so a change made between OnInit and Render is what the grid, Window and
        /// status store get.
        /// </summary>
        public string ZZVIEW_STATUS_CODE {
            get { return _ZZVIEW_STATUS_CODE; }
            set { _ZZVIEW_STATUS_CODE = value; }
        }
        public string ZZVIEW_STAGEU_CODE {
            get { return _ZZVIEW_STAGEU_CODE; }
            set { _ZZVIEW_STAGEU_CODE = value; }
        }
        public string ZZEventStatus {
            get { return _ZZEventStatus; }
            set { _ZZEventStatus = value; }
        }
        public string ZZEventStage {
            get { return _ZZEventStage; }
            set { _ZZEventStage = value; }
        }
        /// <summary>
        /// Passed to the grid in Render.
        /// </summary>
        public string ZZEventArgs {
            get { return _ZZEventArgs; }
            set { _ZZEventArgs = value; }
        }
        public string LOGON_LANG {
            get { return _LOGON_LANG; }
            set { _LOGON_LANG = value; }
        }
        /// <summary>
        /// Stored only; nothing else in this class reads it.
        /// </summary>
        public string ATVT_CODE {
            get { return _ATVT_CODE; }
            set { _ATVT_CODE = value; }
        }
        /// <summary>
        /// Starts as NONE and is not used by Render, which takes the entity's status code instead.
        /// </summary>
        public string DATA_STATUS_CODE {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }
        #endregion
    }
}
