/*
 * Reads and writes a device's measurement archives in an SQLite database. Each device gets tables
 * named ak_<serial>_<archive>, plus two layout tables that store, per transaction number, up to
 * eight subsystem names and their column lists. AddDataToDataBase imports one parsed CSV file
 * inside a transaction: a row whose OnDateTime already exists is skipped, any other row is
 * inserted through AddPokazaniyaNewRow, and the layout is written through AddPodsystemsRow under
 * control of the result object the caller passes back in from the previous file. LoadArxiv reads a
 * page of rows joined to their layout by transaction number and splits them into per-subsystem
 * tables whose headers come from the stored column lists. The USB, database and Russian header
 * arrays of each kind are parallel, so a header is translated between forms through its shared
 * index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace BrasaTia
{
    /// <summary>
    /// Holds no connection of its own; each method takes an open SqliteConnection. The only
    /// instance state is the checksum helper and the header arrays, and no method here modifies
    /// them.
    /// </summary>
    public class DataBaseClass
    {
        /// <summary>
        /// Checksum helper used by LoadArxiv to fingerprint a row's subsystem names and
        /// configurations, so that consecutive rows with the same layout can share one set of
        /// tables.
        /// </summary>
        CRC crc = new CRC(CRC.InitialCrcValue.Zeros);
        public DataBaseClass()
        {
            
        }

        /// <summary>
        /// Массив заголовков для USB Средние показатели
        /// </summary>
        public string[] Headers_Srednie_USB = { "OnDateTime", "VN1, h", "VN2, h", "VN3, h", "VN4, h", "VN5, h", "VN6, h", "VN7, h", "VN8, h", "VP1, h", "VP2, h", "VP3, h", "VP4, h", "VP5, h", "VP6, h", "VP7, h", "VP8, h", "t1, 'C", "t2, 'C", "t3, 'C", "t4, 'C", "t5, 'C", "t6, 'C", "t7, 'C", "t8, 'C", "tx, 'C", "dt1, 'C", "dt2, 'C", "dt3, 'C", "dt4, 'C", "tokr, 'C", "P1, MPa", "P2, MPa", "P3, MPa", "P4, MPa", "P5, MPa", "P6, MPa", "P7, MPa", "P8, MPa", "Px, MPa", "dP1, MPa", "dP2, MPa", "dP3, MPa", "dP4, MPa", "Go1, m3/h", "Go2, m3/h", "Go3, m3/h", "Go4, m3/h", "Go5, m3/h", "Go6, m3/h", "Go7, m3/h", "Go8, m3/h", "Gox, m3/h", "dGo1, m3/h", "dGo2, m3/h", "dGo3, m3/h", "dGo4, m3/h", "Gm1, t/h", "Gm2, t/h", "Gm3, t/h", "Gm4, t/h", "Gm5, t/h", "Gm6, t/h", "Gm7, t/h", "Gm8, t/h", "Gmx, t/h", "dGm1, t/h", "dGm2, t/h", "dGm3, t/h", "dGm4, t/h", "Q1, Gcal/h", "Q2, Gcal/h", "Q3, Gcal/h", "Q4, Gcal/h", "Q5, Gcal/h", "Q6, Gcal/h", "Q7, Gcal/h", "Q8, Gcal/h", "Qa, Gcal/h", "Qb, Gcal/h", "Qc, Gcal/h", "Qd, Gcal/h" };
        /// <summary>
        /// Массив заголовков БД Средние показатели
        /// </summary>
        public string[] Headers_Srednie_DB = { "OnDateTime", "VN1", "VN2", "VN3", "VN4", "VN5", "VN6", "VN7", "VN8", "VP1", "VP2", "VP3", "VP4", "VP5", "VP6", "VP7", "VP8", "t1", "t2", "t3", "t4", "t5", "t6", "t7", "t8", "tx", "dt1", "dt2", "dt3", "dt4", "tokr", "P1", "P2", "P3", "P4", "P5", "P6", "P7", "P8", "Px", "dP1", "dP2", "dP3", "dP4", "Go1", "Go2", "Go3", "Go4", "Go5", "Go6", "Go7", "Go8", "Gox", "dGo1", "dGo2", "dGo3", "dGo4", "Gm1", "Gm2", "Gm3", "Gm4", "Gm5", "Gm6", "Gm7", "Gm8", "Gmx", "dGm1", "dGm2", "dGm3", "dGm4", "Q1", "Q2", "Q3", "Q4", "Q5", "Q6", "Q7", "Q8", "Qa", "Qb", "Qc", "Qd" };
        /// <summary>
        /// Массив заголовков БД Средние показатели на русском языке
        /// </summary>
        public string[] Headers_Srednie_RUS = { "Время и дата", "ВН, ч", "ВН, ч", "ВН, ч", "ВН, ч", "ВН, ч", "ВН, ч", "ВН, ч", "ВН, ч", "ВП, ч", "ВП, ч", "ВП, ч", "ВП, ч", "ВП, ч", "ВП, ч", "ВП, ч", "ВП, ч", "t1, °C", "t2, °C", "t3, °C", "t4, °C", "t5, °C", "t6, °C", "t7, °C", "t8, °C", "tx, °C", "dt1,°C", "dt2,°C", "dt3,°C", "dt4,°C", "tokr, °C", "P1, МПа", "P2, МПа", "P3, МПа", "P4, МПа", "P5, МПа", "P6, МПа", "P7, МПа", "P8, МПа", "Px, МПа", "dP1, МПа", "dP2, МПа", "dP3, МПа", "dP4, МПа", "Go1, м3/ч", "Go2, м3/ч", "Go3, м3/ч", "Go4, м3/ч", "Go5, м3/ч", "Go6, м3/ч", "Go7, м3/ч", "Go8, м3/ч", "Gox, м3/ч", "dGo1, м3/ч", "dGo2, м3/ч", "dGo3, м3/ч", "dGo4, м3/ч", "Gm1, т/ч", "Gm2, т/ч", "Gm3, т/ч", "Gm4, т/ч", "Gm5, т/ч", "Gm6, т/ч", "Gm7, т/ч", "Gm8, т/ч", "Gmx, т/ч", "dGm1, т/ч", "dGm2, т/ч", "dGm3, т/ч", "dGm4, т/ч", "Q1, Гкал/ч", "Q2, Гкал/ч", "Q3, Гкал/ч", "Q4, Гкал/ч", "Q5, Гкал/ч", "Q6, Гкал/ч", "Q7, Гкал/ч", "Q8, Гкал/ч", "Qa, Гкал/ч", "Qb, Гкал/ч", "Qc, Гкал/ч", "Qd, Гкал/ч" };
        /// <summary>
        /// Массив заголовков для USB Интегральные Показатели
        /// </summary>
        public string[] Headers_Summarnue_USB = { "OnDateTime", "VN1, h", "VN2, h", "VN3, h", "VN4, h", "VN5, h", "VN6, h", "VN7, h", "VN8, h", "VP1, h", "VP2, h", "VP3, h", "VP4, h", "VP5, h", "VP6, h", "VP7, h", "VP8, h", "V1, m3", "V2, m3", "V3, m3", "V4, m3", "V5, m3", "V6, m3", "V7, m3", "V8, m3", "Vx, m3", "dV1, m3", "dV2, m3", "dV3, m3", "dV4, m3", "M1, t", "M2, t", "M3, t", "M4, t", "M5, t", "M6, t", "M7, t", "M8, t", "Mx, t", "dM1, t", "dM2, t", "dM3, t", "dM4, t", "Q1, Gcal", "Q2, Gcal", "Q3, Gcal", "Q4, Gcal", "Q5, Gcal", "Q6, Gcal", "Q7, Gcal", "Q8, Gcal", "Qa, Gcal", "Qb, Gcal", "Qc, Gcal", "Qd, Gcal" };
        /// <summary>
        /// Массив заголовков БД Интегральные Показатели
        /// </summary>
        public string[] Headers_Summarnue_DB = { "OnDateTime", "VN1", "VN2", "VN3", "VN4", "VN5", "VN6", "VN7", "VN8", "VP1", "VP2", "VP3", "VP4", "VP5", "VP6", "VP7", "VP8", "V1", "V2", "V3", "V4", "V5", "V6", "V7", "V8", "Vx", "dV1", "dV2", "dV3", "dV4", "M1", "M2", "M3", "M4", "M5", "M6", "M7", "M8", "Mx", "dM1", "dM2", "dM3", "dM4", "Q1", "Q2", "Q3", "Q4", "Q5", "Q6", "Q7", "Q8", "Qa", "Qb", "Qc", "Qd" };
        /// <summary>
        /// Массив заголовков БД Интегральные Показатели на русском языке
        /// </summary>
        public string[] Headers_Summarnue_RUS = { "Время и дата", "ВН, ч", "ВН, ч", "ВН, ч", "ВН, ч", "ВН, ч", "ВН, ч", "ВН, ч", "ВН, ч", "ВП, ч", "ВП, ч", "ВП, ч", "ВП, ч", "ВП, ч", "ВП, ч", "ВП, ч", "ВП, ч", "V1, м3", "V2, м3", "V3, м3", "V4, м3", "V5, м3", "V6, м3", "V7, м3", "V8, м3", "Vx, м3", "dV1, м3", "dV2, м3", "dV3, м3", "dV4, м3", "M1, т", "M2, т", "M3, т", "M4, т", "M5, т", "M6, т", "M7, т", "M8, т", "Mx, т", "dM1, т", "dM2, т", "dM3, т", "dM4, т", "Q1, Гкал", "Q2, Гкал", "Q3, Гкал", "Q4, Гкал", "Q5, Гкал", "Q6, Гкал", "Q7, Гкал", "Q8, Гкал", "Qa, Гкал", "Qb, Гкал", "Qc, Гкал", "Qd, Гкал" };
        /// <summary>
        /// конвертация заголовков Podsystems из DB в русские
        /// </summary>
        /// <param name="Header">Заголовок для конвертации</param>
        /// <returns></returns>
        public string ConvertPodSystemHeaders(string Header, string[] Headers_DB, string[] Headers_RUS)
        {
            // Linear search in which the first equal DB header wins and its index picks the
            // Russian text, so both arrays must stay aligned element for element. For example "P1"
            // sits at index 31 in Headers_Srednie_DB and returns "P1, МПа" from index 31 of
            // Headers_Srednie_RUS.
            for (int i = 0; i < Headers_DB.Count(); i++)
            {
                if (Headers_DB[i] == Header)
                {
                    return Headers_RUS[i];
                }
            }
            // An unknown header yields an empty string rather than an exception.
            return "";
        }
        /// <summary>
        /// Получение минимального или максимального значения OnDateTime для часового архива
        /// </summary>
        /// <param name="DBconnection">Подключение к базе данных</param>
        /// <param name="SerialNumber">Название таблицы (serial)</param>
        /// <param name="NameOfArxiv">Имя архива</param>
        /// <param name="IsMax">найти максимальное значение</param>
        /// <returns></returns>
        public string GetMinOrMaxDateTime(Microsoft.Data.Sqlite.SqliteConnection DBconnection, string SerialNumber, string NameOfArxiv, bool IsMax)
        {
            string Table = string.Empty;
            // Maps the archive's display name onto the table suffix. Any other name, including the
            // summary archive, leaves Table empty, and the query then names a table ending in an
            // underscore.
            switch (NameOfArxiv)
            {
                case "Часовой архив": Table = "hour"; break;
                case "Суточный архив": Table = "day"; break;
                case "Месячный архив": Table = "mont"; break;
            }

            Microsoft.Data.Sqlite.SqliteCommand command = DBconnection.CreateCommand();
            // MAX and MIN return exactly one row, so the loop reads at most that row. On a table
            // with no rows its value is NULL.
            if (IsMax) command.CommandText = $"SELECT MAX(OnDateTime) as OnDateTime FROM ak_{SerialNumber}_{Table} ";
            else command.CommandText = $"SELECT MIN(OnDateTime) as OnDateTime FROM ak_{SerialNumber}_{Table} ";

            // Every failure, from a missing table to a value that cannot be read as a date, is
            // swallowed and reported as null.
            try
            {
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The result is cut to the hour for display, so a stored time of 14:37
                        // comes back as "14:00" after the date.
                        return reader.GetDateTime("OnDateTime").ToString("dd.MM.yyyy HH:00");
                    }
                }
            }
            catch
            {
                return null;
            }

            // Reached only if the reader yields no row at all.
            return null;
        }
        /// <summary>
        /// Загрузить значения по заданным параметрам
        /// </summary>
        /// <param name="DBconnection">SqliteConnection</param>
        /// <param name="SerialNumber">Серийный номер прибора</param>
        /// <param name="NameOfArxiv">Имя архива</param>
        /// <param name="dateTimeStart">Время начала выборки</param>
        /// <param name="dateTimeEnd">Время окончания выборки</param>
        /// <param name="Limit">Кол-во записей</param>
        /// <param name="offset">Смещение</param>
        /// <returns></returns>
        public ArxivData LoadArxiv(Microsoft.Data.Sqlite.SqliteConnection DBconnection, string SerialNumber, string NameOfArxiv, DateTime? dateTimeStart, DateTime? dateTimeEnd, int Limit, int offset, out int CountRecords)
        {
            // IsMiddle selects the averages columns joined to srednie_podsystems, and IsSummary
            // selects the totals columns joined to summ_podsystems. Exactly one of them is set for
            // a recognised archive name.
            bool IsSummary = false;
            bool IsMiddle = false;
            CountRecords = 0;
            Microsoft.Data.Sqlite.SqliteCommand command = DBconnection.CreateCommand();
            ArxivData arxivData = new ArxivData();
            List<RowTables> rowTables = new List<RowTables>();

            // From here on NameOfArxiv holds the table suffix. An unrecognised name sets neither
            // flag; the count then runs against ak_<serial>_<name> exactly as given, and no row
            // query is built.
            switch (NameOfArxiv)
            {
                case "Часовой архив": NameOfArxiv = "hour"; IsMiddle = true; break;
                case "Суточный архив": NameOfArxiv = "day"; IsMiddle = true; break;
                case "Месячный архив": NameOfArxiv = "mont"; IsMiddle = true; break;
                case "Итоговый архив": NameOfArxiv = "summ"; IsSummary = true; break;
            }

            // Counts every row of the archive table regardless of the date range or paging, so
            // callers can size pagination against the whole archive. LIMIT 1 applies to the single
            // count row and changes nothing.
            command.CommandText = $"SELECT count(*) FROM ak_{SerialNumber}_{NameOfArxiv} LIMIT 1;";
            // A failing count, such as one against a table that does not exist, returns null
            // before any data is read and leaves CountRecords at 0.
            try
            {
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        CountRecords = reader.GetInt32("count(*)");
                    }
                }
            }
            catch
            {
                return null;
            }

            if (IsMiddle)
            {
                // Each measurement is rounded to three decimals in SQL and joined to the layout
                // row with the same TranzactionNumber. Every archive row therefore carries the
                // subsystem names and column lists stored with its transaction.
                command.CommandText = "SELECT t1.OnDateTime, round(t1.VN1, 3) as VN1, round(t1.VN2, 3) as VN2, round(t1.VN3, 3) as VN3, round(t1.VN4, 3) as VN4, round(t1.VN5, 3) as VN5, round(t1.VN6, 3) as VN6, round(t1.VN7, 3) as VN7, round(t1.VN8, 3) as VN8, round(t1.VP1, 3) as VP1, round(t1.VP2, 3) as VP2, round(t1.VP3, 3) as VP3, round(t1.VP4, 3) as VP4, round(t1.VP5, 3) as VP5, round(t1.VP6, 3) as VP6, round(t1.VP7, 3) as VP7, round(t1.VP8, 3) as VP8, round(t1.t1, 3) as t1, round(t1.t2, 3) as t2, round(t1.t3, 3) as t3, round(t1.t4, 3) as t4, round(t1.t5, 3) as t5, round(t1.t6, 3) as t6, round(t1.t7, 3) as t7, round(t1.t8, 3) as t8, round(t1.tx, 3) as tx, round(t1.dt1, 3) as dt1, round(t1.dt2, 3) as dt2, round(t1.dt3, 3) as dt3, round(t1.dt4, 3) as dt4, round(t1.tokr, 3) as tokr, round(t1.P1, 3) as P1, round(t1.P2, 3) as P2, round(t1.P3, 3) as P3, round(t1.P4, 3) as P4, round(t1.P5, 3) as P5, round(t1.P6, 3) as P6, round(t1.P7, 3) as P7, round(t1.P8, 3) as P8, round(t1.Px, 3) as Px, round(t1.dP1, 3) as dP1, round(t1.dP2, 3) as dP2, round(t1.dP3, 3) as dP3, round(t1.dP4, 3) as dP4, round(t1.Go1, 3) as Go1, round(t1.Go2, 3) as Go2, round(t1.Go3, 3) as Go3, round(t1.Go4, 3) as Go4, round(t1.Go5, 3) as Go5, round(t1.Go6, 3) as Go6, round(t1.Go7, 3) as Go7, round(t1.Go8, 3) as Go8, round(t1.Gox, 3) as Gox, round(t1.dGo1, 3) as dGo1, round(t1.dGo2, 3) as dGo2, round(t1.dGo3, 3) as dGo3, round(t1.dGo4, 3) as dGo4, round(t1.Gm1, 3) as Gm1, round(t1.Gm2, 3) as Gm2, round(t1.Gm3, 3) as Gm3, round(t1.Gm4, 3) as Gm4, round(t1.Gm5, 3) as Gm5, round(t1.Gm6, 3) as Gm6, round(t1.Gm7, 3) as Gm7, round(t1.Gm8, 3) as Gm8, round(t1.Gmx, 3) as Gmx, round(t1.dGm1, 3) as dGm1, round(t1.dGm2, 3) as dGm2, round(t1.dGm3, 3) as dGm3, round(t1.dGm4, 3) as dGm4, round(t1.Q1, 3) as Q1, round(t1.Q2, 3) as Q2, round(t1.Q3, 3) as Q3, round(t1.Q4, 3) as Q4, round(t1.Q5, 3) as Q5, round(t1.Q6, 3) as Q6, round(t1.Q7, 3) as Q7, round(t1.Q8, 3) as Q8, round(t1.Qa, 3) as Qa, round(t1.Qb, 3) as Qb, round(t1.Qc, 3) as Qc, round(t1.Qd, 3) as Qd, t2.NamePodSystem1, t2.NamePodSystem2, t2.NamePodSystem3, t2.NamePodSystem4, t2.NamePodSystem5, t2.NamePodSystem6, t2.NamePodSystem7, t2.NamePodSystem8, t2.Configuration1, t2.Configuration2, t2.Configuration3, t2.Configuration4, t2.Configuration5, t2.Configuration6, t2.Configuration7, t2.Configuration8 FROM ak_" + SerialNumber + "_" + NameOfArxiv + " t1, ak_" + SerialNumber + "_srednie_podsystems t2 WHERE ";
                // The date filter is inclusive at both ends and applies only when both bounds are
                // given; if either bound is missing, the whole archive is paged. The clause ends
                // with "and" so that the join condition appended next completes it.
                if (dateTimeStart != null && dateTimeEnd != null) command.CommandText += $" t1.OnDateTime >= '{dateTimeStart.Value.ToString("yyyy-MM-dd HH:mm:ss")}' and t1.OnDateTime <= '{dateTimeEnd.Value.ToString("yyyy-MM-dd HH:mm:ss")}' and ";
                // Newest rows come first. With Limit 100 and offset 200, the call returns the
                // 201st to 300th newest matching rows.
                command.CommandText += $" t1.TranzactionNumber = t2.TranzactionNumber ORDER BY t1.OnDateTime DESC " +
                                       $"LIMIT {Limit} OFFSET {offset}";   
            }
            if (IsSummary)
            {
                // Same shape as the averages query, but selects the V, M and Q total columns and
                // joins the summ_podsystems layout table.
                command.CommandText = $"SELECT t1.OnDateTime, round(t1.VN1, 3) as VN1, round(t1.VN2, 3) as VN2, round(t1.VN3, 3) as VN3, round(t1.VN4, 3) as VN4, round(t1.VN5, 3) as VN5, round(t1.VN6, 3) as VN6, round(t1.VN7, 3) as VN7, round(t1.VN8, 3) as VN8, round(t1.VP1, 3) as VP1, round(t1.VP2, 3) as VP2, round(t1.VP3, 3) as VP3, round(t1.VP4, 3) as VP4, round(t1.VP5, 3) as VP5, round(t1.VP6, 3) as VP6, round(t1.VP7, 3) as VP7, round(t1.VP8, 3) as VP8, round(t1.V1, 3) as V1, round(t1.V2, 3) as V2, round(t1.V3, 3) as V3, round(t1.V4, 3) as V4, round(t1.V5, 3) as V5, round(t1.V6, 3) as V6, round(t1.V7, 3) as V7, round(t1.V8, 3) as V8, round(t1.Vx, 3) as Vx, round(t1.dV1, 3) as dV1, round(t1.dV2, 3) as dV2, round(t1.dV3, 3) as dV3, round(t1.dV4, 3) as dV4, round(t1.M1, 3) as M1, round(t1.M2, 3) as M2, round(t1.M3, 3) as M3, round(t1.M4, 3) as M4, round(t1.M5, 3) as M5, round(t1.M6, 3) as M6, round(t1.M7, 3) as M7, round(t1.M8, 3) as M8, round(t1.Mx, 3) as Mx, round(t1.dM1, 3) as dM1, round(t1.dM2, 3) as dM2, round(t1.dM3, 3) as dM3, round(t1.dM4, 3) as dM4, round(t1.Q1, 3) as Q1, round(t1.Q2, 3) as Q2, round(t1.Q3, 3) as Q3, round(t1.Q4, 3) as Q4, round(t1.Q5, 3) as Q5, round(t1.Q6, 3) as Q6, round(t1.Q7, 3) as Q7, round(t1.Q8, 3) as Q8, round(t1.Qa, 3) as Qa, round(t1.Qb, 3) as Qb, round(t1.Qc, 3) as Qc, round(t1.Qd, 3) as Qd, t2.NamePodSystem1, t2.NamePodSystem2, t2.NamePodSystem3, t2.NamePodSystem4, t2.NamePodSystem5, t2.NamePodSystem6, t2.NamePodSystem7, t2.NamePodSystem8, t2.Configuration1, t2.Configuration2, t2.Configuration3, t2.Configuration4, t2.Configuration5, t2.Configuration6, t2.Configuration7, t2.Configuration8 FROM ak_{SerialNumber}_{NameOfArxiv} t1, ak_{SerialNumber}_summ_podsystems t2 WHERE ";
                if (dateTimeStart != null && dateTimeEnd != null) command.CommandText += $" t1.OnDateTime >= '{dateTimeStart.Value.ToString("yyyy-MM-dd HH:mm:ss")}' and t1.OnDateTime <= '{dateTimeEnd.Value.ToString("yyyy-MM-dd HH:mm:ss")}' and ";
                command.CommandText += $" t1.TranzactionNumber = t2.TranzactionNumber ORDER BY t1.OnDateTime DESC " +
                                       $"LIMIT {Limit} OFFSET {offset}";
            }
            try
            {
                using (var reader = command.ExecuteReader())
                {
                    // oldCRC and actualTables carry the current layout group from row to row, and
                    // a new group starts whenever the checksum changes. Rows are grouped only
                    // while consecutive, so a layout that reappears after another one forms a
                    // separate group.
                    ushort oldCRC = 0;
                    RowTables actualTables = null;

                    while (reader.Read())
                    {
                        // A fresh SredniePodsystems per row holds the layout and its checksum. It
                        // is used only to build the groups and is not part of the result.
                        SredniePodsystems sr = new SredniePodsystems();
                        
                        // DateTimeLoad keeps the raw OnDateTime text; the formatted value used in
                        // the tables is read again below.
                        sr.DateTimeLoad = reader.GetString("OnDateTime");
                        sr.NamePodSystems = new List<string>();
                        sr.Configuration = new List<string>();
                        
                        string summaryLine = "";

                        #region Read Names and Configurations for CRC
                        // Names and configurations from all eight slots are concatenated into one
                        // string, skipping NULL slots. The checksum of that string identifies this
                        // row's layout.
                        for (int i = 1; i <= 8; i++)
                        {
                            if (!reader.IsDBNull($"NamePodSystem{i}"))
                            {
                                string tmp = reader.GetString($"NamePodSystem{i}");
                                sr.NamePodSystems.Add(tmp);
                                summaryLine += tmp; // for compare
                            }

                            if (!reader.IsDBNull($"Configuration{i}"))
                            {
                                string tmp = reader.GetString($"Configuration{i}");
                                sr.Configuration.Add(tmp);
                                summaryLine += tmp; // for compare
                            }
                        }

                        // Only checksums are compared, never the strings themselves, so two
                        // layouts with equal checksums fall into one group.
                        sr.CRC = crc.ComputeChecksum_Str(summaryLine);
                        #endregion

                        // The null test makes the first row open a group even when its checksum
                        // equals the initial 0.
                        if (oldCRC != sr.CRC || actualTables == null)
                        {
                            oldCRC = sr.CRC;

                            // The finished group is stored before a new one replaces it; the last
                            // group is added after the loop.
                            if (actualTables != null) rowTables.Add(actualTables);

                            actualTables = new RowTables();
                            actualTables.tables = new List<Table>();
                            // ConfigName is the checksum as decimal text, not a readable name.
                            actualTables.ConfigName = oldCRC.ToString();

                            #region Create Tables
                            // Builds one Table per named subsystem. Configuration[i] is paired
                            // with NamePodSystems[i] by position; if the configuration list is
                            // shorter than the name list, the indexing throws and the whole load
                            // returns null.
                            for (int i = 0; i < sr.NamePodSystems.Count; i++)
                            {
                                Table table = new Table();
                                table.Name = sr.NamePodSystems[i];
                                // Stored column lists end with ';', so Split leaves a trailing
                                // empty entry, which the next line removes. "t1;P1;" becomes [t1,
                                // P1] and then [OnDateTime, t1, P1].
                                table.Headers = sr.Configuration[i].Split(';').ToList();
                                if (table.Headers.Count != 0 &&  table.Headers[table.Headers.Count-1] == "") table.Headers.RemoveAt(table.Headers.Count-1);
                                table.Headers.Insert(0, "OnDateTime");
                                table.RowData = new List<RowData>();

                                actualTables.tables.Add(table);
                            }
                            #endregion
                        }

                        // Each reader row adds one RowData to every table of the current group, so
                        // all tables in a group hold the same number of rows.
                        for (int i = 0; i < actualTables.tables.Count; i++)
                        {
                            RowData rowData = new RowData();
                            rowData.Data = new List<string>();

                            for (int j = 0; j < actualTables.tables[i].Headers.Count; j++)
                            {
                                string res = "";
                                // Header names double as column names of the query result, so each
                                // value is read by name. OnDateTime is reformatted to dd.MM.yyyy
                                // HH:mm:ss, while the rounded measurements are taken as text.
                                if (actualTables.tables[i].Headers[j] == "OnDateTime")
                                {
                                    res = reader.GetDateTime(actualTables.tables[i].Headers[j]).ToString("dd.MM.yyyy HH:mm:ss");
                                }
                                else
                                {
                                    res = reader.GetString(actualTables.tables[i].Headers[j]);
                                }
                                rowData.Data.Add(res);
                            }

                            actualTables.tables[i].RowData.Add(rowData);
                        }

                        
                    }

                    // Stores the last open group. With no matching rows, rowTables stays empty and
                    // an ArxivData with an empty list is returned.
                    if (actualTables != null) rowTables.Add(actualTables);
                }

                arxivData.RowTables = rowTables;
                return arxivData;
            }
            catch
            {
                // Any read failure discards the partial result and returns null; CountRecords
                // keeps the count already read.
                return null;
            }
        }
        /// <summary>
        /// Загрузка списка Podsystem
        /// </summary>
        /// <param name="DBconnection">SqliteConnection</param>
        /// <param name="SerialNumber">Серийный номер прибора</param>
        /// <returns></returns>
        public List<SredniePodsystems> LoadListSredniePodsystems(Microsoft.Data.Sqlite.SqliteConnection DBconnection, string SerialNumber)
        {
            // Returns every row of the averages layout table. An empty table gives an empty list,
            // and any failure gives null.
            List<SredniePodsystems> sredniePodsystems = new List<SredniePodsystems>();
            Microsoft.Data.Sqlite.SqliteCommand command = DBconnection.CreateCommand();
            // date(datetime) orders by calendar day only, so rows written on the same day have no
            // defined order among themselves.
            command.CommandText = $"SELECT datetime, NamePodSystem1, NamePodSystem2, NamePodSystem3, NamePodSystem4, NamePodSystem5, NamePodSystem6, NamePodSystem7, NamePodSystem8,  Configuration1, Configuration2, Configuration3, Configuration4, Configuration5, Configuration6, Configuration7, Configuration8  FROM ak_{SerialNumber}_srednie_podsystems ORDER BY date(datetime)  DESC";
            try
            {
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        SredniePodsystems sr = new SredniePodsystems();
                        sr.DateTimeLoad = reader.GetString("datetime");
                        sr.NamePodSystems = new List<string>();
                        sr.Configuration = new List<string>();
                        // NULL slots are skipped, so the lists are compacted and a position in
                        // them need not equal the slot number.
                        for (int i = 1; i <= 8; i++)
                        {
                            if (!reader.IsDBNull($"NamePodSystem{i}"))
                            {
                                sr.NamePodSystems.Add(reader.GetString($"NamePodSystem{i}"));
                            }
                            if (!reader.IsDBNull($"Configuration{i}"))
                            {
                                sr.Configuration.Add(reader.GetString($"Configuration{i}"));
                            }
                        }
                        sredniePodsystems.Add(sr);
                    }
                }

                return sredniePodsystems;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Записать данные из формы DeviceConfigureForm в базу данных SQLite
        /// </summary>
        /// <param name="DBconnection">Подключение к базе данных</param>
        /// <param name="Description">Baзвание объекта</param>
        /// <param name="Adres">Адрес объекта</param>
        /// <param name="People">Контактное лицо</param>
        /// <param name="Tel">Тел. Контактного лица</param>
        /// <param name="Document">№ Договора</param>
        /// <param name="SerialNumber">Серийный номер устройства тмп3040</param>
        public void SetInfoDevice(Microsoft.Data.Sqlite.SqliteConnection DBconnection, string Description, string Adres, string People, string Tel, string Document, string SerialNumber)
        {
            // Updates the existing device_description row for the serial; nothing is inserted when
            // no row matches. Unlike the readers, this method lets exceptions reach the caller.
            Microsoft.Data.Sqlite.SqliteCommand command = DBconnection.CreateCommand();
            command.CommandText = "UPDATE device_description SET description = $description, adres = $adres, people = $people, tel = $tel, document = $document WHERE serialNumber = $serialNumber";
            // Null arguments are stored as empty strings, so this method never writes NULL into
            // these columns.
            command.Parameters.AddWithValue("$description", Description ?? "");
            command.Parameters.AddWithValue("$adres", Adres ?? "");
            command.Parameters.AddWithValue("$people", People ?? "");
            command.Parameters.AddWithValue("$tel", Tel ?? "");
            command.Parameters.AddWithValue("$document", Document ?? "");
            command.Parameters.AddWithValue("$serialNumber", SerialNumber ?? "");
            command.ExecuteNonQuery();
            
        }
        /// <summary>
        /// Возвращает таблицы на устройствах
        /// </summary>
        /// <param name="DBconnection">Подключение к базе данных</param>
        /// <returns></returns>
        public List<DeviceSerialAndDescription> GetTableOnDevices(Microsoft.Data.Sqlite.SqliteConnection DBconnection)
        {
            List<DeviceSerialAndDescription> devicesWithData = new List<DeviceSerialAndDescription>();
            Microsoft.Data.Sqlite.SqliteCommand command = DBconnection.CreateCommand();
            // A device is recognised by the presence of its averages layout table, not by a
            // device_description row.
            command.CommandText = "SELECT name FROM sqlite_master WHERE type='table'";
            try
            {
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string name = reader.GetString(0);
                        // The serial is the text between the first three characters and the
                        // suffix. For "ak_12345_srednie_podsystems", poz is 8 and Substring(3, 5)
                        // gives "12345".
                        int poz = name.LastIndexOf("_srednie_podsystems");
                        if (poz != -1)
                        {
                            string serialName = name.Substring(3, poz - 3);
                            DeviceSerialAndDescription device = new DeviceSerialAndDescription();
                            device.SerialNumber = serialName;
                            devicesWithData.Add(device);
                        }
                    }
                }
            }
            catch
            {
                return null;
            }

            // Descriptions are loaded only after the table scan has closed its reader. A device
            // with no readable device_description row makes the whole call return null rather than
            // a partial list.
            for (int i = 0; i < devicesWithData.Count; i++)
            {
                DeviceSerialAndDescription dd = GetInfoDevice(DBconnection, devicesWithData[i].SerialNumber); 
                if (dd != null)
                {
                    devicesWithData[i].Adres = dd.Adres;
                    devicesWithData[i].Description = dd.Description;
                    devicesWithData[i].People = dd.People;
                    devicesWithData[i].Tel = dd.Tel;
                    devicesWithData[i].Document = dd.Document;
                }
                else
                    return null;
            }
            return devicesWithData;
        }
        /// <summary>
        /// Получить информацию об устройстве по серийному номеру
        /// </summary>
        /// <param name="DBconnection">Подключение к базе данных</param>
        /// <param name="SerialNumber">Серийный номер устройства</param>
        /// <returns></returns>
        public DeviceSerialAndDescription GetInfoDevice(Microsoft.Data.Sqlite.SqliteConnection DBconnection, string SerialNumber)
        {
            Microsoft.Data.Sqlite.SqliteCommand command = DBconnection.CreateCommand();
            command.CommandText = "SELECT adres, description, people, tel, document FROM device_description WHERE serialNumber=$serialNumber";
            command.Parameters.AddWithValue("$serialNumber", SerialNumber ?? "");
            // Returns the first matching row; no row, or any failure while reading it, gives null.
            try
            {
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        return new DeviceSerialAndDescription()
                        {
                            SerialNumber = SerialNumber,
                            Adres = reader.GetString(0),
                            Description = reader.GetString(1),
                            People = reader.GetString(2),
                            Tel = reader.GetString(3),
                            Document = reader.GetString(4)
                        };
                    }
                }

                return null;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Добавляет данные в базу данных
        /// </summary>
        /// <param name="DBconnection">Подключение к базе данных</param>
        /// <param name="SerialNumber">Серийный номер прибора</param>
        /// <param name="FileName">Имя файла (для ограничения типов файлов)</param>
        /// <param name="fileLength">Размер int </param>
        /// <param name="csvfile">Структура csv файла (класс CSVfile)</param>
        /// <param name="mainForm">Форма для сообщений</param>
        /// <returns></returns>
        public ResultAddDataToDataBase AddDataToDataBase(Microsoft.Data.Sqlite.SqliteConnection DBconnection, string SerialNumber, string FileName, long fileLength, CSVfile csvfile, string Tranzaction_id, ResultAddDataToDataBase LastResultAddDataToDataBase, MainForm mainForm)
        {
            string tbl = "";
            bool IsMiddle = false;
            bool IsSummary = false;

            // Only the four known file names set a flag. Any other name still gets a table name
            // built from it, but its column lists stay empty.
            switch (FileName)
            {
                case "day.csv":
                case "hour.csv":
                case "mont.csv": IsMiddle = true; break;
                case "summ.csv": IsSummary = true; break;
            }
            
            // Strips the four-character extension: "hour.csv" for serial 123 gives ak_123_hour.
            tbl = $"ak_{SerialNumber}_{FileName.Substring(0, FileName.Length-4)}";

            // Progress step per CSV row. A 10000-byte file with 99 data rows advances the bar by
            // 10000 / 100 = 100 per row, and the +1 also keeps an empty file from dividing by
            // zero.
            int RowInBytes = (int)(fileLength / (csvfile.Data.Count + 1));

            // Подготавливаем данные о данных
            Microsoft.Data.Sqlite.SqliteCommand command = new Microsoft.Data.Sqlite.SqliteCommand("begin", DBconnection);
            // begin opens one explicit transaction so that every insert of this file commits
            // together at end. It runs before the try, so a failure here reaches the caller
            // without a rollback.
            command.ExecuteNonQuery();

            // A failure rolls the transaction back, so that the connection can take the next file.
            try
            {
                string namesPodSystems = "";
                string namesPodSystemValue = "";
                string configurationX = "";
                string configurationVariables = "";
                string summaryLine = "";

                // Builds the column-name fragments and their values for each subsystem. Each
                // fragment ends with a separator so that TranzactionNumber can be appended
                // directly in the INSERT.
                for (int i = 0; i < csvfile.PodSystemName.Count; i++)
                {
                    namesPodSystems += $"NamePodSystem{i + 1}, ";
                    configurationX += $"Configuration{i + 1}, ";
                    // Names are written into the SQL text as literals, with any single quote
                    // doubled inside the quotes.
                    namesPodSystemValue += ($"'{csvfile.PodSystemName[i]?.Replace("'", "''")}',");
                    if (IsMiddle)
                    {
                        // The layout table receives the database column names joined by ';', while
                        // summaryLine collects the same names joined by ',' to serve as the column
                        // list of each data INSERT. Headers not found in the USB array are dropped
                        // from both.
                        configurationVariables += ($"'{ConvertPodSystemHeadersUSBtoBD(csvfile.PodSystemHeaders[i], Headers_Srednie_USB, Headers_Srednie_DB, ";")}',");
                        summaryLine += ConvertPodSystemHeadersUSBtoBD(csvfile.PodSystemHeaders[i], Headers_Srednie_USB, Headers_Srednie_DB, ",");
                    }
                    if (IsSummary)
                    {
                        configurationVariables += $"'{ConvertPodSystemHeadersUSBtoBD(csvfile.PodSystemHeaders[i], Headers_Summarnue_USB, Headers_Summarnue_DB, ";")}',";
                        summaryLine += ConvertPodSystemHeadersUSBtoBD(csvfile.PodSystemHeaders[i], Headers_Summarnue_USB, Headers_Summarnue_DB, ",");
                    }
                }

                // Records whether this file inserted at least one row into an averages table or a
                // summary table.
                ResultAddDataToDataBase currentResultAddDataToDataBase = new ResultAddDataToDataBase();
                // Проверяем строки в БД
                for (int i = 0; i < csvfile.Data.Count; i++)
                {
                    // Rows are matched on the CSV timestamp in column 1, so a row whose time
                    // already exists is left unchanged even if its values differ.
                    string RowID = CheckRowExist(DBconnection, tbl, csvfile.Data[i][1]); // Проверка существования данных

                    switch (RowID)
                    {
                        // null comes from a failed lookup or an unparseable timestamp.
                        // CreateTable.CreateTables is run for the serial before the row is
                        // inserted.
                        case null: // Ошибка проверки
                        {
                            CreateTable tableEditor = new CreateTable();
                            tableEditor.CreateTables(SerialNumber, DBconnection);
                            AddPokazaniyaNewRow(DBconnection, tbl, i, csvfile, summaryLine, Tranzaction_id);
                            if(IsMiddle) currentResultAddDataToDataBase.IsAddedInSrednie_podsystems = true;
                            if(IsSummary) currentResultAddDataToDataBase.IsAddedInSummarnue_podsystems = true;
                        }
                        break;
                        case "": // Данных нет
                            AddPokazaniyaNewRow(DBconnection, tbl, i, csvfile, summaryLine, Tranzaction_id);
                            if (IsMiddle) currentResultAddDataToDataBase.IsAddedInSrednie_podsystems = true;
                            if (IsSummary) currentResultAddDataToDataBase.IsAddedInSummarnue_podsystems = true;
                            break;
                        default:  // Данные уже есть
                            break;
                    }

                    // Progress updates are marshalled onto the UI thread with Invoke, which blocks
                    // this loop until the form has applied them. A null form skips reporting.
                    if (mainForm != null)
                    {
                        mainForm.Invoke(new Action(() =>
                        {
                            mainForm.StripProgressBar.Value += RowInBytes;
                            mainForm.StripStatusLabel.Text = $"Идет загрузка ({mainForm.StripProgressBar.Value}/{mainForm.StripProgressBar.Maximum})";
                        }));
                    }
                }

                // The layout row is written only when this file inserted data and the previous
                // file of the same upload had not already done so. Hour, day and mont files
                // therefore share one averages layout row when the caller passes each result back
                // in. LastResultAddDataToDataBase must not be null.
                if (!LastResultAddDataToDataBase.IsAddedInSrednie_podsystems && currentResultAddDataToDataBase.IsAddedInSrednie_podsystems)
                    AddPodsystemsRow(DBconnection, $"ak_{SerialNumber}_srednie_podsystems", namesPodSystems, namesPodSystemValue, configurationX, configurationVariables, Tranzaction_id);

                if (!LastResultAddDataToDataBase.IsAddedInSummarnue_podsystems && currentResultAddDataToDataBase.IsAddedInSummarnue_podsystems)
                    AddPodsystemsRow(DBconnection, $"ak_{SerialNumber}_summ_podsystems", namesPodSystems, namesPodSystemValue, configurationX, configurationVariables, Tranzaction_id);
            
                // end commits the transaction; the result is returned so the caller can pass it in
                // with the next file.
                command = new Microsoft.Data.Sqlite.SqliteCommand("end", DBconnection);
                command.ExecuteNonQuery();
                return currentResultAddDataToDataBase;
            }
            catch
            {
                // sqlite3_get_autocommit returns 0 only while a transaction is open, so the
                // rollback is issued only if the begin is still in effect. The exception is then
                // rethrown unchanged.
                if (SQLitePCL.raw.sqlite3_get_autocommit(DBconnection.Handle) == 0)
                    new Microsoft.Data.Sqlite.SqliteCommand("rollback", DBconnection).ExecuteNonQuery();
                throw;
            }
        }
        /// <summary>
        /// Добавление новой строки в БД - Показания
        /// </summary>
        /// <param name="DBconnection">Подключение к базе данных</param>
        /// <param name="TableName">Название таблицы</param>
        /// <param name="index">Индекс строки в csv файле для добавления</param>
        /// <param name="csvfile">Структура csv файла (класс CSVfile)</param>
        /// <param name="ConfigurationVarible">Конфигурационные данные</param>
        private void AddPokazaniyaNewRow(Microsoft.Data.Sqlite.SqliteConnection DBconnection, string TableName, int index, CSVfile csvfile, string ConfigurationVarible, string Tranzaction_id)
        {
            Microsoft.Data.Sqlite.SqliteCommand command = DBconnection.CreateCommand();

            string values = "";

            // Data columns 0 and 1 are skipped; column 1 holds the timestamp parsed below.
            int start = 2;

            // PodSystemStartIndex marks the boundaries. Values are taken from start up to the next
            // marker, then the two columns at that marker are skipped. With markers [0, 10, 20],
            // columns 2 to 9 and 12 to 19 are bound, and nothing after the last marker is read.
            for (int i = 1; i < csvfile.PodSystemStartIndex.Count; i++)
            {
                for (int j = start; j < csvfile.PodSystemStartIndex[i]; j++)
                {
                    // Parameters are named $v0, $v1 and so on by count, and their order must match
                    // the column list in ConfigurationVarible one to one or SQLite rejects the
                    // INSERT. Null cells are bound as empty strings.
                    string parameterName = $"$v{command.Parameters.Count}";
                    command.Parameters.AddWithValue(parameterName, csvfile.Data[index][j] ?? "");
                    values += $"{parameterName},";
                }
                start = csvfile.PodSystemStartIndex[i] + 2;
            }

            DateTime OnDateTime;
            try
            {
                // Tries the short form first (unpadded parts, two-digit year), then the padded
                // four-digit-year form. If neither parses, the method returns without inserting
                // the row.
                OnDateTime = DateTime.ParseExact(csvfile.Data[index][1], "d.M.yy H:m", System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                try
                {
                    OnDateTime = DateTime.ParseExact(csvfile.Data[index][1], "dd.MM.yyyy H:mm", System.Globalization.CultureInfo.InvariantCulture);
                }
                catch
                {
                    return;
                }
            }
            
            // datetime records the import time from the local clock, and OnDateTime is stored with
            // seconds forced to 00, the same form CheckRowExist searches for. ConfigurationVarible
            // ends in a comma, so TranzactionNumber follows it directly.
            command.CommandText += $"INSERT INTO {TableName} (id, datetime, OnDateTime, {ConfigurationVarible}TranzactionNumber) VALUES (NULL, '{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}', '{OnDateTime.ToString("yyyy-MM-dd HH:mm:00")}', {values}$tranzaction);";
            command.Parameters.AddWithValue("$tranzaction", Tranzaction_id ?? "");
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Добавление новой строки в БД - PodSystems
        /// </summary>
        /// <param name="DBconnection">Подключение к базе данных</param>
        /// <param name="TableName">Название таблицы</param>
        /// <param name="NamePodSystemX">Заголовки имен</param>
        /// <param name="NamePodSystemValue">Имена</param>
        /// <param name="ConfigurationX">Заголовки конфигураций</param>
        /// <param name="ConfigurationVarible">Конфигурационные данные</param>
        /// <param name="Tranzaction_id">TranzactionNumber</param>
        private void AddPodsystemsRow(Microsoft.Data.Sqlite.SqliteConnection DBconnection, string TableName, string NamePodSystemX, string NamePodSystemValue, string ConfigurationX, string ConfigurationVarible, string Tranzaction_id)
        {
            Microsoft.Data.Sqlite.SqliteCommand command = DBconnection.CreateCommand();
            // Both fragments end in a separator, so for two subsystems the column list reads
            // NamePodSystem1, NamePodSystem2, Configuration1, Configuration2, TranzactionNumber.
            // The values are pre-quoted SQL literals in the same order.
            command.CommandText += $"INSERT INTO {TableName} (id, datetime, {NamePodSystemX}{ConfigurationX}TranzactionNumber) " + 
                                   $"VALUES (NULL, '{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}', {NamePodSystemValue + ConfigurationVarible}$tranzaction); ";
            command.Parameters.AddWithValue("$tranzaction", Tranzaction_id ?? "");
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// конвертируем USB заголовки в заголовки БД
        /// </summary>
        /// <param name="USBnames">Название из USB</param>
        /// <param name="Headers_USB">Статичный массив USB заголовков </param>
        /// <param name="Headers_DB">Статичный массив БД заголовков</param>
        /// <returns></returns>
        private string ConvertPodSystemHeadersUSBtoBD(List<string> USBnames, string[] Headers_USB, string[] Headers_DB, string Delimiter)
        {
            // Each USB header is looked up in Headers_USB and replaced by the database name at the
            // same index, followed by Delimiter; unknown headers are dropped. For ["t1, 'C", "P1,
            // MPa"] and ";", the result is "t1;P1;", and an empty list yields an empty string.
            string newHeader = "";
            if (USBnames.Count() > 0)
            {
                for (int i = 0; i < USBnames.Count(); i++)
                {
                    for (int j = 0; j < Headers_USB.Count(); j++)
                    {
                        if (USBnames[i] == Headers_USB[j])
                        {
                            newHeader += Headers_DB[j]+Delimiter;
                            break;
                        }
                    }
                }
            }
            return newHeader;
        }
        /// <summary>
        /// Проверяем существует ли данный срез в базе данных
        /// </summary>
        /// <param name="DBconnection">Подключение к базе данных</param>
        /// <param name="TableName">Названии таблицы, где надо проверить срез</param>
        /// <param name="OnDateTime">Время среза datetime в show.csv</param>
        /// <returns></returns>
        private string CheckRowExist(Microsoft.Data.Sqlite.SqliteConnection DBconnection, string TableName, string OnDateTime)
        {
            // Three outcomes are possible. The method returns null when the timestamp cannot be
            // parsed or the query fails, an empty string when no row has that OnDateTime, and
            // otherwise the id of the first matching row as text.
            DateTime SrezOnDateTime;
            try
            {
                SrezOnDateTime = DateTime.ParseExact(OnDateTime, "d.M.yy H:m", System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                try
                {
                    SrezOnDateTime = DateTime.ParseExact(OnDateTime, "dd.MM.yyyy H:mm", System.Globalization.CultureInfo.InvariantCulture);
                }
                catch
                {
                    return null;
                }
            }

            Microsoft.Data.Sqlite.SqliteCommand command = DBconnection.CreateCommand();
            // The parsed time is reformatted to the stored form with seconds 00, so CSV text in
            // either accepted format matches the value AddPokazaniyaNewRow wrote.
            command.CommandText = $"SELECT id FROM {TableName} WHERE OnDateTime = '{SrezOnDateTime.ToString("yyyy-MM-dd HH:mm:00")}'";
            try
            {
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        return reader.GetString(0);
                    }
                    return "";
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
