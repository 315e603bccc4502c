using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Simulation;

namespace Orbitales
{
    /// <summary>
    /// Diagrammes d'OM de plusieurs espèces côte à côte (page des orbitales frontières) : une colonne par
    /// diagramme ajouté, dans l'ordre d'ajout. Avec OFUniquement, seules la HO puis la BV de chaque diagramme
    /// sont tracées, de sorte que le diagramme d occupe les niveaux 2d (HO) et 2d + 1 (BV) du graphe.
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

        public void Ajouter(DiagrammeOM diagramme)
        {
            Diagrammes.Add(diagramme);
        }

        public override Tuple<bool, string> Simuler()
        {
            Resultats = new ADResultats();
            Resultats.Titre = OFUniquement ? "Orbitales frontières" : "Diagrammes d'OM";
            Resultats.GrandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.RIEN, "");
            Resultats.GrandeurY = new Tuple<GRANDEUR, string>(DiagrammeHuckel ? GRANDEUR.ENERGIE_BETA : GRANDEUR.ENERGIE_EV, "");
            var inv = CultureInfo.InvariantCulture;
            Resultats.ToolActions.Add("LEVELS#CLEAR");
            List<double> energies = new List<double>();
            for (int d = 0; d < Diagrammes.Count; d++)
            {
                DiagrammeOM diag = Diagrammes[d];
                int ho = diag.IndiceOM(diag.IndiceHO), bv = diag.IndiceOM(diag.IndiceBV);
                for (int p = 0; p < diag.OMs.Count; p++)
                {
                    if (OFUniquement && p != ho && p != bv) continue;
                    energies.Add(diag.OMs[p].Energie);
                    Resultats.ToolActions.Add(String.Format(inv, "LEVEL#{0}#{1}#1#{2}#RED#{3}#{4}#{5}", 1.5 * d, diag.OMs[p].Energie, diag.OMs[p].NbElectron,
                        p == ho ? 1 : 0, p == bv ? 1 : 0, DiagrammeHuckel ? 1 : 0));
                }
            }
            if (energies.Count > 0)
            {
                double min = energies.Min(), max = energies.Max(), marge = Math.Max(0.5, 0.1 * (max - min));
                Resultats.ToolActions.Add(String.Format(inv, "AXE_X#-0.5#{0}#", 1.5 * Diagrammes.Count));
                Resultats.ToolActions.Add(String.Format(inv, "AXE_Y#{0}#{1}#{2}", min - marge, max + marge, DiagrammeHuckel ? "(E - α) / |β|" : "E (eV)"));
            }
            Resultats.ToolActions.Add("ACTION#LEVEL");
            Resultats.ToolActions.Add("TOOL#LEVEL");
            return new Tuple<bool, string>(true, "");
        }
    }
}
