// Stand-in for System.Data.OleDb.OleDbConnection (Mono has no OLE DB; the framework's class throws
// NotImplementedException, even from its finalizer). A Jet/ACE connection string's Data Source is
// the database file, here a SQLite file opened through Mono.Data.Sqlite. Any other provider (a
// remote server) is refused before anything is contacted, as when the provider is not installed.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbConnection : IDisposable
	{
		internal SqliteConnection Sqlite;

		public OleDbConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public string ConnectionString { get; set; }

		public void Open()
		{
			string provider = SqliteBridge.Value(ConnectionString, "Provider");
			if (!provider.StartsWith("Microsoft.Jet.OLEDB", StringComparison.OrdinalIgnoreCase) && !provider.StartsWith("Microsoft.ACE.OLEDB", StringComparison.OrdinalIgnoreCase))
			{
				throw new InvalidOperationException($"The '{provider}' provider is not registered on the local machine.");
			}
			if (Sqlite == null)
			{
				Sqlite = SqliteBridge.Open(SqliteBridge.Value(ConnectionString, "Data Source"));
			}
		}

		public void Close()
		{
			Sqlite?.Dispose();
			Sqlite = null;
		}

		public void Dispose() => Close();
	}
}
