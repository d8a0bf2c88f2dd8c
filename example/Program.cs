/*
 * Builds a fresh database set in a new temporary folder, lets WeeklyScheduleUpdater.set_jucha2
 * fill it with no connections passed, and reads the result back. Run creates each file and
 * executes its schema and inserts as one script. Every file is named relatively, so the folder
 * change has to come before any of it. The two blank rows per lesson table give the updater room
 * for two slots each.
 */
namespace set_jucha_aweekt2
{
    public class Program
    {
        // Makes year_table.mdb, sj1.mdb and sj2.mdb in a new folder from the shipped schema,
        // fills 국 and 자 for both semesters, and prints their lesson rows.
        public static void Main()
        {
            // Every Data Source below is relative, so this has to run before the first Run.
            System.IO.Directory.SetCurrentDirectory(System.IO.Directory.CreateTempSubdirectory("set_jucha_example").FullName);
            // Here semester 2 starts at ano 4, the way ('2', 10) starts it at ano 10 in the tests.
            // ano 6 has ailsu '3', a kind of slot the tests show being skipped.
            Run("year_table.mdb", "year_table.sql",
                "insert into time_table values ('2', 4)",
                "insert into year_table values (1, '1', '월1', '국', '1'), (2, '1', '화3', '듣', '5'), (3, '2', '수2', '자', '1'),"
                + " (4, '20', '월2', '국', '1'), (5, '20', '목4', '자', '1'), (6, '21', '금1', '국', '3')");
            foreach (string file in new string[] { "sj1.mdb", "sj2.mdb" })
            {
                Run(file, "sj.sql", "insert into 국 values (1, '', ''), (2, '', '')", "insert into 자 values (1, '', ''), (2, '', '')");
            }

            WeeklyScheduleUpdater.set_jucha2("국", "자");

            foreach (string file in new string[] { "sj1.mdb", "sj2.mdb" })
            {
                foreach (string table in new string[] { "국", "자" })
                {
                    using var conn = new Microsoft.Data.Sqlite.SqliteConnection("Data Source=" + file);
                    conn.Open();
                    var reader = new Microsoft.Data.Sqlite.SqliteCommand("select sno, sgno, aweekt from " + table + " order by sno", conn).ExecuteReader();
                    while (reader.Read())
                    {
                        System.Console.WriteLine(file + " " + table + " sno " + reader[0] + ": sgno '" + reader[1] + "', aweekt '" + reader[2] + "'");
                    }
                }
            }
        }

        // Creates the file from a schema file beside the program, then runs the given statements in it.
        private static void Run(string file, string schema, params string[] statements)
        {
            // The default open mode creates the file when it does not exist yet.
            using var conn = new Microsoft.Data.Sqlite.SqliteConnection("Data Source=" + file);
            conn.Open();
            string sql = System.IO.File.ReadAllText(System.IO.Path.Combine(System.AppContext.BaseDirectory, schema)) + string.Join(";", statements);
            new Microsoft.Data.Sqlite.SqliteCommand(sql, conn).ExecuteNonQuery();
        }
    }
}
