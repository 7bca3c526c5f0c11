// Stand-in for the Jet OLE DB provider (System.Data.OleDb): Mono's OleDb is not implemented and
// no Jet engine exists here. Only the members that src/Form1.cs calls; the work is handed on to
// SQLite through Mono.Data.Sqlite, and to System.Data.Common's own Fill and Update.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public enum OleDbType { Boolean, Integer, UnsignedTinyInt, VarWChar }

	public sealed class OleDbSchemaGuid
	{
		/// <summary>
		/// A new random Guid each run, unlike the real OleDbSchemaGuid.Tables, which is a fixed
		/// Guid.
		/// </summary>
		public static readonly Guid Tables = Guid.NewGuid();
	}

	/// <summary>Opens the SQLite file that the connection string's Data Source names; it must exist.</summary>
	public sealed class OleDbConnection : DbConnection
	{
		internal SqliteConnection sqlite;
		string connectionString = "";

		public override string ConnectionString
		{
			get { return connectionString; }
			set { connectionString = value ?? ""; }
		}
		public override string Database { get { return ""; } }
		public override string DataSource
		{
			get { return new DbConnectionStringBuilder { ConnectionString = connectionString }["Data Source"].ToString(); }
		}
		public override string ServerVersion { get { return sqlite.ServerVersion; } }
		public override ConnectionState State
		{
			get { return sqlite == null ? ConnectionState.Closed : sqlite.State; }
		}

		public override void Open()
		{
			SqliteConnectionStringBuilder file = new SqliteConnectionStringBuilder();
			file.DataSource = DataSource;
			file.FailIfMissing = true;
			SqliteConnection opened = new SqliteConnection(file.ToString());
			opened.Open();
			sqlite = opened;
		}
		public override void Close()
		{
			if (sqlite != null)
				sqlite.Dispose();
			sqlite = null;
		}
		/// <summary>
		/// Throws here, while the real OleDbConnection.ChangeDatabase switches the database.
		/// </summary>
		public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }
		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return sqlite.BeginTransaction(isolationLevel); }
		protected override DbCommand CreateDbCommand() { return new OleDbCommand { Connection = this }; }

		/// <summary>The tables schema: column 2 is TABLE_NAME; SQLite's own tables are left out.</summary>
		public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
		{
			// The restrictions argument is ignored here, unlike the real method, which filters the
			// rows by it.
			if (schema != OleDbSchemaGuid.Tables)
				throw new NotSupportedException();
			SqliteCommand command = new SqliteCommand("SELECT NULL AS TABLE_CATALOG, NULL AS TABLE_SCHEMA, name AS TABLE_NAME, upper(type) AS TABLE_TYPE " +
				"FROM sqlite_master WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite\\_%' ESCAPE '\\' ORDER BY name", sqlite);
			DataTable tables = new DataTable("Tables");
			using (command)
			using (SqliteDataReader reader = command.ExecuteReader())
				tables.Load(reader);
			return tables;
		}
	}

	/// <summary>Runs its SQL on SQLite, with each ? bound by position to the parameter in that place.</summary>
	public sealed class OleDbCommand : DbCommand
	{
		readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

		public override string CommandText { get; set; }
		/// <summary>
		/// Defaults to 0 and is ignored here; the real OleDbCommand defaults to 30 seconds.
		/// </summary>
		public override int CommandTimeout { get; set; }
		public override CommandType CommandType { get; set; }
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; }
		protected override DbConnection DbConnection { get; set; }
		protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
		protected override DbTransaction DbTransaction { get; set; }

		/// <summary>
		/// Both do nothing here, while the real Cancel tries to stop a running command and the real
		/// Prepare prepares it on the provider.
		/// </summary>
		public override void Cancel() { }
		public override void Prepare() { }
		protected override DbParameter CreateDbParameter() { return new OleDbParameter(); }

		public override int ExecuteNonQuery()
		{
			using (SqliteCommand command = sqliteCommand())
				return command.ExecuteNonQuery();
		}
		public override object ExecuteScalar()
		{
			using (SqliteCommand command = sqliteCommand())
				return command.ExecuteScalar();
		}
		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			return sqliteCommand().ExecuteReader(behavior);
		}

		SqliteCommand sqliteCommand()
		{
			StringBuilder sql = new StringBuilder();
			int count = 0;
			bool quoted = false;
			foreach (char c in CommandText)
			{
				if (c == '\'')
					quoted = !quoted;
				if (c == '?' && !quoted)
					sql.Append("@p" + count++);
				else
					sql.Append(c);
			}
			SqliteCommand command = new SqliteCommand(sql.ToString(), ((OleDbConnection)Connection).sqlite);
			for (int i = 0; i < count; i++)
			{
				DbParameter parameter = (DbParameter)parameters[i];
				SqliteParameter bound = new SqliteParameter("@p" + i, parameter.DbType);
				bound.Value = parameter.Value;
				command.Parameters.Add(bound);
			}
			return command;
		}
	}

	public sealed class OleDbParameter : DbParameter
	{
		public OleDbParameter() { }
		public OleDbParameter(string name, OleDbType dataType, int size, string srcColumn)
		{
			ParameterName = name;
			DbType = dataType == OleDbType.Integer ? DbType.Int32 : dataType == OleDbType.Boolean ? DbType.Boolean
				: dataType == OleDbType.UnsignedTinyInt ? DbType.Byte : DbType.String;
			Size = size;
			SourceColumn = srcColumn;
		}
		public OleDbParameter(string parameterName, OleDbType dbType, int size, ParameterDirection direction, bool isNullable,
			byte precision, byte scale, string srcColumn, DataRowVersion srcVersion, object value)
			: this(parameterName, dbType, size, srcColumn)
		{
			Direction = direction;
			IsNullable = isNullable;
			SourceVersion = srcVersion;
			Value = value;
		}

		public override DbType DbType { get; set; }
		public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
		public override bool IsNullable { get; set; }
		public override string ParameterName { get; set; }
		public override int Size { get; set; }
		public override string SourceColumn { get; set; }
		public override bool SourceColumnNullMapping { get; set; }
		public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
		public override object Value { get; set; }
		public override void ResetDbType() { DbType = DbType.String; }
	}

	public sealed class OleDbParameterCollection : DbParameterCollection
	{
		readonly ArrayList items = new ArrayList();

		public override int Count { get { return items.Count; } }
		public override object SyncRoot { get { return items.SyncRoot; } }
		public override int Add(object value) { return items.Add((OleDbParameter)value); }
		public override void AddRange(Array values) { foreach (object value in values) Add(value); }
		public override void Clear() { items.Clear(); }
		public override bool Contains(object value) { return items.Contains(value); }
		public override bool Contains(string value) { return IndexOf(value) != -1; }
		public override void CopyTo(Array array, int index) { items.CopyTo(array, index); }
		public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
		public override int IndexOf(object value) { return items.IndexOf(value); }
		public override int IndexOf(string parameterName)
		{
			for (int i = 0; i < items.Count; i++)
				if (((OleDbParameter)items[i]).ParameterName == parameterName)
					return i;
			return -1;
		}
		public override void Insert(int index, object value) { items.Insert(index, (OleDbParameter)value); }
		public override void Remove(object value) { items.Remove(value); }
		public override void RemoveAt(int index) { items.RemoveAt(index); }
		public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
		protected override DbParameter GetParameter(int index) { return (DbParameter)items[index]; }
		protected override DbParameter GetParameter(string parameterName) { return GetParameter(IndexOf(parameterName)); }
		protected override void SetParameter(int index, DbParameter value) { items[index] = (OleDbParameter)value; }
		protected override void SetParameter(string parameterName, DbParameter value) { SetParameter(IndexOf(parameterName), value); }
	}

	/// <summary>Fill and Update are System.Data.Common's, run through the OleDbCommands above.</summary>
	public sealed class OleDbDataAdapter : DbDataAdapter
	{
	}
}
