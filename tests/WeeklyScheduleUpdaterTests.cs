// The connection strings are relative: each test works in a fresh folder made current, one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace set_jucha_aweekt2
{
    /// <summary>
    /// Each test gets its own instance, so the constructor and Dispose wrap every test with its own
    /// folder and freshly seeded files.
    /// </summary>
    public class WeeklyScheduleUpdaterTests : System.IDisposable
    {
        /// <summary>
        /// Rows returns this for a lesson table the updater left alone: four seeded rows, each
        /// 'o/o'.
        /// </summary>
        private const string Old = "o/o o/o o/o o/o";
        /// <summary>
        /// Saved before the constructor changes folders, and restored by Dispose.
        /// </summary>
        private readonly string previous = System.IO.Directory.GetCurrentDirectory();
        private readonly string folder = System.IO.Directory.CreateTempSubdirectory("set_jucha_test").FullName;

        // year_table.mdb with the second semester from ano 10; sj1.mdb and sj2.mdb with
        // rows sno 1..4 in every lesson table, holding old values.
        public WeeklyScheduleUpdaterTests()
        {
            // Relative Data Source names, here and in the OleDb connections, now resolve inside
            // this folder. OleDbConnection.Open takes the full path only when it opens.
            System.IO.Directory.SetCurrentDirectory(folder);
            Sql("year_table.mdb", Schema("year_table.sql") + "insert into time_table values ('1', 1), ('2', 10)");
            foreach (string file in new string[] { "sj1.mdb", "sj2.mdb" })
            {
                string sql = Schema("sj.sql");
                // These are the fourteen lesson tables, each seeded identically in both files.
                foreach (string code in "국 듣 읽 쓰 창 자 동 봉 진 안 통 바 슬 즐".Split(' '))
                {
                    sql += "insert into " + code + " values (1, 'o', 'o'), (2, 'o', 'o'), (3, 'o', 'o'), (4, 'o', 'o');";
                }
                Sql(file, sql);
            }
        }

        public void Dispose()
        {
            System.IO.Directory.SetCurrentDirectory(previous);
            // The current folder is restored first, so the folder being deleted is no longer the
            // current one.
            System.IO.Directory.Delete(folder, true);
        }

        [Xunit.Fact]
        public void set_jucha2_FillsSj1BeforeSt2AndSj2FromIt()
        {
            // The second semester starts at ano 10, so ano 1 and 9 go to sj1.mdb and ano 10 and 11
            // go to sj2.mdb. sgno takes anow, so sj1 reads 1 and 2 and sj2 reads 20 and 21. ailsu
            // '5' counts like '1'.
            Slots("1 1 월1 자 1", "9 2 화2 자 1", "10 20 수3 자 1", "11 21 목4 자 5");

            WeeklyScheduleUpdater.set_jucha2("자", "");

            // Lesson rows past the last slot are emptied, not left holding 'o'.
            Xunit.Assert.Equal("1/월1 2/화2 / /", Rows("sj1.mdb", "자"));
            Xunit.Assert.Equal("20/수3 21/목4 / /", Rows("sj2.mdb", "자"));
        }

        [Xunit.Fact]
        public void set_jucha2_hakgi_FillsOnlyThatSemestersFile()
        {
            Slots("1 1 월1 자 1", "10 20 수3 자 1");

            WeeklyScheduleUpdater.set_jucha2_hakgi("자", "", "1");
            Xunit.Assert.Equal("1/월1 / / /", Rows("sj1.mdb", "자"));
            // This is checked before the semester-2 call, to show that a semester-1 call leaves
            // sj2.mdb as seeded.
            Xunit.Assert.Equal(Old, Rows("sj2.mdb", "자"));

            WeeklyScheduleUpdater.set_jucha2_hakgi("자", "", "2");
            Xunit.Assert.Equal("20/수3 / / /", Rows("sj2.mdb", "자"));
        }

        [Xunit.Fact]
        public void set_jucha2_hakgi_WorksOnTheCallersConnections()
        {
            Slots("1 1 월1 자 1", "10 20 수3 자 1");
            var conny = Connection("year_table.mdb");
            var connSj1 = Connection("sj1.mdb");
            var connSj2 = Connection("sj2.mdb");

            // The hakgi 1 call gets both the year_table and sj1 connections, while the hakgi 2
            // call below gets only the sj2 one.
            WeeklyScheduleUpdater.set_jucha2_hakgi("자", "", "1", conny, connSj1);
            WeeklyScheduleUpdater.set_jucha2_hakgi("자", "", "2", connSj2);
            conny.Close();
            connSj1.Close();
            connSj2.Close();

            Xunit.Assert.Equal("1/월1 / / /", Rows("sj1.mdb", "자"));
            Xunit.Assert.Equal("20/수3 / / /", Rows("sj2.mdb", "자"));
        }

        [Xunit.Fact]
        public void SlotsGoInAnoOrderAndOnlyWithAilsu1Or5()
        {
            // The slots are inserted out of order. ano 1 (ailsu '3') and ano 2 (ailsu '2') are
            // dropped, and ano 3, 4 and 5 land in sno 1, 2 and 3 in ano order, leaving sno 4
            // empty.
            Slots("5 5 금5 자 1", "2 2 화2 자 2", "3 3 수3 자 5", "1 1 월1 자 3", "4 4 목4 자 1");

            WeeklyScheduleUpdater.set_jucha2_hakgi("자", "", "1");

            Xunit.Assert.Equal("3/수3 4/목4 5/금5 /", Rows("sj1.mdb", "자"));
        }

        [Xunit.Fact]
        public void GroupHeadsGatherTheirCodesAndOtherCodesTakeTheirOwn()
        {
            Slots("1 1 a 국 1", "2 2 b 듣 1", "3 3 c 읽 1", "4 4 d 쓰 1", "5 5 e 자 1", "6 6 f 안 1", "7 7 g 슬 1", "8 8 h 창 1");

            // By the asserts, 국 collects 국, 듣, 읽 and 쓰, which fills all four rows. 창 collects 자, 안
            // and 창 but not 슬, and the 통 call takes 슬.
            WeeklyScheduleUpdater.set_jucha2("국", "창");
            WeeklyScheduleUpdater.set_jucha2_hakgi("통", "자", "1");

            Xunit.Assert.Equal("1/a 2/b 3/c 4/d", Rows("sj1.mdb", "국"));
            Xunit.Assert.Equal("5/e 6/f 8/h /", Rows("sj1.mdb", "창"));
            Xunit.Assert.Equal("7/g / / /", Rows("sj1.mdb", "통"));
            // 자 named by itself takes only its own slot, ano 5, even though 창 took it too.
            Xunit.Assert.Equal("5/e / / /", Rows("sj1.mdb", "자"));
        }

        [Xunit.Fact]
        public void SecondSemesterHakgi국TakesOnly국()
        {
            Slots("10 10 a 국 1", "11 11 b 듣 1");

            WeeklyScheduleUpdater.set_jucha2("국", "");
            Xunit.Assert.Equal("10/a 11/b / /", Rows("sj2.mdb", "국"));

            // In set_jucha2, 국 also collects 듣 in the second semester; through set_jucha2_hakgi
            // with hakgi "2" it takes only 국.
            WeeklyScheduleUpdater.set_jucha2_hakgi("국", "", "2");
            Xunit.Assert.Equal("10/a / / /", Rows("sj2.mdb", "국"));
        }

        [Xunit.Fact]
        public void EmptySubjectsOrUnknownHakgiTouchNothingAndOneEmptyFillsTheOther()
        {
            Slots("1 1 월1 자 1", "10 20 수3 자 1");
            var connSj = Connection("sj1.mdb");

            // Both subjects empty, or hakgi "3", must leave both files as seeded, with or without
            // a passed connection.
            WeeklyScheduleUpdater.set_jucha2("", "");
            WeeklyScheduleUpdater.set_jucha2_hakgi("", "", "1");
            WeeklyScheduleUpdater.set_jucha2_hakgi("자", "", "3");
            WeeklyScheduleUpdater.set_jucha2_hakgi("", "", "1", connSj);
            WeeklyScheduleUpdater.set_jucha2_hakgi("자", "", "3", connSj);
            Xunit.Assert.Equal(Old, Rows("sj1.mdb", "자"));
            Xunit.Assert.Equal(Old, Rows("sj2.mdb", "자"));

            // An empty first subject with 자 second still fills 자, and it leaves 국 in the same file
            // untouched.
            WeeklyScheduleUpdater.set_jucha2_hakgi("", "자", "1", connSj);
            connSj.Close();
            Xunit.Assert.Equal("1/월1 / / /", Rows("sj1.mdb", "자"));
            Xunit.Assert.Equal(Old, Rows("sj1.mdb", "국"));
        }

        private static System.Data.OleDb.OleDbConnection Connection(string file)
        {
            // It is opened here and handed to the updater, and the caller closes it.
            var conn = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file);
            conn.Open();
            return conn;
        }

        // Each slot given as "ano anow aweekt asubj ailsu".
        private static void Slots(params string[] slots)
        {
            foreach (string slot in slots)
            {
                string[] v = slot.Split(' ');
                // ano goes in unquoted and the other four as text, so "1 1 월1 자 1" becomes (1,
                // '1', '월1', '자', '1').
                Sql("year_table.mdb", "insert into year_table values (" + v[0] + ", '" + v[1] + "', '" + v[2] + "', '" + v[3] + "', '" + v[4] + "')");
            }
        }

        // The lesson rows in sno order, each as "sgno/aweekt".
        private static string Rows(string file, string table)
        {
            using var conn = Open(file);
            var reader = new Microsoft.Data.Sqlite.SqliteCommand("select sgno, aweekt from " + table + " order by sno", conn).ExecuteReader();
            var rows = new System.Collections.Generic.List<string>();
            while (reader.Read())
            {
                // A null concatenates as empty too, so a row with nothing in either column shows
                // as a bare "/".
                rows.Add(reader[0] + "/" + reader[1]);
            }
            return string.Join(" ", rows);
        }

        // Not pooled: the pool is keyed by the relative name, which names another file in each test's folder.
        private static Microsoft.Data.Sqlite.SqliteConnection Open(string file)
        {
            var conn = new Microsoft.Data.Sqlite.SqliteConnection("Data Source=" + file + ";Pooling=False");
            conn.Open();
            return conn;
        }

        private static string Schema(string name)
        {
            // The schema is read from the program's own folder, because the current folder is the
            // test's temporary one.
            return System.IO.File.ReadAllText(System.IO.Path.Combine(System.AppContext.BaseDirectory, name));
        }

        private static void Sql(string file, string sql)
        {
            using var conn = Open(file);
            // One call runs every statement in the script, which the constructor's batched inserts
            // rely on.
            new Microsoft.Data.Sqlite.SqliteCommand(sql, conn).ExecuteNonQuery();
        }
    }
}
