/// <summary>
/// Description résumée de H4PlanCarre
/// </summary>
namespace ChimPackPro 
{
    public static class H4PlanCarre
    {       
        /// <summary>
        /// Four H symbols, each followed by three coordinates written as '1.2' or with a bare
        /// trailing point, as in '0.'.
        /// </summary>
        public static string Geometrie { get { return "4#0#0#5#H#1.2#0.#0.#H#0.#-1.2#0.#H#0.#1.2#0.#H#-1.2#0.#0."; } }
        /// <summary>
        /// Four '$'-ended H labels, then four '_'-separated blocks of five '#' numbers each.
        /// </summary>
        public static string OM { get { return "H1$H2$H3$H4$-0.53244#0.50000#0.50000#0.50000#0.50000_-0.40216#0.00000#0.70711#-0.70711#0.00000_-0.40216#0.70711#0.00000#0.00000#-0.70711_-0.33851#0.50000#-0.50000#-0.50000#0.50000"; } }
    }
}
