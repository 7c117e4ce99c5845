// Stand-in for System.Data.OleDb.OleDbDataReader (Mono has no OLE DB): reads the rows of a SQLite
// query. Columns come back typed by their declared schema type (INT as Int32, DOUBLE as Double,
// TEXT as String), as Jet's Long Integer, Double and Text columns do.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbDataReader : IDisposable
	{
		private readonly SqliteCommand command;
		private readonly SqliteDataReader reader;

		internal OleDbDataReader(SqliteCommand cmd)
		{
			command = cmd;
			reader = cmd.ExecuteReader();
		}

		public object this[string name] => reader[name];

		public bool Read() => reader.Read();
		public bool IsDBNull(int i) => reader.IsDBNull(i);
		public string GetString(int i) => reader.GetString(i);
		public int GetInt32(int i) => reader.GetInt32(i);
		public double GetDouble(int i) => reader.GetDouble(i);

		public void Close()
		{
			reader.Close();
			command.Dispose();
		}

		public void Dispose() => Close();
	}
}
