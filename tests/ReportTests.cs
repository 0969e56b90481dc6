/*
 * Tests the converters that turn LoadArxiv results into report tables: raw source rows,
 * start-and-end deltas, and summary tables. It also tests the CRC checksum of a fixed string. Each
 * test imports fixtures into its own database under the ru-RU culture and restores the previous
 * culture in Dispose.
 */
using System;
using System.Globalization;
using System.Linq;
using BrasaTia;
using Xunit;

namespace BrasaTia.Tests
{
    public class ReportTests : IDisposable
    {
        readonly Archives archives = new Archives();
        /// <summary>
        /// The culture in force before the test, restored in Dispose so later tests run under it
        /// again.
        /// </summary>
        readonly CultureInfo culture = CultureInfo.CurrentCulture;

        public ReportTests()
        {
            // The converters parse LoadArxiv's dd.MM.yyyy dates with the current culture.
            CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
        }

        public void Dispose()
        {
            CultureInfo.CurrentCulture = culture;
            archives.Dispose();
        }

        [Fact]
        public void SourceShowsMidnightAsTheEndOfThePreviousDay()
        {
            archives.Import("4001", "hour.csv", "1", Archives.Hour);

            // Units are translated in the headers (VN, h becomes ВН, ч, and 'C becomes °C). The
            // 02.03.2021 00:00 reading is shown as 01.03.2021 24:00, the end of the previous day.
            var table = new ConvertFromDataBaseToSource().Converter(archives.Load("4001", "Часовой архив")).Single().tables[0];

            Assert.Equal("Котельная", table.Name);
            Assert.Equal(new[] { "Время и дата", "ВН, ч", "ВП, ч", "t1, °C" }, new[] { table.dateTimeH, table.H1, table.H2, table.H3 });
            Assert.Equal(new[] { "01.03.2021 24:00", "01.03.2021 23:00", "01.03.2021 22:00" }, table.RowData.Select(row => row.dateTime));
            // The newest row's values land in V1 to V3 in column order.
            Assert.Equal(new[] { "0.5", "0.5", "52.5" }, new[] { table.RowData[0].V1, table.RowData[0].V2, table.RowData[0].V3 });
        }

        [Fact]
        public void DeltaPairsTheStartAndEndReadings()
        {
            archives.Import("4001", "summ.csv", "1", Archives.Summ);
            // A one-day range on 01.03 picks the midnight reading that opens the period, and one
            // on 02.03 picks the reading that closes it.
            var start = archives.Load("4001", "Итоговый архив", new DateTime(2021, 3, 1), new DateTime(2021, 3, 1));
            var end = archives.Load("4001", "Итоговый архив", new DateTime(2021, 3, 2), new DateTime(2021, 3, 2));

            var table = new ConvertFromDataBaseToDelta().Converter(start, end).Single().tables[0];

            Assert.Equal(new[] { "Время и дата", "V1, м3", "Q1, Гкал" }, new[] { table.dateTimeH, table.H1, table.H2 });
            var row = table.RowData.Single();
            // The start reading fills dateTime and V. The end reading fills dateTime_end and E,
            // with its midnight shown as 24:00 of the day before.
            Assert.Equal(new[] { "01.03.2021 00:00", "01.03.2021 24:00" }, new[] { row.dateTime, row.dateTime_end });
            Assert.Equal(new[] { "1000.5", "20.25", "1100.5", "22.25" }, new[] { row.V1, row.V2, row.E1, row.E2 });

            // An end period with no readings leaves the table without a row.
            var none = archives.Load("4001", "Итоговый архив", new DateTime(2021, 3, 5), new DateTime(2021, 3, 5));
            Assert.Empty(new ConvertFromDataBaseToDelta().Converter(start, none).Single().tables[0].RowData);
        }

        [Fact]
        public void SumEndAndSumStartKeepTheColumnOrder()
        {
            archives.Import("4001", "summ.csv", "1", Archives.Summ);
            var summ = archives.Load("4001", "Итоговый архив");

            // tables[1] is the second subsystem, ГВС, whose only value column becomes H1 with the
            // unit m3 rendered as м3.
            var end = new ConvertFromDataBaseToSumEnd().Converter(summ).Single().tables[1];
            var start = new ConvertFromDataBaseToSumStart().Converter(summ).Single().tables[1];

            Assert.Equal(new[] { "ГВС", "Время и дата", "V2, м3" }, new[] { end.Name, end.dateTimeH, end.H1 });
            // Both converters list rows newest first, dates without seconds, and 550 formatted as
            // 550.0.
            Assert.Equal(new[] { "02.03.2021 00:00", "550.0", "01.03.2021 00:00", "500.0" }, end.RowData.SelectMany(row => new[] { row.dateTime, row.V1 }));
            Assert.Equal(new[] { "ГВС", "Время и дата", "V2, м3" }, new[] { start.Name, start.dateTimeH, start.H1 });
            Assert.Equal(new[] { "02.03.2021 00:00", "550.0", "01.03.2021 00:00", "500.0" }, start.RowData.SelectMany(row => new[] { row.dateTime, row.V1 }));
        }

        [Theory]
        [InlineData(CRC.InitialCrcValue.Zeros, 0x31C3)]
        [InlineData(CRC.InitialCrcValue.NonZero1, 0x29B1)]
        [InlineData(CRC.InitialCrcValue.NonZero2, 0xE5CC)]
        public void CrcOfTheCheckString(CRC.InitialCrcValue initialValue, int expected)
        {
            // The same nine-digit string is checked against a fixed expected checksum for each
            // initial CRC value.
            Assert.Equal(expected, new CRC(initialValue).ComputeChecksum_Str("123456789"));
        }
    }
}
