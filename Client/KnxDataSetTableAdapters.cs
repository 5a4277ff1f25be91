/*
 * Builds the SQL Server Compact table adapters of the project tables from one generic base that
 * writes its SELECT, INSERT, UPDATE and DELETE text from a typed table's schema. The commands are
 * built lazily, on the first read of Adapter. Setting Connection runs that build and then attaches
 * the connection to every command. Fill and Update then hand the typed table to the underlying
 * data adapter, which reads rows or writes each changed row with the command matching its state.
 */
#pragma warning disable 1591

namespace Client.KnxDataSetTableAdapters {
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlServerCe;
    
    
    /// <summary>
    ///Common body of the typed TableAdapters of both engines (SQL CE here, SQLite in ErgoiOS.KnxDataSetTableAdapters).
    ///The commands are built from the typed table's own columns; the key is its primary key. The DataSet assigns
    ///the keys (the project tables have no IDENTITY columns), so INSERT writes the key column too.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract class KnxTableAdapter<TTable, TConnection, TCommand, TAdapter> : global::System.ComponentModel.Component
            where TTable : global::System.Data.DataTable, new()
            where TConnection : DbConnection
            where TCommand : DbCommand, new()
            where TAdapter : DbDataAdapter, new() {
        
        /// <summary>
        /// Stays null until the Adapter getter first runs InitAdapter, so other members reach it
        /// through Adapter.
        /// </summary>
        private TAdapter _adapter;
        
        private TConnection _connection;
        
        /// <summary>
        /// Kept apart from the adapter so the Connection setter can attach the connection to it;
        /// InitAdapter also installs it as the adapter's SelectCommand.
        /// </summary>
        private TCommand _selectCommand;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected TAdapter Adapter {
            // The first read builds all four commands; later reads return the same adapter.
            get {
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TConnection Connection {
            get {
                return this._connection;
            }
            set {
                this._connection = value;
                // Reading Adapter here runs InitAdapter if needed, so the commands and
                // _selectCommand exist before their Connection is set.
                TAdapter adapter = this.Adapter;
                adapter.InsertCommand.Connection = value;
                adapter.UpdateCommand.Connection = value;
                adapter.DeleteCommand.Connection = value;
                this._selectCommand.Connection = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitAdapter() {
            // A throwaway instance, used only to read the table name, columns and primary key.
            TTable table = new TTable();
            // Needs at least one primary key column: with none, PrimaryKey[0] throws. Only the
            // first key column goes into the WHERE clauses.
            string key = table.PrimaryKey[0].ColumnName;
            string names = "", values = "", sets = "";
            this._adapter = new TAdapter();
            // "Table" is the source table name DbDataAdapter.Fill gives to the first result, so
            // rows land in the typed table.
            this._adapter.TableMappings.Add("Table", table.TableName);
            TCommand insert = new TCommand();
            TCommand update = new TCommand();
            // Columns Page and Name give names "[Page], [Name]", values "@p1, @p2" and sets
            // "[Page] = @p1, [Name] = @p2". INSERT and UPDATE share this numbering.
            for (int i = 0; (i < table.Columns.Count); i = (i + 1)) {
                DataColumn column = table.Columns[i];
                string sep = ((i == 0) ? "" : ", ");
                names = names + sep + "[" + column.ColumnName + "]";
                values = values + sep + "@p" + (i + 1);
                sets = sets + sep + "[" + column.ColumnName + "] = @p" + (i + 1);
                // The Current version sends the row's new or edited values.
                AddParameter(insert, "@p" + (i + 1), column, DataRowVersion.Current);
                AddParameter(update, "@p" + (i + 1), column, DataRowVersion.Current);
            }
            this._selectCommand = new TCommand();
            this._selectCommand.CommandType = CommandType.Text;
            this._selectCommand.CommandText = "SELECT " + names + " FROM [" + table.TableName + "]";
            insert.CommandType = CommandType.Text;
            insert.CommandText = "INSERT INTO [" + table.TableName + "] (" + names + ") VALUES (" + values + ")";
            // Nothing is read back after the insert, which suits keys the DataSet assigns itself.
            insert.UpdatedRowSource = UpdateRowSource.None;
            update.CommandType = CommandType.Text;
            // The key is matched on its Original version, so a row whose key was edited still
            // finds its stored row.
            update.CommandText = "UPDATE [" + table.TableName + "] SET " + sets + " WHERE ([" + key + "] = @Original_" + key + ")";
            update.UpdatedRowSource = UpdateRowSource.None;
            AddParameter(update, "@Original_" + key, table.PrimaryKey[0], DataRowVersion.Original);
            TCommand delete = new TCommand();
            delete.CommandType = CommandType.Text;
            delete.CommandText = "DELETE FROM [" + table.TableName + "] WHERE ([" + key + "] = @Original_" + key + ")";
            AddParameter(delete, "@Original_" + key, table.PrimaryKey[0], DataRowVersion.Original);
            this._adapter.SelectCommand = this._selectCommand;
            this._adapter.InsertCommand = insert;
            this._adapter.UpdateCommand = update;
            this._adapter.DeleteCommand = delete;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private static void AddParameter(TCommand command, string name, DataColumn column, DataRowVersion version) {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            // Maps int to Int32, byte[] to Binary, DateTime to DateTime and bool to Boolean; any
            // other type, such as double or long, is sent as String.
            parameter.DbType = ((column.DataType == typeof(int)) ? DbType.Int32
                        : ((column.DataType == typeof(byte[])) ? DbType.Binary
                        : ((column.DataType == typeof(global::System.DateTime)) ? DbType.DateTime
                        : ((column.DataType == typeof(bool)) ? DbType.Boolean : DbType.String))));
            parameter.IsNullable = column.AllowDBNull;
            // SourceColumn and SourceVersion let Update take each parameter's value from the row
            // being written.
            parameter.SourceColumn = column.ColumnName;
            parameter.SourceVersion = version;
            command.Parameters.Add(parameter);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Fill(TTable dataTable) {
            // Clearing first makes Fill replace the contents instead of merging into them; the
            // return value is the number of rows loaded.
            dataTable.Clear();
            return this.Adapter.Fill(dataTable);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(TTable dataTable) {
            // Runs INSERT, UPDATE or DELETE for each added, modified or deleted row and returns
            // the number of rows affected.
            return this.Adapter.Update(dataTable);
        }
    }
    
    public partial class DbPropertiesTableAdapter : KnxTableAdapter<KnxDataSet.DbPropertiesDataTable, SqlCeConnection, SqlCeCommand, SqlCeDataAdapter> {
    }
    
    public partial class ControlTypesTableAdapter : KnxTableAdapter<KnxDataSet.ControlTypesDataTable, SqlCeConnection, SqlCeCommand, SqlCeDataAdapter> {
    }
    
    public partial class PagesTableAdapter : KnxTableAdapter<KnxDataSet.PagesDataTable, SqlCeConnection, SqlCeCommand, SqlCeDataAdapter> {
    }
    
    public partial class CommObjectsTableAdapter : KnxTableAdapter<KnxDataSet.CommObjectsDataTable, SqlCeConnection, SqlCeCommand, SqlCeDataAdapter> {
    }
    
    public partial class ControlsTableAdapter : KnxTableAdapter<KnxDataSet.ControlsDataTable, SqlCeConnection, SqlCeCommand, SqlCeDataAdapter> {
    }
    
    public partial class PropertiesTableAdapter : KnxTableAdapter<KnxDataSet.PropertiesDataTable, SqlCeConnection, SqlCeCommand, SqlCeDataAdapter> {
    }
    
    public partial class GroupAddressesTableAdapter : KnxTableAdapter<KnxDataSet.GroupAddressesDataTable, SqlCeConnection, SqlCeCommand, SqlCeDataAdapter> {
    }
    
    public partial class CommObjects_GroupAddressesTableAdapter : KnxTableAdapter<KnxDataSet.CommObjects_GroupAddressesDataTable, SqlCeConnection, SqlCeCommand, SqlCeDataAdapter> {
    }
    
    public partial class LogsTableAdapter : KnxTableAdapter<KnxDataSet.LogsDataTable, SqlCeConnection, SqlCeCommand, SqlCeDataAdapter> {
    }
    
    public partial class ScenesTableAdapter : KnxTableAdapter<KnxDataSet.ScenesDataTable, SqlCeConnection, SqlCeCommand, SqlCeDataAdapter> {
    }
    
    public partial class SoundsTableAdapter : KnxTableAdapter<KnxDataSet.SoundsDataTable, SqlCeConnection, SqlCeCommand, SqlCeDataAdapter> {
    }
}

#pragma warning restore 1591
