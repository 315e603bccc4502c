/// <summary>
/// Description résumée de ML6d8Octa
/// </summary>
namespace ChimPackPro
{
    public static class ML6d8Octa
    {
        /// <summary>
        /// Ni at the origin, with six H at ±1.5 on each axis.
        /// </summary>
        public static string Geometrie { get { return "7#6#-4#3#Ni#0#0#0#H#-1.5#0#0#H#1.5#0#0#H#0#-1.5#0#H#0#1.5#0#H#0#0#-1.5#H#0#0#1.5#0#1#1#0#2#1#0#3#1#0#4#1#0#5#1#0#6#1"; } }
    }
}
