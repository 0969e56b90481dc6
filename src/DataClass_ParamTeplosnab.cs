/*
 * Flattens an ArxivData archive of sections, tables and string rows into report objects with fixed
 * numbered slots that DevExpress object data binding can read. ConvertFromDataBaseToSource copies
 * every row of every table. ConvertFromDataBaseToDelta pairs the first row of each table in a
 * start archive with the same-position row of an end archive. ConvertFromDataBaseToSumEnd copies
 * every row into a narrower layout. Each converter walks sections, then tables, then rows in input
 * order, so output order matches input order; headers pass through
 * Program.dataBaseClass.ConvertPodSystemHeaders, and timestamps are reformatted to whole hours.
 */
using DevExpress.DataAccess.ObjectBinding;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.ConstrainedExecution;

namespace BrasaTia
{
    /// <summary>
    /// One section of the per-row archive view. DisplayName sets the name shown for this type, and
    /// HighlightedClass marks it in the DevExpress data source wizard's type list.
    /// </summary>
    [DisplayName("Arxiv_ParamTeplosnab_Source")]
    [HighlightedClass]
    public class ArxivDataSource
    {
        /// <summary>
        /// Copied unchanged from the matching input section.
        /// </summary>
        public string ConfigName { get; set; } // Название раздела

        /// <summary>
        /// Holds one entry per input table, in the input's table order.
        /// </summary>
        public List<Arxiv_Table> tables { get; set; } // Таблицы


    }

    /// <summary>
    /// Has no fields of its own. Program.dataBaseClass must be set before Converter runs, because
    /// header conversion reads its header lists.
    /// </summary>
    public class ConvertFromDataBaseToSource
    {
        /// <summary>
        /// Builds one ArxivDataSource per input section, one Arxiv_Table per input table and one
        /// Arxiv_RowData per input row, with no filtering. For example, two sections holding three
        /// tables and one table give two items whose tables lists hold three and one entries.
        /// </summary>
        public List<ArxivDataSource> Converter(ArxivData INData)
        {
            List<ArxivDataSource> Out_Result = new List<ArxivDataSource>();

            // A null archive yields an empty list rather than an exception; the other two
            // converters have no such guard.
            if (INData == null)
            {
                return Out_Result;
            }


            #region ЦИКЛ ПРОГОНА РАЗДЕЛОВ

            for (int i = 0; i < INData.RowTables.Count; i++)
            {  // Цикл прогона разделов

                // A fresh object and a fresh tables list are made for each section, so tables
                // added later never land in another section's list.
                ArxivDataSource arxivRowData = new ArxivDataSource();
                arxivRowData.ConfigName = INData.RowTables[i].ConfigName;
                arxivRowData.tables = new List<Arxiv_Table>();

                #region Цикл прогона таблиц

                for (int j = 0; j < INData.RowTables[i].tables.Count; j++)
                {   // Цикл прогона таблиц

                    // Name is set before the header call. That call fills only dateTimeH and the H
                    // slots and returns the same instance, so Name survives the reassignment.
                    Arxiv_Table arxiv_Table = new Arxiv_Table();
                    arxiv_Table.Name = INData.RowTables[i].tables[j].Name;

                    arxiv_Table = ConvertListStringToHeaders(INData.RowTables[i].tables[j].Headers, arxiv_Table);


                    //  БЛОК ПЕРЕВОДА ЗАГОЛОВКОВ В РУССКИЙ ВАРИАНТ
                    arxiv_Table.RowData = new List<Arxiv_RowData>();

                    #region БЛОК ЦИКЛА ПРОГОНА СТРОК

                    // A table with no rows still gets an empty, non-null RowData list.
                    for (int k = 0; k < INData.RowTables[i].tables[j].RowData.Count; k++)
                    {   //БЛОК ЦИКЛА ПРОГОНА СТРОК

                        // A new row object is made for each input row, so no two output rows share
                        // slot values.
                        Arxiv_RowData buferArxiv_RowData = new Arxiv_RowData();

                        // The helper fills the passed object and returns it, so the reassignment
                        // keeps the same instance.
                        buferArxiv_RowData = ConvertListStringToData(INData.RowTables[i].tables[j].RowData[k].Data, buferArxiv_RowData);

                        arxiv_Table.RowData.Add(buferArxiv_RowData);

                    }   //БЛОК ЦИКЛА ПРОГОНА СТРОК

                    #endregion

                    // The table is added only after its headers and rows are complete.
                    arxivRowData.tables.Add(arxiv_Table);

                }   // Цикл прогона таблиц

                #endregion

                Out_Result.Add(arxivRowData);


            }  // Цикл прогона разделов

            #endregion

            return Out_Result; // Возвращаю результат

        }


        /// <summary>
        /// Each raw header is passed to ConvertPodSystemHeaders with the Headers_Srednie_DB and
        /// Headers_Srednie_RUS lists. The results keep their positions: position 0 goes to
        /// dateTimeH and positions 1 to 22 go to H1 to H22. With five headers, dateTimeH and H1 to
        /// H4 are set and H5 to H22 keep their previous values. Headers past position 22 are
        /// converted but not stored.
        /// </summary>
        private Arxiv_Table ConvertListStringToHeaders(List<string> Source, Arxiv_Table arxiv_Table_IN)
        {

            List<string> OutResult_Headers = new List<string>();

            

            // OutResult_Headers ends up exactly as long as Source, so each guarded index below
            // exists in it.
            for (int i = 0; i < Source.Count; i++)
            {
                OutResult_Headers.Add(Program.dataBaseClass.ConvertPodSystemHeaders(Source[i], Program.dataBaseClass.Headers_Srednie_DB, Program.dataBaseClass.Headers_Srednie_RUS));
            }





            // Each guard checks Source.Count, which equals the converted list's length, so the
            // read never goes out of range.
            if (Source.Count > 0)           {                arxiv_Table_IN.dateTimeH = OutResult_Headers[0];}
            if (Source.Count > 1)           {                arxiv_Table_IN.H1 = OutResult_Headers[1];}
            if (Source.Count > 2)           {                arxiv_Table_IN.H2 = OutResult_Headers[2];}
            if (Source.Count > 3)           {                arxiv_Table_IN.H3 = OutResult_Headers[3];}
            if (Source.Count > 4)           {                arxiv_Table_IN.H4 = OutResult_Headers[4];}
            if (Source.Count > 5)           {                arxiv_Table_IN.H5 = OutResult_Headers[5];}
            if (Source.Count > 6)           {                arxiv_Table_IN.H6 = OutResult_Headers[6];}
            if (Source.Count > 7)           {                arxiv_Table_IN.H7 = OutResult_Headers[7];}
            if (Source.Count > 8)           {                arxiv_Table_IN.H8 = OutResult_Headers[8];}
            if (Source.Count > 9)           {                arxiv_Table_IN.H9 = OutResult_Headers[9];}
            if (Source.Count > 10)          {                arxiv_Table_IN.H10 = OutResult_Headers[10];}
            if (Source.Count > 11)          {                arxiv_Table_IN.H11 = OutResult_Headers[11];}
            if (Source.Count > 12)          {                arxiv_Table_IN.H12 = OutResult_Headers[12];}
            if (Source.Count > 13)          {                arxiv_Table_IN.H13 = OutResult_Headers[13];}
            if (Source.Count > 14)          {                arxiv_Table_IN.H14 = OutResult_Headers[14];}
            if (Source.Count > 15)          {                arxiv_Table_IN.H15 = OutResult_Headers[15];}
            if (Source.Count > 16)          {                arxiv_Table_IN.H16 = OutResult_Headers[16];}
            if (Source.Count > 17)          {                arxiv_Table_IN.H17 = OutResult_Headers[17];}
            if (Source.Count > 18)          {                arxiv_Table_IN.H18 = OutResult_Headers[18];}
            if (Source.Count > 19)          {                arxiv_Table_IN.H19 = OutResult_Headers[19];}
            if (Source.Count > 20)          {                arxiv_Table_IN.H20 = OutResult_Headers[20];}
            if (Source.Count > 21)          {                arxiv_Table_IN.H21 = OutResult_Headers[21];}
            if (Source.Count > 22)          {                arxiv_Table_IN.H22 = OutResult_Headers[22];}



            return arxiv_Table_IN;
        }

        /// <summary>
        /// Returns its input unchanged in every case. "HC" comes back as "HC", any other string
        /// comes back as given, and null passes through as null, so row values reach the report
        /// exactly as stored.
        /// </summary>
        private string RoundValue(string Value)
        {
            if (Value == "HC")                        {                return "HC";            }

            try
            {
                return Value;
            } catch 
            {
                return "---";
            }
        }


        /// <summary>
        /// Position 0 is the row timestamp and positions 1 to 22 fill V1 to V22 through RoundValue.
        /// Values past position 22 are dropped. DateTime.Parse follows the current culture and
        /// throws FormatException on text it cannot read; nothing here catches that, so it leaves
        /// Converter.
        /// </summary>
        private Arxiv_RowData ConvertListStringToData(List<string> Source, Arxiv_RowData arxiv_RowData)
        {

            if (Source.Count > 0)           {
                // Parsing happens only when the row has at least one cell; an empty row leaves
                // dateTime and every V slot unset.
                DateTime RowDateTime = DateTime.Parse(Source[0]);

                // A reading stamped at 00:00 closes the previous day. A row stamped 00:00 on day D
                // is labelled with D-1's date and "24:00". A row stamped 13:45 on day D becomes
                // D's date with "13:00", because "HH:00" writes the hour and a literal 00,
                // dropping the minutes rather than rounding them.
                if (RowDateTime.Hour == 00)
                {
                    arxiv_RowData.dateTime = RowDateTime.AddDays(-1).ToString("dd.MM.yyyy 24:00");
                } else
                {
                    arxiv_RowData.dateTime = RowDateTime.ToString("dd.MM.yyyy HH:00");
                }
                

            }
            // Slot N takes cell N, so V numbering lines up with H numbering from the header
            // method.
            if (Source.Count > 1)           {                arxiv_RowData.V1 = RoundValue(Source[1]);            }

            if (Source.Count > 2)           {                arxiv_RowData.V2 = RoundValue(Source[2]);            }
            if (Source.Count > 3)           {                arxiv_RowData.V3 = RoundValue(Source[3]);            }
            if (Source.Count > 4)           {                arxiv_RowData.V4 = RoundValue(Source[4]);            }
            if (Source.Count > 5)           {                arxiv_RowData.V5 = RoundValue(Source[5]);            }
            if (Source.Count > 6)           {                arxiv_RowData.V6 = RoundValue(Source[6]);            }
            if (Source.Count > 7)           {                arxiv_RowData.V7 = RoundValue(Source[7]);            }
            if (Source.Count > 8)           {                arxiv_RowData.V8 = RoundValue(Source[8]);            }
            if (Source.Count > 9)           {                arxiv_RowData.V9 = RoundValue(Source[9]);            }
            if (Source.Count > 10)          {                arxiv_RowData.V10 = RoundValue(Source[10]);            }
            if (Source.Count > 11)          {                arxiv_RowData.V11 = RoundValue(Source[11]);            }
            if (Source.Count > 12)          {                arxiv_RowData.V12 = RoundValue(Source[12]);            }
            if (Source.Count > 13)          {                arxiv_RowData.V13 = RoundValue(Source[13]);            }
            if (Source.Count > 14)          {                arxiv_RowData.V14 = RoundValue(Source[14]);            }
            if (Source.Count > 15)          {                arxiv_RowData.V15 = RoundValue(Source[15]);            }
            if (Source.Count > 16)          {                arxiv_RowData.V16 = RoundValue(Source[16]);            }
            if (Source.Count > 17)          {                arxiv_RowData.V17 = RoundValue(Source[17]);            }
            if (Source.Count > 18)          {                arxiv_RowData.V18 = RoundValue(Source[18]);            }
            if (Source.Count > 19)          {                arxiv_RowData.V19 = RoundValue(Source[19]);            }
            if (Source.Count > 20)          {                arxiv_RowData.V20 = RoundValue(Source[20]);            }
            if (Source.Count > 21)          {                arxiv_RowData.V21 = RoundValue(Source[21]);            }
            if (Source.Count > 22)          {                arxiv_RowData.V22 = RoundValue(Source[22]);            }



            return arxiv_RowData;
        }

    }



    /// <summary>
    /// One section of the start/end comparison view, with the same ConfigName and tables shape as
    /// ArxivDataSource.
    /// </summary>
    [DisplayName("Arxiv_ParamTeplosnab_Delta")]
    [HighlightedClass]
    public class DataClass_ParamTeplosnab_Delta
    {
        /// <summary>
        /// Taken from the start archive's section; the end archive's section names are not read.
        /// </summary>
        public string ConfigName { get; set; } // Название раздела

        public List<Delta_Table> tables { get; set; } // Таблицы


    }

    /// <summary>
    /// Uses the Headers_Summarnue lists, not the Srednie lists, and fills up to 14 value slots per
    /// side. Program.dataBaseClass must be set before Converter runs.
    /// </summary>
    public class ConvertFromDataBaseToDelta
    {
        /// <summary>
        /// Pairs each table's first start reading with its first end reading over a period. The
        /// result has one row per table, or none where the end archive has no such table.
        /// </summary>
        public List<DataClass_ParamTeplosnab_Delta> Converter(ArxivData INData_Start, ArxivData INData_End)
        {
            // Neither archive is checked for null. INData_Start is dereferenced in the loop
            // condition, and INData_End in the guard inside it.
            List<DataClass_ParamTeplosnab_Delta> Out_Result = new List<DataClass_ParamTeplosnab_Delta>();


            #region ЦИКЛ ПРОГОНА РАЗДЕЛОВ

            // The end archive is walked with the same i and j indexes as the start archive. Both
            // archives must therefore hold their sections and tables in the same order, or the
            // start and end readings get paired wrongly.
            for (int i = 0; i < INData_Start.RowTables.Count; i++)
            {  // Цикл прогона разделов

                DataClass_ParamTeplosnab_Delta arxivRowData = new DataClass_ParamTeplosnab_Delta();
                arxivRowData.ConfigName = INData_Start.RowTables[i].ConfigName;
                arxivRowData.tables = new List<Delta_Table>();

                #region Цикл прогона таблиц

                for (int j = 0; j < INData_Start.RowTables[i].tables.Count; j++)
                {   // Цикл прогона таблиц

                    Delta_Table delta_Table = new Delta_Table();
                    // The name and headers come from the start archive only; the end archive's
                    // headers are never read. The end table's columns are therefore taken to be in
                    // the same order as the start table's.
                    delta_Table.Name = INData_Start.RowTables[i].tables[j].Name;

                    delta_Table = ConvertListStringToHeaders(INData_Start.RowTables[i].tables[j].Headers, delta_Table);


                    //  БЛОК ПЕРЕВОДА ЗАГОЛОВКОВ В РУССКИЙ ВАРИАНТ
                    delta_Table.RowData = new List<Delta_RowData>();

                    #region БЛОК ЦИКЛА ПРОГОНА СТРОК

                        // At most one row object is made per table.
                        Delta_RowData buferArxiv_RowData = new Delta_RowData();

                        // Only the first row of each table is read, at index 0 of both the start
                        // and the end archive. An end period with no readings gives no row.
                        if (i < INData_End.RowTables.Count && j < INData_End.RowTables[i].tables.Count)
                        {
                            // The guard checks only section and table counts. RowData[0] is read
                            // from both the start and the end table without a row count check, so
                            // each must hold at least one row.
                            buferArxiv_RowData = ConvertListStringToData(INData_Start.RowTables[i].tables[j].RowData[0].Data, INData_End.RowTables[i].tables[j].RowData[0].Data, buferArxiv_RowData);

                            // When the end archive lacks this section or table, nothing is added.
                            delta_Table.RowData.Add(buferArxiv_RowData);
                        }

                    #endregion

                    // The table is added even when no row was, so it still appears with headers
                    // and an empty RowData list.
                    arxivRowData.tables.Add(delta_Table);

                }   // Цикл прогона таблиц

                #endregion

                Out_Result.Add(arxivRowData);


            }  // Цикл прогона разделов

            #endregion

            return Out_Result; // Возвращаю результат

        }



        /// <summary>
        /// Works like the Source header mapping but uses the Headers_Summarnue_DB and
        /// Headers_Summarnue_RUS lists and stores only positions 0 to 14. Position 0 goes to
        /// dateTimeH and positions 1 to 14 go to H1 to H14. Headers from position 15 on are
        /// converted but not stored.
        /// </summary>
        private Delta_Table ConvertListStringToHeaders(List<string> Source, Delta_Table arxiv_Table_IN)
        {

            List<string> OutResult_Headers = new List<string>();



            for (int i = 0; i < Source.Count; i++)
            {
                OutResult_Headers.Add(Program.dataBaseClass.ConvertPodSystemHeaders(Source[i], Program.dataBaseClass.Headers_Summarnue_DB, Program.dataBaseClass.Headers_Summarnue_RUS));
            }


            if (Source.Count > 0)           {                arxiv_Table_IN.dateTimeH = OutResult_Headers[0];}
            if (Source.Count > 1)           {                arxiv_Table_IN.H1 = OutResult_Headers[1];}
            if (Source.Count > 2)           {                arxiv_Table_IN.H2 = OutResult_Headers[2];}
            if (Source.Count > 3)           {                arxiv_Table_IN.H3 = OutResult_Headers[3];}
            if (Source.Count > 4)           {                arxiv_Table_IN.H4 = OutResult_Headers[4];}
            if (Source.Count > 5)           {                arxiv_Table_IN.H5 = OutResult_Headers[5];}
            if (Source.Count > 6)           {                arxiv_Table_IN.H6 = OutResult_Headers[6];}
            if (Source.Count > 7)           {                arxiv_Table_IN.H7 = OutResult_Headers[7];}
            if (Source.Count > 8)           {                arxiv_Table_IN.H8 = OutResult_Headers[8];}
            if (Source.Count > 9)           {                arxiv_Table_IN.H9 = OutResult_Headers[9];}
            if (Source.Count > 10)          {                arxiv_Table_IN.H10 = OutResult_Headers[10];}
            if (Source.Count > 11)          {                arxiv_Table_IN.H11 = OutResult_Headers[11];}
            if (Source.Count > 12)          {                arxiv_Table_IN.H12 = OutResult_Headers[12];}
            if (Source.Count > 13)          {                arxiv_Table_IN.H13 = OutResult_Headers[13];}
            if (Source.Count > 14)          {                arxiv_Table_IN.H14 = OutResult_Headers[14];}

            return arxiv_Table_IN;
        }

        /// <summary>
        /// Cell N of the start row goes to VN and cell N of the end row goes to EN. Values are
        /// copied raw, without RoundValue. Every guard tests the start row's count only, so the end
        /// row must be at least as long. For example, a four-cell start row fills the timestamps,
        /// V1 to V3 and E1 to E3, and reads end cells 0 to 3.
        /// </summary>
        private Delta_RowData ConvertListStringToData(List<string> Source_Start, List<string> Source_End, Delta_RowData arxiv_RowData)
        {

            if (Source_Start.Count > 0)
            {
                // The start timestamp gets no midnight shift, unlike the end timestamp. For a
                // period covering day D, a start stamped 00:00 on D shows as D with "00:00". An
                // end stamped 00:00 on D+1 shows as D with "24:00", so both labels fall on the
                // same date.
                arxiv_RowData.dateTime = DateTime.Parse(Source_Start[0]).ToString("dd.MM.yyyy HH:00");

                // The end timestamp is parsed only inside this branch, so it is skipped when the
                // start row is empty; otherwise Source_End[0] must exist and parse.
                DateTime DateEndD = DateTime.Parse(Source_End[0]);


                if (DateEndD.Hour == 00)
                {
                    arxiv_RowData.dateTime_end = DateEndD.AddDays(-1).ToString("dd.MM.yyyy 24:00");
                } else
                {
                    arxiv_RowData.dateTime_end = DateEndD.ToString("dd.MM.yyyy HH:00");
                }

                
            }
            // Each VN/EN pair is set together, so a filled V slot always has its E partner filled
            // from the same column.
            if (Source_Start.Count > 1)           {                arxiv_RowData.V1 = Source_Start[1];                arxiv_RowData.E1 = Source_End[1];            }
            if (Source_Start.Count > 2)           {                arxiv_RowData.V2 = Source_Start[2];                arxiv_RowData.E2 = Source_End[2];            }
            if (Source_Start.Count > 3)           {                arxiv_RowData.V3 = Source_Start[3];                arxiv_RowData.E3 = Source_End[3];            }
            if (Source_Start.Count > 4)           {                arxiv_RowData.V4 = Source_Start[4];                arxiv_RowData.E4 = Source_End[4];            }
            if (Source_Start.Count > 5)           {                arxiv_RowData.V5 = Source_Start[5];                arxiv_RowData.E5 = Source_End[5];            }
            if (Source_Start.Count > 6)           {                arxiv_RowData.V6 = Source_Start[6];                arxiv_RowData.E6 = Source_End[6];            }
            if (Source_Start.Count > 7)           {                arxiv_RowData.V7 = Source_Start[7];                arxiv_RowData.E7 = Source_End[7];            }
            if (Source_Start.Count > 8)           {                arxiv_RowData.V8 = Source_Start[8];                arxiv_RowData.E8 = Source_End[8];            }
            if (Source_Start.Count > 9)           {                arxiv_RowData.V9 = Source_Start[9];                arxiv_RowData.E9 = Source_End[9];            }
            if (Source_Start.Count > 10)          {                arxiv_RowData.V10 = Source_Start[10];                arxiv_RowData.E10 = Source_End[10];            }
            if (Source_Start.Count > 11)          {                arxiv_RowData.V11 = Source_Start[11];                arxiv_RowData.E11 = Source_End[11];            }
            if (Source_Start.Count > 12)          {                arxiv_RowData.V12 = Source_Start[12];                arxiv_RowData.E12 = Source_End[12];            }
            if (Source_Start.Count > 13)          {                arxiv_RowData.V13 = Source_Start[13];                arxiv_RowData.E13 = Source_End[13];            }
            if (Source_Start.Count > 14)          {                arxiv_RowData.V14 = Source_Start[14];                arxiv_RowData.E14 = Source_End[14];            }

            return arxiv_RowData;
        }

    }

    /// <summary>
    /// One section of the end-sum view, with the same ConfigName and tables shape as the other data
    /// classes.
    /// </summary>
    [DisplayName("DataClass_ParamTeplosnab_SumEnd")]
    [HighlightedClass]
    public class DataClass_ParamTeplosnab_SumEnd
    {
        public string ConfigName { get; set; } // Название раздела

        public List<SumEnd_Table> tables { get; set; } // Таблицы


    }

    /// <summary>
    /// Follows ConvertFromDataBaseToSource but uses the Summarnue header lists, 14 value slots and
    /// raw values. It also differs in the timestamp format and in having no null guard.
    /// </summary>
    public class ConvertFromDataBaseToSumEnd
    {
        /// <summary>
        /// Copies every row of every table in order. A null INData throws at the first loop
        /// condition instead of giving an empty list.
        /// </summary>
        public List<DataClass_ParamTeplosnab_SumEnd> Converter(ArxivData INData)
        {
            List<DataClass_ParamTeplosnab_SumEnd> Out_Result = new List<DataClass_ParamTeplosnab_SumEnd>();


            #region ЦИКЛ ПРОГОНА РАЗДЕЛОВ

            for (int i = 0; i < INData.RowTables.Count; i++)
            {  // Цикл прогона разделов

                DataClass_ParamTeplosnab_SumEnd arxivRowData = new DataClass_ParamTeplosnab_SumEnd();
                arxivRowData.ConfigName = INData.RowTables[i].ConfigName;
                arxivRowData.tables = new List<SumEnd_Table>();

                #region Цикл прогона таблиц

                for (int j = 0; j < INData.RowTables[i].tables.Count; j++)
                {   // Цикл прогона таблиц

                    SumEnd_Table sumEnd_Table = new SumEnd_Table();
                    sumEnd_Table.Name = INData.RowTables[i].tables[j].Name;

                    // The helper returns the same instance it was given, so Name set just above is
                    // kept.
                    sumEnd_Table = ConvertListStringToHeaders(INData.RowTables[i].tables[j].Headers, sumEnd_Table);


                    //  БЛОК ПЕРЕВОДА ЗАГОЛОВКОВ В РУССКИЙ ВАРИАНТ
                    sumEnd_Table.RowData = new List<SumEnd_RowData>();

                    #region БЛОК ЦИКЛА ПРОГОНА СТРОК

                    // A table with no rows gets an empty, non-null RowData list.
                    for (int k = 0; k < INData.RowTables[i].tables[j].RowData.Count; k++)
                    {   //БЛОК ЦИКЛА ПРОГОНА СТРОК

                        // A new row object is made per input row, so slot values are never shared
                        // between rows.
                        SumEnd_RowData buferArxiv_RowData = new SumEnd_RowData();

                        buferArxiv_RowData = ConvertListStringToData(INData.RowTables[i].tables[j].RowData[k].Data, buferArxiv_RowData);

                        sumEnd_Table.RowData.Add(buferArxiv_RowData);


                    }   //БЛОК ЦИКЛА ПРОГОНА СТРОК

                    #endregion

                    arxivRowData.tables.Add(sumEnd_Table);

                }   // Цикл прогона таблиц

                #endregion

                Out_Result.Add(arxivRowData);


            }  // Цикл прогона разделов

            #endregion

            return Out_Result; // Возвращаю результат

        }



        /// <summary>
        /// Maps headers through the Summarnue lists as the Delta header method does. Position 0
        /// goes to dateTimeH, positions 1 to 14 go to H1 to H14, and later positions are dropped.
        /// </summary>
        private SumEnd_Table ConvertListStringToHeaders(List<string> Source, SumEnd_Table arxiv_Table_IN)
        {

            List<string> OutResult_Headers = new List<string>();



            for (int i = 0; i < Source.Count; i++)
            {
                OutResult_Headers.Add(Program.dataBaseClass.ConvertPodSystemHeaders(Source[i], Program.dataBaseClass.Headers_Summarnue_DB, Program.dataBaseClass.Headers_Summarnue_RUS));
            }


            if (Source.Count > 0)           {                arxiv_Table_IN.dateTimeH = OutResult_Headers[0];}
            if (Source.Count > 1)           {                arxiv_Table_IN.H1 = OutResult_Headers[1];}
            if (Source.Count > 2)           {                arxiv_Table_IN.H2 = OutResult_Headers[2];}
            if (Source.Count > 3)           {                arxiv_Table_IN.H3 = OutResult_Headers[3];}
            if (Source.Count > 4)           {                arxiv_Table_IN.H4 = OutResult_Headers[4];}
            if (Source.Count > 5)           {                arxiv_Table_IN.H5 = OutResult_Headers[5];}
            if (Source.Count > 6)           {                arxiv_Table_IN.H6 = OutResult_Headers[6];}
            if (Source.Count > 7)           {                arxiv_Table_IN.H7 = OutResult_Headers[7];}
            if (Source.Count > 8)           {                arxiv_Table_IN.H8 = OutResult_Headers[8];}
            if (Source.Count > 9)           {                arxiv_Table_IN.H9 = OutResult_Headers[9];}
            if (Source.Count > 10)          {                arxiv_Table_IN.H10 = OutResult_Headers[10];}
            if (Source.Count > 11)          {                arxiv_Table_IN.H11 = OutResult_Headers[11];}
            if (Source.Count > 12)          {                arxiv_Table_IN.H12 = OutResult_Headers[12];}
            if (Source.Count > 13)          {                arxiv_Table_IN.H13 = OutResult_Headers[13];}
            if (Source.Count > 14)          {                arxiv_Table_IN.H14 = OutResult_Headers[14];}

            return arxiv_Table_IN;
        }

        /// <summary>
        /// Position 0 is parsed as a timestamp and positions 1 to 14 are copied raw into V1 to V14.
        /// Cells from position 15 on are dropped, and an empty row leaves every slot unset.
        /// </summary>
        private SumEnd_RowData ConvertListStringToData(List<string> Source, SumEnd_RowData arxiv_RowData)
        {

            // No midnight shift here: a reading stamped 00:00 on day D keeps D's date with
            // "00:00". Minutes are dropped by the literal 00 in the format. A timestamp
            // DateTime.Parse cannot read throws FormatException out of Converter.
            if (Source.Count > 0)     { arxiv_RowData.dateTime = DateTime.Parse(Source[0]).ToString("dd.MM.yyyy HH:00"); }            
            if (Source.Count > 1)     {                arxiv_RowData.V1 = Source[1];            }            
            if (Source.Count > 2)     {                arxiv_RowData.V2 = Source[2];            }
            if (Source.Count > 3)     {                arxiv_RowData.V3 = Source[3];            }
            if (Source.Count > 4)     {                arxiv_RowData.V4 = Source[4];            }
            if (Source.Count > 5)     {                arxiv_RowData.V5 = Source[5];            }
            if (Source.Count > 6)     {                arxiv_RowData.V6 = Source[6];            }
            if (Source.Count > 7)     {                arxiv_RowData.V7 = Source[7];            }
            if (Source.Count > 8)     {                arxiv_RowData.V8 = Source[8];            }
            if (Source.Count > 9)     {                arxiv_RowData.V9 = Source[9];            }
            if (Source.Count > 10)    {                arxiv_RowData.V10 = Source[10];            }
            if (Source.Count > 11)    {                arxiv_RowData.V11 = Source[11];            }
            if (Source.Count > 12)    {                arxiv_RowData.V12 = Source[12];            }
            if (Source.Count > 13)    {                arxiv_RowData.V13 = Source[13];            }
            if (Source.Count > 14)    {                arxiv_RowData.V14 = Source[14];            }

            return arxiv_RowData;
        }

    }


    /// <summary>
    /// One section of the start-sum view, with the same ConfigName and tables shape as the other
    /// data classes but holding SumStart_Table entries.
    /// </summary>
    [DisplayName("DataClass_ParamTeplosnab_SumStart")]
    [HighlightedClass]
    public class DataClass_ParamTeplosnab_SumStart
    {
        public string ConfigName { get; set; } // Название раздела
        public List<SumStart_Table> tables { get; set; } // Таблицы
    }


}
