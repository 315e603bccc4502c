/*
 * Builds the species and equilibrium lists for a titration, then runs it through Nasaqueux and
 * turns the per-point output into named curves. Initialise must run first. It fills Quantites and
 * Reactions, and sets vBecher, typeDosage and equationRedoxListeUse, which Titrage reads.
 * Reactions hold water formation, complexes, precipitates and, for redox titrations, pairwise
 * combinations of half-equations. Three parallel StringCollections track which formulas the
 * dissolved, gas and solid groups already hold, and a non-empty goodEspeces limits problem
 * species, complexes, precipitates and half-equations to the listed formulas. Titrage builds a
 * fresh Nasaqueux from the two lists and derives volume, pH, conductivity, per-species amounts
 * and, when half-equations were kept, an electrode-potential curve.
 */
using System;
using System.Linq;
using System.Collections.Specialized;
using System.Collections.Generic;
using JalteNex;
using ChimSol;
using CalcEngine;
using Simulation;

namespace ChimSol
{
    /// <summary>
    /// Titrage works only on the lists and fields left by the latest Initialise call on the same
    /// instance.
    /// </summary>
    public class NasaqueuxSolver
    {
        /// <summary>
        /// Beaker volume set by Initialise; it scales beaker concentrations into amounts, and
        /// Titrage adds it to each burette volume to get the total volume.
        /// </summary>
        private double vBecher;
        /// <summary>
        /// Burette volume of the latest Titrage call, forwarded to Nasaqueux.Titrage.
        /// </summary>
        private double vBurette;
        /// <summary>
        /// Titration kind from Initialise: REDOX enables the half-equation steps, and CONDUCTIVIME
        /// suppresses the potential curve in Titrage.
        /// </summary>
        private TypeDosage typeDosage;
        private int indiceDefaut;
        private bool hBurette;
        /// <summary>
        /// Half-equations kept by the latest REDOX Initialise, in the order Titrage tries them for
        /// the potential; null until such a call.
        /// </summary>
        private EquationRedoxListe equationRedoxListeUse;


        /// <summary>
        /// Equilibria handed to Nasaqueux; each entry pairs a log K with species, signed
        /// coefficients (negative for consumed, positive for formed) and states.
        /// </summary>
        public List<ReactionAqEntry> Reactions { get; private set; }

        /// <summary>
        /// Species unknowns passed to Nasaqueux; Titrage reads entry 0 as H+ when computing the
        /// potential.
        /// </summary>
        public List<QuantiteEspeceAq> Quantites { get; private set; }

        public NasaqueuxSolver() { }

        /// <summary>
        /// Returns (true, "") on success or (false, exception text) on failure; in both cases the
        /// ref lists receive the same objects as Quantites and Reactions, possibly only partly
        /// filled. Cbecher and Cburette are read at index 0 for H+ and are otherwise indexed in
        /// step with dataPb.EspecePbListe.
        /// </summary>
        public Tuple<bool, String> Initialise(TypeDosage typDosage, double vBech, double[] Cbecher, double[] Cburette, 
                                              DataPbNasa dataPb, ConstantesNasa constantes, 
                                              ref List<QuantiteEspeceAq> quantites, ref List<ReactionAqEntry> reactions,
                                              StringCollection goodEspeces)
        {
            bool bres = true;
            String message = "";
            vBecher = vBech;
            typeDosage = typDosage;
            indiceDefaut = dataPb.IndiceDefaut;
            // Only REDOX adds half-equations and their combinations; the flag is also passed to
            // every QuantiteEspeceAq built here.
            bool flagOxydoReduction = (typDosage == TypeDosage.REDOX);

            String esp = "";

            try
            {
                // A null or empty goodEspeces keeps everything; otherwise each filter below
                // requires every formula it tests to be listed.
                bool flagUseGoodEspeces = false;
                if ((goodEspeces != null) && (goodEspeces.Count > 0))
                {
                    flagUseGoodEspeces = true;
                }

                Reactions = new List<ReactionAqEntry>();
                Quantites = new List<QuantiteEspeceAq>();

                List<QuantiteEspeceAq> espSolution = new List<QuantiteEspeceAq>();
                List<QuantiteEspeceAq> espBecher = new List<QuantiteEspeceAq>();
                List<QuantiteEspeceAq> espBurette = new List<QuantiteEspeceAq>();

                StringCollection sSolution = new StringCollection();
                StringCollection sBecher = new StringCollection();
                StringCollection sBurette = new StringCollection();


                // Both start at 1e-7, the value whose square is the 1e-14 product used below, and
                // keep it when index 0 holds zero.
                double CH = 0.0000001;
                double OH = 0.0000001;
                if (Cbecher[0] > 0)
                {
                    CH = Cbecher[0];
                }
                else if (Cbecher[0] < 0)
                {
                    // A negative entry is read as the magnitude of the counterpart ion and
                    // converted through 1e-14: Cbecher[0] = -0.01 gives CH = 1e-14 / 0.01 = 1e-12.
                    CH = -1e-14 / Cbecher[0];
                }
                // Same rule for the burette. OH is then passed as the burette value of H+, with
                // 1e-14 / OH for OH-: Cburette[0] = -0.1 gives OH = 1e-13 and an OH- value of 0.1.
                if (Cburette[0] > 0)
                {
                    OH = Cburette[0];
                }
                else if (Cburette[0] < 0)
                {
                    OH = -1e-14 / Cburette[0];
                }

                // False when Cburette[0] is zero or exactly 1e-7, since OH then keeps the default.
                hBurette = (OH != 0.0000001);

                // The beaker amount is the concentration times vBecher / 1000, while the burette
                // slot keeps a concentration: CH = 0.1 with vBecher = 20 gives 0.002.
                espSolution.Add(new QuantiteEspeceAq("H+", "H+:1", ETAT.SOLUTION, CH * vBecher / 1000, OH, flagOxydoReduction, ChimSolDB.EspeceByFormule("H+").Gamma0));
                // OH- mirrors H+ through the 1e-14 product in both slots, so the starting values
                // already satisfy the water reaction added next.
                espSolution.Add(new QuantiteEspeceAq("OH-", "OH-:1", ETAT.SOLUTION, 1e-14 / CH * vBecher/1000, 1e-14 / OH, flagOxydoReduction, ChimSolDB.EspeceByFormule("OH-").Gamma0));
                sSolution.Add("H+");
                sSolution.Add("OH-");

                // Water formation with log K 14, added whatever goodEspeces holds.
                Reactions.Add(new ReactionAqEntry(14, "H+", -1, ETAT.SOLUTION, "OH-", -1, ETAT.SOLUTION, "H2O", 1, ETAT.SOLVANT));


                // The same index i reads Cbecher and Cburette, so both arrays need at least
                // EspecePbListe.Count entries. Only the first problem species with a given formula
                // is registered in its group; later ones are ignored along with their
                // concentrations.
                for (int i = 0; i < dataPb.EspecePbListe.Count; i++)
                {
                    String s = dataPb.EspecePbListe[i].FormuleRef;
                    if (!flagUseGoodEspeces || goodEspeces.Contains(s))
                    {
                        switch (dataPb.EspecePbListe[i].Etat)
                        {
                            case ETAT.SOLUTION:
                                if (!sSolution.Contains(s))
                                {
                                    sSolution.Add(s);
                                    espSolution.Add(new QuantiteEspeceAq(s,
                                                                        s + ":1",
                                                                        ETAT.SOLUTION,
                                                                        Cbecher[i] * vBecher / 1000,
                                                                        Cburette[i],
                                                                        flagOxydoReduction,
                                                                        dataPb.EspecePbListe[i].Gamma0));
                                }
                                break;
                            // Gases go to the second group and, unlike dissolved species, get no
                            // Gamma0 argument.
                            case ETAT.GAZ:
                                if (!sBecher.Contains(s))
                                {
                                    sBecher.Add(s);
                                    espBecher.Add(new QuantiteEspeceAq(s,
                                                                        s + ":1",
                                                                        ETAT.GAZ,
                                                                        Cbecher[i] * vBecher / 1000,
                                                                        Cburette[i],
                                                                        flagOxydoReduction));
                                }
                                break;
                            case ETAT.SOLIDE:
                            // SOLVANT (water) is kept with the solids in the third group, with the
                            // same amount Cbecher[i] * vBecher / 1000 as the other two cases.
                            case ETAT.SOLVANT:
                                if (!sBurette.Contains(s))
                                {
                                    sBurette.Add(s);
                                    espBurette.Add(new QuantiteEspeceAq(s,
                                                                        s + ":1",
                                                                        dataPb.EspecePbListe[i].Etat,
                                                                        Cbecher[i] * vBecher / 1000,
                                                                        Cburette[i],
                                                                        flagOxydoReduction));
                                }
                                break;
                        }
                    }
                }

                // Each kept complex becomes an extra dissolved unknown plus a formation reaction
                // from its cation and ligand; complexes whose ligand is H2O are left out.
                foreach (CplxPb c in dataPb.CplxPbListe)
                {
                    if (c.LigandID != "H2O")
                    {

                        StringCollection sReac = new StringCollection();
                        List<double> coeffReac = new List<double>();
                        List<ETAT> etatsReac = new List<ETAT>();

                        String cd = c.CationID;
                        sReac.Add(cd);
                        coeffReac.Add(-c.CoeffCation);
                        etatsReac.Add(ETAT.SOLUTION);

                        String lg = c.LigandID;
                        sReac.Add(lg);
                        coeffReac.Add(-c.CoeffLigand);
                        etatsReac.Add(ETAT.SOLUTION);

                        // Builds the complex name and composition: a cation A with coefficient 1
                        // and a ligand L with coefficient 2 give cp "[A]1[L]2" and cpf "A:1#L:2".
                        // The int cast truncates any fractional coefficient in both strings.
                        String cp = "";
                        String cpf = "";
                        for (int i = 0; i < sReac.Count; i++)
                        {
                            cp += "[" + sReac[i];
                            cp += "]"+ (int)Math.Abs(coeffReac[i]);
                            cpf = cpf + sReac[i] + ":" + (int)Math.Abs(coeffReac[i]);
                            if (i < sReac.Count - 1)
                            {
                                cpf += "#";
                            }
                        }

                        sReac.Add(cp);

                        // With a filter, the cation, the ligand and the built complex name must
                        // all be listed, or the whole complex is dropped.
                        if (!flagUseGoodEspeces || (goodEspeces.Contains(cd) && goodEspeces.Contains(lg) && goodEspeces.Contains(cp)))
                        {
                            // A cation or ligand not seen earlier gets a zero-amount unknown with
                            // Gamma0 from ChimSolDB, so every species of the reaction has an
                            // unknown.
                            if (!sSolution.Contains(cd))
                            {
                                sSolution.Add(cd);
                                espSolution.Add(new QuantiteEspeceAq(cd, cd + ":1", ETAT.SOLUTION, 0, 0, flagOxydoReduction, ChimSolDB.EspeceByFormule(cd).Gamma0));
                            }
                            if (!sSolution.Contains(lg))
                            {
                                sSolution.Add(lg);
                                espSolution.Add(new QuantiteEspeceAq(lg, lg + ":1", ETAT.SOLUTION, 0, 0, flagOxydoReduction, ChimSolDB.EspeceByFormule(lg).Gamma0));
                            }

                            // The complex starts at zero in both slots and takes its Gamma0 from
                            // the CplxPb entry, not from ChimSolDB.
                            espSolution.Add(new QuantiteEspeceAq(cp, cpf, ETAT.SOLUTION, 0, 0, flagOxydoReduction, c.Gamma0));

                            // The complex is formed once; these entries line up with cp, which is
                            // already the third name in sReac.
                            coeffReac.Add(1);
                            etatsReac.Add(ETAT.SOLUTION);

                            // Uses LogBeta as log K for cation plus ligand giving the complex,
                            // following the signs in coeffReac.
                            Reactions.Add(new ReactionAqEntry(c.LogBeta, sReac, coeffReac, etatsReac));

                        }
                    }
                }

                // Precipitates follow the same pattern as complexes, but the product is a solid
                // with state SOLIDE.
                foreach (PcptPb p in dataPb.PcptPbListe)
                {
                    StringCollection sReac = new StringCollection();
                    List<double> coeffReac = new List<double>();
                    List<ETAT> etatsReac = new List<ETAT>();

                    String cd = p.CationID;
                    sReac.Add(cd);
                    coeffReac.Add(-p.CoeffCation);
                    etatsReac.Add(ETAT.SOLUTION);

                    String lg = p.LigandID;
                    sReac.Add(lg);
                    coeffReac.Add(-p.CoeffLigand);
                    etatsReac.Add(ETAT.SOLUTION);

                    String cp = "";
                    String cpf = "";
                    for (int i = 0; i < sReac.Count; i++)
                    {
                        cp += "[" + sReac[i];
                        cp += "]" + (int)Math.Abs(coeffReac[i]);
                        cpf = cpf + sReac[i] + ":" + (int)Math.Abs(coeffReac[i]);
                        if (i < sReac.Count - 1)
                        {
                            cpf += "#";
                        }
                    }
                    // A complex of the same ions and coefficients (AgCl beside AgCl(s)) has this
                    // name already: the solid takes the suffix "(s)", so each keeps its own unknown.
                    if (dataPb.CplxPbListe.Exists(c => c.CationID == cd && c.LigandID == lg && c.CoeffCation == p.CoeffCation && c.CoeffLigand == p.CoeffLigand))
                        cp += "(s)";
                    // Any suffixed name is the one goodEspeces must list for the precipitate to be
                    // kept.
                    sReac.Add(cp);

                    if (!flagUseGoodEspeces || (goodEspeces.Contains(cd) && goodEspeces.Contains(lg) && goodEspeces.Contains(cp)))
                    {
                        if (!sSolution.Contains(cd))
                        {
                            sSolution.Add(cd);
                            espSolution.Add(new QuantiteEspeceAq(cd, cd + ":1", ETAT.SOLUTION, 0, 0, flagOxydoReduction, ChimSolDB.EspeceByFormule(cd).Gamma0));
                        }
                        if (!sSolution.Contains(lg))
                        {
                            sSolution.Add(lg);
                            espSolution.Add(new QuantiteEspeceAq(lg, lg + ":1", ETAT.SOLUTION, 0, 0, flagOxydoReduction, ChimSolDB.EspeceByFormule(lg).Gamma0));
                        }

                        // The solid starts at zero and, being in the third group, follows all
                        // gases in Quantites.
                        espBurette.Add(new QuantiteEspeceAq(cp, cpf, ETAT.SOLIDE, 0, 0, flagOxydoReduction));

                        coeffReac.Add(1);
                        etatsReac.Add(ETAT.SOLIDE);

                        // Ions -> solid: log K = pKs, as complexes pass their log beta.
                        Reactions.Add(new ReactionAqEntry(p.PKs, sReac, coeffReac, etatsReac));

                    }
                }

                // Each kept half-equation registers its species and joins equationRedoxListeUse;
                // the reactions between half-equations are built after Quantites is assembled.
                if (flagOxydoReduction)
                {
                    // The threshold is never raised in the loop. The penalties below total at most
                    // 8, so every score exceeds -10 and each kept equation is inserted at index 0,
                    // leaving the list in reverse order of constantes.EquationRedoxListe.
                    int scoreBestSoluble = -10;
                    equationRedoxListeUse = new EquationRedoxListe();

                    foreach (EquationRedox e in constantes.EquationRedoxListe)
                    {
                        // Half-equations with water as oxidant or reductant are never used.
                        if ((e.FormuleOx != "H2O") && ((e.FormuleRed != "H2O")))
                        {
                            // With a filter, the oxidant, the reductant and, when set, the third
                            // species must all be listed.
                            if (flagUseGoodEspeces && (!goodEspeces.Contains(e.FormuleOx) ||
                                                       !goodEspeces.Contains(e.FormuleRed) ||
                                                       (!String.IsNullOrEmpty(e.FormuleAutre) && 
                                                        !goodEspeces.Contains(e.FormuleAutre))))
                            {
                                continue;
                            }

                            // Scoring: +5 for each problem species matching the oxidant or
                            // reductant, +3 for one matching the third species, -1 for a third
                            // species, -1 for a nonzero H+ coefficient, and -3 each for H2 and O2.
                            // For example, both partners present and nothing else scores 10.
                            int score = 0;

                            foreach (EspecePb ep in dataPb.EspecePbListe)
                            {
                                if ((ep.FormuleRef == e.FormuleOx) || (ep.FormuleRef == e.FormuleRed))
                                {
                                    score += 5;
                                }
                                if ((ep.FormuleRef == e.FormuleAutre))
                                {
                                    score += 3;
                                }
                            }

                            if (!String.IsNullOrEmpty(e.FormuleAutre))
                            {
                                score--;
                            }
                            if (e.CoeffH != 0)
                            {
                                score--;
                            }
                            if (e.CoeffH2 != 0)
                            {
                                score-=3;
                            }
                            if (e.CoeffO2 != 0)
                            {
                                score -= 3;
                            }

                            if (score > scoreBestSoluble)
                            {
                                equationRedoxListeUse.Insert(0, e);
                            }
                            else
                            {
                                equationRedoxListeUse.Add(e);
                            }


                            StringCollection sReac = new StringCollection();
                            List<double> coeffReac = new List<double>();
                            List<ETAT> etatsReac = new List<ETAT>();


                            sReac.Add(e.FormuleOx);
                            coeffReac.Add(-e.CoeffOx);
                            etatsReac.Add(e.EtatOx);

                            // The oxidant gets a zero-amount unknown in the group of its state,
                            // unless that group already holds it.
                            esp = e.FormuleOx;
                            // Solids and water here are recorded with state SOLIDE.
                            switch (e.EtatOx)
                            {
                                case ETAT.SOLUTION:
                                    if (!sSolution.Contains(esp))
                                    {
                                        sSolution.Add(esp);
                                        espSolution.Add(new QuantiteEspeceAq(esp,
                                                                            esp + ":1",
                                                                            ETAT.SOLUTION,
                                                                            0,
                                                                            0,
                                                                            flagOxydoReduction,
                                                                            ChimSolDB.EspeceByFormule(esp).Gamma0));
                                    }
                                    break;
                                case ETAT.GAZ:
                                    if (!sBecher.Contains(esp))
                                    {
                                        sBecher.Add(esp);
                                        espBecher.Add(new QuantiteEspeceAq(esp,
                                                                           esp + ":1",
                                                                           ETAT.GAZ,
                                                                           0,
                                                                           0,
                                                                           flagOxydoReduction));
                                    }
                                    break;
                                case ETAT.SOLIDE:
                                case ETAT.SOLVANT:
                                    if (!sBurette.Contains(esp))
                                    {
                                        sBurette.Add(esp);
                                        espBurette.Add(new QuantiteEspeceAq(esp,
                                                                           esp + ":1",
                                                                           ETAT.SOLIDE,
                                                                           0,
                                                                           0,
                                                                           flagOxydoReduction));
                                    }
                                    break;
                            }

                            sReac.Add(e.FormuleRed);
                            coeffReac.Add(e.CoeffRed);
                            etatsReac.Add(e.EtatRed);

                            // The reductant is registered the same way.
                            esp = e.FormuleRed;
                            switch (e.EtatRed)
                            {
                                case ETAT.SOLUTION:
                                    if (!sSolution.Contains(esp))
                                    {
                                        sSolution.Add(esp);
                                        espSolution.Add(new QuantiteEspeceAq(esp,
                                                                            esp + ":1",
                                                                            ETAT.SOLUTION,
                                                                            0,
                                                                            0,
                                                                            flagOxydoReduction,
                                                                            ChimSolDB.EspeceByFormule(esp).Gamma0));
                                    }
                                    break;
                                case ETAT.GAZ:
                                    if (!sBecher.Contains(esp))
                                    {
                                        sBecher.Add(esp);
                                        espBecher.Add(new QuantiteEspeceAq(esp,
                                                                           esp + ":1",
                                                                           ETAT.GAZ,
                                                                           0,
                                                                           0,
                                                                           flagOxydoReduction));
                                    }
                                    break;
                                case ETAT.SOLIDE:
                                case ETAT.SOLVANT:
                                    if (!sBurette.Contains(esp))
                                    {
                                        sBurette.Add(esp);
                                        espBurette.Add(new QuantiteEspeceAq(esp,
                                                                           esp + ":1",
                                                                           ETAT.SOLIDE,
                                                                           0,
                                                                           0,
                                                                           flagOxydoReduction));
                                    }
                                    break;
                            }

                            // The optional third species is registered the same way, only when
                            // FormuleAutre is set.
                            if (!String.IsNullOrEmpty(e.FormuleAutre))
                            {
                                sReac.Add(e.FormuleAutre);
                                coeffReac.Add(e.CoeffAutre);
                                etatsReac.Add(e.EtatAutre);

                                esp = e.FormuleAutre;
                                switch (e.EtatAutre)
                                {
                                    case ETAT.SOLUTION:
                                        if (!sSolution.Contains(esp))
                                        {
                                            sSolution.Add(esp);
                                            espSolution.Add(new QuantiteEspeceAq(esp,
                                                                                esp + ":1",
                                                                                ETAT.SOLUTION,
                                                                                0,
                                                                                0,
                                                                                flagOxydoReduction,
                                                                                ChimSolDB.EspeceByFormule(esp).Gamma0));
                                        }
                                        break;
                                    case ETAT.GAZ:
                                        if (!sBecher.Contains(esp))
                                        {
                                            sBecher.Add(esp);
                                            espBecher.Add(new QuantiteEspeceAq(esp,
                                                                               esp + ":1",
                                                                               ETAT.GAZ,
                                                                               0,
                                                                               0,
                                                                               flagOxydoReduction));
                                        }
                                        break;
                                    case ETAT.SOLIDE:
                                    case ETAT.SOLVANT:
                                        if (!sBurette.Contains(esp))
                                        {
                                            sBurette.Add(esp);
                                            espBurette.Add(new QuantiteEspeceAq(esp,
                                                                               esp + ":1",
                                                                               ETAT.SOLIDE,
                                                                               0,
                                                                               0,
                                                                               flagOxydoReduction));
                                        }
                                        break;
                                }
                            }

                            //On force H2
                            sReac.Add("H2");
                            etatsReac.Add(ETAT.SOLUTION);
                            coeffReac.Add(-e.NNernst / 2);
                            if (e.CoeffH+e.NNernst != 0)
                            {
                                sReac.Add("H+");
                                etatsReac.Add(ETAT.SOLUTION);
                                coeffReac.Add(e.CoeffH + e.NNernst);
                            }
                            if (e.CoeffH2O != 0)
                            {
                                sReac.Add("H2O");
                                etatsReac.Add(ETAT.SOLVANT);
                                coeffReac.Add(e.CoeffH2O);
                            }
                            if (e.CoeffH2 != 0)
                            {
                                sReac.Add("H2");
                                etatsReac.Add(ETAT.GAZ);
                                coeffReac.Add(e.CoeffH2);
                            }
                            if (e.CoeffO2 != 0)
                            {
                                sReac.Add("O2");
                                etatsReac.Add(ETAT.GAZ);
                                coeffReac.Add(e.CoeffO2);
                            }
                        }
                    }
                }

                // Sets the final order: dissolved species, then gases, then solids/water, then water
                // last. Titrage's result columns and index lookups depend on this order.
                foreach (QuantiteEspeceAq q in espSolution)
                {
                    Quantites.Add(q);
                }
                foreach (QuantiteEspeceAq q in espBecher)
                {
                    Quantites.Add(q);
                }
                foreach (QuantiteEspeceAq q in espBurette)
                {
                    Quantites.Add(q);
                }

                // Water comes last with 1000 / 18.0 ≈ 55.56 in both the beaker and burette slots,
                // and a composition of one H+ plus one OH-.
                Quantites.Add(new QuantiteEspeceAq("H2O", "H+:1#OH-:1", ETAT.SOLVANT, (1000 / 18.0), (1000 / 18.0), flagOxydoReduction));

                if(flagOxydoReduction)
                {
                    //Maintenant, on ajoute les réactions créées par les combinaisons des éqs de type Nernst
                    for (int i = 0; i < equationRedoxListeUse.Count; i++)
                    {
                        // Each unordered pair is combined once (j > i), so equation1 is always the
                        // one nearer the front of the list.
                        EquationRedox equation1 = equationRedoxListeUse[i];
                        for (int j = i + 1; j < equationRedoxListeUse.Count; j++)
                        {
                            EquationRedox equation2 = equationRedoxListeUse[j];
                            if (flagUseGoodEspeces && (!goodEspeces.Contains(equation1.FormuleOx) ||
                                                       !goodEspeces.Contains(equation1.FormuleRed) ||
                                                       (!String.IsNullOrEmpty(equation1.FormuleAutre) &&
                                                        !goodEspeces.Contains(equation1.FormuleAutre)) ||
                                                       !goodEspeces.Contains(equation2.FormuleOx) ||
                                                       !goodEspeces.Contains(equation2.FormuleRed) ||
                                                       (!String.IsNullOrEmpty(equation2.FormuleAutre) &&
                                                        !goodEspeces.Contains(equation2.FormuleAutre))))
                            {
                                continue;
                            }

                            StringCollection sReac = new StringCollection();
                            List<double> coeffReac = new List<double>();
                            List<ETAT> etatsReac = new List<ETAT>();

                            // Equation 1 is scaled by Ncm2 and equation 2 by Ncm1 so that both
                            // carry the same electron count. With counts 2 and 3 and MathUtil.PGCD
                            // returning 1, equation 1 is taken three times and equation 2 twice, 6
                            // electrons each. Counts 2 and 4 with a result of 2 give Ncm1 = 1 and
                            // Ncm2 = 2.
                            int Ncm1 = equation1.NNernst;
                            int Ncm2 = equation2.NNernst;
                            int pgcm = MathUtil.PGCD(Ncm1, Ncm2);
                            Ncm1 /= pgcm;
                            Ncm2 /= pgcm;

                            
                            // Overall reaction: oxidant 1 is consumed and reductant 1 formed,
                            // while reductant 2 is consumed and oxidant 2 formed.
                            sReac.Add(equation1.FormuleOx);
                            etatsReac.Add(equation1.EtatOx);
                            coeffReac.Add(-equation1.CoeffOx*Ncm2);

                            sReac.Add(equation1.FormuleRed);
                            etatsReac.Add(equation1.EtatRed);
                            coeffReac.Add(equation1.CoeffRed * Ncm2);

                            // A species shared between the two couples has its coefficient
                            // adjusted rather than appearing twice; the same merge is applied to
                            // oxidant 2 next.
                            if (sReac.Contains(equation2.FormuleRed))
                            {
                                coeffReac[sReac.IndexOf(equation2.FormuleRed)] -= equation2.CoeffRed * Ncm1;
                            }
                            else
                            {
                                sReac.Add(equation2.FormuleRed);
                                etatsReac.Add(equation2.EtatRed);
                                coeffReac.Add(-equation2.CoeffRed * Ncm1);
                            }

                            if (sReac.Contains(equation2.FormuleOx))
                            {
                                coeffReac[sReac.IndexOf(equation2.FormuleOx)] += equation2.CoeffOx * Ncm1;
                            }
                            else
                            {
                                sReac.Add(equation2.FormuleOx);
                                etatsReac.Add(equation2.EtatOx);
                                coeffReac.Add(equation2.CoeffOx * Ncm1);
                            }

                            //On équilibre H+
                            if (equation1.CoeffH * Ncm2 - equation2.CoeffH * Ncm1 != 0)
                            {
                                // Net H+ of the two scaled half-equations, dropped when it cancels
                                // to zero, as are H2, O2 and H2O below.
                                sReac.Add("H+");
                                etatsReac.Add(ETAT.SOLUTION);
                                coeffReac.Add(equation1.CoeffH * Ncm2 - equation2.CoeffH * Ncm1);
                            }

                            //On équilibre H2
                            if (equation1.CoeffH2 * Ncm2 - equation2.CoeffH2 * Ncm1 != 0)
                            {
                                // Here H2 and O2 enter as gases.
                                sReac.Add("H2");
                                etatsReac.Add(ETAT.GAZ);
                                coeffReac.Add(equation1.CoeffH2 * Ncm2 - equation2.CoeffH2 * Ncm1);
                            }

                            //On équilibre O2
                            if (equation1.CoeffO2 * Ncm2 - equation2.CoeffO2 * Ncm1 != 0)
                            {
                                sReac.Add("O2");
                                etatsReac.Add(ETAT.GAZ);
                                coeffReac.Add(equation1.CoeffO2 * Ncm2 - equation2.CoeffO2 * Ncm1);
                            }

                            //On équilibre H2O
                            if (equation1.CoeffH2O * Ncm2 - equation2.CoeffH2O * Ncm1 != 0)
                            {
                                sReac.Add("H2O");
                                etatsReac.Add(ETAT.SOLVANT);
                                coeffReac.Add(equation1.CoeffH2O * Ncm2 - equation2.CoeffH2O * Ncm1);
                            }

                            // log K = n1·Ncm2·(equation1.E0 − equation2.E0) / 0.059159, where
                            // n1·Ncm2 is the shared electron count: 6 electrons and a difference
                            // of 0.5 give about 50.7.
                            Reactions.Add(new ReactionAqEntry(equation1.NNernst * Ncm2 * (equation1.E0 - equation2.E0) / 0.059159, 
                                                              sReac, coeffReac, etatsReac));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops setup, and the lists keep whatever was added before it.
                bres = false;
                message = ex.ToString();
            }
            finally
            {
                // Runs on success and failure alike, handing the caller the same list objects as
                // the properties.
                quantites = Quantites;
                reactions = Reactions;
            }
            return new Tuple<bool, string>(bres, message);
        }

        /// <summary>
        /// Runs the solver with a 0.05 step. On a solver failure it returns its message. Any
        /// exception after that returns (false, its text), with the curves built so far.
        /// </summary>
        public Tuple<bool, String> Titrage(double vBur, Dosage dosage, ref ChimSolResult resultat)
        {
            vBurette = vBur;
            double dVip = 0.05;
            // A fresh Nasaqueux is built on each call from the latest Initialise lists, which are
            // null if Initialise never ran.
            Nasaqueux nasa = new Nasaqueux(Reactions, Quantites, 0);
            resultat = new ChimSolResult();
            try
            {
                //on calcule les volumes de burette
                var titr = nasa.Titrage(vBecher, vBurette, dVip);
                // A solver failure returns the solver's own tuple, with resultat still freshly
                // created.
                if (titr.Item1 == false)
                {
                    return new Tuple<bool, String>(titr.Item1, titr.Item2);
                }

                // The fixed curves come first, then one per species in Quantites order, all keyed
                // by name.
                resultat.Data.Add("V", new List<double>());
                resultat.Data.Add("pH", new List<double>());
                resultat.Data.Add("conductivite", new List<double>());

                foreach (QuantiteEspeceAq espece in Quantites)
                {
                    resultat.Data.Add(espece.Espece, new List<double>());
                }

                //On construit les résultats du titrage
                int nbpts;
                // Item3 holds the burette volume of each computed point; i indexes the per-point
                // arrays of every species.
                nbpts = titr.Item3.Count();
                for (int i = 0; i < nbpts; i++)
                {
                    double v = titr.Item3[i];
                    resultat.Data["V"].Add(v);
                    // pH is taken from the first species of the solver's list at total volume
                    // vBecher + v, and Initialise puts H+ first: [H+] = 1e-3 gives pH 3.
                    double pH = -Math.Log10(titr.Item4[0].Concentration(i, vBecher + v));
                    resultat.Data["pH"].Add(pH);
                    double cond = 0;
                    // Conductivity sums each species' Grandeur at the same total volume, while
                    // NFinal[i] is stored under the species name.
                    foreach (QuantiteEspeceAq espece in titr.Item4)
                    {
                        cond += espece.Grandeur(i, vBecher + v);
                        resultat.Data[espece.Espece].Add(espece.NFinal[i]);
                    }
                    resultat.Data["conductivite"].Add(cond);
                }

                // The potential curve exists only for non-conductimetric runs after a REDOX
                // Initialise.
                if ((typeDosage != TypeDosage.CONDUCTIVIME) && (equationRedoxListeUse != null))
                {
                    List<double> xValeur = new List<double>();
                    List<double> yValeur = new List<double>();

                    // The name list mirrors Quantites, so IndexOf gives each formula's position.
                    StringCollection sEsp = new StringCollection();
                    foreach (QuantiteEspeceAq espece in Quantites)
                    {
                        sEsp.Add(espece.Espece);
                    }

                    // For each point, the first equation in equationRedoxListeUse order with a
                    // finite log term sets E, and later equations are not tried.
                    for (int i = 0; i < resultat.Data["V"].Count; i++)
                    {
                        bool ok = false;
                        for (int j = 0; !ok && (j < equationRedoxListeUse.Count); j++)
                        {
                            EquationRedox eq = equationRedoxListeUse[j];
                            // u = CoeffOx·logA(ox) − CoeffRed·logA(red), minus CoeffH·logA(H+),
                            // read from Quantites[0], and CoeffAutre·logA(third species) when
                            // those coefficients are nonzero.
                            double u = eq.CoeffOx * Quantites[sEsp.IndexOf(eq.FormuleOx)].LogAFinal[i] - eq.CoeffRed * Quantites[sEsp.IndexOf(eq.FormuleRed)].LogAFinal[i];
                            if (eq.CoeffH != 0)
                            {
                                u -= eq.CoeffH * Quantites[0].LogAFinal[i];
                            }
                            if (eq.CoeffAutre != 0)
                            {
                                u -= eq.CoeffAutre * Quantites[sEsp.IndexOf(eq.FormuleAutre)].LogAFinal[i];
                            }
                            // A point where no equation gives a finite u gets no E value, so VE
                            // can be shorter than V.
                            if (!Double.IsInfinity(u))
                            {
                                ok = true;
                                xValeur.Add(resultat.Data["V"][i]);
                                // E = E0 + 0.06·u / n: E0 = 0.77, n = 1 and u = 1 give 0.83.
                                yValeur.Add(eq.E0 + 0.06*u/eq.NNernst);
                            }
                        }
                    }

                    // The potential curve keeps its own volume axis, VE, because skipped points
                    // leave gaps in it.
                    resultat.Data.Add("VE", xValeur);
                    resultat.Data.Add("E", yValeur);
                }
                
                //Les résultats sont construits et on sort
            }
            catch (Exception ex)
            {
                return new Tuple<bool, String>(false, ex.ToString());
            }

            return new Tuple<bool, String>(true, "");
        }



    }
}
