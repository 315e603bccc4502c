namespace TelbeTra
{
    /// <summary>
    /// Complexe de coordination : géométrie, symbole du métal M, ligands L1 à L6 (un ligand vide n'est pas
    /// placé) et charge.
    /// </summary>
    public class Complexe
    {
        public GEOMETRIE_COMPLEXE GeometrieComplexe { get; set; }
        public string M { get; set; }
        public string L1 { get; set; }
        public string L2 { get; set; }
        public string L3 { get; set; }
        public string L4 { get; set; }
        public string L5 { get; set; }
        public string L6 { get; set; }
        public int Charge { get; set; }

        public Complexe() : this(GEOMETRIE_COMPLEXE.AUCUNE, "M", "L", "L", "L", "L", "L", "L", 0) { }

        public Complexe(Complexe other)
            : this(other.GeometrieComplexe, other.M, other.L1, other.L2, other.L3, other.L4, other.L5, other.L6, other.Charge) { }

        public Complexe(GEOMETRIE_COMPLEXE geometrie, string m, string l1, string l2, string l3, string l4, string l5, string l6, int charge = 0)
        {
            GeometrieComplexe = geometrie;
            M = m;
            L1 = l1; L2 = l2; L3 = l3; L4 = l4; L5 = l5; L6 = l6;
            Charge = charge;
        }
    }
}
