/*
 * Models a pure component whose saturation pressure comes from one of two correlations, selected
 * by ModelePSat: a single DPPRField or a list of AntoineField ranges. The seven-coefficient
 * constructor picks DPPR and the five-coefficient one picks Antoine. Add can append further
 * Antoine ranges. PSat_bar dispatches on the model, and for Antoine it first selects the range
 * that best fits the temperature.
 */
using System;
using System.Collections.Generic;

namespace Thermo
{
    public class CorpsPur
    {
        public string Name { get; set; }

        public MODELE_PSAT ModelePSat { get; set; }

        public string UnifacGroups { get; set; }

        public string CAS { get; set; }

        /// <summary>
        /// Kg.mol-1
        /// </summary>
        public double Masse { get; set; }

        /// <summary>
        /// J.mol-1
        /// </summary>
        public double HVap { get; set; }

        /// <summary>
        /// K
        /// </summary>
        public double TEb { get; set; }

        /// <summary>
        /// This list stays null until the Antoine constructor, Add or the copy constructor sets it.
        /// </summary>
        List<AntoineField> ListeAntoine;

        /// <summary>
        /// Only the DPPR constructor or the copy constructor sets this field. PSat_bar dereferences
        /// it whenever ModelePSat is DPPR.
        /// </summary>
        DPPRField DPPR;

        public CorpsPur()
        {
        }

        public CorpsPur(string nom, string cas, double masse, double hVap, double tEb,
            double a, double b, double c, double d, double e, double tmin, double tmax, string unifacGroups)
        {
            Name = nom;
            UnifacGroups = unifacGroups;
            ModelePSat = MODELE_PSAT.DPPR;
            DPPR = new DPPRField(a, b, c, d, e, tmin, tmax);
            CAS = cas;
            Masse = masse;
            HVap = hVap;
            TEb = tEb;
        }

        public CorpsPur(string nom, string cas, double masse, double hVap, double tEb,
            double a, double b, double c, double tmin, double tmax, string unifacGroups)
        {
            Name = nom;
            UnifacGroups = unifacGroups;
            ModelePSat = MODELE_PSAT.ANTOINE;
            ListeAntoine = new List<AntoineField>();
            ListeAntoine.Add(new AntoineField(a, b, c, tmin, tmax));
            CAS = cas;
            Masse = masse;
            HVap = hVap;
            TEb = tEb;
        }

        public CorpsPur(CorpsPur other)
        {
            this.Name = other.Name;
            this.UnifacGroups = other.UnifacGroups;
            this.ModelePSat = other.ModelePSat;
            // The new list holds the same AntoineField instances as other's list, whereas DPPR
            // gets its own copy.
            if (other.ListeAntoine != null) { this.ListeAntoine = new List<AntoineField>(other.ListeAntoine); }
            if (other.DPPR != null) { this.DPPR = new DPPRField(other.DPPR); }
            this.CAS = other.CAS;
            this.Masse = other.Masse;
            this.HVap = other.HVap;
            this.TEb = other.TEb;
        }

        /// <summary>
        /// On an object without a list, the first call switches ModelePSat to ANTOINE, so a DPPR
        /// component then ignores its DPPR data. Later calls only append.
        /// </summary>
        public void Add(double a, double b, double c, double tmin, double tmax)
        {
            if (ListeAntoine == null)
            {
                ModelePSat = MODELE_PSAT.ANTOINE;
                ListeAntoine = new List<AntoineField>();
            }
            ListeAntoine.Add(new AntoineField(a, b, c, tmin, tmax));
        }

        /// <summary>
        /// Picks the field nearest its midpoint among those whose open range contains the
        /// temperature, or else the nearest midpoint overall; on a tie the earlier field wins. For
        /// ranges 0–50 and 40–120 °C at 45 °C, both contain it and the distances are 20 and 35, so
        /// the first wins. At 130 °C neither contains it, the distances are 105 and 50, and the
        /// second wins. The argument is passed on in kelvin.
        /// </summary>
        private AntoineField AntoineField(double T_celcius)
        {
            int idxSelected = -1; // Index de l'élément de la liste retourné
            if (ListeAntoine.Count == 1)
            {
                idxSelected = 0; // Rien d'autre à faire !
            }
            else if (ListeAntoine.Count > 1)
            {
                // Plus d'1 élément dans la liste -> Logique de sélection
                double dIdx = 10000;
                // With both thresholds starting at 10000, a field 10000 degrees or more from the
                // temperature is never chosen. If every field is that far away, null is returned.
                double dIn = 10000;
                int idxSelect = -1;
                int idxInRange = -1;
                for (int i = 0; i < ListeAntoine.Count; i++)
                {
                    double d = ListeAntoine[i].Distance(T_celcius);
                    if (d < dIdx)
                    {
                        dIdx = d;
                        idxSelect = i;
                    }
                    if (d < dIn && ListeAntoine[i].InRange(T_celcius))
                    {
                        dIn = d;
                        idxInRange = i;
                    }
                }
                idxSelected = (idxInRange >= 0) ? idxInRange : idxSelect;
            }

            // Retourne le field ou null
            return (idxSelected >= 0) ? ListeAntoine[idxSelected] : null;
        }


        /// <summary>
        /// Returns 0 in three cases: no Antoine field can be selected, the list is empty, or
        /// ModelePSat matches neither case.
        /// </summary>
        public double PSat_bar(double T_K)
        {
            double res = 0;
            switch (ModelePSat)
            {
                case MODELE_PSAT.ANTOINE:
                    AntoineField f = AntoineField(T_K);
                    if (f != null) { res = f.PSat_bar(T_K); }
                    break;
                case MODELE_PSAT.DPPR:
                    res = DPPR.PSat_bar(T_K);
                    break;
            }
            return res;
        }
    }
}
