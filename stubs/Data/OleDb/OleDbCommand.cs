// Stand-in for System.Data.OleDb.OleDbCommand, OleDbParameter and OleDbParameterCollection (Mono has
// no OLE DB): runs the command on the connection's SQLite file. As in OLE DB, the ? and @name
// placeholders bind by position, in the order the parameters were added.
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbCommand : IDisposable
	{
		public OleDbCommand() { }

		public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText; Connection = connection; }

		public string CommandText { get; set; }
		public CommandType CommandType { get; set; } = CommandType.Text;
		public OleDbConnection Connection { get; set; }
		public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

		private SqliteCommand Prepare()
		{
			if (Connection?.Sqlite == null)
			{
				throw new InvalidOperationException("ExecuteReader requires an open and available Connection. The connection's current state is closed.");
			}
			var cmd = new SqliteCommand(SqliteBridge.Positional(CommandText), Connection.Sqlite);
			foreach (OleDbParameter p in Parameters)
			{
				cmd.Parameters.Add(new SqliteParameter { Value = p.Value ?? DBNull.Value });
			}
			return cmd;
		}

		public int ExecuteNonQuery()
		{
			using (var cmd = Prepare()) return cmd.ExecuteNonQuery();
		}

		public object ExecuteScalar()
		{
			using (var cmd = Prepare()) return cmd.ExecuteScalar();
		}

		public OleDbDataReader ExecuteReader() => new OleDbDataReader(Prepare());

		public void Dispose() { }
	}

	public sealed class OleDbParameter
	{
		public object Value { get; set; }
	}

	public sealed class OleDbParameterCollection : List<OleDbParameter>
	{
		public OleDbParameter AddWithValue(string parameterName, object value)
		{
			var p = new OleDbParameter { Value = value };
			Add(p);
			return p;
		}
	}
}
