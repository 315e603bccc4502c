using System;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using ChimPackPro.DataBase;
using Cinetique;
using JalteNex;
using Simulation;
using Xunit;

namespace ChimPackPro.Tests
{
    /// <summary>
    /// Cinetique: what loads under Mono on the kinetics, mechanism and automaton paths.
    /// CinetiqueReaction, Mecanisme, EtudeReacteur and CinetiqueEntry derive from Simulation and are
    /// followed through the code instead.
    /// </summary>
    public class CinetiqueTests
    {
        public CinetiqueTests()
        {
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
        }

        [Fact]
        public void Equation_donne_especes_nombres_stoechiometriques_et_etats()
        {
            var er = new EquationReaction();
            Assert.True(er.SetEquation("2 A + B -> C"));
            Assert.Equal(new[] { "A", "B", "C" }, er.EspecesReaction.Select(e => e.Name));
            Assert.Equal(new[] { -2.0, -1.0, 1.0 }, er.EspecesReaction.Select(e => e.NombreStoechiometrique));

            // a fraction and a state
            er = new EquationReaction();
            Assert.True(er.SetEquation("H2O2 -> H2O + 1/2 O2(g)"));
            Assert.Equal(0.5, er.EspecesReaction[2].NombreStoechiometrique);
            Assert.Equal("O2", er.EspecesReaction[2].Name);
            Assert.Equal(ETAT.GAZ, er.EspecesReaction[2].Etat);
        }

        // Enum-valued InlineData theories are not discovered under Mono: one fact, three cases.
        [Fact]
        public void Equation_erreurs()
        {
            foreach (var cas in new[] { Tuple.Create("", ERREUR_EQUATION_REACTION.vide),
                                        Tuple.Create("A B", ERREUR_EQUATION_REACTION.manqueEgal),
                                        Tuple.Create("A = B = C", ERREUR_EQUATION_REACTION.plusdunEgal) })
            {
                var er = new EquationReaction();
                Assert.False(er.SetEquation(cas.Item1));
                Assert.Equal(cas.Item2, er.ErreurEquationReaction);
            }
        }

        [Fact]
        public void Loi_de_vitesse_compilee_avec_produits_explicites()
        {
            var er = new EquationReaction();
            er.SetEquation("2 A + B -> C");
            Assert.True(er.SetLoiDeVitesse("k[A]", ""));
            Assert.Equal("%0%*(#0#)", er.LoiDeVitesseCompilee);

            Assert.True(er.SetLoiDeVitesse("k[A]^2[B]", ""));
            Assert.Equal("%0%*(#0#)^2*(#1#)", er.LoiDeVitesseCompilee);
            Assert.Single(er.ConstantesVitesse);

            // Constants and amounts go in at the temperature asked: k = 0.1, [A]0 = 0.5, [B]0 = 1.
            er.EspecesReaction[0].QuantiteInitiale = 0.5;
            er.EspecesReaction[1].QuantiteInitiale = 1;
            er.ConstantesVitesse[0].Initialise(0.1, 298, 0);
            Assert.Equal("0,1*(0,5-2* ksi)^2*(1-ksi)", er.GetLoiVitesseCompilee(298));
        }

        [Fact]
        public void Loi_de_vitesse_inversable_et_vide()
        {
            var er = new EquationReaction();
            er.SetEquation("A = B");
            Assert.True(er.SetLoiDeVitesse("k1[A] - k2[B]", ""));
            Assert.Equal(2, er.ConstantesVitesse.Count);
            Assert.Equal("k1", er.ConstantesVitesse[0].Name);
            Assert.True(er.FlagInversable);

            // A species whose name holds another's (A in AB) keeps its own index.
            er.SetEquation("A + B = AB");
            Assert.True(er.SetLoiDeVitesse("k1[A][B] - k2[AB]", ""));
            Assert.Equal("%0%*(#0#)*(#1#) - %1%*(#2#)", er.LoiDeVitesseCompilee);

            Assert.False(er.SetLoiDeVitesse("", ""));
            Assert.Equal(ERREUR_LOI_VITESSE.vide, er.ErreurLoiVitesse);

            // A law without a k or K gives no constant for K1: refused, not left to throw later.
            Assert.False(er.SetLoiDeVitesse("[A]", ""));
            Assert.Equal(ERREUR_LOI_VITESSE.syntaxe, er.ErreurLoiVitesse);
        }

        [Fact]
        public void Loi_catalysee()
        {
            var er = new EquationReaction();
            er.SetEquation("Saccharose + H2O -> Glucose + Fructose");
            er.SetLoiDeVitesse("k[Saccharose][Cat]", "H+");
            er.EspecesReaction[0].QuantiteInitiale = 1;
            er.Catalyseur.QuantiteInitiale = 4;
            Assert.Equal("1*(1-ksi)*(4)", er.GetLoiVitesseCompilee(298));

            // A catalyst named in the law whose name holds a species name (O2 in MnO2).
            er.SetEquation("2 H2O2 -> 2 H2O + O2");
            Assert.True(er.SetLoiDeVitesse("k[H2O2][MnO2]", "MnO2"));
            Assert.Equal("%0%*(#0#)*(#C#)", er.LoiDeVitesseCompilee);
        }

        /// <summary>
        /// The seeded N2O5 decomposition (k = 3.38e-5 s-1 at 25 °C, Ea = 103 kJ/mol) read from the
        /// data file as EquationReaction.PrepareWith reads an entry: k at 35 °C ≈ 1.3e-4 s-1.
        /// </summary>
        [Fact]
        public void Donnees_N2O5_constante_a_35_degres()
        {
            string db = Path.Combine(Path.GetTempPath(), "cin_" + Guid.NewGuid().ToString("N") + ".db");
            string cnx = "Data Source=" + db;
            try
            {
                global::DataBase.BaseDB.Execute(cnx, BaseDeTest.Sql);
                string equation, loi;
                double k1, tRef, ea;
                using (var c = new SQLiteConnection(cnx))
                {
                    c.Open();
                    var cmd = new SQLiteCommand("SELECT EquationReaction, LoiVitesse, K1, TemperatureRef, EnergieActivation FROM TableCinetique WHERE Titre = @t", c);
                    cmd.Parameters.AddWithValue("@t", "Décomposition de N2O5");
                    using (var r = cmd.ExecuteReader())
                    {
                        Assert.True(r.Read());
                        equation = r.GetString(0); loi = r.GetString(1);
                        k1 = r.GetDouble(2); tRef = r.GetDouble(3); ea = r.GetDouble(4);
                    }
                }
                var er = new EquationReaction();
                Assert.True(er.SetEquation(equation));
                Assert.True(er.SetLoiDeVitesse(loi, ""));
                er.ConstantesVitesse[0].Initialise(k1, UniteTemperatureUtil.C2K(tRef), ea);
                Assert.Equal(k1, er.ConstantesVitesse[0].RecalculConstante(UniteTemperatureUtil.C2K(tRef)), 12);
                Assert.InRange(er.ConstantesVitesse[0].RecalculConstante(UniteTemperatureUtil.C2K(35)), 1.25e-4, 1.35e-4);
            }
            finally
            {
                SQLiteConnection.ClearAllPools();
                if (File.Exists(db)) File.Delete(db);
            }
        }

        /// <summary>
        /// The steps of "Réactions successives" (A -> B, B -> C, k = 1 and 10) as
        /// Mecanisme.Set...SousFormeCompilee builds them; Mecanisme integrates from this table.
        /// </summary>
        [Fact]
        public void Etapes_du_mecanisme_A_B_C()
        {
            var etapes = new EtapesMecanisme();
            Assert.Equal(ERREUR_EQUATION_REACTION.aucune, etapes.AddReaction("A -> B"));
            Assert.Equal(ERREUR_EQUATION_REACTION.aucune, etapes.AddReaction("B -> C"));
            Assert.Equal(3, etapes.ConstruireTableEspece());
            Assert.Equal(new[] { "A", "B", "C" }, Enumerable.Range(0, 3).Select(etapes.GetEspece));
            // B is made and used up: its coefficients sum to 0, so it starts flagged constant at 1
            // until concentrations are given.
            Assert.True(etapes.GetFlagConcentrationConstante(1));
            etapes.SetK(1, 10);
            for (int i = 0; i < 3; i++) etapes.SetC0(i, i == 0 ? 1 : 0);
            Assert.False(etapes.GetFlagConcentrationConstante(1));
            Assert.Equal(new[] { 1.0, 10.0 }, new[] { etapes.GetK(0), etapes.GetK(1) });
            Assert.Equal(-1, etapes[1].GetNu(0));
            Assert.Equal("C", etapes[1].GetEspece(1));

            // A failing step stays in the list with its code, and its copy is empty.
            Assert.Equal(ERREUR_EQUATION_REACTION.manqueEgal, etapes.AddReaction("A B"));
            Assert.Equal(3, etapes.Count);
            Assert.Equal(0, new EtapesMecanisme(etapes)[2].NbEspece);
        }

        [Fact]
        public void Automate_ferme_A_donne_B()
        {
            var a = new Automate { Modelisation = MODELISATION.A_DONNE_B, Reacteur = REACTEUR.BATCH };
            double pA = 0, pB = 0, pC = 0;
            for (int i = 0; i < 20; i++) a.Step(out pA, out pB, out pC);
            // 400 molecules, each turning to B with p = 0.05 a step: 100·0.95^20 ≈ 36 % of A left.
            Assert.InRange(pA, 26, 46);
            Assert.Equal(100, pA + pB + pC, 6);
            Assert.Equal(0, pC);
            a.Reset();
            a.Step(out pA, out pB, out pC);
            Assert.InRange(pA, 85, 100);
        }

        [Fact]
        public void Automate_successives_et_paralleles_donnent_C()
        {
            foreach (var m in new[] { MODELISATION.A_DONNE_B_DONNE_C, MODELISATION.A_DONNE_B_ET_A_DONNE_C })
            {
                var a = new Automate { Modelisation = m };
                double pA = 0, pB = 0, pC = 0;
                for (int i = 0; i < 60; i++) a.Step(out pA, out pB, out pC);
                Assert.True(pC > 10, m.ToString());
            }
        }

        [Fact]
        public void Automate_equilibre_en_reacteur_ferme()
        {
            var a = new Automate { Modelisation = MODELISATION.A_EST_EN_EQUILIBRE_AVEC_B };
            double pA = 0, pB = 0, pC = 0, somme = 0;
            for (int i = 0; i < 400; i++) { a.Step(out pA, out pB, out pC); if (i >= 300) somme += pB; }
            // K = pAB / pBA = 2.5, so B tends to 100·2.5/3.5 ≈ 71 %.
            Assert.InRange(somme / 100, 64, 79);
        }

        [Fact]
        public void Automate_piston_regime_permanent()
        {
            var a = new Automate { Reacteur = REACTEUR.RP };
            double pA = 0, pB = 0, pC = 0;
            for (int i = 0; i < 40; i++) a.Step(out pA, out pB, out pC);
            // Column j has spent j steps in the tube: mean of 0.95^j over 20 columns ≈ 64 % of A.
            Assert.InRange(pA, 56, 72);
        }

        [Fact]
        public void Automate_RPA_alimente_en_A()
        {
            var a = new Automate { Reacteur = REACTEUR.CALC };
            double pA = 0, pB = 0, pC = 0, somme = 0;
            for (int i = 0; i < 300; i++) { a.Step(out pA, out pB, out pC); if (i >= 200) somme += pA; }
            // Fresh A at 2 % a step against 5 % conversion: about 0.02/(0.02 + 0.05·0.98) ≈ 29 % of A.
            Assert.InRange(somme / 100, 22, 37);
        }
    }

    /// <summary>
    /// The mechanism libraries over the database the start builds (Mecanisme itself does not load).
    /// </summary>
    public class CinetiqueBibliothequeTests : BaseDeTest
    {
        /// <summary>
        /// The save dialog files a mechanism under "Mécanisme" (its only folder), in the columns
        /// ChimPackDB.Add writes; the ribbon's second chooser lists that folder, the first the
        /// Collection.
        /// </summary>
        [Fact]
        public void Le_mecanisme_enregistre_se_choisit_dans_la_liste_de_son_dossier()
        {
            using (var c = new SQLiteConnection(Connexion))
            {
                c.Open();
                var cmd = new SQLiteCommand("INSERT INTO TableMecanisme (Titre, Dossier, Auteur, FlagExercice, EnonceExercice, Reactions, Constantes, Concentrations, TMax) VALUES (@t, @d, 'NN', 0, '', 'A -> B#B -> C', '1#2', '3#0#0', 5)", c);
                cmd.Parameters.AddWithValue("@t", "A donne B donne C");
                cmd.Parameters.AddWithValue("@d", ChimPackDB.DossierMecanisme);
                cmd.ExecuteNonQuery();
            }
            Assert.Equal(new[] { "A donne B donne C" }, ChimPackDB.ListeMecanismePersonnel.Cast<string>());
            Assert.DoesNotContain("A donne B donne C", ChimPackDB.ListeMecanisme.Cast<string>());
            Assert.Contains("Réactions successives", ChimPackDB.ListeMecanisme.Cast<string>());
        }
    }
}
