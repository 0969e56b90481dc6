/*
 * Creates a throwaway SQLite database in a new temporary folder and writes archive CSV files into
 * it. It then imports them through CSVfileClass and Program.dataBaseClass, the same pair
 * MainForm.OpenPath uses, so tests can query the resulting tables. A test creates an instance,
 * calls Write or Import to fill the database, and calls Load or Count to inspect it. Dispose
 * closes the connection and deletes the folder with everything in it.
 */
using System;
using System.IO;
using System.Text;
using BrasaTia;
using Microsoft.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrasaTia.Tests
{
    /// <summary>
    /// A temporary folder with a SQLite database, and archive files imported into it as the main
    /// window imports them.
    /// </summary>
    public class Archives : IDisposable
    {
        /// <summary>
        /// A fresh GUID for each instance gives every test class its own folder and database file.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        public readonly SqliteConnection DBconnection;

        /// <summary>
        /// Two subsystems in one file: the header row names each subsystem in its first cell, and
        /// data rows leave that cell empty. The three readings run up to midnight of 02.03.21.
        /// </summary>
        public static readonly string[] Hour =
        {
            "Котельная;Дата;VN, h;VP, h;t1, 'C;ГВС;Дата;VN, h;t2, 'C;",
            ";01.03.21 22:00;1;0;50.5;;01.03.21 22:00;1;40.1;",
            ";01.03.21 23:00;1;0;51.5;;01.03.21 23:00;1;41.1;",
            ";02.03.21 0:00;0.5;0.5;52.5;;02.03.21 0:00;1;42.1;",
        };

        /// <summary>
        /// Two readings a day apart, which the report tests use as the start and end of a period.
        /// </summary>
        public static readonly string[] Summ =
        {
            "Котельная;Дата;V1, m3;Q1, Gcal;ГВС;Дата;V2, m3;",
            ";01.03.21 0:00;1000.5;20.25;;01.03.21 0:00;500;",
            ";02.03.21 0:00;1100.5;22.25;;02.03.21 0:00;550;",
        };

        /// <summary>
        /// The database name is a parameter so FlashCardTests can use DataBase.db, the name
        /// MainForm opens in its working directory.
        /// </summary>
        public Archives(string dataBase = "test.db")
        {
            Directory.CreateDirectory(Folder);
            DBconnection = new SqliteConnection($"Data Source={Path.Combine(Folder, dataBase)}");
            DBconnection.Open();
        }

        public static string Write(string folder, string name, params string[] lines)
        {
            // GetEncoding(1251) needs the code-pages provider registered on runtimes that don't
            // carry that code page built in.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            // Writes Cyrillic Windows-1251 text with CRLF line ends and a final CRLF after the
            // last line.
            File.WriteAllText(path, string.Join("\r\n", lines) + "\r\n", Encoding.GetEncoding(1251));
            return path;
        }

        public ResultAddDataToDataBase Import(string serial, string name, string tranzaction, params string[] lines)
        {
            // The file goes into a folder named after the serial, as on a flash card, where the
            // folder's name is the device's serial number.
            string path = Write(Path.Combine(Folder, serial), name, lines);
            // Asserting the parse result here makes a bad fixture fail at this point and not
            // inside the import.
            Assert.Equal("OK", new CSVfileClass().OpenCSVfile(path, out CSVfile csvfile));
            // Unlike OpenPath, this passes a fresh ResultAddDataToDataBase and null in place of
            // the window.
            return Program.dataBaseClass.AddDataToDataBase(DBconnection, serial, name, new FileInfo(path).Length, csvfile, tranzaction, new ResultAddDataToDataBase(), null);
        }

        public ArxivData Load(string serial, string arxiv, DateTime? start = null, DateTime? end = null, int limit = 100, int offset = 0)
        {
            // The total row count that LoadArxiv gives out is discarded here.
            return Program.dataBaseClass.LoadArxiv(DBconnection, serial, arxiv, start, end, limit, offset, out _);
        }

        public long Count(string sql)
        {
            var command = DBconnection.CreateCommand();
            command.CommandText = sql;
            // SQLite's count(*) comes back as a 64-bit integer, hence the cast to long.
            return (long)command.ExecuteScalar();
        }

        public void Dispose()
        {
            DBconnection.Dispose();
            // Pooled connections can keep the database file open, which would make the
            // Directory.Delete below fail.
            SqliteConnection.ClearAllPools();
            Directory.Delete(Folder, true);
        }
    }
}
