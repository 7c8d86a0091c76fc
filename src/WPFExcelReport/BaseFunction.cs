/*
 * Shared base for report classes that builds Oracle or SQL Server commands locally but never
 * executes them; each command is flattened into a parameter dictionary for the remote proxy, which
 * answers with a DataSet. Query helpers read order, text, user and counter records this way,
 * rename the first returned table, and turn text columns stored as Latin-1 bytes into GB2312
 * Chinese text. Helpers for fixed-width strings, yyyyMMdd dates, scaling numeric columns and
 * merging tables support them. One constructor also loads an Excel cell-name matrix, cached as XML
 * per company and layout. The weave settings are saved to and loaded from an XML file beside the
 * application.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security;
using System.Runtime.InteropServices;
using System.Data.SqlClient;
using System.Data.OracleClient;
using IntexReptServBLClient = ReflectionStudio.Core.BusinessLogics.IntexReptServBLClient;
using ExcelX.ExcelLib;
using ReflectionStudio.Core.Events;
using ReflectionStudio.Core;
using System.Collections;
using ReflectionStudio.Core.Database;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
namespace WPFExcelReport
{
    /// <summary>
    /// 报表功能 包括
    /// 运行

    /// </summary>   
    public class BaseFunction : DispatcherObject
    {
        public SqlConnection SqlServerDB;
        /// <summary>
        /// Excel automation agent. Only the dictionary constructor creates it, hidden, and
        /// BuildNameMatrix reads the cell map workbook through it.
        /// </summary>
        public ExcelAgent exAgent;
        public OracleCommand orlReadCommand;
        public string WorkingDate;
        public string UserGroup;
        public string SPRACHKZ;


        /// <summary>
        /// Used only to create commands and to supply their connection string. No query here opens
        /// it or runs on it, because Connect2Proxy hands every command to the proxy.
        /// </summary>
        public OracleConnection OracleDB;

        /// <summary>
        /// Reused by every Connect2Proxy call on this instance and cleared at the start of each
        /// one, so it holds only the most recent query's settings and parameters.
        /// </summary>
        private Dictionary<string, object> dicQueryParamater;
        /// <summary>
        /// Maps report cell names to a row and a column. BuildNameMatrix fills it, and the
        /// dictionary constructor hands the same instance to exAgent.
        /// </summary>
        public DataTable DTNameMatrix;
        /// <summary>
        /// Remote service that actually runs every query. Only the two-argument constructor assigns
        /// it.
        /// </summary>
        public IntexReptServBLClient proxy;
        /// <summary>
        /// Last result of the SDDAT and text lookups; each of those calls overwrites it.
        /// </summary>
        public DataSet dsResult;

        /// <summary>
        /// Turns the command into key/value pairs: CommandText, the CommandType enum name (for
        /// example "Text"), the connection string, then one entry per parameter under its own name.
        /// Each parameter value is sent as a string, and null or DBNull become an empty string. Any
        /// failure is logged and an empty DataSet comes back, so callers must check Tables.Count.
        /// That includes a parameter named like one of the fixed keys, which makes Dictionary.Add
        /// throw.
        /// </summary>
        public DataSet Connect2Proxy(OracleCommand oracmd)
        {
            // Starts as an empty set so the failure path still returns a non-null DataSet.
            DataSet setLocal = new DataSet();
            try
            {
                // Cleared first because the dictionary is an instance field that still holds the
                // previous call's entries.
                this.dicQueryParamater.Clear();
                this.dicQueryParamater.Add("CommandText", oracmd.CommandText);
                this.dicQueryParamater.Add("CommandType", oracmd.CommandType.ToString());
                this.dicQueryParamater.Add("ConnectionString", oracmd.Connection.ConnectionString);
                foreach (OracleParameter parameter in oracmd.Parameters)
                {
                    this.dicQueryParamater.Add(parameter.ParameterName, Convert.ToString(parameter.Value));
                }
                setLocal = this.proxy.GetDataSetByQuery(this.dicQueryParamater);
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
            return setLocal;
        }

        /// <summary>
        /// Same flattening as the Oracle overload, plus a DBTYPE entry of SQLSERVER. The Oracle
        /// overload sends no DBTYPE key, so that entry is what marks a query as SQL Server in the
        /// dictionary.
        /// </summary>
        public DataSet Connect2Proxy(SqlCommand sqlcommand)
        {
            DataSet setLocal = new DataSet();
            try
            {
                this.dicQueryParamater.Clear();
                this.dicQueryParamater.Add("DBTYPE", "SQLSERVER");
                this.dicQueryParamater.Add("CommandText", sqlcommand.CommandText);
                this.dicQueryParamater.Add("CommandType", sqlcommand.CommandType.ToString());
                this.dicQueryParamater.Add("ConnectionString", sqlcommand.Connection.ConnectionString);
                foreach (SqlParameter parameter in sqlcommand.Parameters)
                {
                    this.dicQueryParamater.Add(parameter.ParameterName, Convert.ToString(parameter.Value));
                }
                setLocal = this.proxy.GetDataSetByQuery(this.dicQueryParamater);
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
            return setLocal;
        }

        #region 类的公共变量 

        /// <summary>
        /// Eight spaces by default. The two-argument constructor replaces it, and InsertAPZUORD
        /// stores it as APZNEUBEN.
        /// </summary>
        public string UserID = "        ";
        /// <summary>
        /// Default mandant. The queries below take a mandant argument or hard-code '00' and do not
        /// read this field.
        /// </summary>
        public string MANDANT = "00";
        public string date = "";
        public string year = "";
        public string month = "";
        public string day = "";
        /// <summary>
        /// Column names that SetDefault fills with "0" when blank. SetUPQDecimal rebuilds the list;
        /// if the dictionary constructor fails before reaching that call, the list stays empty.
        /// </summary>
        ArrayList QDecimal = new ArrayList();
        /// <summary>
        /// Read from the parameter dictionary; when true, the constructor builds the cell-name
        /// matrix.
        /// </summary>
        private bool blBuildCellMastrix = true;
        /// <summary>
        /// Layout key. The dictionary constructor overwrites it from DocType, and it names
        /// DTNameMatrix and selects the cached XML file.
        /// </summary>
        public string ReportLayoutType = "ARTICLE";
        public string Name = "";
        public string ABPOS = "";
        /// <summary>
        /// Used here only as a factory for the detached APZUORD row that carries insert values.
        /// </summary>
        public INTEXDataSet setINTEX = new INTEXDataSet();
        public INTEXSETTXT setTXT = new INTEXSETTXT();
        public Queue TableQueue = new Queue();
        /// <summary>
        /// Taken from the parameter dictionary. ExcelFile is handed to exAgent and Company selects
        /// the report folder and file names.
        /// </summary>
        private string ExcelFile = "";
        private string Company = "";
        /// <summary>
        /// Today's date as yyyyMMdd, computed anew on every read. Month and day get a "00" prefix
        /// and keep their last two characters, so month 3 becomes "003" and then "03".
        /// </summary>
        public string iDate
        {
            get
            {
                DateTime KPDate = DateTime.Now;
                int year = KPDate.Year;
                return year.ToString() + Right("00" + KPDate.Month.ToString(), 2)
                    + Right("00" + KPDate.Day.ToString(), 2);
            }
        }
        #endregion

        #region 类的初始化
        /// <summary>
        /// Minimal setup: the parameter dictionary, the UI delegate bound to BuildABPOS, the
        /// decimal column list and the pattern table. OracleDB and proxy stay unset and must be
        /// assigned before any query helper is used.
        /// </summary>
        public BaseFunction()
        {
            dicQueryParamater = new Dictionary<string, object>();
            // A delegate made from a virtual method calls the most derived override, so a
            // subclass's BuildABPOS is what m_UI runs.
            m_UI = new SafeWinFormsThreadDelegate(BuildABPOS);
            SetUPQDecimal();
            NewPatternTable();
        }

        /// <summary>
        /// Sets the command factory and the proxy that runs queries; all other setup matches the
        /// default constructor.
        /// </summary>
        public BaseFunction(OracleConnection _OracleDB, IntexReptServBLClient _proxy, string userID = "        ")
        {
            this.OracleDB = _OracleDB;
            this.proxy = _proxy;
            this.UserID = userID;
            dicQueryParamater = new Dictionary<string, object>();
            m_UI = new SafeWinFormsThreadDelegate(BuildABPOS);
            SetUPQDecimal();
            NewPatternTable();
        }

        /// <summary>
        /// Configures Excel reporting from the dictionary keys ExcelFile, DocType, Company and
        /// blBuildCellMastrix. A missing key or a non-bool flag throws, the remaining setup is
        /// skipped, and the error is only logged. OracleDB, proxy and m_UI are not set by this
        /// constructor.
        /// </summary>
        public BaseFunction(Dictionary<string, object> DicGlobalPara)
        {
            try
            {
                NewPatternTable();
                dicQueryParamater = new Dictionary<string, object>();

                dicParamater = DicGlobalPara;

                // The agent receives the whole dictionary, and its application is kept invisible.
                exAgent = new ExcelAgent(dicParamater);
                exAgent._app.Visible = false;
                ExcelFile = dicParamater["ExcelFile"] as string;
                ReportLayoutType = dicParamater["DocType"] as string;
                Company = dicParamater["Company"] as string;

                // The matrix is named after the layout and must have these three columns before
                // BuildNameMatrix adds rows to it.
                DTNameMatrix = new DataTable(ReportLayoutType);
                DTNameMatrix.Columns.Add("CellName", typeof(string));
                DTNameMatrix.Columns.Add("CellRow", typeof(Int16));
                DTNameMatrix.Columns.Add("CellCol", typeof(Int16));

                blBuildCellMastrix = (bool)dicParamater["blBuildCellMastrix"];

                if (blBuildCellMastrix == true)
                {
                    // The agent holds the same table instance that BuildNameMatrix then loads, so
                    // it sees those rows.
                    exAgent.ExCelNameMatrix = DTNameMatrix;
                    BuildNameMatrix(ReportLayoutType, Company);
                }
                // Runs last, so an exception above leaves QDecimal as the empty list from its
                // field initializer.
                SetUPQDecimal();
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
        }



        /// <summary>
        /// Global settings passed to the dictionary constructor; null after the other constructors.
        /// </summary>
        public Dictionary<string, object> dicParamater;
        public DataSet setResult;

        public DataTable tableResult;
        public DataSet setReturn;
        public INTEXDataSet setUI;

        /// <summary>
        /// Bound to BuildABPOS by the first two constructors; the dictionary constructor leaves it
        /// null.
        /// </summary>
        public SafeWinFormsThreadDelegate m_UI;

        public int ThreadID;

        //花型图片取色码查询表
        public DataTable tbPattern;

        /// <summary>
        /// Creates an empty table of four string columns for pattern lookups. Every constructor
        /// calls it, replacing any previous table.
        /// </summary>
        public void NewPatternTable()
        {
            tbPattern = new DataTable("Pattern");

            tbPattern.Columns.Add("PatternTable", typeof(string));
            tbPattern.Columns.Add("PatternType", typeof(string));
            tbPattern.Columns.Add("PatternKeyName", typeof(string));
            tbPattern.Columns.Add("PatternKey", typeof(string));
        }

        /// <summary>
        /// Lists the date and quantity columns that SetDefault treats as numeric. ZUNEUDAT is added
        /// twice; SetDefault then visits that column a second time and finds no blanks left.
        /// </summary>
        private void SetUPQDecimal()
        {
            QDecimal = new ArrayList();
            QDecimal.Add("VKPNEUDAT");
            QDecimal.Add("VKPAENDDAT");
            QDecimal.Add("VKPLIEFTERM");
            QDecimal.Add("VKPMENGE1");
            QDecimal.Add("VKPWUTERM");
            QDecimal.Add("ABARESQTY");
            QDecimal.Add("FPLANLENG");
            QDecimal.Add("FACTLENG");
            QDecimal.Add("ABPERLDAT");
            QDecimal.Add("VORDERDATE");
            QDecimal.Add("ZUNEUDAT");
            QDecimal.Add("FNPENDDATE");
            QDecimal.Add("FNAENDDATE");
            QDecimal.Add("ABPLIEFDAT");
            QDecimal.Add("ABPSTARTDAT");
            QDecimal.Add("ABPSOLLMENGE1");
            QDecimal.Add("ABPSOLLMENGE5");
            QDecimal.Add("ABPSOLLMENGE8");
            QDecimal.Add("ABPRESMGE");
            QDecimal.Add("ABPRESSTK");
            QDecimal.Add("ABPZUGET");
            QDecimal.Add("ABPZUGSTK");
            QDecimal.Add("ZUNEUDAT");
            QDecimal.Add("SALESREPLAY");
            QDecimal.Add("SBEAMDATE");
        }

        #endregion
        #region 日期处理
        /// <summary>
        /// 转换为时间格式
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public DateTime GetDate(string sender)
        {
            // Parses yyyyMMdd by position: the year from the first four characters, the month from
            // characters five and six, the day from the last two. On any failure it logs and
            // returns DateTime.Now. Such failures include non-digits, a string too short for the
            // month slice, or an impossible month or day. Callers therefore cannot tell bad input
            // from the current moment.
            DateTime d = DateTime.Now;
            try
            {
                int Day = Convert.ToInt16(Right(sender, 2));
                int year = Convert.ToInt16(Left(sender, 4));
                int month = Convert.ToInt16(sender.Substring(4, 2));
                d = new DateTime(year, month, Day);
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
            return d;
        }
        /// <summary>
        /// Parses like GetDate(string), then adds LeadTime days; negative values move back, and
        /// DateTime carries over month and year ends. It formats the result back to yyyyMMdd with
        /// zero-padded month and day. When parsing fails it returns an empty string rather than a
        /// date.
        /// </summary>
        public String GetDateAddDays(string eDate, int LeadTime)
        {
            DateTime d = DateTime.Now;
            string retDate = "";
            try
            {
                int Day = Convert.ToInt16(Right(eDate, 2));
                int year = Convert.ToInt16(Left(eDate, 4));
                int month = Convert.ToInt16(eDate.Substring(4, 2));
                d = new DateTime(year, month, Day);
                d = d.AddDays(LeadTime);
                retDate = d.Year.ToString() + Right("00" + d.Month.ToString(), 2) + Right("00" + d.Day.ToString(), 2);
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
            return retDate;
        }

        /// <summary>
        /// TO YYYYMMDD
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public string GetDate(object  sender)
        {
            // The cast sits outside the try, so a sender that is not a DatePicker throws
            // InvalidCastException to the caller. A picker with no selected date fails the
            // nullable cast inside the try and yields an empty string.
            DatePicker DP = (DatePicker)sender;
            string iDate = "";
            string year, month, day;
            try
            {
                DateTime d = (DateTime)DP.SelectedDate;
                year = d.Year.ToString();
                month = Right("00" + d.Month.ToString(), 2);
                day = Right("00" + d.Day.ToString(), 2);
                iDate = year + month + day;
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }

            return iDate;
        }
        #endregion

        #region 字符处理
        /// <summary>
        /// 获取Excel中的值
        /// </summary>
        /// <param name="exAgent"></param>
        /// <param name="CellQueue"></param>
        /// <param name="dwTarget"></param>
        /// <returns></returns>
        public DataRow GetCellbyQueue(ExcelAgent exAgent, Queue CellQueue, DataRow dwTarget)
        {
            // The queue holds pairs: a cell reference followed by the target field name. This loop
            // empties the queue; an odd count makes the last Dequeue throw, uncaught. The row
            // passed in is changed in place and also returned.
            while (CellQueue.Count > 0)
            {
                string strCellNumber = CellQueue.Dequeue() as string;
                string strField = CellQueue.Dequeue() as string;
                dwTarget[strField] = exAgent.GetStringValue(strCellNumber);
            }
            return dwTarget;
        }

        /// <summary>
        /// 转为中文字符(gb2312)
        /// </summary>
        /// <param name="strSource"></param>
        /// <param name="nmField"></param>
        /// <returns></returns>
        public string GetGB2312Value(DataRow dwTemp, string nmField)
        {
            // Each char of the field's text is taken as one Latin-1 byte, and the byte sequence is
            // decoded as GB2312. This rebuilds Chinese text that was read as single-byte
            // characters. Characters above U+00FF have no Latin-1 byte and turn into '?' first;
            // DBNull gives an empty string.
            byte[] Bytes;
            string strLocal = "";
            Bytes = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(dwTemp[nmField].ToString());
            strLocal = System.Text.Encoding.GetEncoding("gb2312").GetString(Bytes);
            return strLocal;
        }
        /// <summary>
        /// 转为中文字符(gb2312)
        /// </summary>
        /// <param name="strSource"></param>
        /// <param name="nmField"></param>
        /// <returns></returns>
        public string GetGB2312Value(string strSource, string nmField)
        {
            // Same Latin-1 to GB2312 reinterpretation as the DataRow overload, applied to
            // strSource.
            byte[] Bytes;
            string strLocal = "";
            Bytes = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(strSource);
            strLocal = System.Text.Encoding.GetEncoding("gb2312").GetString(Bytes);
            return strLocal;
        }

        /// <summary>
        /// 在字符串右侧取num位
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public string Right(string str, int num)
        {
            // Takes the last num characters; Right("00" + "7", 2) gives "07", the zero-padding
            // idiom used throughout this class. If num exceeds the length, Substring throws and
            // the input is returned unchanged, so Right("5", 2) is "5". A null input comes back as
            // null.
            try
            {
                int index = str.Length;
                str = str.Substring(index - num, num);
            }
            catch (Exception)
            {
            }
            return str;
        }

        /// <summary>
        /// 在字符串左侧取num位
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public string Left(string str, int num)
        {
            // Appends 80 spaces before cutting, so it pads as well as truncates: Left("T6", 4)
            // gives "T6  ". A null input is logged and returned as null. If num exceeds the length
            // plus 80, the input comes back with the 80 spaces still appended.
            try
            {
                int index = str.Length;
                str += "                                                                                ";
                str = str.Substring(0, num);
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
            return str;
        }

        #endregion
        #region 数据过滤
        /// <summary>
        /// /按颜色过滤生成新的表数据
        /// </summary>
        /// <param name="dtSource"></param>
        /// <param name="colorField"></param>
        /// <param name="Color"></param>
        /// <returns></returns>
        public DataTable FilterByColor(DataTable dtSource, string colorField, string Color)
        {
            // Builds a new table with the source schema, holding copies of the rows whose decoded
            // color field, trimmed, equals Color trimmed; the comparison is case-sensitive. An
            // exception midway, such as a missing column, is logged and the rows copied so far are
            // returned.
            DataTable dtRetData = dtSource.Clone();
            try
            {
                string strColor = "";
                foreach (DataRow dwTemp in dtSource.Rows)
                {
                    strColor = GetGB2312Value(dwTemp, colorField);
                    if (strColor.Trim() == Color.Trim())
                        dtRetData.Rows.Add().ItemArray = dwTemp.ItemArray;
                }

            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
            return dtRetData;
        }
        /// <summary>
        /// 将一列对象转换为表
        /// </summary>
        /// <param name="DataRowSrc"></param>
        /// <returns></returns>
        public DataTable ImportDataRow(DataRow DataRowSrc)
        {
            // Clone copies only the schema, then ImportRow copies the one row with its values and
            // row state. The result is a standalone one-row table under the source table's name.
            DataTable dtlocal = DataRowSrc.Table.Clone();
            dtlocal.ImportRow(DataRowSrc);
            return dtlocal;
        }
        /// <summary>
        /// 将表添加到数据集
        /// </summary>
        /// <param name="dtObjectDataSet"></param>
        /// <param name="dtSourceTable"></param>
        /// <returns></returns>
        public DataSet ImportDataTable(DataSet dtObjectDataSet, DataTable dtSourceTable)
        {
            try
            {
                // Merges with preserveChanges true and MissingSchemaAction.Add. A table of the
                // same name in the set receives the rows; otherwise the table and its columns are
                // added. The same set instance is returned, so the caller's reference is already
                // up to date.
                dtObjectDataSet.Merge(dtSourceTable, true, MissingSchemaAction.Add);
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }

            return dtObjectDataSet;
        }
        /// <summary>
        /// 将表添加到数据集
        /// </summary>
        /// <param name="dtObjectDataSet"></param>
        /// <param name="dtSourceTable"></param>
        /// <returns></returns>
        public object ImportDataTable(DataSet dtObjectDataSet, DataTable dtSourceTable, bool flag = true)
        {
            try
            {
                // Same merge as the overload above, with the result typed as object.
                dtObjectDataSet.Merge(dtSourceTable, true, MissingSchemaAction.Add);
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
            return dtObjectDataSet;
        }
        /// <summary>
        /// 将单条记录添加到数据集
        /// </summary>
        /// <param name="dtObjectDataSet"></param>
        /// <param name="dwSourceRecord"></param>
        /// <returns></returns>
        public DataSet ImportDataTable(DataSet dtObjectDataSet, DataRow dwSourceRecord)
        {
            // Has no try, unlike the other overloads, so a merge conflict such as a column type
            // mismatch reaches the caller. LogIn uses it to copy matching rows one by one into a
            // set table named after the source table.
            DataTable dt = ImportDataRow(dwSourceRecord);
            dtObjectDataSet.Merge(dt, true, MissingSchemaAction.Add);
            return dtObjectDataSet;
        }

        /// <summary>
        /// 除10
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="Field"></param>
        public void DivideBy10(DataTable dtSource, Queue Field)
        {
            // Consumes the queue of column names and skips names the table lacks. Each value is
            // trimmed, a blank counts as 0, and the number is multiplied by 0.1, so "1234" becomes
            // 123.4. A non-numeric value throws FormatException out of the method; rows already
            // scaled stay scaled and AcceptChanges is not reached.
            string strField = "";
            string strTemp = "";
            while (Field.Count > 0)
            {
                strField = Field.Dequeue() as string;
                if (dtSource.Columns.Contains(strField))
                {
                    foreach (DataRow dwSource in dtSource.Rows)
                    {
                        strTemp = dwSource[strField].ToString().Trim();
                        if (strTemp == "")
                            strTemp = "0";
                        dwSource[strField] = Convert.ToDouble(strTemp) * .1;
                    }
                }
            }
            // Marks every row unchanged, so the scaled values count as originals rather than edits
            // for later merges or change tracking.
            dtSource.AcceptChanges();
        }
        /// <summary>
        /// 除100
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="Field"></param>
        public void DivideBy100(DataTable dtSource, Queue Field)
        {
            // Same steps as DivideBy10 with a factor of 0.01, so "1234" becomes 12.34.
            // GetReservedOrder uses it on ABPSOLLMENGE1 and ABPSOLLMENGE8.
            string strField = "";
            string strTemp = "0";
            while (Field.Count > 0)
            {
                strField = Field.Dequeue() as string;
                if (dtSource.Columns.Contains(strField))
                {
                    foreach (DataRow dwSource in dtSource.Rows)
                    {
                        strTemp = dwSource[strField].ToString();
                        if (strTemp.Trim() == "")
                            strTemp = "0";
                        dwSource[strField] = Convert.ToDouble(strTemp) * .01;
                    }
                }
            }
            dtSource.AcceptChanges();
        }

        /// <summary>
        /// Factor 0.001, so "1234" becomes 1.234. Blanks count as 0, the queue is emptied, and
        /// AcceptChanges runs at the end, as in the other two.
        /// </summary>
        public void DivideBy1000(DataTable dtSource, Queue Field)
        {
            string strField = "";
            while (Field.Count > 0)
            {
                strField = Field.Dequeue() as string;
                if (dtSource.Columns.Contains(strField))
                {
                    foreach (DataRow dwSource in dtSource.Rows)
                    {
                        string strTemp = dwSource[strField].ToString().Trim();
                        if (strTemp == "")
                            strTemp = "0";
                        dwSource[strField] = Convert.ToDouble(strTemp) * .001;
                    }
                }
            }
            dtSource.AcceptChanges();
        }

        /// <summary>
        /// For every QDecimal column the table has, writes "0" into rows whose value is blank or
        /// DBNull, since both print as empty. Unlike the DivideBy methods it does not call
        /// AcceptChanges, so the filled rows stay Modified.
        /// </summary>
        public void SetDefault(DataTable dtSource)
        {
            foreach (string column in QDecimal)
            {                
                if (dtSource.Columns.Contains(column))
                {
                    EnumerableRowCollection<DataRow> queryCollection = dtSource.AsEnumerable().Where(dwSource => dwSource[column].ToString().Trim() == "");
                    foreach (DataRow dwTemp in queryCollection)
                    {
                        dwTemp[column] = "0";
                    }
                }
            }
        }

        #endregion
        #region 数据库查询

        /// <summary>
        /// 从INTEX.SDDAT取数
        /// </summary>
        /// <param name="SDSA"></param>
        /// <param name="SDKEY"></param>
        /// <returns></returns>
        public string GetDataFromSDDAT(string SDSA, string SDKEY)
        {
            // Finds SDDAT rows of type SDSA whose key starts with SDKEY and returns SDDATEN
            // characters 2 to 31, trimmed; the appended % makes the LIKE a prefix match. With
            // several matches each row overwrites the result, so the last row returned wins. No
            // match gives an empty string. If SDDATEN is shorter than 31 characters, Substring
            // throws after retStr already holds the whole field, so the raw value is returned.
            string retStr = "";
            try
            {
                OracleCommand command = this.OracleDB.CreateCommand();
                command.CommandText = " SELECT * FROM INTEX.SDDAT WHERE SDSA=:SDSA and SDKEY like :SDKEY";
                command.Parameters.Add("SDSA", OracleType.NVarChar).Value = SDSA;
                command.Parameters.Add("SDKEY", OracleType.NVarChar).Value = SDKEY + "%";
                this.dsResult = this.Connect2Proxy(command);
                if (this.dsResult.Tables.Count > 0)
                {
                    // Renamed so the lookup by name below finds it. With no table returned, that
                    // lookup yields null, the loop throws, and the catch returns the empty result.
                    this.dsResult.Tables[0].TableName = "SDDAT";
                }

                foreach (DataRow dwSDDAT in this.dsResult.Tables["SDDAT"].Rows)
                {
                    retStr = dwSDDAT["SDDATEN"].ToString();
                    retStr = retStr.Substring(1, 30).Trim();
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
            return retStr;
        }

        public string GetSDDAT(string SDSA, string SDKEY)
        {
            // Same lookup as GetDataFromSDDAT, but returns the whole SDDATEN of the last matching
            // row. When nothing matches or the query fails, the preset run of '0' characters is
            // returned instead of an empty string.
            string retStr = "000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000";
            try
            {
                OracleCommand command = this.OracleDB.CreateCommand();
                command.CommandText = " SELECT * FROM INTEX.SDDAT WHERE SDSA=:SDSA and SDKEY like :SDKEY";
                command.Parameters.Add("SDSA", OracleType.NVarChar).Value = SDSA;
                command.Parameters.Add("SDKEY", OracleType.NVarChar).Value = SDKEY + "%";
                this.dsResult = this.Connect2Proxy(command);
                if (this.dsResult.Tables.Count > 0)
                {
                    this.dsResult.Tables[0].TableName = "SDDAT";
                }

                foreach (DataRow dwSDDAT in this.dsResult.Tables["SDDAT"].Rows)
                {
                    retStr = dwSDDAT["SDDATEN"].ToString();
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
            return retStr;
        }

        public string GetCommentsFromTXTIND(string txtitxtart, string txtisind)
        {
            string retStr = "";
            // TXTISIND is compared by equality, so the key is padded with spaces and cut to
            // exactly 60 characters to match the stored fixed-width value. A longer key is
            // truncated and a null key becomes 60 spaces.
            txtisind = txtisind + "                                                                                                                   ";
            txtisind = txtisind.Substring(0, 60);
            string strText = "";
            try
            {
                OracleCommand command = this.OracleDB.CreateCommand();
                command.CommandText =
                    @"SELECT TXTKPOS,TXTKTEXT FROM INTEX.TXTIND,INTEX.TXTKON 
                         WHERE TXTIMANDANT=TXTKMANDANT AND TXTKPIND=TXTIPIND AND 
                              TXTITXTART=:txtitxtart AND TXTISIND =:txtisind 
                         ORDER BY TXTKPOS";
                command.Parameters.Add("txtitxtart", OracleType.NVarChar).Value = txtitxtart;
                command.Parameters.Add("txtisind", OracleType.NVarChar).Value = txtisind;
                this.dsResult = this.Connect2Proxy(command);

                if (this.dsResult.Tables.Count > 0)
                {
                    this.dsResult.Tables[0].TableName = "TXTKON";
                    // Rows come ordered by TXTKPOS. Each line is decoded from its Latin-1 form and
                    // blank lines are dropped; every kept line ends with a newline, the last one
                    // included. No rows gives an empty string.
                    foreach (DataRow dwRow in this.dsResult.Tables["TXTKON"].Rows)
                    {
                        strText = GetGB2312Value(dwRow, "TXTKTEXT");
                        if (strText.Trim() != "")
                            retStr = retStr + strText + System.Environment.NewLine;
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
            return retStr;
        }

        /// <summary>
        /// Follows an order's links until it reaches rows whose ABAVKAUFTYP is "K". It queries
        /// ABAUFM link rows (ABAAPOS above '0001', mandant fixed to '00') for the ABPAUF keys in
        /// dwABPOS, joined to VKPOS, KDSTAMM and an SDDAT text. If any returned row is type K, that
        /// result is kept. Otherwise the method calls itself for each referenced order and examines
        /// what those calls found. Errors are logged and an empty set is returned.
        /// </summary>
        public virtual DataSet GetVKPOS(DataRow dwABPOS)
        {
            DataSet setLocal = new DataSet();
            DataSet setMerge = new DataSet();
            DataSet setTemp = new DataSet();
            DataTable dtParent = null;

            string strABAUFKRS = dwABPOS["ABPAUFKRS"].ToString();
            string strABAUFLFD = dwABPOS["ABPAUFLFD"].ToString();
            string strABAUFPOS = dwABPOS["ABPAUFPOS"].ToString();
            try
            {
                OracleCommand oracleCommand = OracleDB.CreateCommand();

                // Besides the raw columns, the query derives several values. VKPMENGE1 is divided
                // by 100, with a blank counting as 0, so 12345 becomes 123.45. ABARESQTY is
                // ABASANZSTK times ABASSTKLG times 0.001, rounded to one decimal. STDBATCHNO joins
                // VKPKDARTNR, VKPKDBEZ and VKPKDFARBNR, and VKPPOSTYP is SDDATEN characters 2 to
                // 11. Encoded starts as 'NO' for the decoding pass below.
                oracleCommand.CommandText =
                  @" SELECT ABAVKAUFTYP,ABAVKAUFKRS,ABAVKAUFLFD,ABAVKAUFPOS,VKPNEUDAT,VKPAENDDAT,KDKUNDNA,VKPWUTERM, VKPMEEH,nvl(trim(VKPMENGE1),0)/100 as VKPMENGE1, VKPLIEFTERM,Round(ABASANZSTK*ABASSTKLG*0.001,1) AS ABARESQTY,VKPKDARTNR||VKPKDBEZ||VKPKDFARBNR AS STDBATCHNO,'NO' as Encoded, SUBSTR(SDDATEN,2,10) AS VKPPOSTYP FROM ABAUFM M LEFT JOIN VKPOS VKP ON M.ABAVKAUFKRS=VKPAUFKRS AND ABAVKAUFLFD=VKPAUFLFD AND ABAVKAUFPOS=VKPAUFPOS   AND VKPSA<>'AJ'   LEFT JOIN KDSTAMM ON VKPKUNDNR=KDKUNDNR LEFT JOIN SDDAT ON ABAMANDANT = SUBSTR(SDKEY,1,2)  AND VKPPOSTYP = SUBSTR(SDKEY,3,3) AND SDSA = '0253' AND SUBSTR(SDKEY,24,1) = 'V'  WHERE   ABAMANDANT='00' AND ABAAPOS>'0001'  AND ABAAUFKRS=:ABAAUFKRS  AND ABAAUFLFD=:ABAAUFLFD AND ABAAUFPOS=:ABAAUFPOS";

                oracleCommand.Parameters.Add("ABAAUFKRS", OracleType.NVarChar).Value = strABAUFKRS;
                oracleCommand.Parameters.Add("ABAAUFLFD", OracleType.NVarChar).Value = strABAUFLFD;
                oracleCommand.Parameters.Add("ABAAUFPOS", OracleType.NVarChar).Value = strABAUFPOS;

                setTemp = Connect2Proxy(oracleCommand);

                bool flag = false;
                // Each pass looks at setTemp: on the first pass the direct query result, later the
                // merged results of the recursive calls. The loop stops on no table, no rows, a K
                // row found, or a recursive call that returned nothing.
                while (!flag)
                {

                    if (setTemp.Tables.Count > 0)
                    {
                        dtParent = setTemp.Tables[0];
                        dtParent.TableName = "ABAUFM";
                    }

                    if (dtParent == null)
                    {
                        flag = true;
                        break;
                    }
                    if (dtParent.Rows.Count == 0)
                    {
                        flag = true;
                        break;
                    }
                    var queryCollection =
                        from rowVKPOS in dtParent.AsEnumerable()
                        where rowVKPOS.Field<String>("ABAVKAUFTYP") == "K"
                        select rowVKPOS;

                    // A K row ends the walk; the whole result, including any non-K rows returned
                    // with it, is added to setLocal.
                    if (queryCollection.Count() > 0)
                    {
                        flag = true;
                        setLocal.Merge(setTemp);
                    }
                    else
                    {
                        // dwSub is a detached row of the caller's table, so it has the ABPAUF
                        // columns GetVKPOS reads. It is reused for each referenced order because
                        // the recursive call reads its values before the next assignment.
                        DataRow dwSub = dwABPOS.Table.NewRow();
                        setTemp = new DataSet();

                        foreach (DataRow dwTemp in dtParent.Copy().Rows)
                        {
                            dwSub["ABPAUFKRS"] = dwTemp["ABAVKAUFKRS"];
                            dwSub["ABPAUFLFD"] = dwTemp["ABAVKAUFLFD"];
                            dwSub["ABPAUFPOS"] = dwTemp["ABAVKAUFPOS"];
                            // A recursive result with no tables sets flag, which ends the outer
                            // loop after this pass. A non-empty result holds the rows of the
                            // deeper level where a K row was found, already decoded there.
                            setMerge = GetVKPOS(dwSub);
                            if (setMerge.Tables.Count == 0)
                            {
                                flag = true;
                            }
                            else
                                setTemp.Merge(setMerge);


                        }
                    }
                }


                // Decoding runs only when the walk ended with flag set. Rows already marked YES
                // were decoded in a deeper call and merged up; skipping them avoids a second
                // Latin-1 to GB2312 pass over text that is already converted.
                if (setLocal.Tables.Contains("ABAUFM"))
                    if (flag)
                    {
                        string strEncoded;
                        string strMergeString;
                        foreach (DataRow dwSource in setLocal.Tables["ABAUFM"].Rows)
                        {
                            strEncoded = dwSource["Encoded"].ToString();
                            if (strEncoded == "YES")
                                continue;

                            Byte[] Bytes;
                            Bytes = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(dwSource["KDKUNDNA"].ToString().Trim());
                            strMergeString = System.Text.Encoding.GetEncoding("gb2312").GetString(Bytes);
                            dwSource["KDKUNDNA"] = strMergeString;

                            Bytes = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(dwSource["STDBATCHNO"].ToString().Trim());
                            strMergeString = System.Text.Encoding.GetEncoding("gb2312").GetString(Bytes);
                            // STDBATCHNO also loses all inner spaces, so the three concatenated
                            // fixed-width fields close up into one string.
                            dwSource["STDBATCHNO"] = strMergeString.Replace(" ", "");

                            Bytes = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(dwSource["VKPPOSTYP"].ToString().Trim());
                            strMergeString = System.Text.Encoding.GetEncoding("gb2312").GetString(Bytes);
                            dwSource["VKPPOSTYP"] = strMergeString.Trim();

                            dwSource["Encoded"] = "YES";
                        }
                    }
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }

            return setLocal;
        }
        #endregion

        #region 转码

        /// <summary>
        /// Takes the Latin-1 bytes of s and decodes them as GB2312, the same reinterpretation as
        /// GetGB2312Value for a bare string.
        /// </summary>
        public string Convert8859P1ToGB2312(string s)
        {
            return System.Text.Encoding.GetEncoding("gb2312").GetString(System.Text.Encoding.GetEncoding("iso-8859-1").GetBytes(s));
        }

        /// <summary>
        /// Reverse direction: encodes s to GB2312 bytes and maps each byte to one Latin-1 char.
        /// This yields the single-byte form that Convert8859P1ToGB2312 and the decoding helpers
        /// turn back into text.
        /// </summary>
        public string ConvertGB2312To8859P1(string s)
        {
            byte[] Bytes;
            string strLocal = "";
            Bytes = System.Text.Encoding.GetEncoding("gb2312").GetBytes(s);
            strLocal = System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(Bytes);
            return strLocal;
        }

        #endregion

        #region 编号生成

        /// <summary>
        /// Issues the next six-digit number from an SDDAT counter record with SDSA '0022'. It reads
        /// SDDATEN characters 48 to 53 and adds one, writes the record back with the new digits
        /// spliced in, and returns them; reading "000041" yields "000042". With the defaults the
        /// key is "00", then "ABKOPF  ", then "T6", then spaces and "00". A missing record returns
        /// "000000", and a parse or length error also resets the result to "000000".
        /// </summary>
        public string GetAUFLFD(string ordType = "T6", string KEY = "ABKOPF")
        {
            string NEWORDER = "000000";
            try
            {
                // Padding to eight first keeps every later part of the key at fixed positions; a
                // longer KEY is cut to eight characters.
                KEY = Left(KEY + "    ", 8);
                string sql;
                sql = "SELECT * FROM SDDAT WHERE SDSA='0022' AND SDKEY=:SDKEY";
                string SDKEY = "00" + KEY + ordType + "          00";
                OracleCommand oracleCommand = OracleDB.CreateCommand();
                oracleCommand.CommandText = sql;
                oracleCommand.Parameters.Add("SDKEY", OracleType.NVarChar).Value = SDKEY;
                setResult = Connect2Proxy(oracleCommand);
                DataTable dtSDDAT;
                DataRow dwSDDAT = null;
                if (setResult.Tables.Count > 0)
                {
                    dtSDDAT = setResult.Tables[0];
                    dtSDDAT.TableName = "SDDAT";
                    if (dtSDDAT.Rows.Count > 0)
                        dwSDDAT = dtSDDAT.Rows[0];
                }
                if (dwSDDAT == null)
                    return NEWORDER;

                string strTemp = dwSDDAT["SDDATEN"].ToString().Substring(47, 6);

                Int64 intTemp = Convert.ToInt64(strTemp);
                // Zero-pads the incremented value to six digits; "999999" becomes 1000000 and
                // Right keeps only "000000".
                NEWORDER = Right("000000" + (intTemp + 1).ToString(), 6);

                // Keeps everything before index 47 and from index 53 on, replacing exactly the six
                // counter digits.
                dwSDDAT["SDDATEN"] = dwSDDAT["SDDATEN"].ToString().Substring(0, 47) + NEWORDER +
                                        dwSDDAT["SDDATEN"].ToString().Substring(53);
                sql = "UPDATE SDDAT SET SDDATEN=:SDDATEN WHERE SDSA='0022' AND SDKEY=:SDKEY";
                oracleCommand = OracleDB.CreateCommand();
                oracleCommand.CommandText = sql;
                oracleCommand.Parameters.Add("SDDATEN", OracleType.NVarChar).Value = dwSDDAT["SDDATEN"].ToString();
                oracleCommand.Parameters.Add("SDKEY", OracleType.NVarChar).Value = SDKEY;
                // The UPDATE also goes through Connect2Proxy; the set it returns is not inspected.
                setResult = Connect2Proxy(oracleCommand);
            }
            catch (Exception ex)
            {
                NEWORDER = "000000";
                Tracer.Error(ex.StackTrace, ex);
            }
            return NEWORDER;
        }

        #endregion

        #region 数据转换

        /// <summary>
        /// Converts CIN by unit type. NM multiplies by 0.5905, so 100 gives 59.05. TEX and DEN
        /// divide a constant by CIN, so TEX 20 gives 29.527 and DEN 150 about 35.43. Any other type
        /// returns CIN unchanged. A CIN of 0 with TEX or DEN yields Infinity, because double
        /// division does not throw.
        /// </summary>
        public double TONE(double CIN, string CTYPE = "NM")
        {
            double retTone = 0;
            try
            {
                switch (CTYPE)
                {
                    case "NM":
                        retTone = 0.5905 * CIN;
                        break;
                    case "TEX":
                        retTone = 590.54 / CIN;
                        break;
                    case "DEN":
                        retTone = 5315 / CIN;
                        break;
                    default:
                        retTone = CIN;
                        break;
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
            return retTone;
        }

        /// <summary>
        /// Applies TONE, then multiplies by 840 and 0.9144 and divides by 0.4536. NM 100 gives
        /// 59.05 × 840 × 0.9144 / 0.4536, about 99991.3. An unknown CTYPE feeds CIN straight into
        /// the same formula.
        /// </summary>
        public double MTR1KG(double CIN, string CTYPE = "NM")
        {
            double retMtr1KG = 0;
            double Tone = 0;
            try
            {
                Tone = TONE(CIN, CTYPE);
                retMtr1KG = Tone * 840 * 0.9144 / 0.4536;
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
            return retMtr1KG;

        }
        #endregion

        #region 虚方法

        /// <summary>
        /// Empty hook for subclasses. m_UI calls whichever override is in effect, passing the order
        /// position row.
        /// </summary>
        public virtual void BuildABPOS(DataRow dwABPOS)
        {

        }

        #endregion

        #region 公共查询方法

        /// <summary>
        /// 私库价格计算相关数据
        /// </summary>
        /// <param name="ABPAUF"></param>
        /// <returns></returns>
        public DataSet GetWASTAMM(DataRow dwABPOS = null)
        {
            // Runs a query with no parameters that returns, as a table named WASTAMM, the distinct
            // WAART and WAVAR pairs from at most nine source rows. Oracle applies ROWNUM before
            // DISTINCT. The result does not depend on dwABPOS.
            DataSet setLocal = new DataSet();
            DataSet setTemp = new DataSet();
            DataTable dtParent = null;
            if (dwABPOS != null)
            {
                string strABAUFKRS = dwABPOS["ABPAUFKRS"].ToString();
                string strABAUFLFD = dwABPOS["ABPAUFLFD"].ToString();
                string strABAUFPOS = dwABPOS["ABPAUFPOS"].ToString();
            }
            try
            {
                OracleCommand oracleCommand = OracleDB.CreateCommand();

                oracleCommand.CommandText =
                  @"SELECT  DISTINCT WAART,WAVAR FROM INTEX.WASTAMM WHERE ROWNUM<10";

                setTemp = Connect2Proxy(oracleCommand);

                if (setTemp.Tables.Count > 0)
                {
                    dtParent = setTemp.Tables[0];
                    dtParent.TableName = "WASTAMM";
                    setLocal.Merge(setTemp);
                }



            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }

            return setLocal;
        }

        /// <summary>
        /// 取文本数据
        /// </summary>
        /// <param name="ABPAUF"></param>
        /// <returns></returns>
        public DataSet GetTXT(string VKPAUF, string TXTITXTART = "")
        {
            // Returns every text line whose TXTISIND contains VKPAUF and whose TXTITXTART contains
            // the given type, for mandant '00', ordered by the first four selected columns. An
            // empty type gives '%%', which matches any non-null value. Texts stay undecoded. With
            // no table returned, Tables[0] throws and an empty set is returned.
            DataSet setLocal = new DataSet();
            DataSet setTemp = new DataSet();
            DataTable dtParent = null;


            try
            {
                OracleCommand oracleCommand = OracleDB.CreateCommand();

                oracleCommand.CommandText =
                  @"SELECT TRIM(TXTISIND) AS TXTISIND,TXTITXTART,TXTIPIND,TXTKPOS,TXTKTEXT FROM TXTIND T JOIN TXTKON ON TXTIMANDANT=TXTKMANDANT AND
                        TXTIPIND=TXTKPIND WHERE TXTIMANDANT=:TXTIMANDANT AND TXTISIND LIKE :TXTISIND AND TXTITXTART LIKE :TXTITXTART ORDER BY 1,2,3,4";

                oracleCommand.Parameters.Add("TXTIMANDANT", OracleType.NVarChar).Value = "00";
                oracleCommand.Parameters.Add("TXTISIND", OracleType.NVarChar).Value = "%" + VKPAUF + "%";
                oracleCommand.Parameters.Add("TXTITXTART", OracleType.NVarChar).Value = "%" + TXTITXTART + "%";

                setTemp = Connect2Proxy(oracleCommand);
                dtParent = setTemp.Tables[0];
                dtParent.TableName = "TXTKON";
                setLocal.Merge(setTemp);





            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }

            return setLocal;
        }
        /// <summary>
        /// 新建订单对应的登录员
        /// </summary>
        public DataSet InsertAPZUORD(string Mandant, string ART, string VAR, string ARTTYPE, string APKRS, string APNR)
        {

            // Returns the APZUORD row for the given article, variant, type and order keys,
            // inserting it first when it is missing. An existing row is returned straight after
            // the first select. Otherwise one INSERT fills every other column with fixed blanks
            // and zeros, and a second select returns what is then stored. A failed insert is
            // logged inside Connect2Proxy, and the method returns whatever the final select finds.
            DataSet setLocal = new DataSet();
            DataSet setTemp = new DataSet();
            DataTable dtParent = null;
            DataRow dwAPZUORD = null;
            // This CreateCommand sits outside the try, so a null OracleDB throws to the caller
            // here instead of being logged.
            OracleCommand oracleCommand = OracleDB.CreateCommand();
            bool flag = false;

            try
            {
                oracleCommand = OracleDB.CreateCommand();
                // APZVAR is padded or cut to three characters so it equals the stored fixed-width
                // value in both the selects and the insert.
                VAR = Left(VAR + "   ",3);
                oracleCommand.CommandText = "SELECT * FROM APZUORD WHERE APZMANDANT=:APZMANDANT AND  APZART=:APZART AND APZVAR=:APZVAR AND APZANRKRS=:APZANRKRS AND APZALFDNR=:APZALFDNR AND APZSTUFE=:APZSTUFE";

                oracleCommand.Parameters.Add("APZMANDANT", OracleType.NVarChar).Value = Mandant;
                oracleCommand.Parameters.Add("APZART", OracleType.NVarChar).Value = ART;
                oracleCommand.Parameters.Add("APZVAR", OracleType.NVarChar).Value = VAR;
                oracleCommand.Parameters.Add("APZSTUFE", OracleType.NVarChar).Value =ARTTYPE;
                oracleCommand.Parameters.Add("APZANRKRS", OracleType.NVarChar).Value = APKRS;
                oracleCommand.Parameters.Add("APZALFDNR", OracleType.NVarChar).Value = APNR;


                setTemp = Connect2Proxy(oracleCommand);
                if (setTemp.Tables.Count > 0)
                {
                    dtParent = setTemp.Tables[0];
                    dtParent.TableName = "APZUORD";
                    if (dtParent.Rows.Count > 0)
                    {
                        setLocal.Merge(setTemp);
                        return setLocal;
                    }
                }

                // flag is never set in this method, so the branch runs whenever the first select
                // found no row.
                if (!flag)
                {
                    // A detached typed row gathers the values. It is never added to setINTEX and
                    // only feeds the insert parameters below.
                    dwAPZUORD = setINTEX.APZUORD.NewAPZUORDRow();
                    dwAPZUORD["APZMANDANT"] = Mandant;
                    dwAPZUORD["APZART"] = ART;
                    dwAPZUORD["APZVAR"] = VAR;
                    dwAPZUORD["APZSTUFE"] = ARTTYPE;
                    dwAPZUORD["APZANRKRS"] = APKRS;
                    dwAPZUORD["APZALFDNR"] = APNR;
                    dwAPZUORD["APZNEUBEN"] = UserID;
                    // The creation date comes from iDate as yyyyMMdd; the creator comes from
                    // UserID.
                    dwAPZUORD["APZNEUDAT"] = iDate;
                    oracleCommand = OracleDB.CreateCommand();
                    oracleCommand.CommandText =
                    "INSERT INTO APZUORD(APZMANDANT, APZKUNDNR, APZWERK, APZABT, APZART, APZVAR, " +
                    "APZANRKRS, APZALFDNR, APZSTUFE, APZSPEZIF, APZSPSTA, APZSPGRD, " +
                    "APZSTDKALK, APZZUSTAND, APZZUSATZ1, APZZUSATZKZ1, APZZUSATZ2, APZZUSATZKZ2, " +
                    "APZZUSATZ3, APZZUSATZKZ3, APZZUSATZ4, APZZUSATZKZ4, APZZUSATZ5, APZZUSATZKZ5, " +
                    "APZZUSATZ6, APZZUSATZKZ6, APZZUSATZ7, APZZUSATZKZ7, APZZUSATZ8, APZZUSATZKZ8, " +
                    "APZZUSATZ9, APZZUSATZKZ9, APZZUSATZ10, APZZUSATZKZ10, APZZUSATZ11, APZZUSATZKZ11, " +
                    "APZZUSATZ12, APZZUSATZKZ12, APZZUSATZ13, APZZUSATZKZ13, APZZUSATZ14, APZZUSATZKZ14, " +
                    "APZZUSATZ15, APZZUSATZKZ15, APZZUSATZ16, APZZUSATZKZ16, APZZUSATZ17, APZZUSATZKZ17, " +
                    "APZZUSATZ18, APZZUSATZKZ18, APZZUSATZ19, APZZUSATZKZ19, APZZUSATZ20, APZZUSATZKZ20, " +
                    "APZZUSATZ21, APZZUSATZKZ21, APZZUSATZ22, APZZUSATZKZ22, APZZUSATZ23, APZZUSATZKZ23, " +
                    "APZZUSATZ24, APZZUSATZKZ24, APZZUSATZ25, APZZUSATZKZ25, APZZUSATZ26, APZZUSATZKZ26, " +
                    "APZZUSATZ27, APZZUSATZKZ27, APZZUSATZ28, APZZUSATZKZ28, APZZUSATZ29, APZZUSATZKZ29, " +
                    "APZZUSATZ30, APZZUSATZKZ30, APZZUSATZ31, APZZUSATZKZ31, APZZUSATZ32, APZZUSATZKZ32, " +
                    "APZZUSATZ33, APZZUSATZKZ33, APZZUSATZ34, APZZUSATZKZ34, APZZUSATZ35, APZZUSATZKZ35, " +
                    "APZZUSATZ36, APZZUSATZKZ36, APZZUSATZ37, APZZUSATZKZ37, APZZUSATZ38, APZZUSATZKZ38, " +
                    "APZZUSATZ39, APZZUSATZKZ39, APZZUSATZ40, APZZUSATZKZ40, APZZUSATZ41, APZZUSATZKZ41, " +
                    "APZZUSATZ42, APZZUSATZKZ42, APZZUSATZ43, APZZUSATZKZ43, APZZUSATZ44, APZZUSATZKZ44, " +
                    "APZZUSATZ45, APZZUSATZKZ45, APZZUSATZ46, APZZUSATZKZ46, APZZUSATZ47, APZZUSATZKZ47, " +
                    "APZZUSATZ48, APZZUSATZKZ48, APZZUSATZ49, APZZUSATZKZ49, APZZUSATZ50, APZZUSATZKZ50, " +
                    "APZZANRKRS1, APZZALFDNR1, APZZAKZ1, APZZANRKRS2, APZZALFDNR2, APZZAKZ2, APZZANRKRS3, " +
                    "APZZALFDNR3, APZZAKZ3, APZZANRKRS4, APZZALFDNR4, APZZAKZ4, APZPRIO, APZAENDZL, " +
                    "APZAENDBEN, APZAENDDAT, APZNEUBEN, APZNEUDAT, APZFILLER)" +
                    "VALUES (:APZMANDANT, '00000000', '   ', '   ', :APZART, :APZVAR," +
                    ":APZANRKRS, :APZALFDNR, :APZSTUFE, :APZSPEZIF, 'N', '                              ', 'N', " +
                    "'    ', '          ', '  ', '          ', '  ', '          ', '  ', '          ', '  ', " +
                    "'          ', '  ', '          ', '  ', '          ', '  ', '          ', '  ', '          ', " +
                    "'  ', '          ', '  ', '          ', '  ', '          ', '  ', '          ', '  ', '          ', " +
                    "'  ', '          ', '  ', '          ', '  ', '          ', '  ', '          ', '  ', '          ', " +
                    "'  ', '          ', '  ', '          ', '  ', '          ', '  ', '          ', '  ', '          ', " +
                    "'  ', '          ', '  ', '          ', '  ', '          ', '  ', '          ', '  ', '          ', " +
                    "'  ', '          ', '  ', '          ', '  ', '          ', '  ', '          ', '  ', '          ', " +
                    "'  ', '          ', '  ', '          ', '  ', '          ', '  ', '          ', '  ', '          ', " +
                    "'  ', '          ', '  ', '          ', '  ', '          ', '  ', '          ', '  ', '          ', " +
                    "'  ', '          ', '  ', '          ', '  ', '          ', '  ', '          ', '  ', '          ', " +
                    "'  ', '          ', '  ', '  ', '000000', ' ', '  ', '000000', ' ', '  ', '000000', ' ', '  ', '000000', ' ', " +
                    "'0', 0, '        ', 0, :APZNEUBEN, :APZNEUDAT, '                                                 ')";
                    oracleCommand.Parameters.Add("APZMANDANT", OracleType.NVarChar).Value = dwAPZUORD["APZMANDANT"];
                    oracleCommand.Parameters.Add("APZART", OracleType.NVarChar).Value = dwAPZUORD["APZART"];
                    oracleCommand.Parameters.Add("APZVAR", OracleType.NVarChar).Value = dwAPZUORD["APZVAR"];
                    oracleCommand.Parameters.Add("APZSTUFE", OracleType.NVarChar).Value = dwAPZUORD["APZSTUFE"];
                    // APZSPEZIF is the article padded with spaces and cut to 50 characters.
                    oracleCommand.Parameters.Add("APZSPEZIF", OracleType.NVarChar).Value = Left(dwAPZUORD["APZART"].ToString() + "                                                                ",50);
                    oracleCommand.Parameters.Add("APZANRKRS", OracleType.NVarChar).Value = dwAPZUORD["APZANRKRS"];
                    oracleCommand.Parameters.Add("APZALFDNR", OracleType.NVarChar).Value = dwAPZUORD["APZALFDNR"];
                    oracleCommand.Parameters.Add("APZNEUBEN", OracleType.NVarChar).Value = dwAPZUORD["APZNEUBEN"];
                    oracleCommand.Parameters.Add("APZNEUDAT", OracleType.NVarChar).Value = dwAPZUORD["APZNEUDAT"];
                    setTemp = Connect2Proxy(oracleCommand);
                }
                // Re-reads with the same keys so the caller gets the row as stored, including the
                // fixed defaults from the insert.
                oracleCommand = OracleDB.CreateCommand();
                oracleCommand.CommandText = "SELECT * FROM APZUORD WHERE APZMANDANT=:APZMANDANT AND  APZART=:APZART AND APZVAR=:APZVAR AND APZANRKRS=:APZANRKRS AND APZALFDNR=:APZALFDNR AND APZSTUFE=:APZSTUFE";

                oracleCommand.Parameters.Add("APZMANDANT", OracleType.NVarChar).Value = Mandant;
                oracleCommand.Parameters.Add("APZART", OracleType.NVarChar).Value = ART;
                oracleCommand.Parameters.Add("APZVAR", OracleType.NVarChar).Value = VAR;
                oracleCommand.Parameters.Add("APZSTUFE", OracleType.NVarChar).Value = ARTTYPE;
                oracleCommand.Parameters.Add("APZANRKRS", OracleType.NVarChar).Value = APKRS;
                oracleCommand.Parameters.Add("APZALFDNR", OracleType.NVarChar).Value = APNR;


                setTemp = Connect2Proxy(oracleCommand);
                if (setTemp.Tables.Count > 0)
                {
                    dtParent = setTemp.Tables[0];
                    dtParent.TableName = "APZUORD";
                }
                
                // Merged even when the select returned no table, in which case setLocal stays
                // empty.
                setLocal.Merge(setTemp);
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }

            return setLocal;
        }

        #endregion
        /// <summary>
        /// 产生打印的名字矩阵
        /// </summary>
        /// <param name="nxm"></param>
        /// <returns></returns>
        public DataTable BuildNameMatrix(string ReportLayOutType = "ARTICLE", string strCompany = "ZENVAREL")
        {
            // Fills DTNameMatrix with name, row and column entries for the company and layout. If
            // the cached XML for that pair exists, it is read in. Otherwise the company's
            // NameCellMap workbook is opened and the layout's sheet is read from row 2 until
            // column 1 is empty. The table is then saved as that XML, so later runs skip Excel;
            // delete the XML to force a rebuild after editing the workbook. Errors are logged, and
            // the table is returned as far as it got.
            try
            {
                // Both files live in a fixed report folder per company; the XML name also carries
                // the layout.
                string SourceFile = @"C:\intex.w\Report\" + strCompany + @"\" + strCompany + "NameCellMap.xls";
                string XmlFile = @"C:\intex.w\Report\" + strCompany + @"\" + strCompany + ReportLayOutType + "ExCelNameMatrix.xml";
                bool checkEnd = true;
                int i = 1;
                if (File.Exists(XmlFile))
                {
                    // ReadXml adds rows to the table rather than replacing the ones already there.
                    DTNameMatrix.ReadXml(XmlFile);
                    DTNameMatrix.AcceptChanges();
                }
                else
                {
                    this.exAgent.Company = strCompany;
                    this.exAgent.strExcelFile = this.ExcelFile;
                    this.exAgent.Open(SourceFile);

                    // AB45 reads the PRODWARP sheet, but the XML cache path was built before this
                    // remap and keeps the AB45 name.
                    if (ReportLayOutType == "AB45")
                        ReportLayOutType = "PRODWARP";
                    this.exAgent.SetCurrentSheet(ReportLayOutType + "NameCellMap");

                    //EXCEL第一行不算
                    while (checkEnd)
                    {
                        // Row 1 is skipped, so reading starts at row 2; column 1 gives the name,
                        // and columns 2 and 3 the row and column stored into the Int16 columns.
                        i += 1;
                        if (exAgent.GetCellValue(i, 1) != null)
                        {
                            string strField = exAgent.GetCellValue(i, 1).ToString().Trim();
                            // A blank name cell ends the loop. A name with an empty row or column
                            // cell makes ToString throw on null, which aborts the build before the
                            // XML is written.
                            string strRow = exAgent.GetCellValue(i, 2).ToString().Trim();
                            string strCol = exAgent.GetCellValue(i, 3).ToString().Trim();

                            DTNameMatrix.Rows.Add(new object[] { strField, strRow, strCol });
                        }
                        else
                            checkEnd = false;
                    }
                    // Switches the agent back to sheet 1 before the table is saved.
                    this.exAgent.SetCurrentSheet(1);

                    DTNameMatrix.AcceptChanges();
                    DTNameMatrix.WriteXml(XmlFile);
                }

            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
            return DTNameMatrix;

        }

        /// <summary>
        /// 取预留的生产订单
        /// </summary>
        /// <param name="ABPAUF"></param>
        /// <returns></returns>
        public virtual DataSet GetReservedOrder(DataRow dwABPOS, ref ArrayList listDIOrder, ref ArrayList listPROrder, string OrderNum = "")
        {
            // Finds ABPOS rows whose ABAUFM links (ABAAPOS above '0001') point at the given order
            // through their ABAVKAUF keys. Each row is joined with ABFOLGE, LIEFDAT, BSFARB and
            // the position's own '0001' link row. The order keys come from dwABPOS, or from
            // OrderNum when one is given. The result is a RESERVEDORDER table with the two target
            // quantities divided by 100 and three text columns decoded. The set is empty when LFD
            // is "000000" or on error.
            DataSet setLocal = new DataSet();
            DataSet setTemp = new DataSet();
            DataTable dtParent = null;
            try
            {
                string strABAUFKRS = dwABPOS["ABPAUFKRS"].ToString();
                string strABAUFLFD = dwABPOS["ABPAUFLFD"].ToString();
                string strABAUFPOS = dwABPOS["ABPAUFPOS"].ToString();
                if (OrderNum != "")
                {
                    // OrderNum is sliced by position: two characters at index 0, six at 3 and
                    // three at 10. A value shaped like "AA-123456-789" fits; a shorter one throws
                    // and is logged.
                    strABAUFKRS = OrderNum.Substring(0, 2);
                    strABAUFLFD = OrderNum.Substring(3, 6);
                    strABAUFPOS = OrderNum.Substring(10, 3);


                }

                // An all-zero running number means no order, so nothing is queried.
                if (strABAUFLFD == "000000")
                    return setLocal;

                OracleCommand oracleCommand = OracleDB.CreateCommand();
                // The join to LIEFDAT is inner while the others are outer, so positions whose
                // ABFOLGE supplier has no LIEFDAT row are left out.
                oracleCommand.CommandText =
                  @"SELECT DISTINCT M.ABAAPOS,P.ABPAUFKRS,P.ABPAUFLFD,P.ABPAUFPOS,P.ABPAUFART,ABPART,ABPVAR,ABPFARBE,BSFBEZ,
                    LSLIEFNA,ABPSOLLMENGE1,ABPSOLLMENGE8,LSNAME1 AS EXTPRODUCER  ,ABPWVDAT,ABPLIEFDAT,ABPERLDAT,ABPEALFM,DI.ABADIAUFKRS,DI.ABADIAUFLFD,
                    DI.ABADIAUFPOS
                    FROM ABPOS P  
                    LEFT JOIN ABAUFM M ON  P.ABPAUFKRS=M.ABAAUFKRS AND P.ABPAUFLFD=M.ABAAUFLFD  AND P.ABPAUFPOS=M.ABAAUFPOS
                    LEFT JOIN ABFOLGE F ON  P.ABPAUFKRS=ABFAUFKRS AND P.ABPAUFLFD= ABFAUFLFD  AND P.ABPAUFPOS=F.ABFAUFPOS 
                    JOIN LIEFDAT L ON  F.ABFLIEFNR=L.LSLIEFNR
                    LEFT JOIN ABAUFM DI ON DI.ABAAUFKRS=P.ABPAUFKRS AND DI.ABAAUFLFD=P.ABPAUFLFD AND DI.ABAAUFPOS=P.ABPAUFPOS AND DI.ABAAPOS='0001'
                    LEFT JOIN BSFARB F ON ABPART=BSFKART AND  SUBSTR(ABPVAR,0,2)=BSFKVAR AND ABPFARBE=BSFKFARBE
                    WHERE M.ABAAPOS>'0001' AND  M.ABAVKAUFKRS=:ABPAUFKRS AND M.ABAVKAUFLFD=:ABPAUFLFD AND M.ABAVKAUFPOS=:ABPAUFPOS
                  ORDER BY 1,2,3,4";

                oracleCommand.Parameters.Add("ABPAUFKRS", OracleType.NVarChar).Value = strABAUFKRS;
                oracleCommand.Parameters.Add("ABPAUFLFD", OracleType.NVarChar).Value = strABAUFLFD;
                oracleCommand.Parameters.Add("ABPAUFPOS", OracleType.NVarChar).Value = strABAUFPOS;

                setTemp = Connect2Proxy(oracleCommand);

                if (setTemp.Tables.Count > 0)
                {
                    dtParent = setTemp.Tables[0];
                    dtParent.TableName = "RESERVEDORDER";
                    Queue queueColumn = new Queue();
                    queueColumn.Enqueue("ABPSOLLMENGE1");
                    queueColumn.Enqueue("ABPSOLLMENGE8");
                    // Scaling runs first and calls AcceptChanges; the decoding below then leaves
                    // those rows Modified.
                    DivideBy100(dtParent, queueColumn);

                    string strField = "";
                    string strTemp = "";
                    foreach (DataRow dwTemp in dtParent.Rows)
                    {
                        // EXTPRODUCER, LSLIEFNA and BSFBEZ are trimmed and then decoded from
                        // Latin-1 to GB2312 in place.
                        strField = "EXTPRODUCER";
                        Byte[] Bytes;
                        Bytes = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(dwTemp[strField].ToString().Trim());
                        strTemp = System.Text.Encoding.GetEncoding("gb2312").GetString(Bytes);
                        dwTemp[strField] = strTemp;

                        strField = "LSLIEFNA";
                        Bytes = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(dwTemp[strField].ToString().Trim());
                        strTemp = System.Text.Encoding.GetEncoding("gb2312").GetString(Bytes);
                        dwTemp[strField] = strTemp;

                        strField = "BSFBEZ";
                        Bytes = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(dwTemp[strField].ToString().Trim());
                        strTemp = System.Text.Encoding.GetEncoding("gb2312").GetString(Bytes);
                        dwTemp[strField] = strTemp;

                    }
                    setLocal.Merge(setTemp);

                }
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
            return setLocal;
        }

        /// <summary>
        /// Returns the HRSTAMM row matching mandant, user and password, or an empty set when none
        /// matches or the query fails. Both inputs are trimmed and lower-cased here and compared
        /// with trimmed, lower-cased columns, so case and surrounding spaces do not matter. NVL
        /// turns an empty input and a null or all-space column into ' ', so those compare equal.
        /// </summary>
        public virtual DataSet LogIn(string MANDANT, string UsingID, SecureString sPassword)
        {
            DataSet retData = new DataSet();
            try
            {
                // The SecureString is copied into an unmanaged BSTR and read into a managed
                // string. The finally zeroes and frees the BSTR even if reading fails.
                IntPtr unmanagedString = Marshal.SecureStringToBSTR(sPassword);
                string Password;
                try
                {
                    Password = Marshal.PtrToStringBSTR(unmanagedString);
                }
                finally
                {
                    Marshal.ZeroFreeBSTR(unmanagedString);
                }
                UsingID = UsingID.Trim().ToLower();
                Password = Password.Trim().ToLower();

                OracleCommand oracleCommand = OracleDB.CreateCommand();
                oracleCommand.CommandText = "SELECT HRMANDANT,HRBENID,HRPASSW,HRSPRKZ,HRVNAME,HRNNAME FROM HRSTAMM WHERE HRMANDANT=:HRMANDANT AND NVL(LOWER(TRIM(HRBENID)),' ')=NVL(:HRBENID,' ') AND NVL(LOWER(TRIM(HRPASSW)),' ')=NVL(:HRPASSW,' ')";
                oracleCommand.Parameters.Add("HRMANDANT", OracleType.NVarChar).Value = MANDANT;
                oracleCommand.Parameters.Add("HRBENID", OracleType.NVarChar).Value = UsingID;
                oracleCommand.Parameters.Add("HRPASSW", OracleType.NVarChar).Value = Password;
                DataSet dtUserInfo = Connect2Proxy(oracleCommand);

                if (dtUserInfo.Tables.Count > 0)
                {
                    dtUserInfo.Tables[0].TableName = "HRSTAMM";
                    foreach (DataRow dwTemp in dtUserInfo.Tables["HRSTAMM"].Rows)
                    {
                        // Rows are copied one at a time, so retData ends up with a single table
                        // named HRSTAMM.
                        retData = ImportDataTable(retData, dwTemp);
                    }
                }

            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
            return retData;
        }

        /// <summary>
        /// Reads every HRSTAMM user row into a new set and also overwrites the shared setResult
        /// field. With no table returned, Tables[0] throws and an empty set comes back.
        /// </summary>
        private DataSet GetHRSTAMM()
        {
            DataSet setLocal = new DataSet();
            try
            {
                OracleCommand oracleCommand;
                oracleCommand = OracleDB.CreateCommand();
                oracleCommand.CommandText = "SELECT HRMANDANT,HRBENID,HRPASSW,HRSPRKZ,HRVNAME,HRNNAME FROM HRSTAMM";
                setResult = Connect2Proxy(oracleCommand);
                setResult.Tables[0].TableName = "HRSTAMM";

                setLocal.Merge(setResult);


            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
            return setLocal;
        }

        /// <summary>
        /// Loads SETWEAVE.XML from the application folder; a missing file or a read error gives an
        /// empty set. Column types are inferred on load unless the file carries a schema, so values
        /// written by SaveSetWEAVE come back as strings.
        /// </summary>
        public DataSet LoadSetWEAVE()
        {
            DataSet setReturn = new DataSet();
            DataSet setTemp = new DataSet();
            try
            {
                string Path = System.IO.Path.Combine(ReflectionStudio.Core.PathHelper.ApplicationPath, "SETWEAVE.XML");
                if (System.IO.File.Exists(Path))
                {
                    setTemp.ReadXml(Path);
                    setReturn.Merge(setTemp);
                }

            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
            return setReturn;
        }

        /// <summary>
        /// Selects PEGPLAN rows by PGAART and DRAFTING rows by DFAART and merges them into a new
        /// set under those table names. Quotes are doubled, so A'B becomes the filter
        /// PGAART='A''B', and null counts as empty. If PEGPLAN is missing, Select throws and an
        /// empty set is returned. If only DRAFTING is missing, the PEGPLAN rows are returned.
        /// </summary>
        public DataSet QueryWeave(DataSet setWEAVE, string PGAART, string DFAART)
        {
            DataSet setReturn = new DataSet();
            try
            {
                DataRow[] dtPEGPLAN = setWEAVE.Tables["PEGPLAN"].Select("PGAART='" + (PGAART ?? "").Replace("'", "''") + "'");
                setReturn.Merge(dtPEGPLAN);

                DataRow[] dtDRAFTING = setWEAVE.Tables["DRAFTING"].Select("DFAART='" + (DFAART ?? "").Replace("'", "''") + "'");
                setReturn.Merge(dtDRAFTING);

            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
            return setReturn;
        }

        public void SaveSetWEAVE(DataSet setWEAVE)
        {
            try
            {
                string Path = System.IO.Path.Combine(ReflectionStudio.Core.PathHelper.ApplicationPath, "SETWEAVE.XML");

                // WriteXml replaces the file and, in its default mode, writes data without a
                // schema, which LoadSetWEAVE then infers.
                setWEAVE.WriteXml(Path);
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }

        }

        /// <summary>
        /// Signature matching BuildABPOS, used for m_UI.
        /// </summary>
        public delegate void SafeWinFormsThreadDelegate(DataRow dwABPOS);

    }

}
