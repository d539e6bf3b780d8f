/*
 * Runs the UID02103B panel end to end against a temporary SQLite database and checks both the
 * rendered HTML and the rows left in the tables. The constructor gives each test a new database
 * file: it points IXLELIN_DB at the file, loads the two schema scripts and seeds sessions, rights,
 * classes and warehouses, and Dispose deletes the file. Page builds one request from name=value
 * fields, installs it as HttpContext.Current and runs a new panel through OnInit, Process and
 * Render. Between two Page calls only the database and the fields the test passes again carry
 * over. Field, Errors and Grid read values back out of the markup with regular expressions, and
 * Run reads or writes the database directly. Tests run one at a time, as the assembly attribute
 * requires, because each one sets the process-wide IXLELIN_DB variable and HttpContext.Current.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixlelin.UserPanel.Tests
{
    /// <summary>
    /// Drives UID02103BUI as the host does, on a fresh database of the two .sql files plus each
    /// test's rows: session T1 of logon U1 with the rights ACCESS, ADDNEW, UPDATE, DELETE and SECURITY_CODE;
    /// session T0 of logon U0 with none.
    /// </summary>
    public class UID02103BTests : IDisposable
    {
        /// <summary>
        /// A fresh file name in the temp folder for each instance; xUnit creates a new instance for
        /// every test, so no test sees another test's rows.
        /// </summary>
        private readonly string _Db = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        public UID02103BTests()
        {
            // Set before any script runs. Page passes no path to the panel, so in this file this
            // variable is the only link between the panel's requests and _Db; Search instead hands
            // _Db to StreamContext itself.
            Environment.SetEnvironmentVariable("IXLELIN_DB", _Db);
            // The scripts are read from the test binary's folder, so both .sql files must be
            // present in the output; Ixlelin.sql runs first.
            foreach (string script in new[] { "Ixlelin.sql", "UID02103B.sql" })
                Run(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, script)));
            // T1's row carries logon U1, S1 and 60, the values the ADDNEW test later finds in
            // ZSECURITY_CODE1 and ZSECURITY_RIGHT. Only U1 gets rights on UID02103B. A1, B1, W1
            // and W2 are the only known codes, so C9 and W9 in the tests are unknown.
            Run("INSERT INTO ZZLIVEBLOCK VALUES ('T1', 'U1', 'en', 'S1', '', '', '', '', '', 60), ('T0', 'U0', 'en', '', '', '', '', '', '', 0);"
                + "INSERT INTO ZZDOCSRIGHT VALUES ('UID02103B', 'U1', 'ACCESS'), ('UID02103B', 'U1', 'ADDNEW'), ('UID02103B', 'U1', 'UPDATE'), ('UID02103B', 'U1', 'DELETE'), ('UID02103B', 'U1', 'SECURITY_CODE');"
                + "INSERT INTO CLASSTM VALUES ('A1', 'Class A'), ('B1', 'Class B');"
                + "INSERT INTO WHCDTBM VALUES ('W1', 'Wh one'), ('W2', 'Wh two');");
        }

        public void Dispose()
        {
            // Run closes every connection it opens before it returns, so this class holds no
            // handle on the file when it is removed.
            File.Delete(_Db);
        }

        private object Run(string sql, params object[] values)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + _Db))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    for (int i = 0; i < values.Length; i++)
                        command.Parameters.AddWithValue("@p" + i, values[i]);
                    return sql.StartsWith("SELECT") ? command.ExecuteScalar() : command.ExecuteNonQuery();
                }
            }
        }

        private void Mapping(string classCode, string whCode, string acc01 = "", string acc05 = "")
        {
            // Sets only the class, the warehouse and two account codes; the asserts rely on the
            // other columns, and the accounts left at their "" defaults, reading back as empty
            // strings.
            Run("INSERT INTO CLAXWHM (CLASS_CODE, WH_CODE, ACC_CODE01, ACC_CODE05) VALUES (@p0, @p1, @p2, @p3)", classCode, whCode, acc01, acc05);
        }

        /// <summary>
        /// One request of the session T1 (unless a field names another) through OnInit, Process and
        /// Render; the rendered page.
        /// </summary>
        private static string Page(params string[] fields)
        {
            // Each field is split at its first '=' only, so a value may itself contain '=', as
            // Base64 keys can. Both halves are URL-encoded, and every field must contain '=', or
            // f[1] is out of range.
            string query = string.Join("&", new[] { "ZZLiveBlock=T1" }.Concat(fields).Select(f => f.Split(new[] { '=' }, 2))
                .Select(f => HttpUtility.UrlEncode(f[0]) + "=" + HttpUtility.UrlEncode(f[1])));
            // The request is assigned to HttpContext.Current as well as passed to OnInit, and it
            // stays there after the call. The response output is discarded; only what Render
            // writes is returned.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/UID02103B", query), new HttpResponse(TextWriter.Null));
            // A new panel for every call, so no in-memory state survives from one Page call to the
            // next.
            UID02103BUI panel = new UID02103BUI();
            panel.OnInit(HttpContext.Current);
            panel.Process();
            StringWriter page = new StringWriter();
            panel.Render(new HtmlTextWriter(page));
            return page.ToString();
        }

        private static string Field(string page, string name)
        {
            // Matches a name attribute directly followed by a value attribute, the way the inputs
            // are written, and decodes entities. Regex.Escape keeps the dots in names such as
            // ZZPanel.UID02103B.lookup literal. A missing field gives "", because a failed match's
            // group value is empty.
            return HttpUtility.HtmlDecode(Regex.Match(page, "name=\"" + Regex.Escape(name) + "\" value=\"([^\"]*)\"").Groups[1].Value);
        }

        private static string[] Errors(string page)
        {
            // Each message is written as name, logistic code and reference joined by spaces. Trim
            // drops the trailing space left by an empty reference, so "CLASS_CODE DataMiss "
            // compares as "CLASS_CODE DataMiss". The text is not HTML-decoded.
            return Regex.Matches(page, "<div class=\"exception\">(.*?)</div>").Cast<Match>().Select(m => m.Groups[1].Value.Trim()).ToArray();
        }

        /// <summary>
        /// The class and warehouse of each grid row.
        /// </summary>
        private static string[] Grid(string page)
        {
            // Only rows carrying data-pk match, so the header row is skipped. This relies on class
            // and warehouse being the grid's first two columns, as in "A1/W1".
            return Regex.Matches(page, "<tr data-pk[^>]*><td>([^<]*)</td><td>([^<]*)</td>").Cast<Match>()
                .Select(m => m.Groups[1].Value + "/" + m.Groups[2].Value).ToArray();
        }

        /// <summary>
        /// The parent tab's class code as a panel value. Tests that pass it see the grid limited to
        /// class A1.
        /// </summary>
        private const string Parent = "ZZPanel.UID02103A.XCLASS_CODE=A1";

        [Fact]
        public void OpenShowsTheFormLookupBarToolbarAndTheParentClassGrid()
        {
            Mapping("A1", "W1");
            Mapping("B1", "W2");

            string page = Page(Parent);

            Assert.Contains("name=\"Txt_CLAXWHM_CLASS_CODE\"", page);
            // Counts every option on the page, including the ZZLOOKUP_ANY_COLUMN entry checked
            // next.
            Assert.Equal(15, Regex.Matches(page, "<option ").Count);
            Assert.Contains("<option value=\"ZZLOOKUP_ANY_COLUMN\"", page);
            Assert.Contains("value=\"ADDNEW\"", page);
            // No record is loaded, so the toolbar leaves out UPDATE, which it adds only for a
            // Verified record.
            Assert.DoesNotContain("value=\"UPDATE\"", page);
            Assert.Equal(new[] { "A1/W1" }, Grid(page));
            // Without the parent class the grid shows no rows at all, not the whole table.
            Assert.Empty(Grid(Page()));
        }

        [Fact]
        public void AddNewSavesTheMappingWithItsAuditAndSecurityAndShowsTheNames()
        {
            // The class code is sent as " A1 ", yet the row is later found under 'A1' and the name
            // Class A is shown, so the value is trimmed before it is checked and saved.
            string page = Page(Parent, "ZZEventArgs=ADDNEW", "Txt_CLAXWHM_CLASS_CODE= A1 ", "Txt_CLAXWHM_WH_CODE=W2", "Txt_CLAXWHM_ACC_CODE01=1101");

            Assert.Empty(Errors(page));
            Assert.Equal("Class A", Field(page, "Txt_VARIABLE_CLASS_NAME01"));
            Assert.Equal("Wh two", Field(page, "Txt_VARIABLE_WH_NAME01"));
            Assert.Contains("value=\"UPDATE\"", page);
            // The row takes ZADD_USER from the logon and ZSECURITY_CODE1 and ZSECURITY_RIGHT from
            // session T1's row.
            Assert.Equal("1101|U1|S1|60", Run("SELECT ACC_CODE01 || '|' || ZADD_USER || '|' || ZSECURITY_CODE1 || '|' || ZSECURITY_RIGHT FROM CLAXWHM WHERE CLASS_CODE = 'A1' AND WH_CODE = 'W2'"));
            Assert.NotNull(Run("SELECT ZADD_DATE FROM CLAXWHM"));
        }

        [Fact]
        public void AddNewRefusesMissingAndUnknownCodesAndAnExistingMapping()
        {
            // Both missing codes are reported, in field order, so validation does not stop at the
            // first error.
            Assert.Equal(new[] { "CLASS_CODE DataMiss", "WH_CODE DataMiss" }, Errors(Page("ZZEventArgs=ADDNEW")));
            // Unknown codes carry the value sent as the reference.
            Assert.Equal(new[] { "CLASS_CODE DataNotFd C9", "WH_CODE DataNotFd W9" },
                Errors(Page("ZZEventArgs=ADDNEW", "Txt_CLAXWHM_CLASS_CODE=C9", "Txt_CLAXWHM_WH_CODE=W9")));
            Mapping("A1", "W1", "1101");
            // An existing pair is reported under CLASS_CODE. The next two asserts show the old
            // ACC_CODE01 kept and no second row added.
            Assert.Equal(new[] { "CLASS_CODE DataExist A1" },
                Errors(Page("ZZEventArgs=ADDNEW", "Txt_CLAXWHM_CLASS_CODE=A1", "Txt_CLAXWHM_WH_CODE=W1", "Txt_CLAXWHM_ACC_CODE01=X")));
            Assert.Equal("1101", Run("SELECT ACC_CODE01 FROM CLAXWHM"));
            Assert.Equal(1L, Run("SELECT COUNT(*) FROM CLAXWHM"));
        }

        [Fact]
        public void EachRightIsRefusedToASessionWithoutIt()
        {
            Mapping("A1", "W1");
            string[] fields = { "ZZLiveBlock=T0", Parent, "Txt_CLAXWHM_CLASS_CODE=A1", "Txt_CLAXWHM_WH_CODE=W1" };

            // T0 has none of the rights, so each action reports the one it lacks under the panel
            // name; the RETRIEVE and LOOKUP actions both need ACCESS.
            Assert.Equal(new[] { "UID02103B NotAccessRight" }, Errors(Page(fields.Concat(new[] { "ZZEventArgs=RETRIEVE;FIRST" }).ToArray())));
            Assert.Equal(new[] { "UID02103B NotAccessRight" }, Errors(Page(fields.Concat(new[] { "ZZEventArgs=RETRIEVE;LOOKUP", "Txt_Quick_Lookup=A" }).ToArray())));
            Assert.Equal(new[] { "UID02103B NotAddnewRight" }, Errors(Page(fields.Concat(new[] { "ZZEventArgs=ADDNEW" }).ToArray())));
            Assert.Equal(new[] { "UID02103B NotUpdateRight" }, Errors(Page(fields.Concat(new[] { "ZZEventArgs=UPDATE", "Txt_CLAXWHM_ACC_CODE01=X" }).ToArray())));
            Assert.Equal(new[] { "UID02103B NotDeleteRight" }, Errors(Page(fields.Concat(new[] { "ZZEventArgs=DELETE" }).ToArray())));
            // The mapping's empty ACC_CODE01 survived the refused UPDATE, and the row survived the
            // refused DELETE.
            Assert.Equal(1L, Run("SELECT COUNT(*) FROM CLAXWHM WHERE ACC_CODE01 = ''"));
            // Search checks ACCESS itself, by logon: U0 is refused even though the session passed
            // is T1.
            Assert.Equal("NotAccessRight", Search("U0", new XEventArgs { Top = 10 }).Exceptions.Single().Logistic);
        }

        [Fact]
        public void BrowseFirstShowsTheRecordWithItsNames()
        {
            Mapping("A1", "W2", "1101");

            // The status sent comes back as the hidden ZZVIEW_STATUS_CODE, and the grid marks the
            // loaded row as pointer.
            string page = Page(Parent, "ZZEventArgs=RETRIEVE;FIRST", "ZZEventStatus=VIEW");

            Assert.Empty(Errors(page));
            Assert.Equal("W2", Field(page, "Txt_CLAXWHM_WH_CODE"));
            Assert.Equal("1101", Field(page, "Txt_CLAXWHM_ACC_CODE01"));
            Assert.Equal("Class A", Field(page, "Txt_VARIABLE_CLASS_NAME01"));
            Assert.Equal("Wh two", Field(page, "Txt_VARIABLE_WH_NAME01"));
            Assert.Equal("VIEW", Field(page, "ZZVIEW_STATUS_CODE"));
            Assert.Contains("class=\"pointer\"", page);
        }

        [Fact]
        public void BrowseAnswersDataBlankDataEOFAndDataBOF()
        {
            // On an empty table FIRST and LAST both answer DataBlank, with DataBlank repeated as
            // the reference.
            Assert.Equal(new[] { "CLASS_CODE DataBlank DataBlank" }, Errors(Page(Parent, "ZZEventArgs=RETRIEVE;FIRST")));
            Assert.Equal(new[] { "CLASS_CODE DataBlank DataBlank" }, Errors(Page(Parent, "ZZEventArgs=RETRIEVE;LAST")));
            Mapping("A1", "W1");
            // With W1 the only row in class A1, NEXT from W1 gives DataEOF and PREV from it gives
            // DataBOF; the current position is the warehouse field sent with the request.
            Assert.Equal(new[] { "CLASS_CODE DataEOF DataEOF" }, Errors(Page(Parent, "ZZEventArgs=RETRIEVE;NEXT", "Txt_CLAXWHM_WH_CODE=W1")));
            Assert.Equal(new[] { "CLASS_CODE DataBOF DataBOF" }, Errors(Page(Parent, "ZZEventArgs=RETRIEVE;PREV", "Txt_CLAXWHM_WH_CODE=W1")));

            // Within the parent class, browsing moves from warehouse to warehouse.
            Mapping("A1", "W2");
            Assert.Equal("W2", Field(Page(Parent, "ZZEventArgs=RETRIEVE;NEXT", "Txt_CLAXWHM_WH_CODE=W1"), "Txt_CLAXWHM_WH_CODE"));
            Assert.Equal("W1", Field(Page(Parent, "ZZEventArgs=RETRIEVE;PREV", "Txt_CLAXWHM_WH_CODE=W2"), "Txt_CLAXWHM_WH_CODE"));
            Assert.Equal("W2", Field(Page(Parent, "ZZEventArgs=RETRIEVE;LAST"), "Txt_CLAXWHM_WH_CODE"));
        }

        [Fact]
        public void OrderByAscSetToNoReversesFirstAndLast()
        {
            Mapping("A1", "W1");
            Mapping("B1", "W2");
            // By default FIRST and LAST follow ascending class code.
            Assert.Equal("A1", Field(Page("ZZEventArgs=RETRIEVE;FIRST"), "Txt_CLAXWHM_CLASS_CODE"));
            Assert.Equal("B1", Field(Page("ZZEventArgs=RETRIEVE;LAST"), "Txt_CLAXWHM_CLASS_CODE"));

            // A new panel reads the setting on the next request, so FIRST then gives B1 and LAST
            // gives A1.
            Run("INSERT INTO ZZSETTING VALUES ('ZZOrderByAsc', 'NO')");

            Assert.Equal("B1", Field(Page("ZZEventArgs=RETRIEVE;FIRST"), "Txt_CLAXWHM_CLASS_CODE"));
            Assert.Equal("A1", Field(Page("ZZEventArgs=RETRIEVE;LAST"), "Txt_CLAXWHM_CLASS_CODE"));
        }

        [Fact]
        public void LookupOverOneColumnShowsTheFirstMatchFiltersTheGridAndKeepsTheLookup()
        {
            Mapping("A1", "W1", "111");
            Mapping("A1", "W2", "222");

            // Txt_Quick_Field names the column and Txt_Quick_Lookup the text: 22 matches 222 and
            // not 111, so the form shows W2 and the grid keeps only that row. Text and column come
            // back as ZZPanel.UID02103B fields for the next request.
            string page = Page(Parent, "ZZEventArgs=RETRIEVE;LOOKUP", "Txt_Quick_Field=CLAXWHM.ACC_CODE01", "Txt_Quick_Lookup=22");

            Assert.Equal("W2", Field(page, "Txt_CLAXWHM_WH_CODE"));
            Assert.Equal(new[] { "A1/W2" }, Grid(page));
            Assert.Equal("22", Field(page, "ZZPanel.UID02103B.lookup"));
            Assert.Equal("CLAXWHM.ACC_CODE01", Field(page, "ZZPanel.UID02103B.column"));
        }

        [Fact]
        public void LookupOverAnyColumnOrNoColumn()
        {
            Mapping("A1", "W1", "111");
            Mapping("A1", "W2", "", "555");

            // Any column: 55 is found only in W2's ACC_CODE05.
            string page = Page(Parent, "ZZEventArgs=RETRIEVE;LOOKUP", "Txt_Quick_Field=ZZLOOKUP_ANY_COLUMN", "Txt_Quick_Lookup=55");
            Assert.Equal("W2", Field(page, "Txt_CLAXWHM_WH_CODE"));
            Assert.Equal(new[] { "A1/W2" }, Grid(page));
            Assert.Equal("ZZLOOKUP_ANY_COLUMN", Field(page, "ZZPanel.UID02103B.column"));

            // No column: the text is looked up in CLASS_CODE, and the grid stays whole.
            page = Page(Parent, "ZZEventArgs=RETRIEVE;LOOKUP", "Txt_Quick_Lookup=W2");
            // W2 is a warehouse code, not a class code, so no record is loaded.
            Assert.Equal("", Field(page, "Txt_CLAXWHM_WH_CODE"));
            page = Page(Parent, "ZZEventArgs=RETRIEVE;LOOKUP", "Txt_Quick_Lookup=1");
            // 1 matches class A1, whose record shown first is W1.
            Assert.Equal("W1", Field(page, "Txt_CLAXWHM_WH_CODE"));
            Assert.Equal(new[] { "A1/W1", "A1/W2" }, Grid(page));
            Assert.Equal("", Field(page, "ZZPanel.UID02103B.column"));
        }

        [Fact]
        public void PickupShowsTheRowOfThePickedKey()
        {
            Mapping("A1", "W1");
            Mapping("A1", "W2", "222");
            // The key is taken from the rendered grid row for A1/W2, not built by hand.
            string key = Regex.Match(Page(Parent), "<tr data-pk=\"([^\"]*)\"><td>A1</td><td>W2</td>").Groups[1].Value;

            // PICKUP reads the key from ZZEventOpts; the row loaded is then marked as pointer
            // under the same data-pk.
            string page = Page(Parent, "ZZEventArgs=RETRIEVE;PICKUP", "ZZEventOpts=" + key);

            Assert.Equal("W2", Field(page, "Txt_CLAXWHM_WH_CODE"));
            Assert.Equal("222", Field(page, "Txt_CLAXWHM_ACC_CODE01"));
            Assert.Contains("<tr data-pk=\"" + key + "\" class=\"pointer\">", page);
        }

        [Fact]
        public void ActiveTabRestoresLookupColumnAndStage()
        {
            Mapping("A1", "W1", "111");
            Mapping("A1", "W2", "222");

            // ACTIVETAB receives only the panel values an earlier page saved: the lookup text and
            // column go back into the lookup bar, and stage S2 becomes ZZVIEW_STAGEU_CODE.
            string page = Page(Parent, "ZZEventArgs=RETRIEVE;ACTIVETAB", "ZZPanel.UID02103B.lookup=22",
                "ZZPanel.UID02103B.column=CLAXWHM.ACC_CODE01", "ZZPanel.UID02103B.stage=S2");

            // The form shows W1 while the grid holds only W2, so the restored lookup filters the
            // grid without choosing the record.
            Assert.Equal("W1", Field(page, "Txt_CLAXWHM_WH_CODE"));
            Assert.Equal("22", Field(page, "Txt_Quick_Lookup"));
            Assert.Contains("<option value=\"CLAXWHM.ACC_CODE01\" selected>", page);
            Assert.Equal("S2", Field(page, "ZZVIEW_STAGEU_CODE"));
            Assert.Equal(new[] { "A1/W2" }, Grid(page));
        }

        [Fact]
        public void UpdateChangesTheRowAndRefusesAMissingOne()
        {
            Mapping("A1", "W1", "111");

            // Only ACC_CODE12 is sent, and the later query finds ACC_CODE01 empty rather than 111,
            // so a field left out of an UPDATE is cleared.
            string page = Page(Parent, "ZZEventArgs=UPDATE", "Txt_CLAXWHM_CLASS_CODE=A1", "Txt_CLAXWHM_WH_CODE=W1", "Txt_CLAXWHM_ACC_CODE12=1212");

            Assert.Empty(Errors(page));
            Assert.Equal("1212", Field(page, "Txt_CLAXWHM_ACC_CODE12"));
            Assert.Equal("Wh one", Field(page, "Txt_VARIABLE_WH_NAME01"));
            Assert.Equal("|1212|U1", Run("SELECT ACC_CODE01 || '|' || ACC_CODE12 || '|' || ZCHG_USER FROM CLAXWHM"));
            // The change user is shown in a caption, not an input.
            Assert.Contains("<span id=\"Txt_CLAXWHM_UZCHG_USER\">U1</span>", page);

            // A1/W2 has no row, so UPDATE answers DataNotFd with no reference and inserts nothing.
            page = Page(Parent, "ZZEventArgs=UPDATE", "Txt_CLAXWHM_CLASS_CODE=A1", "Txt_CLAXWHM_WH_CODE=W2");
            Assert.Equal(new[] { "CLASS_CODE DataNotFd" }, Errors(page));
            Assert.Equal(1L, Run("SELECT COUNT(*) FROM CLAXWHM"));
        }

        [Fact]
        public void DeleteRemovesTheRowAndShowsTheNextRecord()
        {
            Mapping("A1", "W1");
            Mapping("B1", "W2");

            // After the delete the next record, B1/W2, is loaded. The second half shows the same
            // within the parent class, where the next record is A1/W2.
            string page = Page("ZZEventArgs=DELETE", "Txt_CLAXWHM_CLASS_CODE=A1", "Txt_CLAXWHM_WH_CODE=W1");

            Assert.Empty(Errors(page));
            Assert.Equal("B1", Run("SELECT GROUP_CONCAT(CLASS_CODE) FROM CLAXWHM"));
            Assert.Equal("B1", Field(page, "Txt_CLAXWHM_CLASS_CODE"));
            Assert.Equal("W2", Field(page, "Txt_CLAXWHM_WH_CODE"));

            Mapping("A1", "W1");
            Mapping("A1", "W2");
            page = Page(Parent, "ZZEventArgs=DELETE", "Txt_CLAXWHM_CLASS_CODE=A1", "Txt_CLAXWHM_WH_CODE=W1");
            Assert.Empty(Errors(page));
            Assert.Equal("W2", Field(page, "Txt_CLAXWHM_WH_CODE"));
        }

        [Fact]
        public void DefaultFillsOnlyTheEmptyFields()
        {
            // Defaults for ACC_CODE01 and ACC_CODE02 only. The X sent for ACC_CODE02 must survive,
            // and ACC_CODE03, which has no default, must stay empty.
            Run("INSERT INTO ZZDEFAULT VALUES ('UID02103B', 'ACC_CODE01', '1100'), ('UID02103B', 'ACC_CODE02', '2200')");

            string page = Page("ZZEventArgs=DEFAULT", "Txt_CLAXWHM_ACC_CODE02=X");

            Assert.Equal("1100", Field(page, "Txt_CLAXWHM_ACC_CODE01"));
            Assert.Equal("X", Field(page, "Txt_CLAXWHM_ACC_CODE02"));
            Assert.Equal("", Field(page, "Txt_CLAXWHM_ACC_CODE03"));
        }

        [Fact]
        public void UserDefinedActionReturnsTheEntityAsItIs()
        {
            // PRINT is not a built-in action, so it reaches the user-defined handler with LABEL as
            // its code. The status and fields are echoed, and the count below shows nothing
            // written.
            string page = Page("ZZEventArgs=PRINT;LABEL", "ZZEventStatus=PRINTED", "Txt_CLAXWHM_CLASS_CODE=A1", "Txt_CLAXWHM_ACC_CODE03=3");

            Assert.Empty(Errors(page));
            Assert.Equal("PRINTED", Field(page, "ZZVIEW_STATUS_CODE"));
            Assert.Equal("A1", Field(page, "Txt_CLAXWHM_CLASS_CODE"));
            Assert.Equal("3", Field(page, "Txt_CLAXWHM_ACC_CODE03"));
            Assert.Equal(0L, Run("SELECT COUNT(*) FROM CLAXWHM"));
        }

        /// <summary>
        /// UID02103BM.Search set up as UID02103BUI.Process sets it up.
        /// </summary>
        private UID02103BE Search(string logon, XEventArgs args)
        {
            // Opens its own StreamContext on _Db and closes it after the search. The session is
            // fixed at T1 and only the logon varies; Initialize runs before Search.
            StreamContext trans = new StreamContext(_Db);
            UID02103BM logic = new UID02103BM { Trans = trans, ZZLiveBlock = "T1", ZZLOGON_ID = logon };
            logic.Initialize();
            UID02103BE result = logic.Search(args, new UID02103BE());
            trans.Close();
            return result;
        }

        [Fact]
        public void SearchFiltersTheQueryAndGivesEachRowItsKey()
        {
            Mapping("A1", "W1", "111");
            Mapping("A1", "W2", "222");
            Mapping("B1", "W2", "223");

            // Tn names the columns and Vn the text sought. With T1 = WH_CODE and V1 = W2, and T2
            // listing ACC_CODE01 and ACC_CODE05 with V2 = 22, rows A1/W2 (222) and B1/W2 (223)
            // remain.
            XEventArgs args = new XEventArgs { Top = 10 };
            args.Data["T1"] = "CLAXWHM.WH_CODE";
            args.Data["V1"] = "W2";
            args.Data["T2"] = ";CLAXWHM.ACC_CODE01;CLAXWHM.ACC_CODE05";
            args.Data["V2"] = "22";
            Wxf wxf = Search("U1", args).Wxf;

            Assert.Equal(14, wxf.Columns.Count);
            Assert.Equal(new[] { "222", "223" }, wxf.Rows.Select(r => r["ACC_CODE01"]).ToArray());
            // A row's key is each key column written as NAME=value, Base64-encoded, and joined
            // with '|'.
            Assert.Equal(ZZGeneral.Base64Encoder("CLASS_CODE=B1") + "|" + ZZGeneral.Base64Encoder("WH_CODE=W2"), wxf.Rows[1]["PK_DATA"]);

            // A third filter, 9 in ACC_CODE01, is added to the first two, and no row meets all
            // three, so the filters combine with AND.
            args.Data["V3"] = "9";
            args.Data["T3"] = "CLAXWHM.ACC_CODE01";
            Assert.Empty(Search("U1", args).Wxf.Rows);

            // Top + 1 rows at most, so that the caller sees there are more.
            for (int i = 0; i < 12; i++)
                Mapping("C" + i, "W1");
            // Three earlier rows plus twelve make fifteen; with Top 12 the result holds 13.
            Assert.Equal(13, Search("U1", new XEventArgs { Top = 12 }).Wxf.Rows.Count);
        }
    }
}
