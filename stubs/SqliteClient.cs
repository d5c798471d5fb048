// Stand-in for Mono.Data.SqliteClient (the Mono SQLite client shipped with Unity): the connection
// the game opens, handed on to Microsoft.Data.Sqlite. Its commands and readers are the
// System.Data IDbCommand / IDataReader the callers use.
using System.Data;
using System.Data.Common;

namespace Mono.Data.SqliteClient
{
    /// <summary>
    /// "URI=file:&lt;path&gt;[,version=3]" becomes "Data Source=&lt;path&gt;". Open on an open
    /// connection does nothing, as the callers expect.
    /// </summary>
    public class SqliteConnection : Microsoft.Data.Sqlite.SqliteConnection
    {
        public SqliteConnection(string uri) : base("Data Source=" + uri.Split(',')[0].Replace("URI=file:", string.Empty)) { }

        protected override DbCommand CreateDbCommand()
        {
            return new SqliteCommand { Connection = this };
        }
    }

    /// <summary>
    /// As with Mono's client, new text may be given while a reader of this command is still open
    /// (SQLiteTT.UseItem writes while reading); that reader is closed first.
    /// </summary>
    public class SqliteCommand : Microsoft.Data.Sqlite.SqliteCommand
    {
        private DbDataReader reader;

        public override string CommandText
        {
            get { return base.CommandText; }
            set
            {
                if (reader != null) reader.Close();
                reader = null;
                base.CommandText = value;
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return reader = base.ExecuteDbDataReader(behavior);
        }
    }
}
