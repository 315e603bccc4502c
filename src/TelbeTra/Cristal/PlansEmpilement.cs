using System.Collections.Generic;

namespace TelbeTra.Cristal
{
    /// <summary>
    /// Collections de plans d'empilement
    /// </summary>
    public class PlansEmpilement : List<PlanEmpilement>
    {
        /// <summary>
        /// Creation d'une collection vide
        /// </summary>
        public PlansEmpilement()
            : base()
        {
        }

        /// <summary>
        /// Copie d'une collection
        /// </summary>
        /// <param name="other">autre collection</param>
        public PlansEmpilement(PlansEmpilement other)
        {
            // Deep copy: every plane is copied, so the new collection shares no PlanEmpilement
            // with the source.
            foreach (PlanEmpilement plans in other)
            {
                Add(new PlanEmpilement(plans));
            }
        }

        public void Effacer()
        {
            Clear();
        }
    }
}
