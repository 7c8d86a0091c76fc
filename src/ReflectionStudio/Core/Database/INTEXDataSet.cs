/*
 * Builds the typed data set with three tables: ABFOLGE, VKPOS and APZUORD. The ABFOLGE and VKPOS
 * tables start without columns. APZUORD gets its eight string columns in its own constructor.
 * APZUORD is kept in a field as well as in Tables, so the property hands back the same instance
 * the set holds.
 */
using System.Data;

namespace ReflectionStudio.Core.Database
{
    /// <summary>
    /// The typed data set of the INTEX tables
    /// </summary>
    public partial class INTEXDataSet : DataSet
    {
        /// <summary>
        /// The table added to Tables in the constructor, returned by the APZUORD property.
        /// </summary>
        private APZUORDDataTable tableAPZUORD;

        public INTEXDataSet()
        {
            this.DataSetName = "INTEXDataSet";
            this.Tables.Add(new ABFOLGEDataTable());
            this.Tables.Add(new VKPOSDataTable());
            this.tableAPZUORD = new APZUORDDataTable();
            this.Tables.Add(this.tableAPZUORD);
        }

        public APZUORDDataTable APZUORD
        {
            get { return this.tableAPZUORD; }
        }

        /// <summary>
        /// INTEX.ABFOLGE; its columns come with the adapter's Fill
        /// </summary>
        public partial class ABFOLGEDataTable : DataTable
        {
            public ABFOLGEDataTable() : base("ABFOLGE") { }
        }

        /// <summary>
        /// INTEX.VKPOS; its columns come with the adapter's Fill
        /// </summary>
        public partial class VKPOSDataTable : DataTable
        {
            public VKPOSDataTable() : base("VKPOS") { }
        }

        public partial class APZUORDDataTable : DataTable
        {
            public APZUORDDataTable() : base("APZUORD")
            {
                // Every column is a string, including APZNEUDAT, so callers store it as text.
                foreach (string column in new string[] { "APZMANDANT", "APZART", "APZVAR", "APZSTUFE",
                    "APZANRKRS", "APZALFDNR", "APZNEUBEN", "APZNEUDAT" })
                {
                    this.Columns.Add(column, typeof(string));
                }
            }

            /// <summary>
            /// Returns a row with the APZUORD schema that is not yet added to the table; the caller
            /// must add it.
            /// </summary>
            public DataRow NewAPZUORDRow()
            {
                return this.NewRow();
            }
        }
    }
}
