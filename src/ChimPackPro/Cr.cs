/// <summary>
/// Description résumée de Cr
/// </summary>
namespace ChimPackPro
{
    public static class Cr
    {
        /// <summary>
        /// The fields are separated by '#'. The lone symbol Cr is followed by three zeros and a
        /// trailing '#'.
        /// </summary>
        public static string Geometrie { get { return "1#0#0#7#Cr#0#0#0#"; } }
        /// <summary>
        /// Nine '_'-separated blocks each pair a number with a nine-slot '/' list holding a single
        /// 1.
        /// </summary>
        public static string OM { get { return "Cr$-2.85#1/0/0/0/0/0/0/0/0_-1.630#0/1/0/0/0/0/0/0/0_-1.630#0/0/1/0/0/0/0/0/0_-1.630#0/0/0/1/0/0/0/0/0_0.396#0/0/0/0/1/0/0/0/0_0.396#0/0/0/0/0/1/0/0/0_0.396#0/0/0/0/0/0/1/0/0_0.396#0/0/0/0/0/0/0/1/0_0.396#0/0/0/0/0/0/0/0/1"; } }
    }
}
