/// <summary>
/// Description résumée de H4tetra
/// </summary>
namespace ChimPackPro
{
    public static class H4Tetra
    {
        /// <summary>
        /// Same '#' layout as H4PlanCarre, with four H symbols, but the coordinates have six
        /// decimals and nothing follows the last one.
        /// </summary>
        public static string Geometrie { get { return "4#0#0#5#H#0.890418#0.000000#0.623478#H#-0.890418#0.000000#0.623478#H#0.000000#-0.890418#-0.623478#H#0.000000#0.890418#-0.623478"; } }
        /// <summary>
        /// Same shape as H4PlanCarre's OM: four labels, then four blocks of five numbers.
        /// </summary>
        public static string OM { get { return "H1$H2$H3$H4$-0.54887#0.50000#0.50000#0.50000#0.50000_-0.37583#0.70711#0.70711#0.00000#0.00000_-0.37583#0.00000#0.00000#0.70711#0.70711_-0.37474#0.50000#0.50000#-0.50000#-0.50000"; } }
    }
}
