/// <summary>
/// Description résumée de FeCO5
/// </summary>
namespace ChimPackPro
{
    public static class FeCO5
    {
        /// <summary>
        /// Eleven element symbols (five C, five O, one Fe), each followed by three six-decimal
        /// coordinates, then a run of plain integers.
        /// </summary>
        public static string Geometrie { get { return "11#10#0#1#C#0.000000#0.000000#1.805745#O#0.000000#0.000000#2.967979#Fe#0.000000#0.000000#0.000000#C#0.000000#1.803641#0.000000#O#0.000000#2.968916#0.000000#C#0.000000#0.000000#-1.805745#O#0.000000#0.000000#-2.967979#C#1.561999#-0.901821#0.000000#O#2.571157#-1.484458#0.000000#C#-1.561999#-0.901821#0.000000#O#-2.571157#-1.484458#0.000000#0#1#3#3#4#3#5#6#3#7#8#3#9#10#3#0#2#1#3#2#1#5#2#1#7#2#1#9#2#1"; } }
        /// <summary>
        /// OM holds no text here, while the other classes' OM strings carry '$' and '_' separated
        /// data.
        /// </summary>
        public static string OM { get { return ""; } }
    }
}
