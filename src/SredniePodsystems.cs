/*
 * Holds sub-system names, configurations, a 16-bit CRC and a load timestamp string that starts
 * empty.
 */
using System.Collections.Generic;

namespace BrasaTia
{
    public class SredniePodsystems
    {
        public List<string> NamePodSystems;
        public List<string> Configuration;
        public ushort CRC;
        public string DateTimeLoad = "";
    }
}
