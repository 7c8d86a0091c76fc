using System.Data.Common;
using System.Data.OleDb;

namespace ReflectionStudio.Core.Database.INTEXDataSetTableAdapters
{
    public partial class VKPOSTableAdapter : global::System.ComponentModel.Component
    {
        private OleDbDataAdapter _adapter;

        private OleDbConnection _connection;

        private OleDbCommand[] _commandCollection;

        public VKPOSTableAdapter()
        {
            this.ClearBeforeFill = true;
        }

        protected internal OleDbDataAdapter Adapter
        {
            get
            {
                if ((this._adapter == null))
                {
                    this._adapter = new OleDbDataAdapter(this.CommandCollection[0]);
                    this._adapter.TableMappings.Add(new DataTableMapping("Table", "VKPOS"));
                    // The builder writes the adapter's insert, update and delete commands.
                    new OleDbCommandBuilder(this._adapter);
                }
                return this._adapter;
            }
        }

        internal OleDbConnection Connection
        {
            get
            {
                if ((this._connection == null))
                {
                    this.InitConnection();
                }
                return this._connection;
            }
        }

        protected OleDbCommand[] CommandCollection
        {
            get
            {
                if ((this._commandCollection == null))
                {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }

        public bool ClearBeforeFill { get; set; }
    }
}
