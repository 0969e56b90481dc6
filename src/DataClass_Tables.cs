using System.Collections.Generic;

namespace BrasaTia
{
    /// <summary>
    /// A report table: its name, the time column's header and the headers H1 to H14 of the value
    /// columns, which line up with the fields of the same number in each row.
    /// </summary>
    public class Report_Table<TRowData>
    {
        public string Name { get; set; } // Название таблицы
        public string dateTimeH { get; set; }
        public string H1 { get; set; }
        public string H2 { get; set; }
        public string H3 { get; set; }
        public string H4 { get; set; }
        public string H5 { get; set; }
        public string H6 { get; set; }
        public string H7 { get; set; }
        public string H8 { get; set; }
        public string H9 { get; set; }
        public string H10 { get; set; }
        public string H11 { get; set; }
        public string H12 { get; set; }
        public string H13 { get; set; }
        public string H14 { get; set; }
        public List<TRowData> RowData { get; set; } // Строки
    }

    /// <summary>
    /// A report row: the reading's time and the values V1 to V14.
    /// </summary>
    public class Report_RowData
    {
        public string dateTime { get; set; }
        public string V1 { get; set; }
        public string V2 { get; set; }
        public string V3 { get; set; }
        public string V4 { get; set; }
        public string V5 { get; set; }
        public string V6 { get; set; }
        public string V7 { get; set; }
        public string V8 { get; set; }
        public string V9 { get; set; }
        public string V10 { get; set; }
        public string V11 { get; set; }
        public string V12 { get; set; }
        public string V13 { get; set; }
        public string V14 { get; set; }
    }

    /// <summary>
    /// Hourly, daily and monthly archive tables carry up to 22 value columns.
    /// </summary>
    public class Arxiv_Table : Report_Table<Arxiv_RowData>
    {
        public string H15 { get; set; }
        public string H16 { get; set; }
        public string H17 { get; set; }
        public string H18 { get; set; }
        public string H19 { get; set; }
        public string H20 { get; set; }
        public string H21 { get; set; }
        public string H22 { get; set; }
    }

    public class Arxiv_RowData : Report_RowData
    {
        public string V15 { get; set; }
        public string V16 { get; set; }
        public string V17 { get; set; }
        public string V18 { get; set; }
        public string V19 { get; set; }
        public string V20 { get; set; }
        public string V21 { get; set; }
        public string V22 { get; set; }
    }

    public class Delta_Table : Report_Table<Delta_RowData>
    {
    }

    /// <summary>
    /// V1 to V14 hold the start reading of a period, E1 to E14 the end reading.
    /// </summary>
    public class Delta_RowData : Report_RowData
    {
        public string dateTime_end { get; set; }
        public string E1 { get; set; }
        public string E2 { get; set; }
        public string E3 { get; set; }
        public string E4 { get; set; }
        public string E5 { get; set; }
        public string E6 { get; set; }
        public string E7 { get; set; }
        public string E8 { get; set; }
        public string E9 { get; set; }
        public string E10 { get; set; }
        public string E11 { get; set; }
        public string E12 { get; set; }
        public string E13 { get; set; }
        public string E14 { get; set; }
    }

    public class SumEnd_Table : Report_Table<SumEnd_RowData>
    {
    }

    public class SumEnd_RowData : Report_RowData
    {
    }

    public class SumStart_Table : Report_Table<SumStart_RowData>
    {
    }

    public class SumStart_RowData : Report_RowData
    {
    }
}
