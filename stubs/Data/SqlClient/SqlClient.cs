// Stand-in for System.Data.SqlClient (SqlConnection, SqlCommand, SqlDataReader, SqlException) for
// plug-in ProformLive's local SQL Server (Mono has no SQL Server): the connection string's Initial Catalog
// names a SQLite file beside the program, {Initial Catalog}.db, opened through Mono.Data.Sqlite.
// Three-part names [catalog].[schema].[table] become [table]; parameters bind by @name. A missing
// file or a failed statement raises SqlException, as an unreachable or failing server does.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
	public sealed class SqlException : Exception
	{
		internal SqlException(Exception inner) : base(inner.Message, inner) { }
	}

	public sealed class SqlConnection : IDisposable
	{
		internal SqliteConnection Sqlite;

		public SqlConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public string ConnectionString { get; set; }

		public void Open()
		{
			string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SqliteBridge.Value(ConnectionString, "Initial Catalog") + ".db");
			try { Sqlite = Sqlite ?? SqliteBridge.Open(file); }
			catch (Exception ex) { throw new SqlException(ex); }
		}

		public void Close()
		{
			Sqlite?.Dispose();
			Sqlite = null;
		}

		public void Dispose() => Close();
	}

	public sealed class SqlCommand : IDisposable
	{
		public string CommandText { get; set; }
		public SqlConnection Connection { get; set; }
		public SqlParameterCollection Parameters { get; } = new SqlParameterCollection();

		public SqlDataReader ExecuteReader()
		{
			var cmd = new SqliteCommand(Regex.Replace(CommandText, @"\[\w+\]\.\[\w+\]\.", string.Empty), Connection?.Sqlite);
			foreach (var p in Parameters)
			{
				cmd.Parameters.Add(new SqliteParameter(p.Key.StartsWith("@") ? p.Key : "@" + p.Key, p.Value ?? DBNull.Value));
			}
			try { return new SqlDataReader(cmd, cmd.ExecuteReader()); }
			catch (Exception ex) { cmd.Dispose(); throw new SqlException(ex); }
		}

		public void Dispose() { }
	}

	public sealed class SqlParameterCollection : List<KeyValuePair<string, object>>
	{
		public void AddWithValue(string parameterName, object value) => Add(new KeyValuePair<string, object>(parameterName, value));
	}

	public sealed class SqlDataReader : IDisposable
	{
		private readonly SqliteCommand command;
		private readonly SqliteDataReader reader;

		internal SqlDataReader(SqliteCommand cmd, SqliteDataReader rdr)
		{
			command = cmd;
			reader = rdr;
		}

		public object this[string name] => reader[name];

		public bool Read() => reader.Read();

		public void Close()
		{
			reader.Close();
			command.Dispose();
		}

		public void Dispose() => Close();
	}
}
