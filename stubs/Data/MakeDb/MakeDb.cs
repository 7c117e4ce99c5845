// Build-time tool standing in for the empty database the vendor's installer ships: makes the SQLite
// file <database> from the SQL script <schema> when it does not exist yet (an existing one is kept).
// Usage: mono MakeDb.exe <schema.sql> <database>
using System;
using System.IO;
using Mono.Data.Sqlite;

static class MakeDb
{
	static int Main(string[] args)
	{
		if (File.Exists(args[1])) return 0;
		string temp = $"{args[1]}.{Guid.NewGuid():N}";
		using (var con = new SqliteConnection($"Data Source={temp}"))
		{
			con.Open();
			using (var cmd = new SqliteCommand(File.ReadAllText(args[0]), con)) cmd.ExecuteNonQuery();
		}
		try { File.Move(temp, args[1]); }
		catch (IOException) { File.Delete(temp); }
		return 0;
	}
}
