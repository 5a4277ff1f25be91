// Stand-in for Microsoft SQL Server Compact (not served for this platform): a small working replacement that hands every
// call on to System.Data.SQLite; an .sdf file here is a SQLite database. Only the few SQL CE-only statement shapes the
// program sends are translated (see SqlCeCommand.Translate); everything else runs as written.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Errors thrown by SQLite come back through Wrap as this exception, carrying only SQLite's
    /// message and the SQLite exception as the inner one, where SQL Server Compact's exception also
    /// lists its own native error codes; other exceptions, such as a missing connection, pass
    /// through as they are.
    /// </summary>
    public sealed class SqlCeException : DbException
    {
        public SqlCeException(string message) : base(message) { }
        public SqlCeException(string message, Exception inner) : base(message, inner) { }

        internal static T Wrap<T>(Func<T> call)
        {
            try
            {
                return call();
            }
            catch (SQLiteException ex)
            {
                throw new SqlCeException(ex.Message, ex);
            }
        }

        // "Data Source=path[;...]" -> the file path, with Windows separators turned into this platform's.
        internal static string DataSourceOf(string connectionString)
        {
            DbConnectionStringBuilder b = new DbConnectionStringBuilder();
            b.ConnectionString = connectionString ?? "";
            object v;
            string path = b.TryGetValue("Data Source", out v) ? Convert.ToString(v).Trim() : "";
            return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
        }
    }

    public sealed class SqlCeEngine : IDisposable
    {
        private string m_DataSource;

        public SqlCeEngine(string connectionString)
        {
            m_DataSource = SqlCeException.DataSourceOf(connectionString);
        }

        public void CreateDatabase()
        {
            if (File.Exists(m_DataSource))
                throw new SqlCeException("The database file already exists: " + m_DataSource);
            // A zero-byte file is all that is made here, where SQL Server Compact writes a full
            // empty database; SQLite takes an empty file as an empty database on the first Open.
            File.Create(m_DataSource).Dispose();
        }

        public void Compact(string destConnectionString)
        {
            string dest = String.IsNullOrEmpty(destConnectionString) ? "" : SqlCeException.DataSourceOf(destConnectionString);
            using (SqlCeConnection conn = new SqlCeConnection("Data Source=" + m_DataSource))
            using (SqlCeCommand cmd = new SqlCeCommand(dest == "" ? "VACUUM" : "VACUUM INTO @dest", conn))
            {
                if (dest != "")
                    cmd.Parameters.AddWithValue("@dest", dest);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
        }
    }

    public sealed class SqlCeConnection : DbConnection
    {
        private string m_ConnectionString = "";
        internal readonly SQLiteConnection Inner = new SQLiteConnection();

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return m_ConnectionString; }
            set
            {
                m_ConnectionString = value ?? "";
                SQLiteConnectionStringBuilder b = new SQLiteConnectionStringBuilder();
                // Only Data Source reaches SQLite; other keys of a SQL Server Compact connection
                // string, such as Password, are kept for the getter but have no effect here.
                b.DataSource = SqlCeException.DataSourceOf(m_ConnectionString);
                Inner.ConnectionString = b.ConnectionString;
            }
        }

        public override string Database { get { return ""; } }
        public override string DataSource { get { return SqlCeException.DataSourceOf(m_ConnectionString); } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }

        public override void Open()
        {
            if (!File.Exists(DataSource))
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + DataSource + " ]");
            SqlCeException.Wrap(() => { Inner.Open(); return 0; });
        }

        public override void Close()
        {
            Inner.Close();
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlCeCommand(null, this);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // This hands back SQLite's own transaction object, where SQL Server Compact gives a
            // SqlCeTransaction; Bind casts a command's transaction back to SQLiteTransaction, so
            // only a transaction begun here can be set on a command.
            return Inner.BeginTransaction(isolationLevel);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlCeCommand : DbCommand
    {
        private SqlCeConnection m_Connection;
        private DbTransaction m_Transaction;
        private readonly SqlCeParameterCollection m_Parameters = new SqlCeParameterCollection();
        private readonly SQLiteCommand m_Inner = new SQLiteCommand();

        public SqlCeCommand()
        {
        }

        public SqlCeCommand(string commandText)
        {
            CommandText = commandText;
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            m_Connection = connection;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; } = UpdateRowSource.Both;

        public new SqlCeConnection Connection
        {
            get { return m_Connection; }
            set { m_Connection = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return m_Connection; }
            set { m_Connection = (SqlCeConnection)value; }
        }

        public new SqlCeParameterCollection Parameters { get { return m_Parameters; } }
        protected override DbParameterCollection DbParameterCollection { get { return m_Parameters; } }

        protected override DbTransaction DbTransaction
        {
            get { return m_Transaction; }
            set { m_Transaction = value; }
        }

        public override void Cancel()
        {
            m_Inner.Cancel();
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SqlCeParameter();
        }

        public override int ExecuteNonQuery()
        {
            SQLiteCommand cmd = Bind();
            // For a statement that Translate drops, this gives 0 without touching the file, where
            // SQL Server Compact would run it.
            return cmd == null ? 0 : SqlCeException.Wrap(() => cmd.ExecuteNonQuery());
        }

        public override object ExecuteScalar()
        {
            SQLiteCommand cmd = Bind();
            object result = cmd == null ? null : SqlCeException.Wrap(() => cmd.ExecuteScalar());
            // SQLite reads every integer as a 64-bit value; one that fits in Int32 is narrowed so
            // that count(*) results come back as int. Unlike SQL Server Compact, a bigint value
            // that fits, such as 5, also comes back as int here.
            if (result is long && (long)result >= Int32.MinValue && (long)result <= Int32.MaxValue)
                return (int)(long)result;
            return result;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            SQLiteCommand cmd = Bind();
            if (cmd == null)
                throw new SqlCeException("Statement not supported for reading: " + CommandText);
            return SqlCeException.Wrap(() => cmd.ExecuteReader(behavior));
        }

        // Hands the command to SQLite: the SQL (translated where needed), the connection, the transaction, the parameter
        // values. Returns null for a statement that has nothing to do on SQLite.
        private SQLiteCommand Bind()
        {
            if (m_Connection == null)
                throw new InvalidOperationException("SqlCeCommand: Connection is not set.");
            string sql = Translate(CommandText ?? "");
            if (sql == null)
                return null;
            m_Inner.Connection = m_Connection.Inner;
            m_Inner.Transaction = (SQLiteTransaction)m_Transaction;
            m_Inner.CommandText = sql;
            m_Inner.CommandTimeout = CommandTimeout;
            m_Inner.Parameters.Clear();
            foreach (SqlCeParameter p in m_Parameters)
                m_Inner.Parameters.Add(new SQLiteParameter(p.ParameterName, p.Value ?? DBNull.Value));
            return m_Inner;
        }

        private static readonly Regex s_Columns = new Regex(@"^\s*select\s+count\(\*\)\s+from\s+INFORMATION_SCHEMA\.COLUMNS\s+where\s+TABLE_NAME\s*=\s*N?('[^']*')\s+and\s+COLUMN_NAME\s*=\s*N?('[^']*')\s*$", RegexOptions.IgnoreCase);
        private static readonly Regex s_Indexes = new Regex(@"^\s*select\s+count\(\*\)\s+from\s+INFORMATION_SCHEMA\.INDEXES\s+where\s+INDEX_NAME\s*=\s*N?('[^']*')\s*$", RegexOptions.IgnoreCase);
        private static readonly Regex s_DropConstraint = new Regex(@"^\s*ALTER\s+TABLE\s+\S+\s+DROP\s+CONSTRAINT\s+\S+\s*$", RegexOptions.IgnoreCase);

        // The SQL CE-only shapes the program sends. A named SQL CE constraint (UQ__...) never exists in a file made here
        // (SQLite names its own unique indexes sqlite_autoindex_*), so the INDEXES lookup finds none and dropping one is done.
        internal static string Translate(string sql)
        {
            Match m = s_Columns.Match(sql);
            if (m.Success)
                return "SELECT count(*) FROM pragma_table_info(" + m.Groups[1].Value + ") WHERE name = " + m.Groups[2].Value;
            m = s_Indexes.Match(sql);
            if (m.Success)
                return "SELECT count(*) FROM sqlite_master WHERE type = 'index' AND name = " + m.Groups[1].Value;
            if (s_DropConstraint.IsMatch(sql))
                return null;
            return Regex.Replace(sql, "@@IDENTITY", "last_insert_rowid()", RegexOptions.IgnoreCase);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlCeParameter : DbParameter
    {
        private DbType m_DbType = DbType.String;
        private string m_SourceColumn = "";

        public SqlCeParameter()
        {
        }

        public SqlCeParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public override DbType DbType { get { return m_DbType; } set { m_DbType = value; } }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get { return m_SourceColumn; } set { m_SourceColumn = value ?? ""; } }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }

        public override void ResetDbType()
        {
            m_DbType = DbType.String;
        }
    }

    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        private readonly List<SqlCeParameter> m_List = new List<SqlCeParameter>();

        public SqlCeParameter Add(SqlCeParameter value)
        {
            m_List.Add(value);
            return value;
        }

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            return Add(new SqlCeParameter(parameterName, value));
        }

        public override int Count { get { return m_List.Count; } }
        public override object SyncRoot { get { return ((ICollection)m_List).SyncRoot; } }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }

        public override int Add(object value)
        {
            m_List.Add((SqlCeParameter)value);
            return m_List.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object v in values)
                Add(v);
        }

        public override void Clear() { m_List.Clear(); }
        public override bool Contains(object value) { return m_List.Contains(value as SqlCeParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)m_List).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return m_List.GetEnumerator(); }
        public override int IndexOf(object value) { return m_List.IndexOf(value as SqlCeParameter); }
        public override int IndexOf(string parameterName) { return m_List.FindIndex(p => String.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase)); }
        public override void Insert(int index, object value) { m_List.Insert(index, (SqlCeParameter)value); }
        public override void Remove(object value) { m_List.Remove((SqlCeParameter)value); }
        public override void RemoveAt(int index) { m_List.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { m_List.RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return m_List[index]; }
        protected override DbParameter GetParameter(string parameterName) { return m_List[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { m_List[index] = (SqlCeParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { m_List[IndexOf(parameterName)] = (SqlCeParameter)value; }
    }

    /// <summary>
    /// Empty here: unlike SQL Server Compact's adapter, it has no constructor taking a command or a
    /// connection and no SqlCeCommand-typed command properties, so only what DbDataAdapter itself
    /// offers is there.
    /// </summary>
    public sealed class SqlCeDataAdapter : DbDataAdapter
    {
    }
}
