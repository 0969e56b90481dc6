// Stand-in for System.Data.DataReaderExtensions, which .NET has and .NET Framework 4.8 lacks: the
// reads by column name that DataBaseClass makes, each looking the column up with GetOrdinal.
using System.Data.Common;

namespace System.Data
{
    public static class DataReaderExtensions
    {
        public static string GetString(this DbDataReader reader, string name)
        {
            return reader.GetString(reader.GetOrdinal(name));
        }

        public static int GetInt32(this DbDataReader reader, string name)
        {
            return reader.GetInt32(reader.GetOrdinal(name));
        }

        public static DateTime GetDateTime(this DbDataReader reader, string name)
        {
            return reader.GetDateTime(reader.GetOrdinal(name));
        }

        public static bool IsDBNull(this DbDataReader reader, string name)
        {
            return reader.IsDBNull(reader.GetOrdinal(name));
        }
    }
}
