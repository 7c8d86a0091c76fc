// Replacement for the ExcelX library, which drives Excel: this one reads the workbooks with NPOI in place of Excel.
using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace ExcelX.ExcelLib
{
    /// <summary>
    /// Stand-in for the Excel application that the agent drives
    /// </summary>
    public class ExcelApplication
    {
        public bool Visible;
    }

    public class ExcelAgent
    {
        public ExcelApplication _app = new ExcelApplication();
        public DataTable ExCelNameMatrix;
        public string Company;
        public string strExcelFile;
        private IWorkbook workbook;
        private ISheet sheet;

        public ExcelAgent(Dictionary<string, object> dicParamater)
        {
        }

        public void Open(string file)
        {
            using (FileStream stream = File.OpenRead(file))
            {
                workbook = WorkbookFactory.Create(stream);
            }
            sheet = workbook.GetSheetAt(0);
        }

        public void SetCurrentSheet(string name)
        {
            sheet = workbook.GetSheet(name);
        }

        // 1 is the first sheet, as in Excel
        public void SetCurrentSheet(int index)
        {
            sheet = workbook.GetSheetAt(index - 1);
        }

        // row and col count from 1, as in Excel; null where the cell is empty
        public object GetCellValue(int row, int col)
        {
            ICell cell = sheet.GetRow(row - 1)?.GetCell(col - 1);
            if (cell == null || cell.CellType == CellType.Blank)
                return null;
            if (cell.CellType == CellType.Numeric)
                return cell.NumericCellValue;
            return new DataFormatter().FormatCellValue(cell);
        }

        public string GetStringValue(string cell)
        {
            CellReference reference = new CellReference(cell);
            return new DataFormatter().FormatCellValue(sheet.GetRow(reference.Row)?.GetCell(reference.Col));
        }
    }
}
