using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using JalteNex;
using Orbitales;
using TelbeTra;
using TelbeTra.Cristal;
using Xunit;

namespace ChimPackPro.Tests
{
    /// <summary>
    /// TelbeTra / TelriTia / Orbitales: Hückel (PrepareHuckel writes calcul.huck, ExecuteHuckel runs
    /// the program at Global.CheminHuckel, which writes res.huck), hydrogen-like wave functions, MOPAC Slater
    /// lines, Slater exponents, the marching cubes of the orbital surfaces, the hexagonal cell volume, the valences of
    /// the 2D editor, the starting step of a catalytic cycle and what its steps hide. Geometrie, Atom and Mol hold Point3D or
    /// Vector3D, and DiagrammeOM, Cristal, CycleCatalytique, OrbitalesFrontieres and EpotCREntryDB derive
    /// from Simulation (its ADResultats holds an image): RecupereHuckel, the OM diagram, the crystal trace and the
    /// cycles' molecules are followed through the code, not loaded here.
    /// </summary>
    public class MoleculesOrbitalesTests
    {
        public MoleculesOrbitalesTests()
        {
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
        }

        private static double[] nombres(string ligne)
        {
            return ligne.Split('\t').Skip(1).Where(s => s.Length > 0).Select(s => MathUtil.Parse(s)).ToArray();
        }

        public static IEnumerable<object[]> Huckel()
        {
            // buta-1,3-diène : x = ±1,618, ±0,618 ; ψ1 = (0,372 ; 0,602 ; 0,602 ; 0,372)
            yield return new object[] { new double[,] { { 0, 1, 0, 0 }, { 1, 0, 1, 0 }, { 0, 1, 0, 1 }, { 0, 0, 1, 0 } },
                new[] { 1.618034, 0.618034, -0.618034, -1.618034 }, new[] { 0.371748, 0.601501, 0.601501, 0.371748 } };
            // méthanal, h_O = 1 et k_CO = 1 : x = 1,618 et -0,618 ; ψ1 = (0,526 ; 0,851), d'où q_C = 1 - 2·0,526² = +0,447
            yield return new object[] { new double[,] { { 0, 1 }, { 1, 1 } }, new[] { 1.618034, -0.618034 }, new[] { 0.525731, 0.850651 } };
        }

        /// <summary>
        /// calcul.huck tel que PrepareHuckel l'écrit (CDK.Molecule, son entrée, ne se charge pas sous Mono :
        /// CDK.Isotope tient une Color), HuckelUtil.ExecuteHuckel lance le programme de Global.CheminHuckel dans
        /// Global.CheminTmp, res.huck est lu dans la disposition que lit RecupereHuckel.
        /// </summary>
        [Theory]
        [MemberData(nameof(Huckel))]
        public void Huckel_programme_lance_par_ExecuteHuckel(double[,] seculaire, double[] x, double[] psi1)
        {
            int n = x.Length;
            Directory.CreateDirectory(Global.CheminTmp);
            string resultat = Path.Combine(Global.CheminTmp, "res.huck");
            if (File.Exists(resultat)) File.Delete(resultat);
            using (var w = new StreamWriter(Path.Combine(Global.CheminTmp, "calcul.huck")))
            {
                w.WriteLine(n + "\t" + n);
                for (int i = 0; i < n; i++) w.Write("1 \t");
                w.WriteLine("");
                for (int i = 0; i < n; i++)
                {
                    for (int j = 0; j < n; j++) w.Write(seculaire[i, j].ToString().Replace(",", ".") + "\t");
                    w.WriteLine("");
                }
            }

            Tuple<bool, string> run = HuckelUtil.ExecuteHuckel();
            Assert.True(run.Item1, run.Item2);
            Assert.Equal("", run.Item2);

            // deux lignes d'en-tête, n lignes "i\tx", une ligne, n lignes de coefficients suivies d'une tabulation
            string[] lignes = File.ReadAllLines(resultat);
            double[] energies = lignes.Skip(2).Take(n).Select(l => nombres(l)[0]).ToArray();
            Assert.Equal(x, energies, new Proche(1e-5));
            Assert.Equal(psi1, nombres(lignes[3 + n]), new Proche(1e-5));
            Assert.All(lignes.Skip(3 + n).Take(n), l => Assert.EndsWith("\t", l));
            Assert.Equal(1.0, nombres(lignes[2 + 2 * n]).Sum(c => c * c), 5);
        }

        private class Proche : IEqualityComparer<double>
        {
            private readonly double tolerance;
            public Proche(double t) { tolerance = t; }
            public bool Equals(double a, double b) { return Math.Abs(a - b) <= tolerance; }
            public int GetHashCode(double d) { return 0; }
        }

        [Fact]
        public void Huckel_erreur_du_programme()
        {
            // un fichier d'entrée absent : le programme sort avec un code non nul, que ExecuteHuckel rapporte
            Directory.CreateDirectory(Global.CheminTmp);
            File.Delete(Path.Combine(Global.CheminTmp, "calcul.huck"));
            Tuple<bool, string> run = HuckelUtil.ExecuteHuckel();
            Assert.False(run.Item1);
            Assert.Equal("Erreur dans la routine de calcul", run.Item2);
        }

        [Fact]
        public void Fonctions_hydrogenoides()
        {
            // 1s en r = a0 : exp(-1)/√π ; 2s : nœud radial en r = 2 a0
            Assert.Equal(Math.Exp(-1) / Math.Sqrt(Math.PI), OAUtil.FonctionOnde(CHOIX_OA.S1, 0, 0, 1), 10);
            Assert.Equal(0, OAUtil.FonctionOnde(CHOIX_OA.S2, 2, 0, 0), 12);
            Assert.True(OAUtil.FonctionOnde(CHOIX_OA.S2, 1.9, 0, 0) > 0 && OAUtil.FonctionOnde(CHOIX_OA.S2, 2.1, 0, 0) < 0);
            // 2pz : nulle dans le plan xy, de signe opposé de part et d'autre
            Assert.Equal(0, OAUtil.FonctionOnde(CHOIX_OA.PZ, 1, 1, 0), 12);
            Assert.Equal(-OAUtil.FonctionOnde(CHOIX_OA.PZ, 0, 0, 2), OAUtil.FonctionOnde(CHOIX_OA.PZ, 0, 0, -2), 12);
            // partie radiale 3s normée : ∫ R² r² dr = 1
            double somme = 0;
            for (double r = 0.005; r < 60; r += 0.01) somme += Math.Pow(OAUtil.psi_3s(r) * r, 2) * 0.01;
            Assert.Equal(1.0, somme, 4);
        }

        [Fact]
        public void Slater_ligne_MOPAC()
        {
            var lecteur = new MopacSlaterReader();
            // carbone : exposants s et p, pas de d
            List<SlaterData> c = lecteur.Parse(0, 6, "  1.5653360  1.8423451  0.0000000");
            Assert.Equal(4, c.Count);
            Assert.Equal(new[] { 0, 1, 0, 0 }, c.Select(s => s.x));
            Assert.Equal(new[] { 1, 0, 0, 0 }, c.Select(s => s.r));
            Assert.Equal(1.565336, c[0].zeta, 6);
            Assert.Equal(1.8423451, c[3].zeta, 7);
            // soufre : une couche d en plus, d(x2-y2) écrite (0, -2, 0) comme MOPAC la code
            List<SlaterData> s3 = lecteur.Parse(1, 16, "  2.1925620  2.0091430  1.3323270");
            Assert.Equal(9, s3.Count);
            Assert.Equal(new[] { 0, -2, 0, 0 }, new[] { s3[4].x, s3[4].y, s3[4].z, s3[4].r });
            Assert.All(s3, s => Assert.Equal(1, s.iAtom));
            // 3s : r^2·exp(-zeta·r), en r = √2 : 2·exp(-2,192562·√2)
            Assert.Equal(2, s3[0].r);
            Assert.Equal(2 * Math.Exp(-2.192562 * Math.Sqrt(2)), s3[0].Psi(1, 1, 0, Math.Sqrt(2)), 10);
        }

        [Fact]
        public void Slater_exposants_et_puissances()
        {
            // règles de Slater : H 1s 1,0 ; C 2p (6 - 3·0,35 - 2·0,85)/2 = 1,625 ; Fe 3d (26 - 18 - 5·0,35)/3
            Assert.Equal(1.0, SlaterUtil.Zeta_S(1), 6);
            Assert.Equal(1.625, SlaterUtil.Zeta_P(6), 6);
            Assert.Equal(6.25 / 3, SlaterUtil.Zeta_D(26), 6);
            // puissance de r : n - 1 pour s, n - 2 pour p (l'exposant de x porte l'autre puissance)
            Assert.Equal(1, SlaterUtil.NPQS(6));
            Assert.Equal(0, SlaterUtil.NPQP(6));
        }

        [Fact]
        public void Marching_cubes_surface_d_une_sphere()
        {
            // distance à l'origine sur une grille 21³ de pas 0,1 ; la surface de niveau 0,5 est une sphère
            int n = 21;
            var valeurs = new float[n, n, n];
            for (int i = 0; i < n; i++)
                for (int j = 0; j < n; j++)
                    for (int k = 0; k < n; k++)
                        valeurs[i, j, k] = (float)Math.Sqrt(Math.Pow(-1 + 0.1 * i, 2) + Math.Pow(-1 + 0.1 * j, 2) + Math.Pow(-1 + 0.1 * k, 2));
            var mc = new MarchingCubes(valeurs) { InitValues = new float[] { -1, -1, -1 }, Increments = new float[] { 0.1f, 0.1f, 0.1f } };
            mc.CalcIsoSurface(0.5f);
            mc.GetEdgeInfo(out List<float> e, out List<float> nrm, out List<int> elem, out List<float> points, out List<int> triangles);
            Assert.True(triangles.Count > 300);
            Assert.Equal(0, triangles.Count % 3);
            for (int p = 0; p < points.Count; p += 3)
                Assert.InRange(Math.Sqrt(points[p] * points[p] + points[p + 1] * points[p + 1] + points[p + 2] * points[p + 2]), 0.49, 0.501);
            // surface fermée : chaque arête appartient à deux triangles
            var aretes = new Dictionary<Tuple<int, int>, int>();
            for (int t = 0; t < triangles.Count; t += 3)
                for (int s = 0; s < 3; s++)
                {
                    int a = triangles[t + s], b = triangles[t + (s + 1) % 3];
                    var cle = Tuple.Create(Math.Min(a, b), Math.Max(a, b));
                    aretes[cle] = aretes.TryGetValue(cle, out int nb) ? nb + 1 : 1;
                }
            Assert.All(aretes.Values, v => Assert.Equal(2, v));
        }

        [Fact]
        public void Maille_hexagonale_volume()
        {
            // a·a·c·sin 60° ; la maille cubique est celle du fer alpha (MoleculesPagesTests)
            var mg = new SystemeCristallin();
            mg.SetHexagonal(321, 521);
            Assert.Equal(321.0 * 321 * 521 * Math.Sin(Math.PI / 3), mg.Volume, 3);
        }

        [Fact]
        public void Cycle_etape_de_depart_et_ce_que_cache_une_etape()
        {
            // Étape de départ : le métal est aussi l'entrant (Build(null) le relit dans Entre), la charge aussi ModifCharge.
            var depart = new TelbeTra.Cycle.StepCycle(TelbeTra.GEOMETRIE_COMPLEXE.AX4Plan, "Rh", 1, "Cl", "PH3", "PH3", "PH3");
            Assert.Equal("Rh", depart.Metal);
            Assert.Equal("Rh", depart.Entre);
            Assert.Equal(1, depart.Charge);
            Assert.Equal(1, depart.ModifCharge);
            Assert.Equal("Cl", depart.Substituant1);
            Assert.Equal("PH3", depart.Modif4);
            Assert.Equal("H", depart.Substituant5);
            var copie = new TelbeTra.Cycle.StepCycle(depart);
            Assert.Equal("Rh", copie.Metal);
            Assert.Equal(TelbeTra.GEOMETRIE_COMPLEXE.AX4Plan, copie.GeometrieComplexe);

            // Deuxième étape du cycle de Wilkinson (addition oxydante de H2), avec ce qu'elle cache.
            var etape = new TelbeTra.Cycle.StepCycle("H2", "", "", "", "H", "", "H", "PH3", "", 0, TelbeTra.GEOMETRIE_COMPLEXE.AUCUNE, "Addition oxydante", "F/A#I/Nom de l'étape");
            Assert.True(etape.CacheQuelquechose);
            Assert.True(etape.CacheFin);
            Assert.Equal("A", etape.MessageFin);
            Assert.True(etape.CacheInfo);
            Assert.Equal("Nom de l'étape", etape.MessageInfo);
            Assert.False(etape.CacheEntre);
            Assert.False(etape.CacheDebut);
            Assert.Equal("", etape.MessageEntre);

            var ligand = new TelbeTra.Cycle.StepCycle("C=C", "PH3", "", "", "", "", "", "C=C", "", 0, TelbeTra.GEOMETRIE_COMPLEXE.AUCUNE, "", "E/B#S/C");
            Assert.True(ligand.CacheEntre);
            Assert.True(ligand.CacheSort);
            Assert.Equal("B", ligand.MessageEntre);
            Assert.Equal("C", ligand.MessageSort);
            Assert.False(ligand.CacheFin);
            Assert.False(new TelbeTra.Cycle.StepCycle().CacheQuelquechose);
        }

        [Fact]
        public void Liaisons_indices_apres_suppression()
        {
            // Sans décrément les liaisons restantes gardent leur indice (1 et 2) : la suivante prend 3, pas 2.
            var liaisons = new TelbeTra.Geometrie.Bonds("m");
            liaisons.addSingleBond(0, 1);
            liaisons.addSingleBond(0, 2);
            liaisons.addSingleBond(0, 3);
            liaisons.removeBond(0, false);
            Assert.Equal(3, liaisons.addSingleBond(0, 4));
            Assert.Equal(new[] { 1, 2, 3 }, liaisons.Select(b => b.Idx));
            // Avec décrément (Geometrie.removeBond) elles deviennent 0 et 1 : la suivante prend 2.
            liaisons.effacer();
            liaisons.addSingleBond(0, 1);
            liaisons.addSingleBond(0, 2);
            liaisons.addSingleBond(0, 3);
            liaisons.removeBond(0);
            Assert.Equal(2, liaisons.addSingleBond(0, 4));
            Assert.Equal(new[] { 0, 1, 2 }, liaisons.Select(b => b.Idx));
        }

        [Fact]
        public void Editeur2D_valences_usuelles()
        {
            // hydrogènes implicites de l'atome neutre seul (TelbeTra.new_atom part de cette valence)
            Assert.Equal(new[] { 1, 4, 3, 2, 1, 1, 3, 0, 0 }, new[] { 1, 6, 7, 8, 17, 35, 5, 26, 10 }.Select(TelriTia.TelbeTraUtil.valence));
            Assert.Equal(new[] { 1, 14, 15, 16, 17, 8, 3 }, new[] { 1, 6, 7, 8, 17, 26, 71 }.Select(TelriTia.TelbeTraUtil.group));
            Assert.Equal("Br", TelriTia.TelbeTraUtil.symbol[35]);
        }

        [Fact]
        public void Editeur2D_copie_d_atome()
        {
            // la copie (pile d'annulation, fragments) a ses propres listes : la modifier ne touche pas l'original
            var atome = new TelriTia.ADAtom();
            atome._bonds.Add(0);
            atome._neighbors.Add(1);
            var copie = new TelriTia.ADAtom(atome);
            copie._bonds[0] = 5;
            copie._neighbors.Add(2);
            Assert.Equal(new[] { 0 }, atome._bonds);
            Assert.Equal(new[] { 1 }, atome._neighbors);
        }
    }
}
