/*
 * Each test drives the watch-list, code-list, messaging, mail and alert-log BLL classes against a
 * fresh SQLite file, checking the counts that writes return and the rows read back. The
 * constructor resets the file before every test, so no test sees another's rows. Rows are compared
 * through Values, which drops the generated key so expected arrays list only stored values. A
 * lookup that matches nothing returns null rather than an empty array.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using SelroNo.BLL;
using Xunit;

namespace SelroNo.Tests
{
    /// <summary>
    /// Each test runs the BLL on a fresh copy of the shipped data file, in the folder the DAL reads
    /// ./App_Data/db1.mdb from. The tests of one class run one at a time.
    /// </summary>
    public class BllTests
    {
        public BllTests()
        {
            // Relative paths below resolve against the working directory, so it is pinned to the
            // test output folder where shipped.mdb sits.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            // Overwrite is needed because the previous test left db1.mdb in place; without it
            // File.Copy throws IOException from the second test on.
            File.Copy("shipped.mdb", "App_Data/db1.mdb", true);
        }

        /// <summary>
        /// A row's values after its numbered key.
        /// </summary>
        static private object[] Values(object[] items)
        {
            // A watch-list row has nine items, so this leaves eight, ending with the type column.
            return items.Skip(1).ToArray();
        }

        [Fact]
        public void WatchListKeepsEntries()
        {
            // Each add returns 1, the number of rows written.
            Assert.Equal(1, A_AllBLL.add("600000", "Pudong", "100", "10.5", "11.2", "9.8", "2026-12-01"));
            Assert.Equal(1, A_AllBLL.add("000001", "Ping An", "200", "12", "13", "11", "2026-12-02"));

            DataTable all = A_AllBLL.select();
            // Rows come back in insertion order; the trailing "0" is not among add's arguments, so
            // it is the type a new entry starts with.
            Assert.Equal(new object[] { "600000", "Pudong", "100", "10.5", "11.2", "9.8", "2026-12-01", "0" }, Values(all.Rows[0].ItemArray));
            Assert.Equal(new object[] { "000001", "Ping An", "200", "12", "13", "11", "2026-12-02", "0" }, Values(all.Rows[1].ItemArray));

            // The key is read from the A_ID column and converted, since del takes an int.
            Assert.Equal(1, A_AllBLL.del(Convert.ToInt32(all.Rows[0]["A_ID"])));
            Assert.Equal("000001", Assert.Single(A_AllBLL.select().Rows.Cast<DataRow>())["code"]);
        }

        [Fact]
        public void WatchListFindsTheFirstExactCode()
        {
            // "6000001" starts with "600000", so the lookup below returning "First" shows an exact
            // match, and the earlier of two equal codes wins.
            A_AllBLL.add("6000001", "Longer", "1", "1", "1", "1", "d");
            A_AllBLL.add("600000", "First", "1", "1", "1", "1", "d");
            A_AllBLL.add("600000", "Second", "2", "2", "2", "2", "d");

            object[] entry = A_AllBLL.selectByCode("600000");

            Assert.Equal(new object[] { "600000", "First", "1", "1", "1", "1", "d", "0" }, Values(entry));
        }

        [Fact]
        public void WatchListEditsAnEntryAndUpdateResetsItsType()
        {
            A_AllBLL.add("600000", "Pudong", "100", "10.5", "11.2", "9.8", "2026-12-01");
            A_AllBLL.add("000001", "Ping An", "200", "12", "13", "11", "2026-12-02");
            // Item 0 is the row key, passed as a string to updateType and update.
            string id = A_AllBLL.selectByCode("600000")[0].ToString();

            Assert.Equal(1, A_AllBLL.updateType(id, "2"));
            Assert.Equal(new object[] { "600000", "Pudong", "100", "10.5", "11.2", "9.8", "2026-12-01", "2" }, Values(A_AllBLL.selectByCode("600000")));
            // Item 8 is the type; the other entry still reads "0", so updateType changed only the
            // one row.
            Assert.Equal("0", A_AllBLL.selectByCode("000001")[8]);

            Assert.Equal(1, A_AllBLL.update(id, "600001", "Renamed", "300", "1", "2", "3", "2026-12-03"));
            // The code was changed to "600001", so the old code finds nothing, and the type reads
            // "0" again after update.
            Assert.Null(A_AllBLL.selectByCode("600000"));
            Assert.Equal(new object[] { "600001", "Renamed", "300", "1", "2", "3", "2026-12-03", "0" }, Values(A_AllBLL.selectByCode("600001")));
        }

        [Fact]
        public void CodeListMatchesAPartOfTheCode()
        {
            // Pooling=False lets closing this connection release the file before the next test
            // copies over it.
            using (SqliteConnection connection = new SqliteConnection("Data Source=App_Data/db1.mdb;Pooling=False"))
            {
                connection.Open();
                SqliteCommand insert = connection.CreateCommand();
                insert.CommandText = "insert into [B_all] ([code],[name]) values ('A123','Alpha'), ('B456','Beta')";
                insert.ExecuteNonQuery();
            }

            DataTable all = B_AllBLL.selectAll();
            Assert.Equal(2, all.Rows.Count);
            Assert.Equal(new object[] { "A123", "Alpha" }, Values(all.Rows[0].ItemArray));
            // "12" lies inside "A123" only, so the code search matches any part of the code.
            Assert.Equal("A123", Assert.Single(B_AllBLL.selectByCode("12").Rows.Cast<DataRow>())["code"]);
            // An empty search string matches every row.
            Assert.Equal(2, B_AllBLL.selectByCode("").Rows.Count);
        }

        [Fact]
        public void MessagingAccountIsAddedReadAndDeleted()
        {
            Assert.Equal(1, C_FEIBLL.add("alert-bot", "secret"));

            object[] account = C_FEIBLL.select();
            Assert.Equal(new object[] { "alert-bot", "secret" }, Values(account));

            Assert.Equal(1, C_FEIBLL.del(account[0].ToString()));
            Assert.Null(C_FEIBLL.select());
        }

        [Fact]
        public void NotificationMailIsAddedReadAndDeleted()
        {
            Assert.Equal(1, C_FEIBLL.addMail("watch@example.org"));

            object[] mail = C_FEIBLL.selectMail();
            Assert.Equal("watch@example.org", mail[1]);

            Assert.Equal(1, C_FEIBLL.delMail(mail[0].ToString()));
            Assert.Null(C_FEIBLL.selectMail());
        }

        [Fact]
        public void AlertLogIsAddedListedAndDeleted()
        {
            Assert.Equal(1, D_CONBLL.add("600000 above 11", "2026-12-13 10:00", "1", "mail"));

            DataRow row = Assert.Single(D_CONBLL.select().Rows.Cast<DataRow>());
            Assert.Equal(new object[] { "600000 above 11", "2026-12-13 10:00", "1", "mail" }, Values(row.ItemArray));

            Assert.Equal(1, D_CONBLL.del(row["id"].ToString()));
            Assert.Empty(D_CONBLL.select().Rows);
        }

        [Fact]
        public void NothingFoundGivesNull()
        {
            A_AllBLL.add("600000", "Pudong", "100", "10.5", "11.2", "9.8", "2026-12-01");

            Assert.Null(A_AllBLL.selectByCode("60000"));
            Assert.Null(C_FEIBLL.select());
            Assert.Null(C_FEIBLL.selectMail());
        }

        [Fact]
        public void NullArgumentsAreStoredAsEmptyStrings()
        {
            A_AllBLL.add(null, null, null, null, null, null, null);
            C_FEIBLL.add(null, null);
            D_CONBLL.add(null, null, null, null);

            // A null code finds the entry whose code was stored as "", so null and empty look up
            // the same row.
            Assert.Equal(new object[] { "", "", "", "", "", "", "", "0" }, Values(A_AllBLL.selectByCode(null)));
            Assert.Equal(new object[] { "", "" }, Values(C_FEIBLL.select()));
            Assert.Equal(new object[] { "", "", "", "" }, Values(D_CONBLL.select().Rows[0].ItemArray));
        }

        [Fact]
        public void DeletesOfMissingOrNonNumericIds()
        {
            C_FEIBLL.add("alert-bot", "secret");
            D_CONBLL.add("content", "time", "1", "mail");

            // A missing id deletes nothing and returns 0 rather than throwing.
            Assert.Equal(0, A_AllBLL.del(999));
            Assert.Equal(0, C_FEIBLL.delMail("999"));
            Assert.Throws<FormatException>(() => C_FEIBLL.del("one"));
            Assert.Throws<FormatException>(() => D_CONBLL.del("one"));
            // The failed deletes above left their rows in place.
            Assert.NotNull(C_FEIBLL.select());
            Assert.Single(D_CONBLL.select().Rows);
        }
    }
}
