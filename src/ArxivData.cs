/*
 * Plain data classes for a nested archive: a list of configurations, each holding named tables
 * whose headers and rows are lists of strings.
 */
using System.Collections.Generic;

namespace BrasaTia
{
    public class ArxivData
    {
        public List<RowTables> RowTables { get; set; }
    }

    public class RowTables
    {
        public string ConfigName { get; set; }
        public List<Table> tables { get; set; }
    }

    public class Table
    {
        public string Name { get; set; }
        public List<string> Headers { get; set; }
        public List<RowData> RowData { get; set; }
    }

    public class RowData
    {
        public List<string> Data { get; set; }
    }
}
