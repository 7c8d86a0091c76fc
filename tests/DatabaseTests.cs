/*
 * Integration tests of BaseFunction against a MariaDB database named INTEX, reached through
 * IntexReptServBLClient. Exec writes the setup rows straight into the database with
 * MySqlConnector. Each test first deletes the keys it uses, so a rerun starts from the same rows.
 * GB encodes text the way the tables store it, and Order builds the ABPOS key row that several
 * methods read. The last test runs Example.exe as a child process and checks its output and exit
 * code.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Security;
using System.Text;
using MySqlConnector;
using ReflectionStudio.Core.BusinessLogics;
using WPFExcelReport;
using Xunit;

namespace Tests
{
    // Runs against the stand-in INTEX database that stubs/intex-db.sh starts; each test puts in the rows it reads.
    public class DatabaseTests
    {
        /// <summary>
        /// The string names no database: Exec appends Database=INTEX, and the client sets INTEX
        /// when the database is empty.
        /// </summary>
        private const string Login = "Data Source=localhost;User Id=intex;Password=intex";
        /// <summary>
        /// The user name keeps its trailing spaces; InsertAPZUORD is expected to write it unchanged
        /// into APZNEUBEN.
        /// </summary>
        private readonly BaseFunction report = new BaseFunction(new OracleConnection(Login), new IntexReptServBLClient(), "TESTER  ");

        private static void Exec(string sql, params object[] values)
        {
            using (MySqlConnection connection = new MySqlConnection(Login + ";Database=INTEX"))
            {
                connection.Open();
                MySqlCommand command = new MySqlCommand(sql, connection);
                // Values bind to @p0, @p1 and so on in the order given.
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                command.ExecuteNonQuery();
            }
        }

        private static DataRow Order(string krs, string lfd, string pos)
        {
            DataTable table = new DataTable("ABPOS");
            table.Columns.Add("ABPAUFKRS");
            table.Columns.Add("ABPAUFLFD");
            table.Columns.Add("ABPAUFPOS");
            // Rows.Add returns the new row, still attached to its table, so callers can read its
            // ABPAUF* columns by name.
            return table.Rows.Add(krs, lfd, pos);
        }

        private static string GB(string text)
        {
            // Only the encoding is needed here, so a BaseFunction without a connection is enough.
            return new BaseFunction().ConvertGB2312To8859P1(text);
        }

        [Fact]
        public void Connect2ProxyRunsOracleAndSqlServerQueries()
        {
            Exec("DELETE FROM SDDAT WHERE SDSA='T001'");
            Exec("INSERT INTO SDDAT VALUES ('T001', @p0, @p1)", "K1", "D1");
            OracleCommand oracle = report.OracleDB.CreateCommand();
            // The query uses the Oracle :SDKEY form and an INTEX. prefix; the client rewrites
            // :SDKEY to @SDKEY and puts "@" before parameter names that lack it.
            oracle.CommandText = "SELECT SDDATEN FROM INTEX.SDDAT WHERE SDSA='T001' AND SDKEY=:SDKEY";
            oracle.Parameters.Add("SDKEY", OracleType.NVarChar).Value = "K1";
            Assert.Equal("D1", report.Connect2Proxy(oracle).Tables[0].Rows[0]["SDDATEN"]);

            // A SQL Server command with an @ parameter must give the same row; its connection is
            // never opened here.
            SqlCommand sql = new SqlCommand("SELECT SDDATEN FROM SDDAT WHERE SDSA='T001' AND SDKEY=@SDKEY",
                new SqlConnection("Data Source=localhost;Initial Catalog=INTEX;User Id=intex;Password=intex"));
            sql.Parameters.AddWithValue("@SDKEY", "K1");
            Assert.Equal("D1", report.Connect2Proxy(sql).Tables[0].Rows[0]["SDDATEN"]);
        }

        [Fact]
        public void SDDATIsReadByKey()
        {
            Exec("DELETE FROM SDDAT WHERE SDSA='T002'");
            // The stored value starts with a space and ends in X after 40 spaces; the key is
            // stored padded to 8.
            Exec("INSERT INTO SDDAT VALUES ('T002', '00KEY1  ', @p0)", " Grey cloth" + new string(' ', 40) + "X");
            // GetDataFromSDDAT is expected to return only the trimmed text before the X, while
            // GetSDDAT returns the whole value.
            Assert.Equal("Grey cloth", report.GetDataFromSDDAT("T002", "00KEY1"));
            Assert.Equal(" Grey cloth" + new string(' ', 40) + "X", report.GetSDDAT("T002", "00KEY"));
            // A key with no row gives 108 zeros instead of an empty string.
            Assert.Equal(new string('0', 108), report.GetSDDAT("T002", "00NONE"));
        }

        [Fact]
        public void TextsAreJoinedInOrderAndDecoded()
        {
            Exec("DELETE FROM TXTIND WHERE TXTIPIND IN ('TP01', 'TP02')");
            Exec("DELETE FROM TXTKON WHERE TXTKPIND IN ('TP01', 'TP02')");
            // Both index rows carry the same key and differ only in VKP or ABP, so only TP01's
            // lines may come back.
            Exec("INSERT INTO TXTIND VALUES ('00', 'TP01', 'VKP', 'KR-TST300-001'), ('00', 'TP02', 'ABP', 'KR-TST300-001')");
            // Lines are inserted as 2, 1, 3, and the third is only spaces.
            Exec("INSERT INTO TXTKON VALUES ('00', 'TP01', 2, @p0), ('00', 'TP01', 1, @p1), ('00', 'TP01', 3, '  '), ('00', 'TP02', 1, 'B')",
                GB("第二行"), GB("第一行"));
            string nl = System.Environment.NewLine;
            // The texts are joined in position order, each followed by a line break, and the blank
            // line is left out.
            Assert.Equal("第一行" + nl + "第二行" + nl, report.GetCommentsFromTXTIND("VKP", "KR-TST300-001"));

            DataTable texts = report.GetTXT("TST300", "VKP").Tables["TXTKON"];
            // GetTXT keeps all three positions, blank included, sorted as decimals.
            Assert.Equal(new object[] { 1m, 2m, 3m }, texts.Rows.Cast<DataRow>().Select(row => row["TXTKPOS"]));
            Assert.Equal("KR-TST300-001", texts.Rows[0]["TXTISIND"]);
        }

        [Fact]
        public void GetVKPOSFollowsProductionOrdersToTheCustomerOrder()
        {
            Exec("DELETE FROM ABAUFM WHERE ABAAUFLFD IN ('TST401', 'TST402')");
            Exec("DELETE FROM VKPOS WHERE VKPAUFLFD='TST400'");
            Exec("DELETE FROM KDSTAMM WHERE KDKUNDNR='TSTK0001'");
            // T6-TST401-001 points with type P to T6-TST402-001, which points with type K to the
            // customer order KR-TST400-001.
            Exec("INSERT INTO ABAUFM (ABAMANDANT, ABAAUFKRS, ABAAUFLFD, ABAAUFPOS, ABAAPOS, ABAVKAUFTYP, ABAVKAUFKRS, ABAVKAUFLFD, ABAVKAUFPOS, ABASANZSTK, ABASSTKLG) " +
                "VALUES ('00', 'T6', 'TST401', '001', '0002', 'P', 'T6', 'TST402', '001', 0, 0), " +
                "('00', 'T6', 'TST402', '001', '0002', 'K', 'KR', 'TST400', '001', 2, 1500)");
            Exec("INSERT INTO VKPOS (VKPAUFKRS, VKPAUFLFD, VKPAUFPOS, VKPSA, VKPMENGE1, VKPLIEFTERM, VKPKDARTNR, VKPKDBEZ, VKPKDFARBNR, VKPKUNDNR, VKPPOSTYP) " +
                "VALUES ('KR', 'TST400', '001', 'VP', 125000, 20270115, 'C-100 ', 'POPLIN', ' 01', 'TSTK0001', 'STD')");
            Exec("INSERT INTO KDSTAMM VALUES ('TSTK0001', @p0)", GB("上海纺织") + "  ");

            // GetVKPOS is expected to follow the P link to the K row and return one position.
            DataRow position = Assert.Single(report.GetVKPOS(Order("T6", "TST401", "001")).Tables["ABAUFM"].Rows.Cast<DataRow>());
            Assert.Equal("TST400", position["ABAVKAUFLFD"]);
            Assert.Equal("上海纺织", position["KDKUNDNA"]);
            // Equals the trimmed article 'C-100 ', description and colour ' 01' joined.
            Assert.Equal("C-100POPLIN01", position["STDBATCHNO"]);
            // The stored 125000 comes back as 1250.
            Assert.Equal(1250m, Convert.ToDecimal(position["VKPMENGE1"]));
            // Expected from the K row's ABASANZSTK 2 and ABASSTKLG 1500.
            Assert.Equal(3m, position["ABARESQTY"]);
        }

        [Fact]
        public void GetAUFLFDCountsOnAndWritesBack()
        {
            // The key is mandant 00, the name padded to 8, the AUFKRS padded to 12, then 00.
            string key = "00TSTKEY  T6          00";
            Exec("DELETE FROM SDDAT WHERE SDSA='0022' AND SDKEY=@p0", key);
            // The counter 000041 sits at offset 47 of SDDATEN, and GetAUFLFD returns it plus one,
            // padded to six digits.
            Exec("INSERT INTO SDDAT VALUES ('0022', @p0, @p1)", key, new string(' ', 47) + "000041" + new string(' ', 119));
            Assert.Equal("000042", report.GetAUFLFD("T6", "TSTKEY"));
            // The new value is written back, so the next call gives 000043.
            Assert.Equal("000043", report.GetAUFLFD("T6", "TSTKEY"));
            // A key with no row gives 000000.
            Assert.Equal("000000", report.GetAUFLFD("T6", "TSTNONE"));

            string shortKey = "00TSTSHORTT6          00";
            Exec("DELETE FROM SDDAT WHERE SDSA='0022' AND SDKEY=@p0", shortKey);
            // This value ends one character after the counter, and counting and writing back must
            // still work.
            Exec("INSERT INTO SDDAT VALUES ('0022', @p0, @p1)", shortKey, new string(' ', 47) + "000007X");
            Assert.Equal("000008", report.GetAUFLFD("T6", "TSTSHORT"));
            Assert.Equal("000009", report.GetAUFLFD("T6", "TSTSHORT"));
        }

        [Fact]
        public void GetWASTAMMListsArticles()
        {
            Exec("DELETE FROM WASTAMM WHERE WAART='TSTART500'");
            // The same article is inserted twice.
            Exec("INSERT INTO WASTAMM VALUES ('TSTART500', 'A01'), ('TSTART500', 'A01')");
            DataTable articles = report.GetWASTAMM().Tables["WASTAMM"];
            // Only a range of 1 to 9 rows is checked, together with exactly the two columns WAART
            // and WAVAR.
            Assert.InRange(articles.Rows.Count, 1, 9);
            Assert.Equal(new[] { "WAART", "WAVAR" }, articles.Columns.Cast<DataColumn>().Select(column => column.ColumnName));
        }

        [Fact]
        public void InsertAPZUORDWritesAnAssignmentOnce()
        {
            Exec("DELETE FROM APZUORD WHERE APZART='TSTART600'");
            DataRow first = Assert.Single(report.InsertAPZUORD("00", "TSTART600", "A", "W", "AP", "000600").Tables["APZUORD"].Rows.Cast<DataRow>());
            // The variant is padded to three characters, and the user name is stamped as given.
            Assert.Equal("A  ", first["APZVAR"]);
            Assert.Equal("TESTER  ", first["APZNEUBEN"]);
            // A second call with the same key must not add a row, as the direct count shows.
            Assert.Single(report.InsertAPZUORD("00", "TSTART600", "A", "W", "AP", "000600").Tables["APZUORD"].Rows.Cast<DataRow>());
            Assert.Single(report.Connect2Proxy(new OracleCommand("SELECT * FROM APZUORD WHERE APZART='TSTART600'", report.OracleDB)).Tables[0].Rows.Cast<DataRow>());
        }

        [Fact]
        public void GetReservedOrderFindsProductionOrdersOfAPosition()
        {
            Exec("DELETE FROM ABAUFM WHERE ABAAUFLFD='TST701'");
            Exec("DELETE FROM ABPOS WHERE ABPAUFLFD='TST701'");
            Exec("DELETE FROM ABFOLGE WHERE ABFAUFLFD='TST701'");
            Exec("DELETE FROM LIEFDAT WHERE LSLIEFNR='TSTL0701'");
            Exec("DELETE FROM BSFARB WHERE BSFKART='TSTART700'");
            // Production order T6-TST701-001 points with type K to KR-TST700-001, the position
            // that GetReservedOrder starts from.
            Exec("INSERT INTO ABAUFM (ABAMANDANT, ABAAUFKRS, ABAAUFLFD, ABAAUFPOS, ABAAPOS, ABAVKAUFTYP, ABAVKAUFKRS, ABAVKAUFLFD, ABAVKAUFPOS) " +
                "VALUES ('00', 'T6', 'TST701', '001', '0002', 'K', 'KR', 'TST700', '001')");
            Exec("INSERT INTO ABPOS (ABPAUFKRS, ABPAUFLFD, ABPAUFPOS, ABPART, ABPVAR, ABPFARBE, ABPSOLLMENGE1, ABPSOLLMENGE8) " +
                "VALUES ('T6', 'TST701', '001', 'TSTART700', 'A1B', 'RED', 12345, NULL)");
            // ABFOLGE ties the production order to supplier TSTL0701, whose names are stored
            // GB-encoded in LIEFDAT.
            Exec("INSERT INTO ABFOLGE VALUES ('T6', 'TST701', '001', 'TSTL0701')");
            Exec("INSERT INTO LIEFDAT VALUES ('TSTL0701', @p0, @p1)", GB("织造厂") + " ", GB("染厂"));
            // BSFARB is keyed with variant 'A1' while the position has 'A1B', yet its colour name
            // is still expected.
            Exec("INSERT INTO BSFARB VALUES ('TSTART700', 'A1', 'RED', @p0)", GB("红色"));

            // The two lists are passed by ref; their contents are not checked.
            ArrayList di = new ArrayList(), pr = new ArrayList();
            DataRow order = Assert.Single(report.GetReservedOrder(Order("KR", "TST700", "001"), ref di, ref pr).Tables["RESERVEDORDER"].Rows.Cast<DataRow>());
            Assert.Equal("TST701", order["ABPAUFLFD"]);
            // 12345 is expected as 123.45, and the NULL in ABPSOLLMENGE8 as 0.
            Assert.Equal(123.45m, order["ABPSOLLMENGE1"]);
            Assert.Equal(0m, order["ABPSOLLMENGE8"]);
            Assert.Equal("织造厂", order["LSLIEFNA"]);
            Assert.Equal("染厂", order["EXTPRODUCER"]);
            Assert.Equal("红色", order["BSFBEZ"]);

            DataRow none = Order("", "", "");
            // With an empty key row, the order is given as the "KR-TST700-001" string instead.
            Assert.Single(report.GetReservedOrder(none, ref di, ref pr, "KR-TST700-001").Tables["RESERVEDORDER"].Rows.Cast<DataRow>());
            // An order that no production order points to gives a data set with no tables.
            Assert.Empty(report.GetReservedOrder(none, ref di, ref pr, "KR-000000-001").Tables);
        }

        [Fact]
        public void LogInMatchesUserAndPassword()
        {
            Exec("DELETE FROM HRSTAMM WHERE HRBENID='TSTUSER '");
            Exec("INSERT INTO HRSTAMM VALUES ('00', 'TSTUSER ', 'SECRET  ', 'V', 'Li', 'Wei')");
            // " TstUser" and "Secret " match the stored "TSTUSER " and "SECRET  ", so case and
            // surrounding spaces are ignored.
            DataRow user = Assert.Single(report.LogIn("00", " TstUser", Secure("Secret ")).Tables["HRSTAMM"].Rows.Cast<DataRow>());
            Assert.Equal("Wei", user["HRNNAME"]);
            Assert.Empty(report.LogIn("00", "TSTUSER", Secure("wrong")).Tables);
        }

        [Fact]
        public void ExampleSignsInAndPrintsTheSalesOrderPositions()
        {
            Exec("DELETE FROM HRSTAMM WHERE HRBENID='TSTEX   '");
            Exec("DELETE FROM ABAUFM WHERE ABAAUFLFD='TST801'");
            Exec("DELETE FROM VKPOS WHERE VKPAUFLFD='TST800'");
            // The names are stored GB-encoded, and the example must print them decoded as "李 伟".
            Exec("INSERT INTO HRSTAMM VALUES ('00', 'TSTEX   ', 'PW      ', 'V', @p0, @p1)", GB("李"), GB("伟"));
            Exec("INSERT INTO ABAUFM (ABAMANDANT, ABAAUFKRS, ABAAUFLFD, ABAAUFPOS, ABAAPOS, ABAVKAUFTYP, ABAVKAUFKRS, ABAVKAUFLFD, ABAVKAUFPOS) " +
                "VALUES ('00', 'T6', 'TST801', '001', '0002', 'K', 'KR', 'TST800', '001')");
            // VKPMENGE1 50000 is expected to print as 500.
            Exec("INSERT INTO VKPOS (VKPAUFKRS, VKPAUFLFD, VKPAUFPOS, VKPSA, VKPMENGE1, VKPLIEFTERM, VKPKDARTNR) VALUES ('KR', 'TST800', '001', 'VP', 50000, 20270301, 'C-800')");

            // The lower-case user and password sign in as in the LogIn test.
            string output = RunExample("00 tstex pw T6 TST801 001");
            Assert.StartsWith("0:Signed in: 李 伟", output);
            Assert.Contains("KR-TST800-001", output);
            // The article, then the right-aligned quantity and the delivery date.
            Assert.Matches(@"C-800 +500 20270301", output);
            // A wrong password ends with exit code 1 and the failure line.
            Assert.Equal("1:Sign-in failed.", RunExample("00 tstex wrong").Trim());
        }

        private static string RunExample(string arguments)
        {
            // Runs Example.exe under mono from the test output folder, so it and its configuration
            // must be copied there.
            ProcessStartInfo start = new ProcessStartInfo("mono", "Example.exe " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
            };
            using (Process example = Process.Start(start))
            {
                string output = example.StandardOutput.ReadToEnd();
                example.WaitForExit();
                // The exit code is put before the output with a colon, so one string check covers
                // both.
                return example.ExitCode + ":" + output;
            }
        }

        /// <summary>
        /// LogIn takes a SecureString, so the text is copied in one character at a time.
        /// </summary>
        private static SecureString Secure(string text)
        {
            SecureString secure = new SecureString();
            foreach (char c in text)
                secure.AppendChar(c);
            return secure;
        }
    }
}
