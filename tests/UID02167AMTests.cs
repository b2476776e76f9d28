/*
 * Runs the item logic directly, with no page, against a fresh database. Each test builds logic
 * objects through Logic, which shares the test's single StreamContext. It seeds rows through
 * TestDb.Sql and reads failures as "Name:Logistic" codes through Codes. Writes made through the
 * logic are committed before TestDb.Sql reads them back on its own connection. The logon ids
 * choose the rights: ADMIN may do everything, GUEST may browse but not add, change or delete, and
 * NOBODY has no access.
 */
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.UserPanel;
using Xunit;

namespace Ixlelin.Tests
{
    /// <summary>
    /// UID02167AM on a fresh database, set up as UID02167AUI.Process sets it up.
    /// </summary>
    public class UID02167AMTests : System.IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own database and its
        /// own context.
        /// </summary>
        private StreamContext Trans = new StreamContext(TestDb.Create());

        public void Dispose()
        {
            // Closes the shared context after each test.
            Trans.Close();
        }

        private UID02167AM Logic(string logonId)
        {
            // The context is made writeable again for each logic object, before that object is
            // handed the context.
            Trans.Writeable = true;
            UID02167AM logic = new UID02167AM();
            logic.Trans = Trans;
            logic.ZZLiveBlock = "DEMO";
            logic.ZZLOGON_ID = logonId;
            // Initialize comes last, after Trans and the session fields are in place.
            logic.Initialize();
            return logic;
        }

        /// <summary>
        /// Defaults to unit "PCS" and no warehouse. Pass uom "" to leave the unit out.
        /// </summary>
        private static UID02167AE Item(string itemNo, string uom = "PCS", string hand = "")
        {
            UID02167AE entity = new UID02167AE();
            entity.ITEM_NO = itemNo;
            entity.UOM_CODE = uom;
            entity.HAND_CODE = hand;
            return entity;
        }

        private static string Codes(UID02167AE entity)
        {
            List<string> codes = new List<string>();
            // Codes come in list order, for example "ITEM_NO:DataMiss,UOM_CODE:DataMiss". An empty
            // result means the entity has no exceptions.
            entity.Exceptions.ForEach(e => codes.Add(e.Name + ":" + e.Logistic));
            return string.Join(",", codes);
        }

        private void Seed(params string[] itemNos)
        {
            foreach (string itemNo in itemNos)
            {
                // Seeded rows get security code HQ, which ADMIN can see. The item number is put
                // straight into the SQL text, so seed values must not contain a quote.
                TestDb.Sql("INSERT INTO PARTBLM (ITEM_NO, ITEM_NAME01, UOM_CODE, ZSECURITY_CODE1) VALUES ('" + itemNo + "', 'name " + itemNo + "', 'PCS', 'HQ')");
            }
        }

        private UID02167AE Retrieve(string code, string itemNo, string lookupColumn = "", string lookupData = "")
        {
            XEventArgs args = new XEventArgs();
            args.UDEF_CODE = code;
            // Only LOOKUP sends a column and search text.
            if (code == "LOOKUP")
            {
                args.Data["LOOKUP_DATA"] = lookupData;
                args.Data["LOOKUP_COLUMN_NAME"] = lookupColumn;
            }
            // The item goes in with uom "", so only ITEM_NO tells the logic where to move from.
            return Logic("ADMIN").Retrieves(args, Item(itemNo, ""));
        }

        [Fact]
        public void AddNewSavesTheItemWithItsUserAndSecurityCodes()
        {
            // The padded " A1 " is stored trimmed as "A1", as the last assertion shows.
            UID02167AE saved = Logic("ADMIN").AddNew(Item(" A1 ", "PCS", "W02"));
            // Commits first so that TestDb.Sql, on its own connection, sees the row.
            Trans.Commit();

            Assert.Equal("", Codes(saved));
            Assert.Equal("Verified", saved.DATA_STATUS_CODE);
            Assert.Equal("HQ", saved.USECURITY_CODE1);
            // Besides the given fields, the row gets ADMIN as the adding user, security code HQ
            // and a security right of 50.
            Assert.Equal("A1|PCS|W02|ADMIN|HQ|50", TestDb.Sql("SELECT ITEM_NO || '|' || UOM_CODE || '|' || HAND_CODE || '|' || ZADD_USER || '|' || ZSECURITY_CODE1 || '|' || ZSECURITY_RIGHT FROM PARTBLM"));
        }

        [Fact]
        public void AddNewRefusesWhatVerifyOrTheTableRefuses()
        {
            Seed("A1");
            Assert.Equal("ITEM_NO:DataExist", Codes(Logic("ADMIN").AddNew(Item("A1"))));
            // Both a blank item number and an empty unit are reported, item first.
            Assert.Equal("ITEM_NO:DataMiss,UOM_CODE:DataMiss", Codes(Logic("ADMIN").AddNew(Item(" ", ""))));
            Assert.Equal("HAND_CODE:DataNotFd", Codes(Logic("ADMIN").AddNew(Item("A2", "PCS", "W99"))));
            // GUEST is refused for rights, under the name UID02167A, even though A3 is new and
            // valid.
            Assert.Equal("UID02167A:NotAddnewRight", Codes(Logic("GUEST").AddNew(Item("A3"))));
            Trans.Commit();
            // Only the seeded row is left, so none of the refused adds wrote anything.
            Assert.Equal("1", TestDb.Sql("SELECT COUNT(*) FROM PARTBLM"));
        }

        [Fact]
        public void UpdateChangesASavedItem()
        {
            Seed("A1");
            UID02167AE entity = Item("A1", "BOX");
            // The decimal 12.5m comes back from SQLite as the text "12.5".
            entity.MIN_STK = 12.5m;
            UID02167AE updated = Logic("ADMIN").Update(entity);
            Trans.Commit();

            Assert.Equal("Verified", updated.DATA_STATUS_CODE);
            Assert.Equal("ADMIN", updated.UZCHG_USER);
            Assert.Equal("BOX|12.5|ADMIN", TestDb.Sql("SELECT UOM_CODE || '|' || MIN_STK || '|' || ZCHG_USER FROM PARTBLM"));
            Assert.Equal("ITEM_NO:DataNotFd", Codes(Logic("ADMIN").Update(Item("B9"))));
            Assert.Equal("UID02167A:NotUpdateRight", Codes(Logic("GUEST").Update(Item("A1"))));
        }

        [Fact]
        public void DeleteRemovesASavedItem()
        {
            Seed("A1");
            // The rights check refuses GUEST before the item itself is looked at.
            Assert.Equal("UID02167A:NotDeleteRight", Codes(Logic("GUEST").Delete(Item("A1"))));
            Assert.Equal("ITEM_NO:DataNotFd", Codes(Logic("ADMIN").Delete(Item("B9"))));
            Assert.Equal("", Codes(Logic("ADMIN").Delete(Item("A1"))));
            Trans.Commit();
            Assert.Equal("0", TestDb.Sql("SELECT COUNT(*) FROM PARTBLM"));
        }

        [Fact]
        public void RetrievesMoveThroughTheItems()
        {
            // On an empty table, FIRST reports DataBlank. The commit then lets Seed write on its
            // own connection.
            Assert.Equal("ITEM_NO:DataBlank", Codes(Retrieve("FIRST", "")));
            Trans.Commit();
            Seed("A1", "A2", "A3");
            Assert.Equal("A1", Retrieve("FIRST", "").ITEM_NO);
            Assert.Equal("A3", Retrieve("LAST", "").ITEM_NO);
            // Moving goes by ITEM_NO order: NEXT from A2 gives A3, and PREV from A2 gives A1.
            Assert.Equal("A3", Retrieve("NEXT", "A2").ITEM_NO);
            Assert.Equal("A1", Retrieve("PREV", "A2").ITEM_NO);
            // Moving past either end gives DataEOF or DataBOF instead of a row.
            Assert.Equal("ITEM_NO:DataEOF", Codes(Retrieve("NEXT", "A3")));
            Assert.Equal("ITEM_NO:DataBOF", Codes(Retrieve("PREV", "A1")));
            // An empty code and ACTIVETAB both re-read the given item, while CANCEL with no item
            // gives the first one.
            Assert.Equal("A2", Retrieve("", "A2").ITEM_NO);
            Assert.Equal("A2", Retrieve("ACTIVETAB", "A2").ITEM_NO);
            Assert.Equal("A1", Retrieve("CANCEL", "").ITEM_NO);
        }

        [Fact]
        public void LookupFindsAnItemByOneColumnOrAnyColumn()
        {
            Seed("A1", "B2");
            TestDb.Sql("UPDATE PARTBLM SET CAT_CODE = 'BOLT' WHERE ITEM_NO = 'B2'");
            // With a single column, "B" finds B2 by its item number.
            Assert.Equal("B2", Retrieve("LOOKUP", "", "ITEM_NO", "B").ITEM_NO);
            // A column list that starts with ';' searches each listed column, and "bol" matches
            // CAT_CODE 'BOLT', so case does not matter.
            Assert.Equal("B2", Retrieve("LOOKUP", "", ";PARTBLM.ITEM_NO;PARTBLM.CAT_CODE", "bol").ITEM_NO);
            // When nothing matches, the item comes back with status "Unproven".
            Assert.Equal("Unproven", Retrieve("LOOKUP", "", "PARTBLM.ITEM_NO", "ZZ").DATA_STATUS_CODE);
        }

        [Fact]
        public void RowsOutsideTheDataPermissionAreNotSeen()
        {
            Seed("A2");
            // A1 is stored under security code BRANCH, so ADMIN cannot see it. FIRST gives A2
            // although A1 sorts first, a direct read is Unproven, and delete reports DataNotFd.
            TestDb.Sql("INSERT INTO PARTBLM (ITEM_NO, ZSECURITY_CODE1) VALUES ('A1', 'BRANCH')");
            Assert.Equal("A2", Retrieve("FIRST", "").ITEM_NO);
            Assert.Equal("Unproven", Retrieve("", "A1").DATA_STATUS_CODE);
            Assert.Equal("ITEM_NO:DataNotFd", Codes(Logic("ADMIN").Delete(Item("A1"))));
        }

        [Fact]
        public void DefaultFillsOnlyEmptyFields()
        {
            UID02167AE kept = Item("A1", "BOX");
            kept.ABC_CLASS_CODE = "A";
            List<UID02167AE> defaulted = Logic("ADMIN").Default(new List<UID02167AE> { Item("", ""), kept });

            // The blank item gets unit PCS and class C, and its item number stays empty.
            Assert.Equal("PCS|C|", defaulted[0].UOM_CODE + "|" + defaulted[0].ABC_CLASS_CODE + "|" + defaulted[0].ITEM_NO);
            // Fields that already hold a value (BOX and A) are kept.
            Assert.Equal("BOX|A", defaulted[1].UOM_CODE + "|" + defaulted[1].ABC_CLASS_CODE);
        }

        [Fact]
        public void VerifyChecksEachItemOfAList()
        {
            // Each item is checked on its own: W01 passes, and the second item fails only on its
            // empty unit.
            List<UID02167AE> verified = Logic("ADMIN").Verify(new List<UID02167AE> { Item("A1", "PCS", "W01"), Item("A2", "") });
            Assert.Equal("", Codes(verified[0]));
            Assert.Equal("UOM_CODE:DataMiss", Codes(verified[1]));
        }

        [Fact]
        public void SearchReturnsTheSelectedRowsWithTheirKeys()
        {
            // Thirteen rows. Only A1 and A2 match both "A" on ITEM_NO and "PC" on UOM_CODE.
            Seed("A1", "A2", "B1", "C01", "C02", "C03", "C04", "C05", "C06", "C07", "C08", "C09", "C10");
            XEventArgs args = new XEventArgs();
            args.Top = 10;
            // Each Tn names a column and its Vn gives the value to match.
            args.Data["T1"] = "PARTBLM.ITEM_NO";
            args.Data["V1"] = "A";
            args.Data["T2"] = "PARTBLM.UOM_CODE";
            args.Data["V2"] = "PC";
            UID02167AE found = Logic("ADMIN").Search(args, new UID02167AE());

            Assert.Equal(2, found.Wxf.Rows.Count);
            // Rows keep ITEM_NO order, so Rows[1] is A2.
            Assert.Equal("name A2", found.Wxf.Rows[1]["ITEM_NAME01"]);
            // Each row's PK_DATA equals the one an entity with that item number computes.
            Assert.Equal(Item("A2").PK_DATA, found.Wxf.Rows[1]["PK_DATA"]);
            // With V1 empty, only the unit filter remains, so all 13 PCS rows fit under Top 20.
            args.Top = 20;
            args.Data["V1"] = "";
            Assert.Equal(13, Logic("ADMIN").Search(args, new UID02167AE()).Wxf.Rows.Count);
            // NOBODY gets no rows, only a NotAccessRight code.
            Assert.Equal("UID02167A:NotAccessRight", Codes(Logic("NOBODY").Search(args, new UID02167AE())));
        }
    }
}
