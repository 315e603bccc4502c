/// <summary>
/// Description résumée de RhH5Ethylene
/// </summary>
namespace ChimPackPro
{
    public static class RhH5Ethylene
    {
        /// <summary>
        /// Twelve symbols (one Rh, nine H, two C) carry three coordinates each, then a numeric tail
        /// ending in '0#0#-1'.
        /// </summary>
        public static string Geometrie { get { return "13#11#-2#0#Rh#0#0#0#H#1.72#0#0#H#0#1.94#0#H#0#-1.94#-0#H#0#0#-1.98#H#0#0#1.98#C#-2.42#0.68#0#C#-2.42#-0.68#0#H#-2.35#1.26#-0.90#H#-2.35#1.26#0.90#H#-2.35#-1.26#0.90#H#-2.35#-1.26#-0.90#0#-2.42#0#0#0#1#1#0#2#1#0#3#1#0#4#1#0#5#1#6#7#2#6#8#1#6#9#1#7#10#1#7#11#1#0#0#-1"; } }
    }
}
