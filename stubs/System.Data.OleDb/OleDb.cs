// Stand-in for System.Data.OleDb with the Microsoft.Jet.OLEDB.4.0 provider, which exist on Windows only.
// It opens the connection string's Data Source as a SQLite file through Microsoft.Data.Sqlite, and holds
// only the members that WeeklyScheduleUpdater calls.
namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        private readonly string dataSource;
        internal readonly Microsoft.Data.Sqlite.SqliteConnection Connection = new Microsoft.Data.Sqlite.SqliteConnection();

        public OleDbConnection(string connectionString)
        {
            // The Provider keyword is ignored here, while System.Data.OleDb uses it to pick the
            // provider.
            dataSource = (string)new System.Data.Common.DbConnectionStringBuilder { ConnectionString = connectionString }["Data Source"];
        }

        public void Open()
        {
            // Read-write and never created, as under Jet; a relative name is taken from the current folder now.
            Connection.ConnectionString = new Microsoft.Data.Sqlite.SqliteConnectionStringBuilder
            {
                DataSource = System.IO.Path.GetFullPath(dataSource),
                Mode = Microsoft.Data.Sqlite.SqliteOpenMode.ReadWrite
            }.ToString();
            Connection.Open();
        }

        public void Close()
        {
            Connection.Close();
        }
    }

    public class OleDbCommand
    {
        private readonly Microsoft.Data.Sqlite.SqliteCommand command;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            // OLE DB's ? parameters are positional: number them @p1, @p2, ... outside quoted strings.
            int n = 0;
            command = new Microsoft.Data.Sqlite.SqliteCommand(System.Text.RegularExpressions.Regex.Replace(cmdText, @"'[^']*'|\?", m => m.Value == "?" ? "@p" + ++n : m.Value), connection.Connection);
        }

        public Microsoft.Data.Sqlite.SqliteParameterCollection Parameters
        {
            get { return command.Parameters; }
        }

        public OleDbDataReader ExecuteReader()
        {
            Bind();
            return new OleDbDataReader(command.ExecuteReader());
        }

        public int ExecuteNonQuery()
        {
            Bind();
            return command.ExecuteNonQuery();
        }

        // The names given to AddWithValue are ignored: the parameters are bound in the order added.
        private void Bind()
        {
            for (int i = 0; i < command.Parameters.Count; i++)
            {
                command.Parameters[i].ParameterName = "@p" + (i + 1);
            }
        }
    }

    public class OleDbDataReader
    {
        private readonly Microsoft.Data.Sqlite.SqliteDataReader reader;

        internal OleDbDataReader(Microsoft.Data.Sqlite.SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public object this[int i]
        {
            get { return reader[i]; }
        }

        public bool Read()
        {
            return reader.Read();
        }

        public void Close()
        {
            reader.Close();
        }
    }
}
