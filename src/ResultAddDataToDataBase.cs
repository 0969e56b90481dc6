/*
 * Holds two flags, one for each sub-system table kind, both false by default.
 */
namespace BrasaTia
{
    public class ResultAddDataToDataBase
    {
        public bool IsAddedInSrednie_podsystems;
        public bool IsAddedInSummarnue_podsystems;
    }
}
