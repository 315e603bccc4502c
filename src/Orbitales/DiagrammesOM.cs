/*
 * Builds one levels plot for several MO diagrams by appending drawing commands to
 * Resultats.ToolActions. Each diagram is drawn from a running x offset. Within a diagram, a level
 * whose energy is within 1e-3 of the level drawn just before it moves one column (1.2) to the
 * right. The y axis covers the energies of every drawn level from all diagrams.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Simulation;

namespace Orbitales
{
    /// <summary>
    /// Plusieurs diagrammes d'OM côte à côte (page des orbitales frontières : une colonne par molécule, dans
    /// l'ordre d'Ajouter). Avec OFUniquement, seules la HO et la BV de chaque diagramme sont tracées ; sinon
    /// toutes ses OM, les OM dégénérées côte à côte comme dans DiagrammeOM.Simuler. Un ExerciceSimulation :
    /// la page le tient comme sa SimulationGraphe.
    /// </summary>
    public class DiagrammesOM : ExerciceSimulation
    {
        public List<DiagrammeOM> Diagrammes { get; set; }
        public bool OFUniquement { get; set; }
        public bool DiagrammeHuckel { get; set; }

        public DiagrammesOM() : base()
        {
            Diagrammes = new List<DiagrammeOM>();
        }

        public DiagrammesOM(DiagrammesOM other) : base(other)
        {
            // Deep copy through the DiagrammeOM copy constructor, so changing the copy's diagrams
            // or OMs leaves the original untouched.
            Diagrammes = other.Diagrammes.Select(d => new DiagrammeOM(d)).ToList();
            OFUniquement = other.OFUniquement;
            DiagrammeHuckel = other.DiagrammeHuckel;
        }

        /// <summary>Ajoute un diagramme (une molécule) à droite des précédents ; null est ignoré.</summary>
        public void Ajouter(DiagrammeOM diagramme)
        {
            if (diagramme != null) Diagrammes.Add(diagramme);
        }

        public override Tuple<bool, string> Simuler()
        {
            Resultats = new ADResultats();
            Resultats.Titre = OFUniquement ? "Orbitales frontières" : "Diagrammes d'OM";
            if (DiagrammeHuckel) Resultats.Titre += " (Hückel)";
            Resultats.GrandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.RIEN, "");
            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(DiagrammeHuckel ? GRANDEUR.ENERGIE_BETA : GRANDEUR.ENERGIE_EV, "");
            var inv = CultureInfo.InvariantCulture;
            Resultats.ToolActions.Add("LEVELS#CLEAR");

            double x0 = 0;
            var energies = new List<double>();
            foreach (DiagrammeOM d in Diagrammes)
            {
                // These are positions in d.OMs, not MO indices; either is -1 when the diagram has
                // no HO or no BV.
                int ho = d.IndiceOM(d.IndiceHO), bv = d.IndiceOM(d.IndiceBV);
                List<int> positions = OFUniquement
                    ? new[] { ho, bv }.Where(p => p >= 0).Distinct().ToList()
                    : Enumerable.Range(0, d.OMs.Count).ToList();
                // A diagram with nothing to draw is skipped and adds no width, so the next diagram
                // takes its place.
                if (positions.Count == 0) continue;
                int colonne = 0, colonneMax = 0;
                for (int k = 0; k < positions.Count; k++)
                {
                    OM om = d.OMs[positions[k]];
                    // The comparison is with the previous drawn position, so with OFUniquement an
                    // HO and BV closer than 1e-3 sit side by side.
                    colonne = k > 0 && Math.Abs(om.Energie - d.OMs[positions[k - 1]].Energie) < 1e-3 ? colonne + 1 : 0;
                    colonneMax = Math.Max(colonneMax, colonne);
                    energies.Add(om.Energie);
                    Resultats.ToolActions.Add(String.Format(inv, "LEVEL#{0}#{1}#1#{2}#RED#{3}#{4}#{5}", x0 + 1.2 * colonne, om.Energie, om.NbElectron,
                        positions[k] == ho ? 1 : 0, positions[k] == bv ? 1 : 0, DiagrammeHuckel ? 1 : 0));
                }
                // Width is the columns used plus a 1.5 gap; for example, colonneMax = 1 advances
                // x0 by 1.2 × 2 + 1.5 = 3.9.
                x0 += 1.2 * (colonneMax + 1) + 1.5;
            }
            if (energies.Count == 0) return new Tuple<bool, string>(false, "Aucune orbitale moléculaire à tracer");

            // The margin is 10% of the span, at least 0.5: a span of 12 gives 1.2, a span of 3
            // gives 0.5.
            double min = energies.Min(), max = energies.Max(), marge = Math.Max(0.5, 0.1 * (max - min));
            // x0 already includes the trailing 1.5 gap, so the axis ends 0.5 past the last
            // diagram.
            Resultats.ToolActions.Add(String.Format(inv, "AXE_X#-0.5#{0}#", x0 - 1.0));
            Resultats.ToolActions.Add(String.Format(inv, "AXE_Y#{0}#{1}#{2}", min - marge, max + marge, DiagrammeHuckel ? "(E - α) / |β|" : "E (eV)"));
            Resultats.ToolActions.Add("ACTION#LEVEL");
            Resultats.ToolActions.Add("TOOL#LEVEL");
            return new Tuple<bool, string>(true, "");
        }
    }
}
