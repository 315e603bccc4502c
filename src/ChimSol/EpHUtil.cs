/*
 * Holds the formula strings used to identify the bichromate and chromate ions.
 */
using JalteNex;

namespace ChimSol
{
    public static class EpHUtil
    {
        public static string ID_BICHROMATE = "(Cr2O7)2-";
        public static string ID_CHROMATE = "(CrO4)2-";
    }
}
