/*
 * Reshapes archive data held in ArxivData into a list of DataClass_ParamTeplosnab_SumStart blocks
 * with fixed named columns. Converter walks blocks, then tables, then rows, keeping the source
 * order at each level. It hands each table's header strings to ConvertListStringToHeaders and each
 * row's value strings to ConvertListStringToData. Header names are remapped through
 * Program.dataBaseClass, which the header step reads on every call. Both helpers fill at most the
 * first fifteen positions and drop any later ones.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;





namespace BrasaTia
{
    public class ConvertFromDataBaseToSumStart
    {
        /// <summary>
        /// Returns one output block per entry of INData.RowTables, in the same order, so output
        /// index i matches input block i; an empty RowTables gives an empty list.
        /// </summary>
        public List<DataClass_ParamTeplosnab_SumStart> Converter (ArxivData INData)
        {
            List<DataClass_ParamTeplosnab_SumStart> OUTConvert = new List<DataClass_ParamTeplosnab_SumStart>();

            for (int IBloc = 0; IBloc < INData.RowTables.Count; IBloc++)
            {
                    DataClass_ParamTeplosnab_SumStart TBloc = new DataClass_ParamTeplosnab_SumStart();

                    TBloc.ConfigName = INData.RowTables[IBloc].ConfigName;

                    TBloc.tables = new List<SumStart_Table>();

                    for (int ITable = 0; ITable < INData.RowTables[IBloc].tables.Count; ITable++)
                    {
                        SumStart_Table TTable = new SumStart_Table();
                        // The name is copied before the header conversion, which fills other
                        // fields of the same instance and leaves Name unchanged.
                        TTable.Name = INData.RowTables[IBloc].tables[ITable].Name;

                        // The helper fills and returns the very object passed in, so this
                        // assignment keeps the same table.
                        TTable = ConvertListStringToHeaders(INData.RowTables[IBloc].tables[ITable].Headers,
                                                            TTable);
                        
                        // The list is created before the row loop so a table with no source rows
                        // still ends up with an empty, non-null RowData.
                        TTable.RowData = new List<SumStart_RowData>();
                        for (int IRow = 0; IRow < INData.RowTables[IBloc].tables[ITable].RowData.Count; IRow++)
                        {                            
                            SumStart_RowData TRow = new SumStart_RowData();
                            // Each source row becomes its own SumStart_RowData, and rows are
                            // appended in source order.
                            TRow = ConvertListStringToData(INData.RowTables[IBloc].tables[ITable].RowData[IRow].Data,
                                                            TRow);
                            TTable.RowData.Add(TRow);

                            
                        }

                        TBloc.tables.Add(TTable);
                    }


                

                OUTConvert.Add(TBloc);
            }
            

            return OUTConvert;
        }

        /// <summary>
        /// Конвертер из списка заголовков столбцов таблирцы в класс таблицы
        /// </summary>
        /// <param name="Source"> исходный список заголовков </param>
        /// <param name="arxiv_Table_IN"> целевая таблица</param>
        SumStart_Table ConvertListStringToHeaders(List<string> Source, SumStart_Table arxiv_Table_IN)
        {
            // rus is filled one entry per source header in the same order, so rus[i] always
            // corresponds to Source[i] and the Source.Count checks below also bound rus.
            List<string> rus = new List<string>();

            //  Заменяем имена
            for (int it = 0; it < Source.Count; it++)
            {
                // Each raw header is passed with the two header lists, Headers_Summarnue_DB and
                // Headers_Summarnue_RUS, and the returned string is what gets stored on the table.
                rus.Add(Program.dataBaseClass.ConvertPodSystemHeaders(Source[it],
                        Program.dataBaseClass.Headers_Summarnue_DB,
                        Program.dataBaseClass.Headers_Summarnue_RUS));
            }



            // Меняем типы
            if (Source.Count > 0)
            {
                // Position 0 is the time column header, and positions 1 to 14 go to H1 to H14; a
                // shorter list leaves the remaining fields as they were, for example three headers
                // set only dateTimeH, H1 and H2.
                arxiv_Table_IN.dateTimeH = rus[0];
            }
            if (Source.Count > 1)
            {
                arxiv_Table_IN.H1 = rus[1];
            }
            if (Source.Count > 2)
            {
                arxiv_Table_IN.H2 = rus[2];
            }
            if (Source.Count > 3)
            {
                arxiv_Table_IN.H3 = rus[3];
            }
            if (Source.Count > 4)
            {
                arxiv_Table_IN.H4 = rus[4];
            }
            


            if (Source.Count > 5)
            {
                arxiv_Table_IN.H5 = rus[5];
            }
            if (Source.Count > 6)
            {
                arxiv_Table_IN.H6 = rus[6];
            }
            if (Source.Count > 7)
            {
                arxiv_Table_IN.H7 = rus[7];
            }
            if (Source.Count > 8)
            {
                arxiv_Table_IN.H8 = rus[8];
            }
            if (Source.Count > 9)
            {
                arxiv_Table_IN.H9 = rus[9];
            }


            if (Source.Count > 10)
            {
                arxiv_Table_IN.H10 = rus[10];
            }
            if (Source.Count > 11)
            {
                arxiv_Table_IN.H11 = rus[11];
            }
            if (Source.Count > 12)
            {
                arxiv_Table_IN.H12 = rus[12];
            }
            if (Source.Count > 13)
            {
                arxiv_Table_IN.H13 = rus[13];
            }
            if (Source.Count > 14)
            {
                arxiv_Table_IN.H14 = rus[14];
            }
            // Headers past index 14 have no field and are not kept.
            return arxiv_Table_IN;
        }

        /// <summary>
        /// Конвертер из списка записей столбцов таблирцы в класс таблицы
        /// </summary>
        /// <param name="Source"> исходный список записей </param>
        /// <param name="arxiv_RowData"> целевая строка таблицы</param>
        SumStart_RowData ConvertListStringToData(List<string> Source, SumStart_RowData arxiv_RowData)
        {
            



            // Меняем типы
            if (Source.Count > 0)
            {
                // The first value is parsed with DateTime.Parse using the current culture and
                // rewritten with the minutes fixed to the literal "00", so a time of 14:37:12
                // becomes "dd.MM.yyyy 14:00"; a string it cannot read throws FormatException and
                // stops the whole conversion.
                arxiv_RowData.dateTime = DateTime.Parse(Source[0]).ToString("dd.MM.yyyy HH:00");
            }
            if (Source.Count > 1)
            {
                // Values from position 1 onward are stored as the raw strings, with no parsing, so
                // V1 to V14 line up with H1 to H14 from the header step.
                arxiv_RowData.V1 = Source[1];
            }
            if (Source.Count > 2)
            {
                arxiv_RowData.V2 = Source[2];
            }
            if (Source.Count > 3)
            {
                arxiv_RowData.V3 = Source[3];
            }
            if (Source.Count > 4)
            {
                arxiv_RowData.V4 = Source[4];
            }



            if (Source.Count > 5)
            {
                arxiv_RowData.V5= Source[5];
            }
            if (Source.Count > 6)
            {
                arxiv_RowData.V6= Source[6];
            }
            if (Source.Count > 7)
            {
                arxiv_RowData.V7 = Source[7];
            }
            if (Source.Count > 8)
            {
                arxiv_RowData.V8= Source[8];
            }
            if (Source.Count > 9)
            {
                arxiv_RowData.V9 = Source[9];
            }

            

            if (Source.Count > 10)
            {
                arxiv_RowData.V10= Source[10];
            }
            if (Source.Count > 11)
            {
                arxiv_RowData.V11 = Source[11];
            }
            if (Source.Count > 12)
            {
                arxiv_RowData.V12 = Source[12];
            }
            if (Source.Count > 13)
            {
                arxiv_RowData.V13 = Source[13];
            }
            // Position 14 is the last one kept; a row with more values drops the rest, and a
            // shorter row leaves the unset V fields untouched.
            if (Source.Count > 14)
            {
                arxiv_RowData.V14 = Source[14];
            }
            return arxiv_RowData;
        }
    }
}
