/*
 * Tests CSV parsing, importing and querying against a fresh database for each test. xUnit builds a
 * new class instance for every test, so every test gets its own Archives folder, which it disposes
 * afterwards. The tests check that a CSV file splits into subsystems and that a repeated import
 * adds nothing. They also check that loads group readings by configuration, honour date ranges and
 * paging, describe and delete devices, and keep all columns of eight subsystems.
 */
using System;
using System.Linq;
using BrasaTia;
using Xunit;

namespace BrasaTia.Tests
{
    public class DataBaseTests : IDisposable
    {
        /// <summary>
        /// A new Archives is built per test instance, so tables from one test never show in
        /// another.
        /// </summary>
        readonly Archives archives = new Archives();
        /// <summary>
        /// The tests use the same shared instance that MainForm and the report converters use.
        /// </summary>
        readonly DataBaseClass dataBase = Program.dataBaseClass;

        public void Dispose() => archives.Dispose();

        [Fact]
        public void OpenCSVfileSplitsTheColumnsIntoSubsystems()
        {
            string path = Archives.Write(archives.Folder, "hour.csv", Archives.Hour);

            // The header splits into cells 0 Котельная, 1 to 4 its columns, 5 ГВС, 6 to 8 its
            // columns and 9 the empty cell after the last semicolon. That gives start indices 0, 5
            // and 9.
            Assert.Equal("OK", new CSVfileClass().OpenCSVfile(path, out CSVfile csvfile));
            Assert.Equal(new[] { "Котельная", "ГВС" }, csvfile.PodSystemName);
            Assert.Equal(new[] { 0, 5, 9 }, csvfile.PodSystemStartIndex);
            // The subsystem's name cell is dropped, and VN and VP get the subsystem number (VN, h
            // becomes VN1, h), while t1 and t2 keep their names.
            Assert.Equal(new[] { "Дата", "VN1, h", "VP1, h", "t1, 'C" }, csvfile.PodSystemHeaders[0]);
            Assert.Equal(new[] { "Дата", "VN2, h", "t2, 'C" }, csvfile.PodSystemHeaders[1]);
            Assert.Equal(3, csvfile.Data.Count);
        }

        /// <summary>
        /// A header alone gives ZERO. A data row with more cells than the header gives ERROR, and
        /// so does a header whose first cell holds no subsystem name.
        /// </summary>
        [Theory]
        [InlineData("ZERO", new[] { "Котельная;Дата;VN, h;" })]
        [InlineData("ERROR", new[] { "Котельная;Дата;VN, h;", ";01.03.21 22:00;1;2;" })]
        [InlineData("ERROR", new[] { "Дата;VN, h;", "01.03.21 22:00;1;" })]
        public void OpenCSVfileRefusesFilesItCannotSplit(string expected, string[] lines)
        {
            string path = Archives.Write(archives.Folder, "hour.csv", lines);

            Assert.Equal(expected, new CSVfileClass().OpenCSVfile(path, out _));
        }

        [Fact]
        public void ImportAddsOnlyReadingsThatAreNotThereYet()
        {
            // A first import of an hourly file records one configuration among the averaged
            // subsystems, stores its three readings and adds one device_description row.
            var first = archives.Import("3001", "hour.csv", "1", Archives.Hour);

            Assert.True(first.IsAddedInSrednie_podsystems);
            Assert.False(first.IsAddedInSummarnue_podsystems);
            Assert.Equal(3, archives.Count("SELECT count(*) FROM ak_3001_hour"));
            Assert.Equal(1, archives.Count("SELECT count(*) FROM ak_3001_srednie_podsystems"));
            Assert.Equal(1, archives.Count("SELECT count(*) FROM device_description WHERE serialNumber = '3001'"));

            // The same readings under a new transaction id add no rows and no second
            // configuration, and both flags stay false.
            var again = archives.Import("3001", "hour.csv", "2", Archives.Hour);

            Assert.False(again.IsAddedInSrednie_podsystems || again.IsAddedInSummarnue_podsystems);
            Assert.Equal(3, archives.Count("SELECT count(*) FROM ak_3001_hour"));
            Assert.Equal(1, archives.Count("SELECT count(*) FROM ak_3001_srednie_podsystems"));
        }

        [Fact]
        public void LoadArxivGroupsReadingsByConfigurationNewestFirst()
        {
            archives.Import("3002", "hour.csv", "1", Archives.Hour);
            // A second import with a different layout (one subsystem, VN and t1) and one newer
            // reading makes a second configuration.
            archives.Import("3002", "hour.csv", "2", "Котельная;Дата;VN, h;t1, 'C;", ";02.03.21 1:00;1;53.5;");

            var arxiv = dataBase.LoadArxiv(archives.DBconnection, "3002", "Часовой архив", null, null, 100, 0, out int count);

            // The count covers all four readings, the three old ones plus the new one.
            Assert.Equal(4, count);
            // Groups come newest configuration first. Headers lose their units, and values come
            // back with at least one decimal, so 1 becomes 1.0.
            Assert.Equal(2, arxiv.RowTables.Count);
            var newest = Assert.Single(arxiv.RowTables[0].tables);
            Assert.Equal(new[] { "OnDateTime", "VN1", "t1" }, newest.Headers);
            Assert.Equal(new[] { "02.03.2021 01:00:00", "1.0", "53.5" }, newest.RowData.Single().Data);
            var older = arxiv.RowTables[1].tables;
            Assert.Equal(new[] { "Котельная", "ГВС" }, older.Select(table => table.Name));
            Assert.Equal(new[] { "OnDateTime", "VN2", "t2" }, older[1].Headers);
            // Within a group, rows run newest first, with dates as dd.MM.yyyy HH:mm:ss.
            Assert.Equal(new[] { "02.03.2021 00:00:00", "01.03.2021 23:00:00", "01.03.2021 22:00:00" }, older[1].RowData.Select(row => row.Data[0]));

            // Both range ends are inclusive: 23:00 to midnight keeps exactly those two readings.
            var range = archives.Load("3002", "Часовой архив", new DateTime(2021, 3, 1, 23, 0, 0), new DateTime(2021, 3, 2));
            Assert.Equal(new[] { "02.03.2021 00:00:00", "01.03.2021 23:00:00" }, range.RowTables.Single().tables[0].RowData.Select(row => row.Data[0]));

            // Paging runs over all readings, newest first, across configurations. Offset 1 skips
            // the 1:00 reading and lands on midnight, and only the group that holds it is
            // returned.
            var page = archives.Load("3002", "Часовой архив", limit: 1, offset: 1);
            Assert.Equal("02.03.2021 00:00:00", page.RowTables.Single().tables[0].RowData.Single().Data[0]);

            // The summary file maps to the Итоговый архив, whose newest reading 1100.5 comes first
            // unchanged.
            archives.Import("3002", "summ.csv", "3", Archives.Summ);
            var summ = archives.Load("3002", "Итоговый архив").RowTables.Single().tables[0];
            Assert.Equal(new[] { "OnDateTime", "V1", "Q1" }, summ.Headers);
            Assert.Equal(new[] { "02.03.2021 00:00:00", "1100.5", "22.25" }, summ.RowData[0].Data);

            // A serial with no tables gives null, not an empty result.
            Assert.Null(archives.Load("9999", "Часовой архив"));
        }

        [Fact]
        public void GetMinOrMaxDateTimeGivesTheFirstAndLastReading()
        {
            archives.Import("3003", "hour.csv", "1", Archives.Hour);

            // false asks for the earliest reading and true for the latest, formatted without
            // seconds. An unknown serial gives null.
            Assert.Equal("01.03.2021 22:00", dataBase.GetMinOrMaxDateTime(archives.DBconnection, "3003", "Часовой архив", false));
            Assert.Equal("02.03.2021 00:00", dataBase.GetMinOrMaxDateTime(archives.DBconnection, "3003", "Часовой архив", true));
            Assert.Null(dataBase.GetMinOrMaxDateTime(archives.DBconnection, "9999", "Часовой архив", true));
        }

        [Fact]
        public void LoadListSredniePodsystemsGivesTheConfigurations()
        {
            archives.Import("3004", "hour.csv", "1", Archives.Hour);

            // Each configuration lists its column names without units, joined by semicolons with a
            // trailing semicolon.
            var podsystems = Assert.Single(dataBase.LoadListSredniePodsystems(archives.DBconnection, "3004"));
            Assert.Equal(new[] { "Котельная", "ГВС" }, podsystems.NamePodSystems);
            Assert.Equal(new[] { "VN1;VP1;t1;", "VN2;t2;" }, podsystems.Configuration);
        }

        [Fact]
        public void SetInfoDeviceDescribesTheDevice()
        {
            archives.Import("3005", "hour.csv", "1", Archives.Hour);

            // Arguments go description, address, person, phone, contract and then serial.
            // GetTableOnDevices gives them back in the main list's column order.
            dataBase.SetInfoDevice(archives.DBconnection, "Котельная №1", "ул. Ленина, 1", "Иванов", "123-45-67", "Д-15", "3005");

            var device = Assert.Single(dataBase.GetTableOnDevices(archives.DBconnection));
            Assert.Equal(new[] { "3005", "ул. Ленина, 1", "Котельная №1", "Иванов", "123-45-67", "Д-15" },
                         new[] { device.SerialNumber, device.Adres, device.Description, device.People, device.Tel, device.Document });
        }

        [Fact]
        public void DeleteTablesRemovesTheDevice()
        {
            archives.Import("3006", "hour.csv", "1", Archives.Hour);
            archives.Import("3007", "hour.csv", "2", Archives.Hour);

            // The second call on a device that is already gone must not throw.
            new CreateTable().DeleteTables("3006", archives.DBconnection);
            new CreateTable().DeleteTables("3006", archives.DBconnection);

            // The other device and its tables stay. No ak_3006_ table survives.
            Assert.Equal("3007", Assert.Single(dataBase.GetTableOnDevices(archives.DBconnection)).SerialNumber);
            Assert.Equal(0, archives.Count("SELECT count(*) FROM sqlite_master WHERE name LIKE 'ak_3006_%'"));
        }

        [Fact]
        public void ImportKeepsTheEighthSubsystem()
        {
            // Eight subsystems of four cells each, with subsystem i holding VN = i, checked in
            // both the hourly and the summary archive.
            var range = Enumerable.Range(1, 8);
            archives.Import("3008", "hour.csv", "1",
                string.Concat(range.Select(i => $"ТС{i};Дата;VN, h;VP, h;")),
                string.Concat(range.Select(i => $";01.03.21 1:00;{i};0;")));
            archives.Import("3008", "summ.csv", "2",
                string.Concat(range.Select(i => $"ТС{i};Дата;VN, h;VP, h;")),
                string.Concat(range.Select(i => $";01.03.21 0:00;{i};0;")));

            foreach (var arxiv in new[] { "Часовой архив", "Итоговый архив" })
            {
                // Index 7 is the eighth subsystem: its headers must be numbered 8 and its value
                // must be 8.0.
                var eighth = archives.Load("3008", arxiv).RowTables.Single().tables[7];
                Assert.Equal(new[] { "OnDateTime", "VN8", "VP8" }, eighth.Headers);
                Assert.Equal("8.0", eighth.RowData.Single().Data[1]);
            }
        }
    }
}
