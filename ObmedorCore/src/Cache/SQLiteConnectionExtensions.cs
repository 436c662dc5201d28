/*
 * Tells whether a table exists: GetTableInfo lists its columns, and none means absent.
 */
using SQLite;

namespace Obmedor.Core.Cache
{
	public static class SQLiteConnectionExtensions
	{
		public static bool CheckIfTableExists(this SQLiteConnection connection, string tableName)
		{
			return connection.GetTableInfo(tableName).Count > 0;
		}
	}
}
