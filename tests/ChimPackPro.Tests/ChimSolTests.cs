using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using ChimSol;
using DataBase;
using JalteNex;
using Simulation;
using Xunit;

namespace ChimPackPro.Tests
{
    /// <summary>
    /// ChimSol under Mono. Dosage, Repartition, DiagrammeEpH and EtudeCinRedox derive from
    /// Simulation and do not load: the tests drive what loads on their paths (ChimSolDB on
    /// data/ChimPackPro.sql, Constantes, DataPb and the acid-base solver behind Dosage.Simuler,
    /// the dosage editor's species analysis, the couples and current laws behind CinRedox).
    /// </summary>
    public class ChimSolTests
    {
        /// <summary>
        /// The solver as PbCplxPcpt.Calcul runs it for one pass (precision 8), its results read
        /// back the way calculRoche reads them: column 1 of meme holds log[H+].
        /// </summary>
        class Solveur : PbCplxPcpt
        {
            public void Simuler(double vBurette) { VMax = vBurette; simuler(8, 0, vBurette); }
            public double VFin(int precision, double vBurette) { VMax = vBurette; simuler(precision, 0, vBurette); return memvol[nbpt]; }
            public double PH(double v)
            {
                int k = 1;
                for (int i = 2; i <= nbpt; i++)
                    if (Math.Abs(memvol[i] - v) < Math.Abs(memvol[k] - v)) k = i;
                return -meme[k, 1];
            }
        }

        /// <summary>
        /// PbRedox as PbRedox.Calcul runs it for one pass: log a(e-) is kept in column 2 of meme,
        /// the potential -0.06 log a(e-) that calculRoche writes in the column Resultat.Get_E reads.
        /// </summary>
        class SolveurRedox : PbRedox
        {
            public void Simuler(double vBurette) { VMax = vBurette; simuler(8, 0, vBurette); }
            public double E(double v)
            {
                int k = 1;
                for (int i = 2; i <= nbpt; i++)
                    if (Math.Abs(memvol[i] - v) < Math.Abs(memvol[k] - v)) k = i;
                return -meme[k, 2] * 0.06;
            }
        }

        static readonly string cs = "Data Source=" + Path.GetTempFileName() + ";";

        static ChimSolTests()
        {
            BaseDB.Execute(cs, BaseDeTest.Sql);
        }

        public ChimSolTests()
        {
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
            ChimSolDB.ConnectionString = cs;
            Classification.ClassificationDB.ConnectionString = cs;
        }

        static SelectionListe Recipient(RECIPIENT recipient, double volume, string formule, double c)
        {
            var liste = new SelectionListe(recipient);
            liste.Add(new Selection(ChimSolDB.GetComposeIDByFormule(formule), UNITE.CONCENTRATION_MOLAIRE, c));
            liste.Volume = volume;
            return liste;
        }

        /// <summary>
        /// PbRedox on the problem as Dosage.simuler runs it in REDOXSEUL: the beaker amounts
        /// scaled by 1000/VBecher, E read in the column Resultat.Get_E reads.
        /// </summary>
        static SolveurRedox TitrageRedox(DataPb pb, double vBecher, double vBurette)
        {
            double[] cBecher = pb.GetNbecher();
            for (int i = 0; i < cBecher.Length; i++) cBecher[i] *= 1000.0 / vBecher;
            var solveur = new SolveurRedox();
            solveur.Initialise(vBecher, cBecher, pb.GetNburette(), pb.GetBeta(), pb.GetS(), pb.GetKs(), pb.GetSP(),
                pb.NbEspecePb, pb.NbCplxPb, pb.NbPcptPb, pb.FlagAcide, false, 0, (int)RESULTAT.E_de_V);
            solveur.Simuler(vBurette);
            return solveur;
        }

        /// <summary>
        /// Dosage.Analyse (the dosage editor): ConstantesNasa, DataPbNasa, then NasaqueuxSolver.Initialise
        /// on the beaker amounts scaled by 1000/VBecher; simulerNasa then runs the given solver's Titrage.
        /// modifie, when given, changes the constants before DataPbNasa reads them.
        /// </summary>
        static Tuple<bool, string> Analyse(TypeDosage type, SelectionListe becher, SelectionListe burette, double vBecher,
            out List<QuantiteEspeceAq> quantites, out List<ReactionAqEntry> reactions, NasaqueuxSolver solveur = null,
            Action<ConstantesNasa> modifie = null)
        {
            var constantes = new ConstantesNasa();
            constantes.Initialise(becher, burette, true);
            modifie?.Invoke(constantes);
            var pb = new DataPbNasa();
            pb.Initialise(becher, burette, constantes, vBecher, false);
            double[] cBecher = pb.GetNbecher();
            for (int i = 0; i < cBecher.Length; i++) cBecher[i] *= 1000.0 / vBecher;
            quantites = new List<QuantiteEspeceAq>();
            reactions = new List<ReactionAqEntry>();
            return (solveur ?? new NasaqueuxSolver()).Initialise(type, vBecher, cBecher, pb.GetNburette(), pb, constantes,
                ref quantites, ref reactions, new StringCollection());
        }

        [Fact]
        public void Dosage_AcideAcetiqueParLaSoude_CourbeDePH()
        {
            // Dosage.Simuler: Constantes.Initialise, DataPb.Initialise, then PbCplxPcpt on the
            // beaker amounts scaled by 1000/VBecher. 10 mL of CH3COOH 0.01 M, NaOH 0.01 M.
            SelectionListe becher = Recipient(RECIPIENT.BECHER, 10, "CH3COOH", 0.01);
            SelectionListe burette = Recipient(RECIPIENT.BURETTE, 25, "NaOH", 0.01);
            var constantes = new Constantes();
            constantes.Initialise(becher, burette, true);
            var pb = new DataPb();
            pb.Initialise(becher, burette, constantes, 10, false);
            Assert.Equal(GRANDEUR.PH, pb.GrandeurDefaut);

            double[] cBecher = pb.GetNbecher();
            for (int i = 0; i < cBecher.Length; i++) cBecher[i] *= 1000.0 / 10;
            var solveur = new Solveur();
            solveur.Initialise(10, cBecher, pb.GetNburette(), pb.GetBeta(), pb.GetS(), pb.GetKs(), pb.GetSP(),
                pb.NbEspecePb, pb.NbCplxPb, pb.NbPcptPb, pb.FlagAcide, false, 0, pb.IndiceDefaut);
            solveur.Simuler(25);

            Assert.Equal(3.39, solveur.PH(0), 2);      // ½(pKa + pC) = ½(4.76 + 2)
            Assert.Equal(4.76, solveur.PH(5), 2);      // demi-équivalence : pH = pKa
            Assert.InRange(solveur.PH(10), 8.0, 8.4);  // équivalence : acétate 0,005 M, pH ≈ 8,2
            Assert.InRange(solveur.PH(20), 11.4, 11.6);
            // Precision 1: 25 steps of 1 mL, the last at the 25 mL of the burette.
            Assert.Equal(25, solveur.VFin(1, 25), 9);
        }

        [Fact]
        public void DosageRedox_Fe2ParPermanganate_CourbeDePotentiel()
        {
            // Dosage.Simuler on a TypeDosage.REDOX titration ("Test Fe2+ permanganate"): simuler
            // in REDOXSEUL, DataPb.InitialisePourRedox, MiseAJour, PbRedox. 1 mmol Fe2+ in 100 mL
            // of H+ 1 M, (MnO4)- 0.2 M: equivalence at 1 mL.
            SelectionListe becher = Recipient(RECIPIENT.BECHER, 100, "Fe2+", 0.01);
            becher.Add(new Selection(ChimSolDB.GetComposeIDByFormule("H+"), UNITE.CONCENTRATION_MOLAIRE, 1));
            SelectionListe burette = Recipient(RECIPIENT.BURETTE, 20, "(MnO4)-", 0.2);
            var constantes = new Constantes();
            constantes.Initialise(becher, burette, true);
            var pb = new DataPb();
            pb.InitialisePourRedox(becher, burette, constantes, 100);
            Assert.True(pb.FlagRedox);
            Assert.Equal(GRANDEUR.E, pb.GrandeurDefaut);
            // calculRoche writes V, two ordinates, the species after the electron, then a column
            // per couple (Fe3+/Fe2+, (MnO4)-/MnO2, (MnO4)-/Mn2+).
            var resultat = new Resultat();
            pb.MiseAJour(resultat, 100);
            Assert.True(resultat.Count >= 3 + pb.NbEspecePb - 1 + pb.GetBeta().Length);

            SolveurRedox solveur = TitrageRedox(pb, 100, 20);
            Assert.Equal(0.77, solveur.E(0.5), 1);                   // half-way: E = E°(Fe3+/Fe2+)
            Assert.Equal(0.77 + 0.06 * Math.Log10(9), solveur.E(0.9), 1);
            Assert.InRange(solveur.E(1.1), 1.2, 1.3);                  // Mn2+ left: MnO2/Mn2+
            Assert.InRange(solveur.E(3), 1.6, 1.7);                    // (MnO4)- in excess over MnO2

            // An iodide/iodate mixture keeps one couple (that of its most oxidised form): the
            // solver is not started, the curve stays empty instead of PbRedox reading a 1x1 S.
            becher = Recipient(RECIPIENT.BECHER, 100, "I-", 0.01);
            becher.Add(new Selection(ChimSolDB.GetComposeIDByFormule("(IO3)-"), UNITE.CONCENTRATION_MOLAIRE, 0.01));
            burette = Recipient(RECIPIENT.BURETTE, 20, "H+", 0.1);
            constantes.Initialise(becher, burette, true);
            pb.InitialisePourRedox(becher, burette, constantes, 100);
            Assert.False(pb.FlagRedox);
        }

        [Fact]
        public void DosageRedox_I2ParThiosulfate_CompteLesAtomesDeLElement()
        {
            // "Test I2 thiosulfate": each species enters its element's row in units of the form the
            // others are reached from (I2; (S4O6)2- for the S of the S2O3 system), with the
            // electrons its atoms miss: 0.2 M (S2O3)2- is 0.1 M (S4O6)2- and 0.2 M e-. 1 mmol I2
            // takes 2 mmol thiosulfate: equivalence at 10 mL.
            SelectionListe becher = Recipient(RECIPIENT.BECHER, 100, "I2", 0.01);
            SelectionListe burette = Recipient(RECIPIENT.BURETTE, 20, "(S2O3)2-", 0.2);
            var constantes = new Constantes();
            constantes.Initialise(becher, burette, true);
            var pb = new DataPb();
            pb.InitialisePourRedox(becher, burette, constantes, 100);
            Assert.True(pb.FlagRedox);
            double[] cBurette = pb.GetNburette();
            Assert.Equal(0.2, cBurette[0], 9);
            Assert.Equal(0.1, cBurette[2], 9);

            SolveurRedox solveur = TitrageRedox(pb, 100, 20);
            // Half-way: I2 0.5 mmol, I- 1 mmol in 105 mL, E = 0.62 + 0.03 log([I2]/[I-]²)
            Assert.Equal(0.62 + 0.03 * Math.Log10(0.5 / 105 / Math.Pow(1.0 / 105, 2)), solveur.E(5), 2);
            Assert.InRange(solveur.E(9), 0.6, 0.65);
            Assert.InRange(solveur.E(15), 0.13, 0.17);                 // (S4O6)2-/(S2O3)2-, E° 0.08
        }

        [Fact]
        public void DosageRedox_RecalculConcentrations_RetrouveLesQuantitesDeLInitialisation()
        {
            // Recomputing the amounts of an unchanged mixture gives back those of
            // InitialisePourRedox: the reduced forms (Fe2+, (S2O3)2-) count in their element's row
            // in units of its oxidised form, with the electrons they miss in row 0.
            var problemes = new[] { Tuple.Create("Fe2+", 0.01, "(MnO4)-", 0.2), Tuple.Create("I2", 0.01, "(S2O3)2-", 0.2) };
            foreach (var p in problemes)
            {
                SelectionListe becher = Recipient(RECIPIENT.BECHER, 100, p.Item1, p.Item2);
                becher.Add(new Selection(ChimSolDB.GetComposeIDByFormule("H+"), UNITE.CONCENTRATION_MOLAIRE, 1));
                SelectionListe burette = Recipient(RECIPIENT.BURETTE, 20, p.Item3, p.Item4);
                var constantes = new Constantes();
                constantes.Initialise(becher, burette, true);
                var pb = new DataPb();
                pb.InitialisePourRedox(becher, burette, constantes, 100);
                double[] nBecher = pb.GetNbecher(), nBurette = pb.GetNburette();

                pb.RecalculConcentrations(becher, burette, 100);
                Assert.Equal(nBecher, pb.GetNbecher());
                Assert.Equal(nBurette, pb.GetNburette());
            }
        }

        [Fact]
        public void ChimSolDB_LitLesEspecesParToutesLeursFormules()
        {
            // An acid form is found through its Formule1 column and returns the base's row.
            Espece ammonium = ChimSolDB.EspeceByID("(NH4)+");
            Assert.Equal("NH3", ammonium.Formule);
            Assert.Equal(1, ammonium.NbH_max);
            Assert.Equal(9.25, ammonium.GetPKa(0));
            Assert.Equal("(NH4)+", ammonium.FormuleAcide);
            Assert.Equal(7.34, ammonium.GetGamma(1));
            Assert.True(ammonium.AutoAcide);

            // EspeceByFormule tries the alternative formula once; a missing species is null.
            Assert.Equal("OH-", ChimSolDB.EspeceByFormule("HO-", "OH-").Formule);
            Assert.True(ChimSolDB.EspeceByFormule("OH-").IsHOH);
            Assert.Null(ChimSolDB.EspeceByFormule("XYZ"));
            Assert.Equal(ETAT.SOLIDE, ChimSolDB.EspeceByID("Fe").Etat);
            Assert.Equal(ETAT.SOLUTION, ChimSolDB.EspeceByID("Fe3+").Etat);

            Compose soude = ChimSolDB.ComposeByFormule("NaOH");
            Assert.Equal(2, soude.NbEsp);
            Assert.Equal("OH-", soude.GetEspeceID(1));
            Assert.Equal(-1, ChimSolDB.GetComposeIDByFormule("XYZ"));

            // A complex is found whichever ion comes first unless the cation must come first.
            Assert.Equal(38.0, ChimSolDB.GetCplxByID("OH-", "Fe3+", false).PKs);
            Assert.Null(ChimSolDB.GetCplxByID("OH-", "Fe3+", true));
            Assert.Equal("Fe(OH)3(s)", ChimSolDB.CplxByCplxID("Fe3+#OH-").GetFormulePcpt());
        }

        [Fact]
        public void Constantes_ReunissentAcidesComplexesEtCouplesDuMelange()
        {
            var becher = Recipient(RECIPIENT.BECHER, 10, "CuCl2", 0.01);
            becher.Add(new Selection(ChimSolDB.GetComposeIDByFormule("FeCl3"), UNITE.CONCENTRATION_MOLAIRE, 0.01));
            var burette = Recipient(RECIPIENT.BURETTE, 25, "NH3", 0.1);
            var constantes = new Constantes();

            constantes.Initialise(becher, burette, false);
            Assert.Equal(1, constantes.NbConstantesAcide);          // NH3/(NH4)+
            Assert.Equal(0, constantes.NbConstantesCplx);           // Cu2+ and NH3 are not mixed
            // Cu2+/Cu, Cu2+/Cu+, Cu+/Cu, Cl2/Cl-, HClO/Cl2, Fe3+/Fe2+, Fe2+/Fe, N2/(NH4)+, NO3-/N2: each
            // species brings its system's couples.
            Assert.Equal(9, constantes.NbConstantesRedox);
            Assert.False(constantes.FlagH);

            constantes.Initialise(becher, burette, true);
            Assert.Equal(1, constantes.NbConstantesCplx);
            string formule; double logBeta1, logBeta2, logBeta3, logBeta4, logBeta5, logBeta6;
            bool a1, a2, a3, a4, a5, a6;
            constantes.GetConstanteCplx(constantes.GetIndexOfCplx(0), out formule, out logBeta1, out logBeta2, out logBeta3,
                out logBeta4, out logBeta5, out logBeta6, out a1, out a2, out a3, out a4, out a5, out a6);
            Assert.Equal(12.59, logBeta4);
            string demiEquation; double e0; bool auto;
            constantes.GetConstanteRedox(5, out demiEquation, out e0, out auto);
            Assert.Equal("Fe3+ + e- = Fe2+", demiEquation);
            Assert.Equal(0.77, e0);

            // DataPb follows the titrant (free NH3) and names each complex by its ligand count.
            var pb = new DataPb();
            pb.Initialise(becher, burette, constantes, 10, false);
            Assert.Equal(GRANDEUR.PC, pb.GrandeurDefaut);
            Assert.Equal("NH3", pb.LabelDefaut);
            Assert.Equal("(Cu(NH3))2+", pb.EspeceListe[pb.EspeceListe.Count - 4]);
            Assert.Equal("(Cu(NH3)4)2+", pb.EspeceListe[pb.EspeceListe.Count - 1]);
        }

        [Fact]
        public void DosageAcideBase_GardeLesComplexesEtPrecipitesDuMelange()
        {
            // Dosage.simuler in ACIDEBASE: DataPb.InitialisePourAcide reads the complexes and the
            // precipitates of Constantes.CplxListe by their rank among those of their kind.
            SelectionListe becher = Recipient(RECIPIENT.BECHER, 10, "AgNO3", 0.01);
            SelectionListe burette = Recipient(RECIPIENT.BURETTE, 25, "NH3", 0.1);
            burette.Add(new Selection(ChimSolDB.GetComposeIDByFormule("NaCl"), UNITE.CONCENTRATION_MOLAIRE, 0.1));
            var constantes = new Constantes();
            constantes.Initialise(becher, burette, true);
            var pb = new DataPb();
            pb.InitialisePourAcide(becher, burette, constantes, 10);
            Assert.Equal("Cl-", Assert.Single(pb.PcptPbListe).LigandID);        // AgCl
            Assert.Equal(4, pb.NbCplxPb);                                       // eau, (NH4)+, Ag(NH3)+, Ag(NH3)2+

            // Cu(OH)2 listed before the copper ammines: the four complexes are kept.
            becher = Recipient(RECIPIENT.BECHER, 10, "CuCl2", 0.01);
            burette = Recipient(RECIPIENT.BURETTE, 25, "NaOH", 0.1);
            burette.Add(new Selection(ChimSolDB.GetComposeIDByFormule("NH3"), UNITE.CONCENTRATION_MOLAIRE, 0.1));
            constantes.Initialise(becher, burette, true);
            pb.InitialisePourAcide(becher, burette, constantes, 10);
            Assert.Equal(6, pb.NbCplxPb);
            Assert.Equal("OH-", Assert.Single(pb.PcptPbListe).LigandID);
        }

        [Fact]
        public void AnalyseDuDosage_ListeLesEspecesEtLesReactions()
        {
            SelectionListe becher = Recipient(RECIPIENT.BECHER, 10, "CH3COOH", 0.01);
            SelectionListe burette = Recipient(RECIPIENT.BURETTE, 25, "NaOH", 0.01);
            var res = Analyse(TypeDosage.NOTREDOX, becher, burette, 10, out var quantites, out var reactions);

            Assert.True(res.Item1, res.Item2);
            var especes = quantites.ConvertAll(q => q.Espece);
            Assert.Equal(new List<string> { "H+", "OH-", "CH3COO-", "Na+", "[H+]1[CH3COO-]1", "H2O" }, especes);
            Assert.Equal(1e-12, quantites[0].NBurette, 15);          // [H+] of NaOH 0.01 M
            Assert.Equal(ETAT.SOLVANT, quantites[5].Etat);
            Assert.Equal(2, reactions.Count);
            Assert.Equal(4.76, reactions[1].K0, 6);

            // A precipitate's reaction, Ag+ + Cl- = AgCl(s), takes log K = pKs like a complex's log beta.
            // A solid put in the beaker (1 mmol of zinc) keeps its amount, as the dissolved species do.
            becher = Recipient(RECIPIENT.BECHER, 10, "AgNO3", 0.01);
            becher.Add(new Selection(ChimSolDB.GetComposeIDByFormule("Zn"), UNITE.MOLE, 0.001));
            burette = Recipient(RECIPIENT.BURETTE, 25, "NaCl", 0.01);
            res = Analyse(TypeDosage.NOTREDOX, becher, burette, 10, out quantites, out reactions);
            Assert.True(res.Item1, res.Item2);
            Assert.Equal(ETAT.SOLIDE, reactions[1].EtatListe[2]);
            Assert.Equal(9.75, reactions[1].K0, 6);
            Assert.Equal(0.001, quantites.Find(q => q.Espece == "Zn").NBecher, 9);
        }

        [Fact]
        public void TitrageNasa_PremierPointDuDosage()
        {
            // Cu(OH)2 listed before Fe(OH)3: at V = 0, Fe3+ 0.01 M alone precipitates, down to
            // pH 2.05 (Fe3+ + 3 H2O = Fe(OH)3 + 3 H+, pKs 38), and Cu(OH)2 stays absent.
            SelectionListe becher = Recipient(RECIPIENT.BECHER, 10, "CuCl2", 0.01);
            becher.Add(new Selection(ChimSolDB.GetComposeIDByFormule("FeCl3"), UNITE.CONCENTRATION_MOLAIRE, 0.01));
            SelectionListe burette = Recipient(RECIPIENT.BURETTE, 25, "NaOH", 0.1);
            var solveur = new NasaqueuxSolver();
            Assert.True(Analyse(TypeDosage.NOTREDOX, becher, burette, 10, out _, out _, solveur).Item1);
            var resultat = new ChimSolResult();
            var res = solveur.Titrage(0, null, ref resultat);
            Assert.True(res.Item1, res.Item2);
            Assert.Equal(2.05, resultat.Data["pH"][0], 2);
            Assert.Equal(0, resultat.Data["[Cu2+]1[OH-]2"][0]);
            Assert.Equal(2.965e-5, resultat.Data["[Fe3+]1[OH-]3"][0], 8);    // 3x = [H+], 0.01 - x = 1e4 (3x)^3

            // Al3+ titrated as a redox: the couple Al3+/Al names Al, which no species list holds,
            // so the potential curve cannot be built, and the titration says so.
            becher = Recipient(RECIPIENT.BECHER, 10, "Al3+", 0.01);
            burette = Recipient(RECIPIENT.BURETTE, 25, "NaOH", 0.01);
            Assert.True(Analyse(TypeDosage.REDOX, becher, burette, 10, out var quantites, out _, solveur).Item1);
            Assert.DoesNotContain(quantites, q => q.Espece == "Al");
            res = solveur.Titrage(0, null, ref resultat);
            Assert.False(res.Item1);
            Assert.Contains("ArgumentOutOfRange", res.Item2);

            // The solver behind Titrage with a gas at its fixed pressure of 1 bar: CO2 = CO2(g),
            // log K = 1.47, keeps [CO2] = 0.0339 M under the gas. Of 1 mmol in 10 mL and no gas
            // given, 0.339 mmol stays dissolved.
            var gaz = new Nasaqueux(new List<ReactionAqEntry> {
                new ReactionAqEntry(14, "H+", -1, ETAT.SOLUTION, "OH-", -1, ETAT.SOLUTION, "H2O", 1, ETAT.SOLVANT),
                new ReactionAqEntry(1.47, "CO2", -1, ETAT.SOLUTION, "CO2(g)", 1, ETAT.GAZ) }, new List<QuantiteEspeceAq> {
                new QuantiteEspeceAq("H+", "H+:1", ETAT.SOLUTION, 1e-9, 0, false),
                new QuantiteEspeceAq("OH-", "OH-:1", ETAT.SOLUTION, 1e-9, 0, false),
                new QuantiteEspeceAq("CO2", "CO2:1", ETAT.SOLUTION, 0.001, 0, false),
                new QuantiteEspeceAq("CO2(g)", "CO2:1", ETAT.GAZ, 0, 0, false),
                new QuantiteEspeceAq("H2O", "H+:1#OH-:1", ETAT.SOLVANT, 0, 0, false) }).Titrage(10, 0, 1);
            Assert.True(gaz.Item1, gaz.Item2);
            Assert.Equal(new List<double> { 0 }, gaz.Item3);
            Assert.Equal(3.388e-4, gaz.Item4[2].NFinal[0], 7);
            Assert.Equal(6.612e-4, gaz.Item4[3].NFinal[0], 7);
        }

        [Fact]
        public void TitrageNasa_ComplexeEtPrecipiteDesMemesIons()
        {
            // Ag+#Cl- with AgCl(aq), log beta1 3.3, beside AgCl(s): the solid is named with "(s)",
            // so the solver keeps two unknowns and the titration gives both curves.
            SelectionListe becher = Recipient(RECIPIENT.BECHER, 10, "AgNO3", 0.01);
            SelectionListe burette = Recipient(RECIPIENT.BURETTE, 25, "NaCl", 0.01);
            var solveur = new NasaqueuxSolver();
            Assert.True(Analyse(TypeDosage.NOTREDOX, becher, burette, 10, out _, out _, solveur, constantes =>
            {
                Cplx agcl = constantes.CplxListe.Find(c => c.CplxID == "Ag+#Cl-");
                agcl.LogBeta1 = 3.3;
                agcl.AutoCplx1 = true;
                constantes.NbConstantesCplx = constantes.CplxListe.NbConstantesCplx;
            }).Item1);
            var resultat = new ChimSolResult();
            var res = solveur.Titrage(0, null, ref resultat);
            Assert.True(res.Item1, res.Item2);
            Assert.True(resultat.Data.ContainsKey("[Ag+]1[Cl-]1"));
            Assert.True(resultat.Data.ContainsKey("[Ag+]1[Cl-]1(s)"));
        }

        [Fact]
        public void SelectionListe_Expand_RameneLesQuantitesDuMelangeAuVolumeDuBecher()
        {
            // A mix made for 1000 mL (0.01 mol NaOH, CH3COOH 0.1 M) in a 100 mL beaker: a tenth of
            // the amount, the same concentration.
            var melange = new SelectionListe();
            melange.Add(new Selection(ChimSolDB.GetComposeIDByFormule("NaOH"), UNITE.MOLE, 0.01));
            melange.Add(new Selection(ChimSolDB.GetComposeIDByFormule("CH3COOH"), UNITE.CONCENTRATION_MOLAIRE, 0.1));
            var becher = new SelectionListe(RECIPIENT.BECHER) { Volume = 100 };
            becher.Add(new Selection(-1, "Mélange", "", melange.CompileStr, 1000, false));
            becher.Expand(100);
            Assert.Equal(0.001, becher[0].Quantite.GetN(), 12);
            Assert.Equal(0.1, becher[1].Quantite.GetC(), 12);
        }

        [Fact]
        public void AnalyseDuDosageRedox_TrouveLaReactionDuPermanganateSurLeFer()
        {
            // The "Test Fe2+ permanganate" preset (100#Fe2+#0,01#H+#1 / 20#(MnO4)-#0,2) analysed as a
            // redox titration: the couples of each species' system become reactions between them.
            SelectionListe becher = Recipient(RECIPIENT.BECHER, 100, "Fe2+", 0.01);
            becher.Add(new Selection(ChimSolDB.GetComposeIDByFormule("H+"), UNITE.CONCENTRATION_MOLAIRE, 1));
            SelectionListe burette = Recipient(RECIPIENT.BURETTE, 20, "(MnO4)-", 0.2);
            var res = Analyse(TypeDosage.REDOX, becher, burette, 100, out var quantites, out var reactions);

            Assert.True(res.Item1, res.Item2);
            // (MnO4)- + 5 Fe2+ + 8 H+ = Mn2+ + 5 Fe3+ + 4 H2O: log K = 5 (1.507 - 0.77) / 0.0592
            ReactionAqEntry titrage = reactions.Find(r => r.EspeceListe.Contains("(MnO4)-") && r.EspeceListe.Contains("Fe3+")
                && r.EspeceListe.Contains("Mn2+"));
            Assert.NotNull(titrage);
            Assert.Equal(62.29, titrage.K0, 2);
            Assert.Equal(-5, titrage.CoeffStoechio[titrage.EspeceListe.IndexOf("Fe2+")]);
        }

        [Fact]
        public void CinRedox_CoupleLuDansLaBaseRelitCeQuIlEcritEtDonneSonCourant()
        {
            // EtudeCinRedox keeps each electrode's couples as DataCinRedoxListe.ToCollection text
            // (Systeme0..2) and rebuilds them with FromCollection before drawing.
            var ecrit = new DataCinRedoxListe { Surface = 2, PH = 7 };
            ecrit.Add(new DataCinRedox(1) { ActiviteOx = 0.5, FonctionDosageOx = "1-x;0" });
            string systeme;
            ecrit.ToCollection(out systeme);

            var lu = new DataCinRedoxListe();
            lu.FromCollection(systeme);

            DataCinRedox fer = Assert.Single(lu);
            Assert.Equal(2, lu.Surface);
            Assert.Equal("Fe3+/Fe2+", fer.OxRedString("/"));
            Assert.Equal(1, fer.NNernst);
            Assert.Equal(0.5, fer.ActiviteOx);
            Assert.Equal("1-x;0", fer.FonctionDosageOx);
            Assert.Equal(CINETIQUEREACTION.REDOX, fer.CinetiqueReaction);
            // I_E curve point: Nernst potential of Fe3+ 0.5 / Fe2+ 1 gives no current, and far
            // from it the current levels off at the diffusion limits (2 mA/cm2 each way).
            Assert.Equal(0, fer.J(0.77 + Math.Log(0.5) / 40, 7), 9);
            Assert.Equal(2, fer.J(1.5, 7), 2);
            Assert.Equal(-1, fer.J(0.0, 7), 2);                      // ActiviteOx 0.5 halves the cathodic limit
            // E_X / I_X titrations scale the activities by "before;after" functions of x.
            fer.PrepareDosage();
            fer.Dosage(0.5);
            Assert.Equal(0.25, fer.ActiviteOx, 9);
            fer.Dosage(1.5);
            Assert.Equal(0, fer.ActiviteOx, 9);
            fer.ResetDosage();
            Assert.Equal(0.5, fer.ActiviteOx);
        }

        [Fact]
        public void CinRedoxUtil_LoisDeCourant()
        {
            // F/RT taken as 40 V-1: at E0 + 0.1 V, j = e^2 - e^-2 (the couple's zero current and
            // diffusion limits are checked through DataCinRedox.J above).
            Assert.Equal(7.254, CinRedoxUtil.J(0.6, 0.5, 1, 1, 0.5, 1, 1, 0, 1, 1, 0), 3);
            // Water oxidation at pH 7 starts from E0 = 1.23 - 0.06 x 7 = 0.81 V with j0 = 1e-12.
            Assert.Equal(1.0, CinRedoxUtil.JOxydationEau(0.81, 7) / 1e-12, 9);
            Assert.Equal(ETUDE_CINREDOX.E_X, CinRedoxUtil.StringToCinRedox(CinRedoxUtil.CinRedoxToString(ETUDE_CINREDOX.E_X)));
        }

        [Fact]
        public void EpH_ChaqueFrontiereTrouveSonCouple()
        {
            // PotpH.calculFrontieres2 looks up the half-equation between two adjacent degrees.
            EquationRedoxListe fer = ChimSolDB.EquationRedoxListeByRefRedoxID("Fe", true);
            Assert.Equal(2, fer.Count);
            Assert.Equal("Fe3+", fer[fer.GetNumByDOx(3, 2)].FormuleOx);
            Assert.Equal(-0.44, fer[fer.GetNumByDOx(2, 0)].E0);
            Assert.Equal(-1, fer.GetNumByDOx(3, 0));
            Assert.Equal("Fe", ChimSolDB.GetSymboleOfRefRedoxID(ChimSolDB.GetRefRedoxIDBySymbole("Fe")));
            EspeceListe degres = ChimSolDB.GetEspeceListeByRefRedoxID("Fe", 1);
            Assert.Equal(new List<double> { 0, 2, 3 }, degres.ConvertAll(e => e.Degre));
        }
    }
}
