/*
 * Reads and writes the ABFOLGE table of INTEXDataSet over OleDb through a DataAdapter held by the
 * class. InitConnection builds an unopened connection from application settings.
 * InitCommandCollection builds one plain-text SELECT bound to that connection. Fill and GetData
 * install that SELECT as the adapter's select command before loading rows. The Update overloads
 * hand changed rows to the same adapter, which runs its insert, update or delete commands
 * according to each row's state.
 */
namespace ReflectionStudio.Core.Database.INTEXDataSetTableAdapters {
    public partial class ABFOLGETableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Creates a new connection but does not open it. DataAdapter.Fill and Update open a closed
        /// connection themselves and close it again afterwards, so nothing here has to manage its
        /// lifetime.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            this._connection = new global::System.Data.OleDb.OleDbConnection();
            // The settings value is read once and stored on this connection, so a later change to
            // the setting does not reach a connection that already exists.
            this._connection.ConnectionString = global::ReflectionStudio.Core.Properties.Settings.Default.ConnectionString;
        }
        
        /// <summary>
        /// Builds a one-element command array. Index 0 is the only query, and both Fill and GetData
        /// rely on it being there as the select command.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            this._commandCollection = new global::System.Data.OleDb.OleDbCommand[1];
            this._commandCollection[0] = new global::System.Data.OleDb.OleDbCommand();
            // Binds through the Connection property rather than the raw field, so the query runs
            // on whatever connection that property hands out at this moment.
            this._commandCollection[0].Connection = this.Connection;
            // Each column name is double-quoted and the table is qualified with the INTEX schema.
            // The literal is split only to keep line length down. With no WHERE clause every row
            // is read. The adapter matches result columns to DataTable columns by name, so
            // renaming a column here without matching the typed table breaks that mapping.
            this._commandCollection[0].CommandText = "SELECT \"ABFMANDANT\", \"ABFAUFKRS\", \"ABFAUFLFD\", \"ABFAUFPOS\", \"ABFAFOLGE\", \"ABFA" +
                "ENDZL\", \"ABFAENDBEN\", \"ABFAENDDAT\", \"ABFNEUBEN\", \"ABFNEUDAT\", \"ABFPLANKZ\", \"" +
                "ABFKSTKRS\", \"ABFKST\", \"ABFSPLPOS\", \"ABFAGANG\", \"ABFBZAGANG\", \"ABFMTYP\", \"ABFLIEF" +
                "NR\", \"ABFMNRKRS\", \"ABFMLFDNR\", \"ABFMPOS\", \"ABFMPLPOS\", \"ABFMANUELKZ\", \"ABFPARAL" +
                "KZ\", \"ABFSOLLSTK\", \"ABFSOLLMG\", \"ABFSOLLME\", \"ABFSOLLMTR\", \"ABFLAEAEND\", \"ABFGEWA" +
                "END\", \"ABFBASMGE\", \"ABFME\", \"ABFFIX\", \"ABFAGRVON\", \"ABFAGRBIS\", \"ABFMASCHANZ\", \"" +
                "ABFMASCHZE\", \"ABFMASCHZT\", \"ABFLIAFOLGE1\", \"ABFLIART1\", \"ABFLIMIUZ1\", \"ABFLIMAUZ1" +
                "\", \"ABFLIMIWM1\", \"ABFLIABS1\", \"ABFLIABSZE1\", \"ABFLIAFOLGE2\", \"ABFLIART2\", \"ABFLIM" +
                "IUZ2\", \"ABFLIMAUZ2\", \"ABFLIMIWM2\", \"ABFLIABS2\", \"ABFLIABSZE2\", \"ABFLIAFOLGE3\", \"ABF" +
                "LIART3\", \"ABFLIMIUZ3\", \"ABFLIMAUZ3\", \"ABFLIMIWM3\", \"ABFLIABS3\", \"ABFLIABSZE3\", \"AB" +
                "FLIAFOLGE4\", \"ABFLIART4\", \"ABFLIMIUZ4\", \"ABFLIMAUZ4\", \"ABFLIMIWM4\", \"ABFLIABS4\", \"A" +
                "BFLIABSZE4\", \"ABFLIAFOLGE5\", \"ABFLIART5\", \"ABFLIMIUZ5\", \"ABFLIMAUZ5\", \"ABFLIMIWM5\", " +
                "\"ABFLIABS5\", \"ABFLIABSZE5\", \"ABFPERSANZ\", \"ABFPERSZE\", \"ABFPERSZT\", \"ABFPERSMB\", \"A" +
                "BFRUESTZE\", \"ABFRUESTZT\", \"ABFRPERSZT\", \"ABFANZMA\", \"ABFFAKTOR\", \"ABFFAKTORBLG\", \"ABF" +
                "ABEARBZT\", \"ABFARUESTZT\", \"ABFAMASCHZT\", \"ABFAPERSZT\", \"ABFANZAF\", \"ABFVERWZE\", \"ABFVE" +
                "RWZTV\", \"ABFVERWZTB\", \"ABFVLFZT\", \"ABFVLFZTZE\", \"ABFSOLLSTART\", \"ABFSOLLDAT\", \"ABFSOLLS" +
                "TARTA\", \"ABFSOLLDATA\", \"ABFFIXTERM\", \"ABFRUECKKZ\", \"ABFKENNUNG\", \"ABFSONDERKZ\", \"ABFZUSAT" +
                "Z1\", \"ABFZUSATZ2\", \"ABFZUSATZ3\", \"ABFZUSATZ4\", \"ABFZUSATZ5\", \"ABFFZUSATZKZ1\", \"ABFFZUSATZ" +
                "KZ2\", \"ABFFZUSATZKZ3\", \"ABFFZUSATZKZ4\", \"ABFFZUSATZKZ5\", \"ABFZUSTAND\", \"ABFFERTIG\", \"ABFMA" +
                "TABR\", \"ABFDOMPART\", \"ABFLAGPLKZ\", \"ABFLO\", \"ABFLB\", \"ABFLP\", \"ABFAUFBKZ\", \"ABFPRUEFANW\"," +
                " \"ABFPROBE\", \"ABFSPSTA\", \"ABFSPGRD\", \"ABFMEKOPFKZ\", \"ABFSTATUS\", \"ABFRUECKMKZ\", \"ABFRAFOLG" +
                "E\", \"ABFRUECKDAT\", \"ABFRUECKZT\", \"ABFIMNRKRS\", \"ABFIMLFDNR\", \"ABFIMPOS\", \"ABFISTK\", \"ABFIMG" +
                "\", \"ABFIMTR\", \"ABFIDIFFMG\", \"ABFISTARTDAT\", \"ABFISTARTZT\", \"ABFIENDDAT\", \"ABFIENDZT\", \"A" +
                "BFANZTLG\", \"ABFRETOURKZ\", \"ABFREAUFKRS\", \"ABFREAUFLFD\", \"ABFREAUFPOS\", \"ABFSTUFE\", \"ABFWERK\"," +
                " \"ABFANRKRS\", \"ABFALFDNR\", \"ABFSAFOLGE\", \"ABFAEVOR\", \"ABFEINSTKA\", \"ABFBANRKRS\", \"ABFBALFDNR" +
                "\", \"ABFEVARHNR\", \"ABFEVARUNR\", \"ABFRUESTFAM\", \"ABFBNRKRS\", \"ABFBLFDNR\", \"ABFBPOS\", \"ABFVONMO" +
                "D\", \"ABFBISMOD\", \"ABFBLOCKKZ1\", \"ABFBLOCKKZ2\", \"ABFPAPIERKZ\", \"ABFKALKKZ\", \"ABFALTKSTKZ\", \"ABF" +
                "BDEKEN\", \"ABFPRIO\", \"ABFSTATKZ\", \"ABFPROZMG\", \"ABFMLMG\", \"ABFQUALI\", \"ABFLGRP\", \"ABFLART\", \"ABF" +
                "LZDR\", \"ABFPRBMGZT\", \"ABFZEITLN\", \"ABFPENETTO\", \"ABFPLKOST\", \"ABFLABDIPS\", \"ABFNBREP\", \"ABFAGENT" +
                "F\", \"ABFBAFOLGE\", \"ABFVNAME\", \"ABFFLAG\", \"ABFEGVNAME1\", \"ABFEGFLAG1\", \"ABFEGVNAME2\", \"ABFEGFLAG2\"" +
                ", \"ABFEGVNAME3\", \"ABFEGFLAG3\", \"ABFEGVNAME4\", \"ABFEGFLAG4\", \"ABFEGVNAME5\", \"ABFEGFLAG5\", \"ABFMKFS" +
                "\", \"ABFMKFI\", \"ABFMKGS\", \"ABFMKGI\", \"ABFMKKS\", \"ABFMKKI\", \"ABFMKRWS\", \"ABFMKRWI\", \"ABFMKFWS\", \"ABF" +
                "MKFWI\", \"ABFMKSOS\", \"ABFMKSOI\", \"ABFMKTS\", \"ABFMKTI\", \"ABFMKUS\", \"ABFMKUI\", \"ABFMKREZFS\", \"ABFMKREZF" +
                "I\", \"ABFMKREZCS\", \"ABFMKREZCI\", \"ABFMGKS1\", \"ABFMGKS2\", \"ABFMGKS3\", \"ABFMGKS4\", \"ABFMGKS5\", \"ABFMGKI1\"" +
                ", \"ABFMGKI2\", \"ABFMGKI3\", \"ABFMGKI4\", \"ABFMGKI5\", \"ABFFKMS1\", \"ABFFKMS2\", \"ABFFKMS3\", \"ABFFKMS4\", \"AB" +
                "FFKMS5\", \"ABFFKMI1\", \"ABFFKMI2\", \"ABFFKMI3\", \"ABFFKMI4\", \"ABFFKMI5\", \"ABFFKPS1\", \"ABFFKPS2\", \"ABFFKPS3\"" +
                ", \"ABFFKPS4\", \"ABFFKPS5\", \"ABFFKPI1\", \"ABFFKPI2\", \"ABFFKPI3\", \"ABFFKPI4\", \"ABFFKPI5\", \"ABFFGKS1\", \"ABFFG" +
                "KS2\", \"ABFFGKS3\", \"ABFFGKS4\", \"ABFFGKS5\", \"ABFFGKI1\", \"ABFFGKI2\", \"ABFFGKI3\", \"ABFFGKI4\", \"ABFFGKI5\", \"AB" +
                "FFFKS\", \"ABFFFKI\", \"ABFIMZT\", \"ABFIPZT\", \"ABFIRML\", \"ABFIRMS\", \"ABFIRPZ\", \"ABFBNRZ\", \"ABFSCHBSTA\", \"ABFWARS" +
                "TA\", \"ABFBSMENGE\", \"ABFFBSTA\", \"ABFGEBNR\", \"ABFBEHNRT\", \"ABFBEHNRN\", \"ABFFBBELO\", \"ABFFBBELB\", \"ABFFBBELP\", \"AB" +
                "FSTOPSTA\", \"ABFSTOPGRD\", \"ABFZUSKZ\", \"ABFERSTKZ\", \"ABFLAEAENDO\", \"ABFPRUEFGEN\", \"ABFCWEIGHT\", \"ABFRUECKBEN\", \"ABF" +
                "KETTANZ\", \"ABFMETHODE\", \"ABFRZKZ\", \"ABFREWEIL\", \"ABFURLAND\", \"ABFTSDAT\", \"ABFTSAFO\", \"ABFTEDAT\", \"ABFTEAFO\", \"ABFTSS" +
                "DAT\", \"ABFTESDAT\", \"ABFFILLER\" FROM \"INTEX\".\"ABFOLGE\"";
            // Text means the string is sent as SQL as written. The command has no parameters.
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }
        
        /// <summary>
        /// Loads every ABFOLGE row into a table the caller supplies. When ClearBeforeFill is true,
        /// existing rows are dropped first. Otherwise the new rows are merged: rows whose primary
        /// key matches are refreshed, and without a key they are appended, which can duplicate data
        /// on a repeated Fill.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(INTEXDataSet.ABFOLGEDataTable dataTable) {
            // Sets the select command on every call, so the query is index 0 even if the adapter's
            // SelectCommand was changed elsewhere.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            // The count is the rows added or refreshed. An empty table in the database gives 0 and
            // leaves dataTable empty, or unchanged when no clear happened.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        /// <summary>
        /// Returns a newly created table holding every row. ClearBeforeFill plays no part because
        /// the table starts empty. An empty result is an empty table, never null.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual INTEXDataSet.ABFOLGEDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            INTEXDataSet.ABFOLGEDataTable dataTable = new INTEXDataSet.ABFOLGEDataTable();
            // The row count from Fill is discarded here. Callers who need it should use Fill
            // instead.
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        /// <summary>
        /// Sends all pending changes in the table to the database. Added, modified and deleted rows
        /// go through the adapter's insert, update and delete commands, and unchanged rows are
        /// skipped. The result is the total number of rows affected. A command that affects no rows
        /// raises a concurrency exception by default.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(INTEXDataSet.ABFOLGEDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
        
        /// <summary>
        /// Processes only the table mapped under the name ABFOLGE in the dataset. Changes in other
        /// tables of the same dataset are left pending.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(INTEXDataSet dataSet) {
            // The literal must match the table's name in INTEXDataSet. If it differs, the adapter
            // finds no table to update.
            return this.Adapter.Update(dataSet, "ABFOLGE");
        }
        
        /// <summary>
        /// Wraps the single row in a one-element array so it takes the same path as the array
        /// overload. An unchanged row runs no command and returns 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            return this.Adapter.Update(new global::System.Data.DataRow[] {
                        dataRow});
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            // Rows are processed in array order, and each one's state picks the command used. An
            // empty array returns 0 without touching the database.
            return this.Adapter.Update(dataRows);
        }
    }
}
#pragma warning restore 1591
