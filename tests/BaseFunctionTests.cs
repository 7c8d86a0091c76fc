/*
 * Tests of BaseFunction helpers that need no database: dates, fixed-width text, GB2312 text kept
 * in ISO-8859-1, filtering, copying rows, scaled numbers, defaults, yarn counts and the saved
 * weave settings. All tests share one BaseFunction made by the parameterless constructor. The
 * weave test creates a file and deletes it again.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using WPFExcelReport;
using Xunit;

namespace Tests
{
    public class BaseFunctionTests
    {
        private readonly BaseFunction report = new BaseFunction();

        // "红色" (red) as INTEX stores it: GB2312 bytes in an ISO-8859-1 column
        private static readonly string Red8859 = "\u00BA\u00EC\u00C9\u00AB";

        [Fact]
        public void DatesAreReadAndShifted()
        {
            // iDate is expected to hold today's date as yyyyMMdd.
            Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), report.iDate);
            Assert.Equal(new DateTime(2026, 2, 28), report.GetDate("20260228"));
            // Adding one day to the last day of a year must roll into the next year; text that is
            // not a date gives an empty string, not an exception.
            Assert.Equal("20270101", report.GetDateAddDays("20261231", 1));
            Assert.Equal("", report.GetDateAddDays("no date", 1));
        }

        [Fact]
        public void TextIsCutAndDecoded()
        {
            // Left pads to the width with spaces ("AB" to 4 gives "AB  "), and Right keeps the
            // last n characters but gives the whole string when it is shorter than n.
            Assert.Equal("AB  ", report.Left("AB", 4));
            Assert.Equal("DE", report.Right("ABCDE", 2));
            Assert.Equal("A", report.Right("A", 3));

            DataTable table = new DataTable();
            table.Columns.Add("COLOR");
            table.Rows.Add(Red8859);
            // Decoding works from a row's column as well as from a raw string, and the two
            // conversion methods are expected to undo each other.
            Assert.Equal("红色", report.GetGB2312Value(table.Rows[0], "COLOR"));
            Assert.Equal("红色", report.GetGB2312Value(Red8859, "COLOR"));
            Assert.Equal(Red8859, report.ConvertGB2312To8859P1("红色"));
            Assert.Equal("红色", report.Convert8859P1ToGB2312(Red8859));
        }

        [Fact]
        public void FilterByColorKeepsOnlyThatColour()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ART");
            table.Columns.Add("COLOR");
            // The red value carries trailing spaces, so the filter has to ignore them to keep A1.
            // The blue value is encoded the same way, so it is dropped only because its colour
            // differs.
            table.Rows.Add("A1", Red8859 + "  ");
            table.Rows.Add("A2", report.ConvertGB2312To8859P1("蓝色"));
            DataTable red = report.FilterByColor(table, "COLOR", "红色");
            Assert.Equal("A1", Assert.Single(red.Rows.Cast<DataRow>())["ART"]);
        }

        [Fact]
        public void RowsAndTablesAreImported()
        {
            DataTable table = new DataTable("ABPOS");
            table.Columns.Add("ABPAUFLFD");
            table.Rows.Add("000001");
            table.Rows.Add("000002");

            // ImportDataRow gives a new table holding just the row passed in, so here it holds
            // "000002".
            DataTable one = report.ImportDataRow(table.Rows[1]);
            Assert.Equal("000002", Assert.Single(one.Rows.Cast<DataRow>())["ABPAUFLFD"]);
            Assert.Equal(2, report.ImportDataTable(new DataSet(), table).Tables["ABPOS"].Rows.Count);
            // The overload with true returns object, hence the cast, and the DataRow overload
            // copies one row under the table's name.
            Assert.Equal(2, ((DataSet)report.ImportDataTable(new DataSet(), table, true)).Tables["ABPOS"].Rows.Count);
            Assert.Single(report.ImportDataTable(new DataSet(), table.Rows[0]).Tables["ABPOS"].Rows.Cast<DataRow>());
        }

        [Fact]
        public void DivideTurnsBlanksIntoZero()
        {
            DataTable table = new DataTable();
            foreach (string column in new[] { "A", "B", "C" })
                table.Columns.Add(column, typeof(string));
            table.Rows.Add("250", "250", "250");
            table.Rows.Add(" ", "", "");
            // "MISSING" is not a column and must be skipped without an error.
            report.DivideBy10(table, new Queue(new[] { "A", "MISSING" }));
            report.DivideBy100(table, new Queue(new[] { "B" }));
            report.DivideBy1000(table, new Queue(new[] { "C" }));
            // 250 becomes "25", "2.5" and "0.25" in turn. The columns are strings, so results stay
            // text.
            Assert.Equal(new object[] { "25", "2.5", "0.25" }, table.Rows[0].ItemArray);
            // A blank or empty cell becomes "0".
            Assert.Equal(new object[] { "0", "0", "0" }, table.Rows[1].ItemArray);
        }

        [Fact]
        public void SetDefaultFillsBlanksOfItsColumns()
        {
            DataTable table = new DataTable();
            table.Columns.Add("VKPMENGE1");
            table.Columns.Add("VKPKDBEZ");
            table.Rows.Add(" ", " ");
            table.Rows.Add("5", "");
            report.SetDefault(table);
            // Only VKPMENGE1's blank turns into "0"; VKPKDBEZ keeps its blank and its empty value.
            Assert.Equal(new object[] { "0", " " }, table.Rows[0].ItemArray);
            Assert.Equal(new object[] { "5", "" }, table.Rows[1].ItemArray);
        }

        [Fact]
        public void YarnCountsAreConverted()
        {
            // With no unit TONE multiplies by 0.5905. TEX and DEN divide a constant by the count,
            // and NE returns the count unchanged.
            Assert.Equal(0.5905 * 60, report.TONE(60));
            Assert.Equal(590.54 / 20, report.TONE(20, "TEX"));
            Assert.Equal(5315.0 / 150, report.TONE(150, "DEN"));
            Assert.Equal(40, report.TONE(40, "NE"));
            // For NE 40 this is 40 × 840 × 0.9144 / 0.4536, about 67733.3, compared to 6 decimal
            // places.
            Assert.Equal(40 * 840 * 0.9144 / 0.4536, report.MTR1KG(40, "NE"), 6);
        }

        [Fact]
        public void WeaveSettingsAreSavedReloadedAndQueried()
        {
            DataSet setWEAVE = new DataSet("SETWEAVE");
            DataTable pegplan = setWEAVE.Tables.Add("PEGPLAN");
            pegplan.Columns.Add("PGAART");
            pegplan.Columns.Add("PGPLAN");
            pegplan.Rows.Add("ART1", "1010");
            pegplan.Rows.Add("ART2", "0101");
            DataTable drafting = setWEAVE.Tables.Add("DRAFTING");
            drafting.Columns.Add("DFAART");
            drafting.Rows.Add("ART1");
            // A value with an apostrophe is kept so that QueryWeave must cope with a quote in its
            // filter.
            drafting.Rows.Add("O'NE");
            // SaveSetWEAVE and LoadSetWEAVE are expected to use SETWEAVE.XML in the program's
            // folder, which the test deletes afterwards.
            string file = Path.Combine(ReflectionStudio.Core.PathHelper.ApplicationPath, "SETWEAVE.XML");
            try
            {
                report.SaveSetWEAVE(setWEAVE);
                DataSet loaded = report.LoadSetWEAVE();
                DataSet found = report.QueryWeave(loaded, "ART1", "O'NE");
                Assert.Equal("1010", Assert.Single(found.Tables["PEGPLAN"].Rows.Cast<DataRow>())["PGPLAN"]);
                Assert.Single(found.Tables["DRAFTING"].Rows.Cast<DataRow>());
            }
            finally
            {
                File.Delete(file);
            }
            // With the file gone, loading gives a data set with no tables.
            Assert.Empty(report.LoadSetWEAVE().Tables);
        }
    }
}
