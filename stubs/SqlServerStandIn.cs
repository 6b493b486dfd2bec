// 替代品(stand-in):SQL Server 的 ADO.NET provider。此機器沒有 SQL Server,
// 工作交給 SQLite(Microsoft.Data.Sqlite),只改寫 SQLite 讀不懂的 T-SQL。
// 測試與範例以 "System.Data.SqlClient" 註冊它;正式環境註冊 SqlClientFactory.Instance。
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace Stubs
{
    public class SqlServerStandInFactory : DbProviderFactory
    {
        public static readonly SqlServerStandInFactory Instance = new SqlServerStandInFactory();

        public override DbConnection CreateConnection()
        {
            return new StandInConnection();
        }

        private class StandInConnection : SqliteConnection
        {
            public override SqliteCommand CreateCommand()
            {
                return new StandInCommand { Connection = this };
            }
        }

        private class StandInCommand : SqliteCommand
        {
            public override string CommandText
            {
                get { return base.CommandText; }
                set { base.CommandText = Rewrite(value); }
            }
        }

        /// <summary>
        /// TOP 100 PERCENT、DELETE A FROM t A、UPDATE A SET … FROM t A 改成 SQLite 的寫法
        /// </summary>
        private static string Rewrite(string pSQL)
        {
            var vSQL = Regex.Replace(pSQL, @"\bTOP\s+100\s+PERCENT\b", "", RegexOptions.IgnoreCase);
            // SqlClient sends T-SQL unchanged. This stub rewrites only these three forms, and only
            // when the FROM alias matches.
            vSQL = Regex.Replace(vSQL, @"\bDELETE\s+(\w+)\s+FROM\s+(\w+)\s+\1\b", "DELETE FROM $2 AS $1", RegexOptions.IgnoreCase);
            return Regex.Replace(vSQL, @"\bUPDATE\s+(\w+)\s+SET\b(.*?)\bFROM\s+(\w+)\s+\1\b", "UPDATE $3 AS $1 SET$2", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }
    }
}
