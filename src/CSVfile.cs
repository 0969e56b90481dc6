/*
 * Holds a parsed CSV table plus sub-system start columns, names and per-sub-system header lists,
 * filled by CSVfileClass.
 */
using System.Collections.Generic;

namespace BrasaTia
{
    public class CSVfile
    {
        public List<string> Headers;
        public List<List<string>> Data;

        public List<int> PodSystemStartIndex;
        public List<string> PodSystemName;
        public List<List<string>> PodSystemHeaders;
    }
}
