using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Orbitales;
using Xunit;

namespace ChimPackPro.Tests
{
    /// <summary>
    /// Pages OM, OA, OF et Fragments. Leurs modèles de vue (PageMolViewModel et ses dérivés), OMInfoBox,
    /// OrbitaleAtomique, DiagrammeOM/DiagrammesOM et les dialogues tiennent des types de PresentationCore ou
    /// dérivent de Simulation et ne se chargent pas sous Mono : les calculs sont suivis dans le code. Ici : la
    /// partie radiale que trace la page OA (OAUtil, telle que OrbitaleAtomique l'échantillonne), puis les
    /// jonctions lues dans les sources : les messages OMInfoMessage que s'envoient les pages et leurs boîtes
    /// d'information, et les liaisons des vues vers les membres de leurs modèles.
    /// </summary>
    public class OrbitalesPagesTests
    {
        static readonly string src = Path.Combine(trouveRacine(), "src", "ChimPackPro");

        [Fact]
        public void Densite_radiale_tracee_par_la_page_OA()
        {
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
            // r²R², sur la grille de OrbitaleAtomique (0 à 10 a0 par pas de 0,1) : maximum au rayon de Bohr pour 1s,
            // à 4 a0 pour 2p (r⁴e^-r/24, soit 256e^-4/24 = 0,195)
            Func<Func<double, double>, Tuple<double, double>> maximum = R =>
            {
                Tuple<double, double> m = Tuple.Create(0.0, 0.0);
                for (double r = 0; r <= 10; r += 0.1)
                    if (r * r * R(r) * R(r) > m.Item2) m = Tuple.Create(r, r * r * R(r) * R(r));
                return m;
            };
            Assert.Equal(1.0, maximum(OAUtil.psi_1s).Item1, 6);
            Tuple<double, double> p2 = maximum(OAUtil.psi_2p);
            Assert.Equal(4.0, p2.Item1, 6);
            Assert.Equal(256 * Math.Exp(-4) / 24, p2.Item2, 6);
        }

        /// <summary>
        /// Chaque boîte OMInfoBox traite les cibles que les pages lui envoient et les pages traitent celles
        /// qu'elle envoie (choix d'indice, HO, BV) ; les identifiants des boîtes placées par la vue sont ceux
        /// que son modèle emploie.
        /// </summary>
        [Fact]
        public void Les_pages_et_leurs_boites_OM_se_repondent()
        {
            string boite = File.ReadAllText(Path.Combine(trouveRacine(), "src", "Composants", "OMInfoBox.cs"));
            var traiteesParBoite = cibles(boite, @"case OMInfoMessageCible\.(\w+)");
            var envoyeesParBoite = cibles(boite, @"Cible = OMInfoMessageCible\.(\w+)");
            Assert.Equal(new[] { "SELECT_BV", "SELECT_HO", "SELECT_INDICE" }, envoyeesParBoite.OrderBy(c => c));

            foreach (var page in new[] { Tuple.Create("View/PageOM.cs", "ViewModel/PageOMViewModel.cs"), Tuple.Create("View/PageFragments.cs", "ViewModel/PageFragmentsViewModel.cs") })
            {
                string modele = File.ReadAllText(Path.Combine(src, page.Item2));
                var envoyees = cibles(modele, @"Cible = OMInfoMessageCible\.(\w+)");
                var traitees = cibles(modele, @"(?:case |== )OMInfoMessageCible\.(\w+)");
                Assert.NotEmpty(envoyees);
                Assert.NotEmpty(traitees);
                Assert.All(envoyees, c => Assert.Contains(c, traiteesParBoite));
                Assert.All(traitees, c => Assert.Contains(c, envoyeesParBoite));

                var boitesDeLaVue = cibles(File.ReadAllText(Path.Combine(src, page.Item1)), @"Identifier = OMIdentifier\.(\w+)");
                var identifiantsDuModele = cibles(modele, @"(?:Identifier = |case )OMIdentifier\.(\w+)");
                Assert.Equal(2, boitesDeLaVue.Count);
                Assert.Equal(boitesDeLaVue.OrderBy(c => c), identifiantsDuModele.OrderBy(c => c));
            }
        }

        static HashSet<string> cibles(string cs, string motif)
        {
            return new HashSet<string>(Regex.Matches(cs, motif).Cast<Match>().Select(m => m.Groups[1].Value));
        }

        static readonly string[] basesPage = { "ViewModel/PageMolViewModel.cs", "ViewModel/PageBaseGrapheViewModel.cs", "ViewModel/PageBaseViewModel.cs", "ListeHelper.cs" };
        static readonly string[] basesDlog = { "DlogBaseViewModel.cs", "ListeHelper.cs" };

        /// <summary>
        /// Les groupes de l'onglet Orbitales liés à la page courante ne sont visibles que pour leur module : leurs
        /// liaisons CurrentPage.DataContext.… nomment des membres du modèle de ce module ; les sélecteurs de
        /// molécules, d'exercices et les dialogues nomment des membres du modèle auquel ils sont liés.
        /// </summary>
        [Fact]
        public void Les_liaisons_des_vues_orbitales_nomment_des_membres_de_leur_modele()
        {
            var modules = new Dictionary<string, string[]>
            {
                { "OM", new[] { "ViewModel/PageOMViewModel.cs", "ViewModel/PageOrbitalesViewModel.cs" }.Concat(basesPage).ToArray() },
                { "OA", new[] { "ViewModel/PageOAViewModel.cs" }.Concat(basesPage).ToArray() },
                { "OF", new[] { "ViewModel/PageOFViewModel.cs", "ViewModel/PageOrbitalesViewModel.cs" }.Concat(basesPage).ToArray() },
                { "Fragments", new[] { "ViewModel/PageFragmentsViewModel.cs", "ViewModel/PageOrbitalesViewModel.cs" }.Concat(basesPage).ToArray() },
            };
            string onglet = File.ReadAllText(Path.Combine(src, "Ribbon/RibbonTabOrbitales.xaml"));
            var groupes = Regex.Matches(onglet, @"<RibbonGroup x:Name=""\w+""[^>]*?Module(\w+)Actif[^>]*>(.*?)</RibbonGroup>", RegexOptions.Singleline).Cast<Match>().ToList();
            Assert.True(groupes.Count >= 15);
            foreach (Match groupe in groupes)
                verifie(groupe.Groups[2].Value, modules[groupe.Groups[1].Value], "CurrentPage.DataContext.", "RibbonTabOrbitales (" + groupe.Groups[1].Value + ")");

            verifie(lit("Ribbon/RibbonSplitButtonChoixMolecule.xaml"), modules["OM"], "CurrentPage.DataContext.", "choix de molécule OM");
            verifie(lit("Ribbon/RibbonMenuButtonChoixExerciceOrbitalesFrontieres.xaml"), modules["OF"], "CurrentPage.DataContext.", "exercices OF");
            // le sélecteur des fragments (DataContext : la page) et des réactifs de l'éditeur OF (celui du dialogue)
            verifie(lit("Ribbon/RibbonMenuButtonChoixMolecule.xaml"), modules["Fragments"], "", "choix de fragment");
            verifie(lit("Ribbon/RibbonMenuButtonChoixMolecule.xaml"), new[] { "DlogEditeurOrbitalesFrontieresViewModel.cs" }.Concat(basesDlog).ToArray(), "", "choix de réactif");

            verifie(lit("DlogEditeurCalculOM.xaml"), new[] { "DlogEditeurCalculOMViewModel.cs" }.Concat(basesDlog).ToArray(), "", "calcul MOPAC");
            verifie(lit("DlogResultatsCalculOM.xaml"), new[] { "DlogResultatsCalculOMViewModel.cs" }.Concat(basesDlog).ToArray(), "", "résultats");
            verifie(lit("DlogModeVibration.xaml"), new[] { "DlogModeVibrationViewModel.cs" }.Concat(basesDlog).ToArray(), "", "vibrations");
            verifie(lit("dlogediteurorbitalesfrontieres.xaml"), new[] { "DlogEditeurOrbitalesFrontieresViewModel.cs" }.Concat(basesDlog).ToArray(), "", "éditeur OF");
            verifie(lit("dlogcreateexerciceorbitalesfrontieres.xaml"), new[] { "DlogCreateExerciceOrbitalesFrontieresViewModel.cs", "DlogBaseBibliothequeViewModel.cs" }.Concat(basesDlog).ToArray(), "", "exercice OF");
        }

        static string lit(string fichier)
        {
            return File.ReadAllText(Path.Combine(src, fichier));
        }

        static void verifie(string xaml, string[] fichiers, string prefixe, string vue)
        {
            var membres = new HashSet<string>(fichiers.SelectMany(f => Regex.Matches(File.ReadAllText(Path.Combine(src, f)),
                @"public\s+(?:override\s+|virtual\s+|static\s+)*[\w<>\[\],. ]+?\s+(\w+)\s*(?://[^\n]*)?\s*(?:\{|=>)").Cast<Match>().Select(m => m.Groups[1].Value)));
            var chemins = Regex.Matches(xaml, @"\{Binding\s+(?:Path=)?([\w.]+)").Cast<Match>().Select(m => m.Groups[1].Value)
                .Where(c => c.StartsWith(prefixe)).Select(c => c.Substring(prefixe.Length)).ToList();
            Assert.True(chemins.Count > 0, vue);
            foreach (var chemin in chemins)
                foreach (var segment in chemin.Split('.'))
                    Assert.True(membres.Contains(segment), vue + " : {Binding " + prefixe + chemin + "} ne désigne aucun membre du modèle");
        }

        static string trouveRacine()
        {
            var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (d != null && !File.Exists(Path.Combine(d.FullName, "ChimPackPro.csproj"))) d = d.Parent;
            return d.FullName;
        }
    }
}
