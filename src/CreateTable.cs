/*
 * Creates and drops the SQLite schema for one device serial number. CreateTables batches into a
 * single command the shared device_description table, a new description row, and six per-serial
 * tables: hour, day and month averages, totals, and two sub-system tables. DeleteTables drops the
 * same six tables and deletes the serial's description rows. Table names are built from the serial
 * and double-quoted, while the serial stored in device_description is bound as $serialNumber.
 */
using Microsoft.Data.Sqlite;
using System;

namespace BrasaTia
{
    public class CreateTable
    {
        public void CreateTables(string SerialNumber, SqliteConnection DBconnection)
        {
            var MyCommand = DBconnection.CreateCommand();

            // Only the shared table uses IF NOT EXISTS; the per-serial CREATE TABLE statements do
            // not, so calling this again for an existing serial makes the command throw when it
            // reaches them.
            MyCommand.CommandText = "CREATE TABLE IF NOT EXISTS device_description (\"id\" INTEGER NOT NULL,\"serialNumber\"  TEXT,\"adres\"  TEXT,\"description\"  TEXT,\"people\"  TEXT,\"tel\"  TEXT,\"document\"  TEXT,PRIMARY KEY (\"id\"));";
            // Passing NULL for the INTEGER PRIMARY KEY lets SQLite assign the id; the other text
            // columns start empty.
            MyCommand.CommandText += "INSERT INTO device_description (id, serialNumber, adres, description, people, tel, document) VALUES (NULL, $serialNumber, '', '', '', '', ''); ";
            // A null serial is stored as an empty string, and the table names below concatenate
            // null as empty too, giving for example "ak__hour".
            MyCommand.Parameters.AddWithValue("$serialNumber", SerialNumber ?? "");

            // Hour, day and month tables share the averages layout from CreateSrednieTableStr.
            MyCommand.CommandText += CreateSrednieTableStr(QuoteTableName("ak_" + SerialNumber + "_hour"));
            MyCommand.CommandText += CreateSrednieTableStr(QuoteTableName("ak_" + SerialNumber + "_day"));
            MyCommand.CommandText += CreateSrednieTableStr(QuoteTableName("ak_" + SerialNumber + "_mont"));

            MyCommand.CommandText += CreateSummarnueTableStr(QuoteTableName("ak_" + SerialNumber + "_summ"));

            MyCommand.CommandText += CreatePodsystemsTableStr(QuoteTableName("ak_" + SerialNumber + "_srednie_podsystems"));
            MyCommand.CommandText += CreatePodsystemsTableStr(QuoteTableName("ak_" + SerialNumber + "_summ_podsystems"));

            // All statements run through this one ExecuteNonQuery call, in the order they were
            // appended.
            MyCommand.ExecuteNonQuery();
        }

        public void DeleteTables(string SerialNumber, SqliteConnection DBconnection)
        {
            var MyCommand = DBconnection.CreateCommand();

            // DROP TABLE IF EXISTS means missing tables cause no error, so this also works for a
            // serial whose tables were never created.
            MyCommand.CommandText = "DROP TABLE IF EXISTS " + QuoteTableName("ak_" + SerialNumber + "_hour") + "; ";
            MyCommand.CommandText += "DROP TABLE IF EXISTS " + QuoteTableName("ak_" + SerialNumber + "_day") + "; ";
            MyCommand.CommandText += "DROP TABLE IF EXISTS " + QuoteTableName("ak_" + SerialNumber + "_mont") + "; ";
            MyCommand.CommandText += "DROP TABLE IF EXISTS " + QuoteTableName("ak_" + SerialNumber + "_summ") + "; ";
            MyCommand.CommandText += "DROP TABLE IF EXISTS " + QuoteTableName("ak_" + SerialNumber + "_srednie_podsystems") + "; ";
            MyCommand.CommandText += "DROP TABLE IF EXISTS " + QuoteTableName("ak_" + SerialNumber + "_summ_podsystems") + "; ";
            // Removes every description row with this serial, including duplicates left by
            // repeated creation.
            MyCommand.CommandText += "DELETE FROM device_description WHERE serialNumber = $serialNumber; ";
            MyCommand.Parameters.AddWithValue("$serialNumber", SerialNumber ?? "");

            MyCommand.ExecuteNonQuery();
        }

        private static string QuoteTableName(string TableName)
        {
            // Doubling embedded quotes keeps the name a single identifier: a serial a"b gives
            // "ak_a""b_hour".
            return "\"" + TableName.Replace("\"", "\"\"") + "\"";
        }

        private string CreatePodsystemsTableStr(string TableName)
        {
            // Same layout for the averaged and summed sub-system tables: transaction number,
            // timestamp text, and eight name plus eight configuration text slots.
            return "CREATE TABLE " + TableName + " (\"id\" INTEGER NOT NULL,\"TranzactionNumber\"  INTEGER NOT NULL,\"datetime\"  TEXT,\"NamePodSystem1\"  TEXT,\"NamePodSystem2\"  TEXT,\"NamePodSystem3\"  TEXT,\"NamePodSystem4\"  TEXT,\"NamePodSystem5\"  TEXT,\"NamePodSystem6\"  TEXT,\"NamePodSystem7\"  TEXT,\"NamePodSystem8\"  TEXT,\"Configuration1\"  TEXT,\"Configuration2\"  TEXT,\"Configuration3\"  TEXT,\"Configuration4\"  TEXT,\"Configuration5\"  TEXT,\"Configuration6\"  TEXT,\"Configuration7\"  TEXT,\"Configuration8\"  TEXT,PRIMARY KEY (\"id\"));";
        }

        private string CreateSummarnueTableStr(string TableName)
        {
            // Totals layout: eight channels each of VN, VP, V, M and Q, plus Vx, Mx, dV1–dV4,
            // dM1–dM4 and Qa–Qd, keyed by id.
            return "CREATE TABLE " + TableName + " ('id'  INTEGER NOT NULL,'TranzactionNumber'  INTEGER NOT NULL,'datetime'  TEXT,'OnDateTime'  TEXT, 'VN1'  REAL, 'VN2'  REAL, 'VN3'  REAL, 'VN4'  REAL, 'VN5'  REAL, 'VN6'  REAL, 'VN7'  REAL, 'VN8'  REAL, 'VP1'  REAL, 'VP2'  REAL, 'VP3'  REAL, 'VP4'  REAL, 'VP5'  REAL, 'VP6'  REAL, 'VP7'  REAL, 'VP8'  REAL, 'V1'  REAL, 'V2'  REAL, 'V3'  REAL, 'V4'  REAL, 'V5'  REAL, 'V6'  REAL, 'V7'  REAL, 'V8'  REAL, 'Vx'  REAL, 'dV1'  REAL, 'dV2'  REAL, 'dV3'  REAL, 'dV4'  REAL, 'M1'  REAL, 'M2'  REAL, 'M3'  REAL, 'M4'  REAL, 'M5'  REAL, 'M6'  REAL, 'M7'  REAL, 'M8'  REAL, 'Mx'  REAL, 'dM1'  REAL, 'dM2'  REAL, 'dM3'  REAL, 'dM4'  REAL, 'Q1'  REAL, 'Q2'  REAL, 'Q3'  REAL, 'Q4'  REAL, 'Q5'  REAL, 'Q6'  REAL, 'Q7'  REAL, 'Q8'  REAL, 'Qa'  REAL, 'Qb'  REAL, 'Qc'  REAL, 'Qd'  REAL, PRIMARY KEY ('id') ); ";
        }

        private string CreateSrednieTableStr(string TableName)
        {
            // Averages layout: six BLOB error and alarm fields, an integer temp, then
            // eight-channel REAL groups with x and d variants for t, P, Go and Gm, plus VN, VP,
            // tokr and Q columns.
            return "CREATE TABLE " + TableName + " ('id'  INTEGER NOT NULL,'TranzactionNumber'  INTEGER NOT NULL,'datetime'  TEXT,'OnDateTime'  TEXT, 'errors_temperatura'  BLOB, 'errors_davlenie'  BLOB, 'errors_volume'  BLOB, 'errors_massa'  BLOB, 'errors_energi'  BLOB, 'avariya_contur'  BLOB, 'temp'  INTEGER, 'VN1'  REAL, 'VN2'  REAL, 'VN3'  REAL, 'VN4'  REAL, 'VN5'  REAL, 'VN6'  REAL, 'VN7'  REAL, 'VN8'  REAL, 'VP1'  REAL, 'VP2'  REAL, 'VP3'  REAL, 'VP4'  REAL, 'VP5'  REAL, 'VP6'  REAL, 'VP7'  REAL, 'VP8'  REAL, 't1'  REAL, 't2'  REAL, 't3'  REAL, 't4'  REAL, 't5'  REAL, 't6'  REAL, 't7'  REAL, 't8'  REAL, 'tx'  REAL, 'dt1'  REAL, 'dt2'  REAL, 'dt3'  REAL, 'dt4'  REAL, 'tokr'  REAL, 'P1'  REAL, 'P2'  REAL, 'P3'  REAL, 'P4'  REAL, 'P5'  REAL, 'P6'  REAL, 'P7'  REAL, 'P8'  REAL, 'Px'  REAL, 'dP1'  REAL, 'dP2'  REAL, 'dP3'  REAL, 'dP4'  REAL, 'Go1'  REAL, 'Go2'  REAL, 'Go3'  REAL, 'Go4'  REAL, 'Go5'  REAL, 'Go6'  REAL, 'Go7'  REAL, 'Go8'  REAL, 'Gox'  REAL, 'dGo1'  REAL, 'dGo2'  REAL, 'dGo3'  REAL, 'dGo4'  REAL, 'Gm1'  REAL, 'Gm2'  REAL, 'Gm3'  REAL, 'Gm4'  REAL, 'Gm5'  REAL, 'Gm6'  REAL, 'Gm7'  REAL, 'Gm8'  REAL, 'Gmx'  REAL, 'dGm1'  REAL, 'dGm2'  REAL, 'dGm3'  REAL, 'dGm4'  REAL, 'Q1'  REAL, 'Q2'  REAL, 'Q3'  REAL, 'Q4'  REAL, 'Q5'  REAL, 'Q6'  REAL, 'Q7'  REAL, 'Q8'  REAL, 'Qa'  REAL, 'Qb'  REAL, 'Qc'  REAL, 'Qd'  REAL, PRIMARY KEY ('id') ); ";
        }
    }
}
