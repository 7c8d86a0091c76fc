/*
 * Builds a small .xls workbook in a fresh temporary working folder, with a report sheet and a
 * name-to-cell map sheet, then checks BaseFunction against it. One test expects the map to become
 * a name matrix that is still returned from the cache file after the workbook is deleted; the
 * other expects a named cell to be read into a DataRow. xUnit runs the constructor before each
 * test and Dispose afterwards, so every test gets its own workbook and folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using WPFExcelReport;
using Xunit;

namespace Tests
{
    public class ExcelTests : IDisposable
    {
        // Under Mono on Linux, C:\intex.w\... is one file name in the current folder.
        private const string Workbook = @"C:\intex.w\Report\TST\TSTNameCellMap.xls";
        private const string Cache = @"C:\intex.w\Report\TST\TSTARTICLEExCelNameMatrix.xml";
        private readonly string oldFolder = Environment.CurrentDirectory;
        /// <summary>
        /// A random folder name keeps test runs from sharing files.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ExcelTests()
        {
            Directory.CreateDirectory(folder);
            // Relative paths such as the cache file resolve inside the temporary folder.
            Environment.CurrentDirectory = folder;
            IWorkbook book = new HSSFWorkbook();
            // Zero-based row 2, cell 1 is the cell Excel calls B3.
            book.CreateSheet("Report").CreateRow(2).CreateCell(1).SetCellValue("Poplin");
            ISheet map = book.CreateSheet("ARTICLENameCellMap");
            map.CreateRow(0).CreateCell(0).SetCellValue("Field");
            // The trailing space in "ARTCOLOR " lets the first test check that names come back
            // trimmed.
            string[][] rows = { new[] { "ARTNAME", "3", "2" }, new[] { "ARTCOLOR ", "4", "2" } };
            for (int i = 0; i < rows.Length; i++)
            {
                IRow row = map.CreateRow(i + 1);
                row.CreateCell(0).SetCellValue(rows[i][0]);
                // The row is written as a number and the column as text, so both cell types must
                // be read.
                row.CreateCell(1).SetCellValue(double.Parse(rows[i][1]));
                row.CreateCell(2).SetCellValue(rows[i][2]);
            }
            using (FileStream stream = File.Create(Workbook))
                book.Write(stream);
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldFolder;
            Directory.Delete(folder, true);
        }

        private static BaseFunction Report()
        {
            return new BaseFunction(new Dictionary<string, object> {
                { "ExcelFile", "report.xls" }, { "DocType", "ARTICLE" }, { "Company", "TST" }, { "blBuildCellMastrix", true } });
        }

        private static string[] Matrix(BaseFunction report)
        {
            return report.DTNameMatrix.Rows.Cast<DataRow>().Select(row => row["CellName"] + ":" + row["CellRow"] + ":" + row["CellCol"]).ToArray();
        }

        [Fact]
        public void NameMatrixIsBuiltFromTheWorkbookAndCached()
        {
            Assert.Equal(new[] { "ARTNAME:3:2", "ARTCOLOR:4:2" }, Matrix(Report()));
            Assert.True(File.Exists(Cache));
            // With the workbook gone, the second result can come only from the cache.
            File.Delete(Workbook);
            Assert.Equal(new[] { "ARTNAME:3:2", "ARTCOLOR:4:2" }, Matrix(Report()));
        }

        [Fact]
        public void GetCellbyQueueReadsNamedCells()
        {
            BaseFunction report = Report();
            DataTable table = new DataTable();
            table.Columns.Add("ARTNAME");
            // B3 is where the constructor wrote "Poplin", and ARTNAME is the column the test
            // expects it under.
            Queue cells = new Queue(new[] { "B3", "ARTNAME" });
            DataRow row = report.GetCellbyQueue(report.exAgent, cells, table.NewRow());
            Assert.Equal("Poplin", row["ARTNAME"]);
        }
    }
}
