/*
 * Reads a semicolon-separated file in code page 1251 into a CSVfile and returns "OK", "ZERO" when
 * there are no data rows, or "ERROR" when the shape is wrong. The first line becomes the headers,
 * and every later line must have the same column count. Columns that are empty in the first data
 * row mark where sub-systems start. Headers between two starts are grouped per sub-system, and
 * their VN and VP headers are numbered by group.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace BrasaTia
{
    public class CSVfileClass
    {
        public string OpenCSVfile(string Filepath, out CSVfile csvfile)
        {
            csvfile = new CSVfile();
            csvfile.Data = new List<List<string>>();
            bool IsHeadersRead = false;

            //CodePagesEncodingProvider требуется библиотека NuGet-пакет System.Text.Encoding.CodePages!!!
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            using (StreamReader sr = new StreamReader(Filepath, Encoding.GetEncoding(1251)))
            {
                while (!sr.EndOfStream)
                {
                    string[] s = sr.ReadLine().Split(';');
                    if (!IsHeadersRead)
                    {
                        // At most two leading '\0' or space characters are removed from each
                        // header cell, so a third one stays.
                        for (int k = 0; k < 2; k++)//дважды, иначе недоудаляется 
                            for (int i = 0; i < s.Count(); i++)
                                if (s[i] != "")
                                    if ((s[i][0] == '\0') || (s[i][0] == ' '))
                                        s[i] = s[i].Substring(1);

                        csvfile.Headers = s.ToList();
                        if (csvfile.Headers.Count != 0)
                        {
                            // A trailing semicolon yields an empty last field; dropping it lets
                            // headers and rows be compared by their real column count.
                            if (csvfile.Headers[csvfile.Headers.Count - 1] == "")
                                csvfile.Headers.RemoveAt(csvfile.Headers.Count - 1);
                        }
                        else
                            return "ERROR";

                        IsHeadersRead = true;
                    }
                    else
                    {
                        var LineCSV = s.ToList();
                        if (LineCSV.Count == 0)
                            return "ERROR";

                        if (LineCSV[LineCSV.Count - 1] == "")
                            LineCSV.RemoveAt(LineCSV.Count - 1);

                        // Example: headers A;B;C; give 3 columns, so a data row 1;2; with 2 fields
                        // returns "ERROR".
                        if (LineCSV.Count != csvfile.Headers.Count)
                            return "ERROR";

                        csvfile.Data.Add(LineCSV);
                    }
                }

                // On "ZERO" the sub-system lists are never created and stay null.
                if (csvfile.Data.Count == 0)
                    return "ZERO";

                csvfile.PodSystemStartIndex = new List<int>();
                csvfile.PodSystemName = new List<string>();
                // Only the first data row decides where sub-systems start: each empty cell there
                // adds its column index and that column's header as the sub-system name.
                for (int i = 0; i < csvfile.Data[0].Count; i++)
                {
                    if (csvfile.Data[0][i] == "")
                    {
                        csvfile.PodSystemStartIndex.Add(i);
                        csvfile.PodSystemName.Add(csvfile.Headers[i]);
                    }
                }
                if (csvfile.PodSystemStartIndex.Count == 0)
                    return "ERROR";

                // A sentinel end index lets the last group run to the final column. Example:
                // starts [0, 4] plus sentinel 7 give groups of columns 1–3 and 5–6, skipping the
                // start columns themselves.
                csvfile.PodSystemStartIndex.Add(csvfile.Data[0].Count);

                csvfile.PodSystemHeaders = new List<List<string>>();
                int Start = 0;
                for (int i = 1; i < csvfile.PodSystemStartIndex.Count; i++)
                {
                    List<string> Headers = new List<string>();
                    for (int j = Start + 1; j < csvfile.PodSystemStartIndex[i]; j++)
                    {
                        // The rename is written back into csvfile.Headers too, so "VN, h" in group
                        // 2 becomes "VN2, h" in both lists.
                        csvfile.Headers[j] = csvfile.Headers[j].Replace("VN, h", "VN" + i.ToString() + ", h");
                        csvfile.Headers[j] = csvfile.Headers[j].Replace("VP, h", "VP" + i.ToString() + ", h");
                        Headers.Add(csvfile.Headers[j]);
                    }
                    Start = csvfile.PodSystemStartIndex[i];
                    csvfile.PodSystemHeaders.Add(Headers);
                }
            }
            return "OK";
        }
    }
}
