// Stand-in support shared by the System.Data.OleDb and System.Data.SqlClient stand-ins (Mono has
// neither OLE DB nor SQL Server): opens the SQLite file a connection string names through
// Mono.Data.Sqlite and turns the callers' SQL into SQLite's.
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.Common
{
	internal static class SqliteBridge
	{
		// A missing file is an error, as it is for Jet and SQL Server, not a new empty database.
		internal static SqliteConnection Open(string file)
		{
			if (!File.Exists(file))
			{
				throw new FileNotFoundException($"Could not find file '{file}'.", file);
			}
			var con = new SqliteConnection($"Data Source={file};FailIfMissing=True");
			con.Open();
			return con;
		}

		internal static string Value(string connectionString, string key)
		{
			Match m = Regex.Match(connectionString ?? string.Empty, $@"(?:^|;)\s*{key}\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
			return m.Success ? m.Groups[1].Value.Trim() : string.Empty;
		}

		// OLE DB binds by position: every ? and @name outside quotes and brackets becomes SQLite's
		// positional ?, so the parameters bind in the order they were added, whatever their names.
		internal static string Positional(string sql)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < sql.Length; i++)
			{
				char c = sql[i];
				if (c == '\'' || c == '"' || c == '[')
				{
					int end = sql.IndexOf(c == '[' ? ']' : c, i + 1);
					if (end < 0) end = sql.Length - 1;
					sb.Append(sql, i, end - i + 1);
					i = end;
				}
				else if (c == '@' && i + 1 < sql.Length && (char.IsLetter(sql[i + 1]) || sql[i + 1] == '_'))
				{
					while (i + 1 < sql.Length && (char.IsLetterOrDigit(sql[i + 1]) || sql[i + 1] == '_')) i++;
					sb.Append('?');
				}
				else
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}
	}
}
