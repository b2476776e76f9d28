/*
 * Drives the whole page through XPageHandler, as a browser would, on a fresh database holding
 * items P01 to P16. Open sends only the live block, and Post sends back every field of the
 * previous page with a new event string, status and changed fields. The result is checked through
 * the rendered HTML: Item reads the item number and view status, Value reads one input, and Grid
 * reads the item number of each clickable row. Each test starts its own database in the
 * constructor.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Ixlelin.Framework.Aspx;
using Xunit;

namespace Ixlelin.Tests
{
    /// <summary>
    /// The page as the handler serves it: each post carries the fields of the page before it, as a browser's form does.
    /// </summary>
    public class UID02167AUITests
    {
        public UID02167AUITests()
        {
            TestDb.Create();
            for (int i = 1; i <= 16; i++)
            {
                // For i = 3 this inserts item 'P03', named 'Part 3', with unit PCS and security
                // code HQ.
                TestDb.Sql("INSERT INTO PARTBLM (ITEM_NO, ITEM_NAME01, UOM_CODE, ZSECURITY_CODE1) VALUES ('P" + i.ToString("00") + "', 'Part " + i + "', 'PCS', 'HQ')");
            }
        }

        [Fact]
        public void OpenShowsTheFirstItemTheToolbarTheLookupAndTheGrid()
        {
            string page = Open("DEMO");
            // A freshly opened page shows the first item with an empty view status.
            Assert.Equal("P01|", Item(page));
            Assert.Contains("<title>物料主檔</title>", page);
            Assert.Contains("物料編號* <input name=\"Txt_PARTBLM_ITEM_NO\"", page);
            Assert.Contains("value=\"新增\" onclick=\"ZZEvent('DEFAULT', 'ADDNEW')\"", page);
            Assert.Contains("name=\"Txt_Quick_Data\"", page);
            // The grid shows the first 15 items, and the pager offers page 2 for the sixteenth.
            Assert.Equal("P01,P02,P03,P04,P05,P06,P07,P08,P09,P10,P11,P12,P13,P14,P15", Grid(page));
            Assert.Contains("ZZPage('Wxf', 2)", page);
            // lnk_PARTBLM_ITEM_NO opens the page at a given item.
            Assert.Equal("P05|", Item(Open("DEMO", "P05")));
        }

        [Fact]
        public void TheToolbarBrowsesTheItems()
        {
            string page = Post(Open("DEMO"), "RETRIEVE;NEXT", "VIEW");
            Assert.Equal("P02|VIEW", Item(page));
            page = Post(page, "RETRIEVE;LAST", "VIEW");
            Assert.Equal("P16|VIEW", Item(page));
            // NEXT at the last item stays on P16 and shows the end-of-data message.
            page = Post(page, "RETRIEVE;NEXT", "VIEW");
            Assert.Equal("P16|VIEW", Item(page));
            Assert.Contains("物料編號 已是最後一筆", page);
            // FIRST followed by PREV stays on P01 and shows the start-of-data message.
            page = Post(Post(page, "RETRIEVE;FIRST", "VIEW"), "RETRIEVE;PREV", "VIEW");
            Assert.Equal("P01|VIEW", Item(page));
            Assert.Contains("物料編號 已是第一筆", page);
        }

        [Fact]
        public void TheGridPagesAndAClickOnARowShowsThatItem()
        {
            // Wxf_PAGE=2 shows the second grid page, which holds only P16.
            string page = Post(Open("DEMO"), "", "", "Wxf_PAGE=2");
            Assert.Equal("P16", Grid(page));
            // Takes the key from the first ZZPick call, which is the only row on this page.
            string pk = Regex.Match(page, "ZZPick\\('([^']*)'").Groups[1].Value;
            // PICKUP reads the row key from ZZEventOpts and shows that item.
            page = Post(page, "RETRIEVE;PICKUP", "", "ZZEventOpts=" + pk);
            Assert.Equal("P16|", Item(page));
            Assert.Contains("<tr onclick=\"ZZPick('" + pk + "')\" style", page);
        }

        [Fact]
        public void AddFillsTheDefaultsAndSaveStoresTheItem()
        {
            // The new-item fields are posted empty, so the defaults can fill them: unit PCS and
            // class C.
            string page = Post(Open("DEMO"), "DEFAULT", "ADDNEW", "Txt_PARTBLM_ITEM_NO=", "Txt_PARTBLM_UOM_CODE=", "Txt_PARTBLM_ITEM_NAME01=", "Txt_PARTBLM_ABC_CLASS_CODE=");
            Assert.Equal("|ADDNEW", Item(page));
            Assert.Equal("PCS", Value(page, "Txt_PARTBLM_UOM_CODE"));
            Assert.Contains("<option value=\"C\" selected>", page);
            // Saving without an item number or unit stays in ADDNEW, shows both required-field
            // messages and keeps the typed name.
            page = Post(page, "ADDNEW", "VIEW", "Txt_PARTBLM_ITEM_NAME01=Bolt", "Txt_PARTBLM_UOM_CODE=");
            Assert.Equal("|ADDNEW", Item(page));
            Assert.Contains("物料編號 必須輸入", page);
            Assert.Contains("庫存單位 必須輸入", page);
            Assert.Equal("Bolt", Value(page, "Txt_PARTBLM_ITEM_NAME01"));
            // The name Bolt is not posted again here, but it is carried from the previous page, as
            // are the other fields.
            page = Post(page, "ADDNEW", "VIEW", "Txt_PARTBLM_ITEM_NO=N1", "Txt_PARTBLM_UOM_CODE=BOX", "Txt_PARTBLM_HAND_CODE=W99");
            Assert.Equal("N1|ADDNEW", Item(page));
            // The warehouse W99 is refused, with its value at the end of the message.
            Assert.Contains("存放倉庫代號 資料不存在 W99", page);
            // With a known warehouse, the save goes through and the page returns to VIEW. The
            // stored row holds the carried name and the default class.
            page = Post(page, "ADDNEW", "VIEW", "Txt_PARTBLM_HAND_CODE=W02");
            Assert.Equal("N1|VIEW", Item(page));
            Assert.Equal("Bolt|BOX|C|W02", TestDb.Sql("SELECT ITEM_NAME01 || '|' || UOM_CODE || '|' || ABC_CLASS_CODE || '|' || HAND_CODE FROM PARTBLM WHERE ITEM_NO = 'N1'"));
        }

        [Fact]
        public void EditSavesDeleteShowsTheNextAndCancelReturnsToView()
        {
            // RETRIEVE with status UPDATE opens the current item for editing, and the class select
            // then lists its options.
            string page = Post(Post(Open("DEMO"), "RETRIEVE;NEXT", "VIEW"), "RETRIEVE", "UPDATE");
            Assert.Equal("P02|UPDATE", Item(page));
            Assert.Contains("<option value=\"B\">B</option>", page);
            page = Post(page, "UPDATE", "VIEW", "Txt_PARTBLM_MIN_STK=7.5", "Txt_PARTBLM_ABC_CLASS_CODE=A");
            Assert.Equal("P02|VIEW", Item(page));
            Assert.Equal("7.5|A", TestDb.Sql("SELECT MIN_STK || '|' || ABC_CLASS_CODE FROM PARTBLM WHERE ITEM_NO = 'P02'"));
            // The trigger makes every PARTBLM update abort. The page stays in UPDATE and shows the
            // database's message.
            TestDb.Sql("CREATE TRIGGER LOCKED BEFORE UPDATE ON PARTBLM BEGIN SELECT RAISE(ABORT, 'item is locked'); END");
            string failed = Post(Post(page, "RETRIEVE", "UPDATE"), "UPDATE", "VIEW", "Txt_PARTBLM_MIN_STK=9");
            Assert.Equal("P02|UPDATE", Item(failed));
            Assert.Contains("item is locked", failed);
            TestDb.Sql("DROP TRIGGER LOCKED");
            // Deleting P02 from the view page shows the next item, P03.
            page = Post(page, "DELETE", "VIEW");
            Assert.Equal("P03|VIEW", Item(page));
            Assert.Equal("0", TestDb.Sql("SELECT COUNT(*) FROM PARTBLM WHERE ITEM_NO = 'P02'"));
            // Cancelling an edit goes back to the first item in VIEW.
            Assert.Equal("P01|VIEW", Item(Post(Post(page, "RETRIEVE", "UPDATE"), "RETRIEVE;CANCEL", "VIEW")));
        }

        [Fact]
        public void TheLookupFindsAnItemAndTheTabBringsItBack()
        {
            TestDb.Sql("UPDATE PARTBLM SET CAT_CODE = 'NUT' WHERE ITEM_NO = 'P07'");
            // Quick text with no field chosen sets the field to ZZLOOKUP_ANY_COLUMN. It matches
            // CAT_CODE 'NUT' regardless of case and narrows the grid to P07.
            string page = Post(Open("DEMO"), "RETRIEVE;LOOKUP", "", "Txt_Quick_Data=nut");
            Assert.Equal("ZZLOOKUP_ANY_COLUMN", Value(page, "Txt_Quick_Field"));
            Assert.Equal("P07|", Item(page));
            Assert.Equal("P07", Grid(page));
            // After NEXT with the quick text cleared, ACTIVETAB brings back the text "nut" and the
            // narrowed grid while showing P08.
            page = Post(Post(page, "RETRIEVE;NEXT", "VIEW", "Txt_Quick_Data="), "RETRIEVE;ACTIVETAB", "VIEW");
            Assert.Equal("P08|VIEW", Item(page));
            Assert.Equal("nut", Value(page, "Txt_Quick_Data"));
            Assert.Equal("P07", Grid(page));
            // A ZZTAB row for this window adds a tab link to its page.
            TestDb.Sql("INSERT INTO ZZTAB VALUES ('UID02167A', 2, 'UID02167B', 'Prices')");
            Assert.Contains("onclick=\"document.forms[0].action = 'UID02167B.aspx'; ZZEvent('RETRIEVE;ACTIVETAB', ZZStatus()); return false\">Prices</a>", Open("DEMO"));
        }

        [Fact]
        public void LeavingTheWarehouseFieldRefreshesWithTheTypedValues()
        {
            string page = Post(Open("DEMO"), "RETRIEVE", "UPDATE");
            // The onblur handler's quotes come out HTML-encoded as &#39;.
            Assert.Contains("onblur=\"RefreshData(&#39;HAND_CODE&#39;,&#39;XREF&#39;,&#39;Txt_PARTBLM_HAND_CODE&#39;);\"", page);
            Assert.Contains("<datalist id=\"Txt_PARTBLM_HAND_CODE_List\"><option value=\"W01\"><option value=\"W02\"></datalist>", page);
            // The XREF refresh keeps what was typed (W0 and the second name) rather than reloading
            // the stored item, and it stays in UPDATE.
            page = Post(page, "XREF;HAND_CODE", "UPDATE", "Txt_PARTBLM_HAND_CODE=W0", "Txt_PARTBLM_ITEM_NAME02=typed");
            Assert.Equal("P01|UPDATE", Item(page));
            Assert.Equal("W0|typed", Value(page, "Txt_PARTBLM_HAND_CODE") + "|" + Value(page, "Txt_PARTBLM_ITEM_NAME02"));
        }

        [Fact]
        public void TheFormTakesItsFieldsFromTheTables()
        {
            // The ZZCDF type letters D, L, N and T give date, checkbox, number and text inputs.
            // Only X3, the row with 'N' in the ninth column, is shown with '*'. The ZZDEPEND row
            // marks ITEM_NAME01 with '*' as well.
            TestDb.Sql("INSERT INTO ZZCDF VALUES ('UID02167A', 'X1', 'D', 'Due', '', 10, 0, '', 'Y', 1), ('UID02167A', 'X2', 'L', 'Active', '', 1, 0, '', 'Y', 2), "
                + "('UID02167A', 'X3', 'N', 'Weight', '', 8, 2, '', 'N', 3), ('UID02167A', 'X4', 'T', 'Note', '', 20, 0, '', 'Y', 4); "
                + "INSERT INTO ZZDEPEND VALUES ('UID02167A', 'ITEM_NAME01')");
            string page = Open("DEMO");
            Assert.Contains("Due <input name=\"Txt_CDF_X1\" type=\"date\"", page);
            Assert.Contains("Active <input name=\"Txt_CDF_X2\" type=\"checkbox\"", page);
            Assert.Contains("Weight* <input name=\"Txt_CDF_X3\" type=\"number\"", page);
            Assert.Contains("Note <input name=\"Txt_CDF_X4\" type=\"text\"", page);
            Assert.Contains("物料規格* <input", page);
            // In view, the class select lists only the item's own class, selected.
            Assert.Contains("ABC 等級 <select name=\"Txt_PARTBLM_ABC_CLASS_CODE\"><option value=\"A\" selected>A</option></select>", page);
            Assert.Contains("安全代碼一 <span>HQ</span>", page);
            // The security code field is shown for DEMO but not for GUEST01.
            Assert.DoesNotContain("安全代碼一", Open("GUEST01"));
            // ZZBTNS rows add buttons: one under this window's _FUNS code and one under ADVANCE,
            // each firing its event with its status.
            TestDb.Sql("INSERT INTO ZZBTNS VALUES ('UID02167A_FUNS', 'FUNS', 1, 'COPY', 'Copy', 'COPY', 'VIEW', 'VIEW'), ('ADVANCE', 'PRINT', 1, 'LIST', 'List', 'PRINT;LIST', 'VIEW', 'VIEW')");
            page = Open("DEMO");
            Assert.Contains("value=\"Copy\" onclick=\"ZZEvent('COPY', 'VIEW')\"", page);
            Assert.Contains("value=\"List\" onclick=\"ZZEvent('PRINT;LIST', 'VIEW')\"", page);
        }

        [Fact]
        public void TheRightsOfTheSessionAreChecked()
        {
            string page = Post(Open("GUEST01"), "RETRIEVE;NEXT", "VIEW");
            Assert.Equal("P02|VIEW", Item(page));
            // GUEST01 may browse and open a new item, but saving it is refused with the
            // no-add-right message and stays in ADDNEW.
            page = Post(Post(page, "DEFAULT", "ADDNEW", "Txt_PARTBLM_ITEM_NO="), "ADDNEW", "VIEW", "Txt_PARTBLM_ITEM_NO=G1");
            Assert.Equal("G1|ADDNEW", Item(page));
            Assert.Contains("物料主檔 沒有新增權限", page);
            // NOBODY gets an empty item and the no-access message.
            page = Open("NOBODY");
            Assert.Equal("|", Item(page));
            Assert.Contains("物料主檔 沒有使用權限", page);
        }

        /// <summary>
        /// Sends the fields URL-encoded in the query string of a new current HttpContext. It runs
        /// the handler and returns the HTML written to the response.
        /// </summary>
        private static string Request(Dictionary<string, string> fields)
        {
            List<string> query = new List<string>();
            foreach (KeyValuePair<string, string> field in fields)
            {
                query.Add(field.Key + "=" + HttpUtility.UrlEncode(field.Value));
            }
            StringWriter page = new StringWriter();
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/UID02167A.aspx", string.Join("&", query)), new HttpResponse(page));
            new XPageHandler().ProcessRequest(HttpContext.Current);
            return page.ToString();
        }

        private static string Open(string liveBlock, string more = "")
        {
            Dictionary<string, string> fields = new Dictionary<string, string> { { "ZZLiveBlock", liveBlock } };
            if (more != "")
            {
                fields["lnk_PARTBLM_ITEM_NO"] = more;
            }
            return Request(fields);
        }

        /// <summary>
        /// Posts the page's fields with the event of a button, changed by name=value pairs.
        /// </summary>
        private static string Post(string page, string args, string status, params string[] changes)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            // Picks up inputs whose name comes before their value, and each select's selected
            // option. A match fills either groups 1 and 2 or groups 3 and 4, so joining them gives
            // whichever pair matched.
            foreach (Match input in Regex.Matches(page, "<input[^>]* name=\"([^\"]+)\"[^>]* value=\"([^\"]*)\"|<select name=\"([^\"]+)\">(?:(?!</select>).)*?<option value=\"([^\"]*)\" selected"))
            {
                // HtmlDecode undoes the page's encoding, so the value goes back as it was typed.
                fields[input.Groups[1].Value + input.Groups[3].Value] = HttpUtility.HtmlDecode(input.Groups[2].Value + input.Groups[4].Value);
            }
            // The event string and status replace whatever the page carried.
            fields["ZZEventArgs"] = args;
            fields["ZZEventStatus"] = status;
            foreach (string change in changes)
            {
                // Splits at the first '=', so "Txt_X=a=b" sets Txt_X to "a=b", and "Txt_X=" posts
                // it empty.
                fields[change.Split('=')[0]] = change.Substring(change.IndexOf('=') + 1);
            }
            return Request(fields);
        }

        private static string Value(string page, string name)
        {
            // Takes the first input with that name that has a value after it, and gives "" when
            // there is none.
            return HttpUtility.HtmlDecode(Regex.Match(page, "name=\"" + name + "\"[^>]* value=\"([^\"]*)\"").Groups[1].Value);
        }

        private static string Item(string page)
        {
            return Value(page, "Txt_PARTBLM_ITEM_NO") + "|" + Value(page, "ZZVIEW_STATUS_CODE");
        }

        private static string Grid(string page)
        {
            // Joins the first cell of each clickable grid row with commas, for example "P01,P02".
            return string.Join(",", Regex.Matches(page, "<tr onclick[^>]*><td>([^<]*)").Cast<Match>().Select(row => row.Groups[1].Value));
        }
    }
}
