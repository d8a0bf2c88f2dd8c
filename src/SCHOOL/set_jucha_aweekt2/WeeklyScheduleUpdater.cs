/*
 * Copies weekly-hour data from the year_table database into per-subject tables in the sj1 and sj2
 * databases for one or two subject codes. A split value is read from column st2 of time_table (the
 * row with u1 = '2'). year_table rows with ano below it go to sj1, and rows at or above it go to
 * sj2. Each target table is cleared first. Selected rows are then written in ano order onto sno 1,
 * 2, 3 and so on. The public set_jucha2_hakgi overloads run only one half, sj1 for hakgi "1" or
 * sj2 for hakgi "2", and differ only in who opens and closes the connections.
 */
namespace set_jucha_aweekt2
{
    /// <summary>
    /// Static helpers only; no state is kept between calls, and each method works solely through
    /// the connections it opens or is given.
    /// </summary>
    public class WeeklyScheduleUpdater
    {
        /// <summary>
        /// Runs both halves in one call on its own connections: year_table stays open throughout,
        /// sj1 is opened and closed for the first half, then sj2 for the second.
        /// </summary>
        public static void set_jucha2(string sub1, string sub2)
        {
            string[] subn;
            // Only "" counts as empty here, so a null argument goes into the subject list like any
            // other value. With both empty the method returns before opening any connection.
            if ((sub1 == "") && (sub2 == ""))
            {
                return;
            }
            else if ((sub1 != "") && (sub2 != ""))
            {
                subn = new string[] { sub1, sub2 };
            }
            else if ((sub1 != "") && (sub2 == ""))
            {
                subn = new string[] { sub1 };
            }
            else
            {
                subn = new string[] { sub2 };
            }


            string strCon = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
            string strCon2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";


            System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection(strCon);
            Conn.Open();

            // The split point is kept as text, exactly as stored in st2, and later pasted into
            // each query's ano comparison. The table must have a row with u1 = '2', or the indexer
            // on the next lines throws because Read found no row.
            System.Data.OleDb.OleDbCommand Comm = new System.Data.OleDb.OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conn);

            System.Data.OleDb.OleDbDataReader dr = Comm.ExecuteReader();
            dr.Read();
            string max_ano = dr[0].ToString();

            dr.Close();



            // Writes use a second connection because the reader on Conn stays open while each row
            // is written, and an OleDb connection allows only one open reader at a time.
            System.Data.OleDb.OleDbConnection Conn1 = new System.Data.OleDb.OleDbConnection(strCon2);
            Conn1.Open();
            // k is the target row number and is reset to 1 before each subject's copy, so every
            // subject's table is filled from sno 1.
            int k = 1;

            foreach (string s in subn)
            {
                // Blanking every row first means rows beyond the number copied end up with empty
                // sgno and aweekt. For example, copying 3 rows into a 5-row table leaves sno 4 and
                // 5 blank.
                System.Data.OleDb.OleDbCommand Comm1 = new System.Data.OleDb.OleDbCommand("update " + QuoteTable(s) + " set sgno ='', aweekt = ''", Conn1);
                Comm1.ExecuteNonQuery();

                // These four codes are handled as one group. All their year_table rows are read
                // together and written into table 국, whichever of the four was passed.
                if ((s == "국") || (s == "듣") || (s == "읽")   || (s == "쓰"))
                {
                    // Only rows with ailsu '1' or '5' qualify, and ordering by ano fixes which row
                    // lands on which sno.
                    System.Data.OleDb.OleDbCommand temp = new System.Data.OleDb.OleDbCommand("Select anow, aweekt From year_table Where (asubj in ('국', '듣', '읽', '쓰')) and (ano < " + max_ano + ") and (ailsu in ('1', '5')) order by ano ", Conn);
                    dr = temp.ExecuteReader();
                    k = 1;

                    while (dr.Read())
                    {
                        System.Data.OleDb.OleDbCommand temp1 = new System.Data.OleDb.OleDbCommand("update 국 set sgno = ?, aweekt = ? where sno = ?", Conn1);
                        // OleDb binds ? placeholders by position, not by name. The three
                        // AddWithValue calls must therefore stay in the same order as sgno,
                        // aweekt, sno in the SQL text.
                        temp1.Parameters.AddWithValue("@sgno", dr[0].ToString());
                        temp1.Parameters.AddWithValue("@aweekt", dr[1].ToString());
                        // Worked example: qualifying rows with ano 3, 7 and 9 are written to sno
                        // 1, 2 and 3. An update whose sno has no matching row changes nothing.
                        temp1.Parameters.AddWithValue("@sno", k);
                        temp1.ExecuteNonQuery();

                        k = k + 1;
                    }
                    dr.Close();
                }
                else if (s == "창")
                {
                    // 창 gathers the rows of six codes into table 창, interleaved by ano.
                    System.Data.OleDb.OleDbCommand temp = new System.Data.OleDb.OleDbCommand("Select anow, aweekt From year_table Where (asubj in ('창', '자', '동', '봉', '진', '안')) and (ano < " + max_ano + ") and (ailsu in ('1', '5')) order by ano ", Conn);
                    dr = temp.ExecuteReader();
                    k = 1;

                    while (dr.Read())
                    {
                        System.Data.OleDb.OleDbCommand temp1 = new System.Data.OleDb.OleDbCommand("update " + QuoteTable(s) + " set sgno = ?, aweekt = ? where sno = ?", Conn1);
                        temp1.Parameters.AddWithValue("@sgno", dr[0].ToString());
                        temp1.Parameters.AddWithValue("@aweekt", dr[1].ToString());
                        temp1.Parameters.AddWithValue("@sno", k);
                        temp1.ExecuteNonQuery();

                        k = k + 1;
                    }
                    dr.Close();
                }
                else if (s == "통")
                {
                    // 통 gathers four codes into table 통.
                    System.Data.OleDb.OleDbCommand temp = new System.Data.OleDb.OleDbCommand("Select anow, aweekt From year_table Where (asubj in ('통', '바', '슬', '즐')) and (ano < " + max_ano + ") and (ailsu in ('1', '5')) order by ano ", Conn);
                    dr = temp.ExecuteReader();
                    k = 1;

                    while (dr.Read())
                    {
                        System.Data.OleDb.OleDbCommand temp1 = new System.Data.OleDb.OleDbCommand("update 통 set sgno = ?, aweekt = ? where sno = ?", Conn1);
                        temp1.Parameters.AddWithValue("@sgno", dr[0].ToString());
                        temp1.Parameters.AddWithValue("@aweekt", dr[1].ToString());
                        temp1.Parameters.AddWithValue("@sno", k);
                        temp1.ExecuteNonQuery();

                        k = k + 1;
                    }
                    dr.Close();
                }
                else
                {
                    // Any other code copies only its own rows into the table of the same name.
                    // Here the subject is passed as a parameter, unlike the fixed lists above.
                    System.Data.OleDb.OleDbCommand temp = new System.Data.OleDb.OleDbCommand("Select anow, aweekt From year_table Where (asubj = ?) and (ano < " + max_ano + ") and (ailsu in ('1', '5')) order by ano ", Conn);
                    temp.Parameters.AddWithValue("@asubj", s);
                    dr = temp.ExecuteReader();
                    k = 1;

                    while (dr.Read())
                    {
                        System.Data.OleDb.OleDbCommand temp1 = new System.Data.OleDb.OleDbCommand("update " + QuoteTable(s) + " set sgno = ?, aweekt = ? where sno = ?", Conn1);
                        temp1.Parameters.AddWithValue("@sgno", dr[0].ToString());
                        temp1.Parameters.AddWithValue("@aweekt", dr[1].ToString());
                        temp1.Parameters.AddWithValue("@sno", k);
                        temp1.ExecuteNonQuery();

                        k = k + 1;
                    }
                    dr.Close();
                }
            }
            Conn1.Close();



            // Second half: the same four branches run again against sj2, but each selects ano >=
            // the split value. The two halves therefore never take the same year_table row.
            string strCon3 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
            System.Data.OleDb.OleDbConnection Conn2 = new System.Data.OleDb.OleDbConnection(strCon3);
            Conn2.Open();

            foreach (string s in subn)
            {
                System.Data.OleDb.OleDbCommand Comm1 = new System.Data.OleDb.OleDbCommand("update " + QuoteTable(s) + " set sgno ='', aweekt = ''", Conn2);
                Comm1.ExecuteNonQuery();

                if ((s == "국") || (s == "듣") || (s == "읽") || (s == "쓰"))
                {
                    System.Data.OleDb.OleDbCommand temp = new System.Data.OleDb.OleDbCommand("Select anow, aweekt From year_table Where (asubj in ('국', '듣', '읽', '쓰')) and (ano >= " + max_ano + ") and (ailsu in ('1', '5')) order by ano ", Conn);
                    dr = temp.ExecuteReader();
                    k = 1;

                    while (dr.Read())
                    {
                        System.Data.OleDb.OleDbCommand temp1 = new System.Data.OleDb.OleDbCommand("update 국 set sgno = ?, aweekt = ? where sno = ?", Conn2);
                        temp1.Parameters.AddWithValue("@sgno", dr[0].ToString());
                        temp1.Parameters.AddWithValue("@aweekt", dr[1].ToString());
                        temp1.Parameters.AddWithValue("@sno", k);
                        temp1.ExecuteNonQuery();

                        k = k + 1;
                    }
                    dr.Close();
                }
                else if (s == "창")
                {
                    System.Data.OleDb.OleDbCommand temp = new System.Data.OleDb.OleDbCommand("Select anow, aweekt From year_table Where (asubj in ('창', '자', '동', '봉', '진', '안')) and (ano >= " + max_ano + ") and (ailsu in ('1', '5')) order by ano ", Conn);
                    dr = temp.ExecuteReader();
                    k = 1;

                    while (dr.Read())
                    {
                        System.Data.OleDb.OleDbCommand temp1 = new System.Data.OleDb.OleDbCommand("update " + QuoteTable(s) + " set sgno = ?, aweekt = ? where sno = ?", Conn2);
                        temp1.Parameters.AddWithValue("@sgno", dr[0].ToString());
                        temp1.Parameters.AddWithValue("@aweekt", dr[1].ToString());
                        temp1.Parameters.AddWithValue("@sno", k);
                        temp1.ExecuteNonQuery();

                        k = k + 1;
                    }
                    dr.Close();
                }
                else if (s == "통")
                {
                    System.Data.OleDb.OleDbCommand temp = new System.Data.OleDb.OleDbCommand("Select anow, aweekt From year_table Where (asubj in ('통', '바', '슬', '즐')) and (ano >= " + max_ano + ") and (ailsu in ('1', '5')) order by ano ", Conn);
                    dr = temp.ExecuteReader();
                    k = 1;

                    while (dr.Read())
                    {
                        System.Data.OleDb.OleDbCommand temp1 = new System.Data.OleDb.OleDbCommand("update 통 set sgno = ?, aweekt = ? where sno = ?", Conn2);
                        temp1.Parameters.AddWithValue("@sgno", dr[0].ToString());
                        temp1.Parameters.AddWithValue("@aweekt", dr[1].ToString());
                        temp1.Parameters.AddWithValue("@sno", k);
                        temp1.ExecuteNonQuery();

                        k = k + 1;
                    }
                    dr.Close();
                }
                else
                {
                    System.Data.OleDb.OleDbCommand temp = new System.Data.OleDb.OleDbCommand("Select anow, aweekt From year_table Where (asubj = ?) and (ano >= " + max_ano + ") and (ailsu in ('1', '5')) order by ano ", Conn);
                    temp.Parameters.AddWithValue("@asubj", s);
                    dr = temp.ExecuteReader();
                    k = 1;

                    while (dr.Read())
                    {
                        System.Data.OleDb.OleDbCommand temp1 = new System.Data.OleDb.OleDbCommand("update " + QuoteTable(s) + " set sgno = ?, aweekt = ? where sno = ?", Conn2);
                        temp1.Parameters.AddWithValue("@sgno", dr[0].ToString());
                        temp1.Parameters.AddWithValue("@aweekt", dr[1].ToString());
                        temp1.Parameters.AddWithValue("@sno", k);
                        temp1.ExecuteNonQuery();

                        k = k + 1;
                    }
                    dr.Close();
                }
            }


            // The year_table connection is closed last because both halves read through it.
            Conn2.Close();
            Conn.Close();

        }

        /// <summary>
        /// Opens no connection itself. hakgi must be exactly "1" or "2"; any other value does
        /// nothing.
        /// </summary>
        public static void set_jucha2_hakgi(string sub1, string sub2, string hakgi)
        {
            if ((sub1 == "") && (sub2 == ""))
            {
                return;
            }
            else if (hakgi == "1")
            {
                set_jucha2_hakgi1(sub1, sub2);
            }
            else if (hakgi == "2")
            {
                set_jucha2_hakgi2(sub1, sub2);
            }
        }

        /// <summary>
        /// Both connections come from the caller, which must have opened them and remains
        /// responsible for closing them. Conny is the year_table source and ConnSj is the target,
        /// sj1 for hakgi "1" or sj2 for hakgi "2".
        /// </summary>
        public static void set_jucha2_hakgi(string sub1, string sub2, string hakgi, System.Data.OleDb.OleDbConnection Conny, System.Data.OleDb.OleDbConnection ConnSj)
        {
            if ((sub1 == "") && (sub2 == ""))
            {
                return;
            }
            else if (hakgi == "1")
            {
                set_jucha2_hakgi1(sub1, sub2, Conny, ConnSj);
            }
            else if (hakgi == "2")
            {
                set_jucha2_hakgi2(sub1, sub2, Conny, ConnSj);
            }
        }

        /// <summary>
        /// Opens year_table itself but writes through the caller's ConnSj, which must already be
        /// open and point at the database matching hakgi.
        /// </summary>
        public static void set_jucha2_hakgi(string sub1, string sub2, string hakgi, System.Data.OleDb.OleDbConnection ConnSj)
        {
            string strCon = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";

            System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection(strCon);
            Conn.Open();

            // The connection is opened before the empty check, so this path must close it too.
            if ((sub1 == "") && (sub2 == ""))
            {
                Conn.Close();
                return;
            }
            else if (hakgi == "1")
            {
                set_jucha2_hakgi1(sub1, sub2, Conn, ConnSj);
            }
            else if (hakgi == "2")
            {
                set_jucha2_hakgi2(sub1, sub2, Conn, ConnSj);
            }
            Conn.Close();
        }

        /// <summary>
        /// Opens the year_table source and the sj1 target, runs the copy, then closes the target
        /// before the source.
        /// </summary>
        private static void set_jucha2_hakgi1(string sub1, string sub2)
        {
            string strCon = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
            string strCon2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";


            System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection(strCon);
            Conn.Open();

            System.Data.OleDb.OleDbConnection Conn1 = new System.Data.OleDb.OleDbConnection(strCon2);
            Conn1.Open();

            set_jucha2_hakgi1(sub1, sub2, Conn, Conn1);


            Conn1.Close();
            Conn.Close();
        }

    
        /// <summary>
        /// Same routine as the sj1 half of set_jucha2, but it runs on the caller's connections and
        /// leaves them open. Conn must reach year_table, and Conn1 must reach the database holding
        /// the subject tables.
        /// </summary>
        private static void set_jucha2_hakgi1(string sub1, string sub2, System.Data.OleDb.OleDbConnection Conn, System.Data.OleDb.OleDbConnection Conn1)
        {
            string[] subn;
            if ((sub1 == "") && (sub2 == ""))
            {
                return;
            }
            else if ((sub1 != "") && (sub2 != ""))
            {
                subn = new string[] { sub1, sub2 };
            }
            else if ((sub1 != "") && (sub2 == ""))
            {
                subn = new string[] { sub1 };
            }
            else
            {
                subn = new string[] { sub2 };
            }

            // The split value is re-read on every call, so a change to time_table takes effect on
            // the next run.
            System.Data.OleDb.OleDbCommand Comm = new System.Data.OleDb.OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conn);

            System.Data.OleDb.OleDbDataReader dr = Comm.ExecuteReader();
            dr.Read();
            string max_ano = dr[0].ToString();

            dr.Close();




            int k = 1;

            foreach (string s in subn)
            {
                // The subject table is blanked before the branch is chosen, so it is emptied even
                // when no year_table row qualifies.
                System.Data.OleDb.OleDbCommand Comm1 = new System.Data.OleDb.OleDbCommand("update " + QuoteTable(s) + " set sgno ='', aweekt = ''", Conn1);
                Comm1.ExecuteNonQuery();

                if ((s == "국") || (s == "듣") || (s == "읽") || (s == "쓰"))
                {
                    System.Data.OleDb.OleDbCommand temp = new System.Data.OleDb.OleDbCommand("Select anow, aweekt From year_table Where (asubj in ('국', '듣', '읽', '쓰')) and (ano < " + max_ano + ") and (ailsu in ('1', '5')) order by ano ", Conn);
                    dr = temp.ExecuteReader();
                    k = 1;

                    while (dr.Read())
                    {
                        System.Data.OleDb.OleDbCommand temp1 = new System.Data.OleDb.OleDbCommand("update 국 set sgno = ?, aweekt = ? where sno = ?", Conn1);
                        temp1.Parameters.AddWithValue("@sgno", dr[0].ToString());
                        temp1.Parameters.AddWithValue("@aweekt", dr[1].ToString());
                        temp1.Parameters.AddWithValue("@sno", k);
                        temp1.ExecuteNonQuery();

                        k = k + 1;
                    }
                    dr.Close();
                }
                else if (s == "창")
                {
                    System.Data.OleDb.OleDbCommand temp = new System.Data.OleDb.OleDbCommand("Select anow, aweekt From year_table Where (asubj in ('창', '자', '동', '봉', '진', '안')) and (ano < " + max_ano + ") and (ailsu in ('1', '5')) order by ano ", Conn);
                    dr = temp.ExecuteReader();
                    k = 1;

                    while (dr.Read())
                    {
                        System.Data.OleDb.OleDbCommand temp1 = new System.Data.OleDb.OleDbCommand("update " + QuoteTable(s) + " set sgno = ?, aweekt = ? where sno = ?", Conn1);
                        temp1.Parameters.AddWithValue("@sgno", dr[0].ToString());
                        temp1.Parameters.AddWithValue("@aweekt", dr[1].ToString());
                        temp1.Parameters.AddWithValue("@sno", k);
                        temp1.ExecuteNonQuery();

                        k = k + 1;
                    }
                    dr.Close();
                }
                else if (s == "통")
                {
                    System.Data.OleDb.OleDbCommand temp = new System.Data.OleDb.OleDbCommand("Select anow, aweekt From year_table Where (asubj in ('통', '바', '슬', '즐')) and (ano < " + max_ano + ") and (ailsu in ('1', '5')) order by ano ", Conn);
                    dr = temp.ExecuteReader();
                    k = 1;

                    while (dr.Read())
                    {
                        System.Data.OleDb.OleDbCommand temp1 = new System.Data.OleDb.OleDbCommand("update 통 set sgno = ?, aweekt = ? where sno = ?", Conn1);
                        temp1.Parameters.AddWithValue("@sgno", dr[0].ToString());
                        temp1.Parameters.AddWithValue("@aweekt", dr[1].ToString());
                        temp1.Parameters.AddWithValue("@sno", k);
                        temp1.ExecuteNonQuery();

                        k = k + 1;
                    }
                    dr.Close();
                }
                else
                {
                    System.Data.OleDb.OleDbCommand temp = new System.Data.OleDb.OleDbCommand("Select anow, aweekt From year_table Where (asubj = ?) and (ano < " + max_ano + ") and (ailsu in ('1', '5')) order by ano ", Conn);
                    temp.Parameters.AddWithValue("@asubj", s);
                    dr = temp.ExecuteReader();
                    k = 1;

                    while (dr.Read())
                    {
                        System.Data.OleDb.OleDbCommand temp1 = new System.Data.OleDb.OleDbCommand("update " + QuoteTable(s) + " set sgno = ?, aweekt = ? where sno = ?", Conn1);
                        temp1.Parameters.AddWithValue("@sgno", dr[0].ToString());
                        temp1.Parameters.AddWithValue("@aweekt", dr[1].ToString());
                        temp1.Parameters.AddWithValue("@sno", k);
                        temp1.ExecuteNonQuery();

                        k = k + 1;
                    }
                    dr.Close();
                }
            }
        }

        /// <summary>
        /// Same wrapper as the sj1 version, but the target is sj2.mdb.
        /// </summary>
        private static void set_jucha2_hakgi2(string sub1, string sub2)
        {
            string strCon = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
            string strCon3 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";


            System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection(strCon);
            Conn.Open();

            System.Data.OleDb.OleDbConnection Conn2 = new System.Data.OleDb.OleDbConnection(strCon3);
            Conn2.Open();
        
            set_jucha2_hakgi2(sub1, sub2, Conn, Conn2);


            Conn2.Close();
            Conn.Close();
        }

    

        /// <summary>
        /// Copies rows with ano at or above the split value into the sj2-side tables. The branches
        /// differ from the sj1 side in how the 국 group is handled.
        /// </summary>
        private static void set_jucha2_hakgi2(string sub1, string sub2, System.Data.OleDb.OleDbConnection Conny, System.Data.OleDb.OleDbConnection Conn2)
        {
            string[] subn;
            if ((sub1 == "") && (sub2 == ""))
            {
                return;
            }
            else if ((sub1 != "") && (sub2 != ""))
            {
                subn = new string[] { sub1, sub2 };
            }
            else if ((sub1 != "") && (sub2 == ""))
            {
                subn = new string[] { sub1 };
            }
            else
            {
                subn = new string[] { sub2 };
            }

            System.Data.OleDb.OleDbCommand Comm = new System.Data.OleDb.OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conny);

            System.Data.OleDb.OleDbDataReader dr = Comm.ExecuteReader();
            dr.Read();
            string max_ano = dr[0].ToString();

            dr.Close();





            int k = 1;

            foreach (string s in subn)
            {
                System.Data.OleDb.OleDbCommand Comm1 = new System.Data.OleDb.OleDbCommand("update " + QuoteTable(s) + " set sgno ='', aweekt = ''", Conn2);
                Comm1.ExecuteNonQuery();

                // Only the exact code 국 takes this branch, and it selects only asubj = '국'. The
                // codes 듣, 읽 and 쓰 fall through to the generic branch and fill their own tables.
                if ((s == "국"))
                {
                    System.Data.OleDb.OleDbCommand temp = new System.Data.OleDb.OleDbCommand("Select anow, aweekt From year_table Where (asubj = '국') and (ano >= " + max_ano + ") and (ailsu in ('1', '5')) order by ano ", Conny);
                    dr = temp.ExecuteReader();
                    k = 1;

                    while (dr.Read())
                    {
                        System.Data.OleDb.OleDbCommand temp1 = new System.Data.OleDb.OleDbCommand("update 국 set sgno = ?, aweekt = ? where sno = ?", Conn2);
                        temp1.Parameters.AddWithValue("@sgno", dr[0].ToString());
                        temp1.Parameters.AddWithValue("@aweekt", dr[1].ToString());
                        temp1.Parameters.AddWithValue("@sno", k);
                        temp1.ExecuteNonQuery();

                        k = k + 1;
                    }
                    dr.Close();
                }
                else if (s == "창")
                {
                    System.Data.OleDb.OleDbCommand temp = new System.Data.OleDb.OleDbCommand("Select anow, aweekt From year_table Where (asubj in ('창', '자', '동', '봉', '진', '안')) and (ano >= " + max_ano + ") and (ailsu in ('1', '5')) order by ano ", Conny);
                    dr = temp.ExecuteReader();
                    k = 1;

                    while (dr.Read())
                    {
                        System.Data.OleDb.OleDbCommand temp1 = new System.Data.OleDb.OleDbCommand("update " + QuoteTable(s) + " set sgno = ?, aweekt = ? where sno = ?", Conn2);
                        temp1.Parameters.AddWithValue("@sgno", dr[0].ToString());
                        temp1.Parameters.AddWithValue("@aweekt", dr[1].ToString());
                        temp1.Parameters.AddWithValue("@sno", k);
                        temp1.ExecuteNonQuery();

                        k = k + 1;
                    }
                    dr.Close();
                }
                else if (s == "통")
                {
                    System.Data.OleDb.OleDbCommand temp = new System.Data.OleDb.OleDbCommand("Select anow, aweekt From year_table Where (asubj in ('통', '바', '슬', '즐')) and (ano >= " + max_ano + ") and (ailsu in ('1', '5')) order by ano ", Conny);
                    dr = temp.ExecuteReader();
                    k = 1;

                    while (dr.Read())
                    {
                        System.Data.OleDb.OleDbCommand temp1 = new System.Data.OleDb.OleDbCommand("update 통 set sgno = ?, aweekt = ? where sno = ?", Conn2);
                        temp1.Parameters.AddWithValue("@sgno", dr[0].ToString());
                        temp1.Parameters.AddWithValue("@aweekt", dr[1].ToString());
                        temp1.Parameters.AddWithValue("@sno", k);
                        temp1.ExecuteNonQuery();

                        k = k + 1;
                    }
                    dr.Close();
                }
                else
                {
                    // Generic branch: the passed code is both the asubj filter and the target
                    // table, so each code is filled separately from its own rows.
                    System.Data.OleDb.OleDbCommand temp = new System.Data.OleDb.OleDbCommand("Select anow, aweekt From year_table Where (asubj = ?) and (ano >= " + max_ano + ") and (ailsu in ('1', '5')) order by ano ", Conny);
                    temp.Parameters.AddWithValue("@asubj", s);
                    dr = temp.ExecuteReader();
                    k = 1;

                    while (dr.Read())
                    {
                        System.Data.OleDb.OleDbCommand temp1 = new System.Data.OleDb.OleDbCommand("update " + QuoteTable(s) + " set sgno = ?, aweekt = ? where sno = ?", Conn2);
                        temp1.Parameters.AddWithValue("@sgno", dr[0].ToString());
                        temp1.Parameters.AddWithValue("@aweekt", dr[1].ToString());
                        temp1.Parameters.AddWithValue("@sno", k);
                        temp1.ExecuteNonQuery();

                        k = k + 1;
                    }
                    dr.Close();
                }
            }
        }

        /// <summary>
        /// Table names cannot be passed as parameters, so the name is wrapped in square brackets
        /// after any brackets inside it are removed. For example, "a]b" becomes "[ab]". A null name
        /// throws on the first Replace call.
        /// </summary>
        private static string QuoteTable(string name)
        {
            return "[" + name.Replace("[", "").Replace("]", "") + "]";
        }
    }
}
