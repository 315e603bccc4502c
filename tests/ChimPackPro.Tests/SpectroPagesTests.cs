using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using ChimPackPro.DataBase;
using JalteNex;
using Xunit;

namespace ChimPackPro.Tests
{
    /// <summary>
    /// ChimPackPro spectroscopy pages. The spectra libraries' seeds as ChimPackDB.createAndAddSpectre stores
    /// them (JCAMP-DX files under Global.CheminDataRMN / CheminDataIR, NUMERISE / IMPORT_JDX) and as
    /// the pages read them back (SpectreEntryDB.GetPts decompiles Data). The entries (Simulation),
    /// the exercises, the pages, the dialogs and MainWindow hold PresentationCore or
    /// PresentationFramework types and do not load under Mono: what joins them (the seeders' calls,
    /// the galleries' folders, the dialogs' folders, the menu's routing) is read from the sources
    /// as the compiler sees them.
    /// </summary>
    public class SpectroPagesTests
    {
        public SpectroPagesTests()
        {
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
        }

        [Fact]
        public void Ethanol_seme_par_la_bibliotheque_RMN_puis_integre_par_la_page_3_2_1()
        {
            // the seeder's ParseJDX_RMNFile of "RMN_ethanol_64-17-5.jdx" (filtered, as for every NMR
            // file), through its reading core: the PointCollection it also returns needs PresentationCore
            var lecteur = new JDXParser();
            var textes = new StringCollection();
            Assert.Equal("", lecteur.LitFichier(File.ReadAllText(Path.Combine(Global.CheminDataRMN, "RMN_ethanol_64-17-5.jdx")), new[] { "NMR", "RMN" }, true, textes));

            // the page (ORIGINE_SPECTRE.NUMERISE): frequency and solvent from the stored Info
            var rec = new JdxRec();
            Assert.True(rec.Decompile(lecteur.Rec.Compile()));
            Assert.Equal(400, rec.frequence);
            Assert.Equal("CDCl3", rec.solvant);

            // the curve: Data decompiled after Replace(".", ","), as GetPts does for IMPORT_JDX
            var p = new JDXParser();
            Assert.Equal("", p.Lit(textes[0].Replace(".", ",")));
            Assert.Equal(4001, p.Points.Count);
            Assert.Equal(4.5, p.Points[0].X, 9);
            Assert.Equal(0.5, p.Points.Last().X, 9);

            // SpectreRMNEntryDB.Simuler's integration: trapezoids from the last point back, none
            // at or below 0.1 ppm, normalised to the whole area; CH2 quartet 3.69, OH 2.61, CH3 triplet 1.22
            var pts = p.Points;
            double somme = 0, ch2 = 0, oh = 0, ch3 = 0;
            for (int i = pts.Count - 1; i > 0; i--)
            {
                double d = (pts[i].X > 0.1) ? (pts[i].X - pts[i - 1].X) * (pts[i].Y + pts[i - 1].Y) / 2.0 : 0.0;
                somme += d;
                double x = (pts[i].X + pts[i - 1].X) / 2.0;
                if (x > 3) ch2 += d; else if (x > 2) oh += d; else ch3 += d;
            }
            Assert.Equal(3.0 / 6, ch3 / somme, 2);
            Assert.Equal(2.0 / 6, ch2 / somme, 2);
            Assert.Equal(1.0 / 6, oh / somme, 2);
            // a continuous curve: the empty 2.61-1.24 ppm stretch holds no area
            Assert.True(pts.Where(q => q.X > 1.5 && q.X < 2.4).Sum(q => q.Y) * 0.001 < 0.005 * Math.Abs(somme));
        }

        [Fact]
        public void Chaque_exercice_seme_ouvre_les_spectres_qu_il_nomme()
        {
            // prepareDBExercicesSpectro's exercises: irName, rmnSimulName, rmnExpName are arguments 6 to 8;
            // the pages look them up by title (SpectreIRByTitre, SpectreRMNByTitre, MolByName)
            var seeds = appels(src("src/ChimPackPro/DataBase/ChimPackDB.SpectresIR.cs"), "createAndAddSpectre(TYPE_SPECTRE.IR,")
                .Concat(appels(src("src/ChimPackPro/DataBase/ChimPackDB.SpectresRMN.cs"), "createAndAddSpectre(TYPE_SPECTRE.RMN,"))
                .Where(a => a.Length == 7).ToList();
            var exercices = appels(src("src/ChimPackPro/DataBase/ChimPackDB.SpectresUVVibrationExercices.cs"), "createAndAddExerciceSpectro(\"");
            Assert.Equal(8, exercices.Count);
            int ouverts = 0;
            foreach (var exo in exercices)
            {
                // the simulated NMR spectrum is a molecule of the library (TableMol, the molecule seeding)
                if (litteral(exo[7]) != "") continue;
                foreach (var nom in new[] { Tuple.Create("IR", litteral(exo[6])), Tuple.Create("RMN", litteral(exo[8])) }.Where(n => n.Item2 != ""))
                {
                    Assert.True(seeds.Any(a => a[0].EndsWith(nom.Item1) && litteral(a[4]) == nom.Item2 && seedLu(a, nom.Item1 == "IR")),
                        exo[0] + " : aucun spectre " + nom.Item1 + " semé et lisible sous « " + nom.Item2 + " »");
                }
                ouverts++;
            }
            // "Cherchez l'alcool !" simulates the molecule Butan-2-ol
            Assert.Equal(7, ouverts);
        }

        [Fact]
        public void Chaque_spectre_IR_seme_est_dans_une_categorie_de_la_galerie()
        {
            // PageIRViewModel.OnLoaded loads each folder of its list through UpdateBibliotheque,
            // whose lists the IR gallery of RibbonTabSpectro shows
            var page = src("src/ChimPackPro/ViewModel/PageIRViewModel.cs");
            var charges = dossiers(Regex.Match(page, @"foreach \(string s in DataBase\.ChimPackDB\.(\w+)\)").Groups[1].Value);
            var galerie = categories(page, "UpdateBibliotheque", "src/ChimPackPro/Ribbon/RibbonTabSpectro.xaml", "x:Name=\"ChoixSpectreIR\"");
            var seeds = appels(src("src/ChimPackPro/DataBase/ChimPackDB.SpectresIR.cs"), "createAndAddSpectre(TYPE_SPECTRE.IR,");
            Assert.Equal(114, seeds.Count);
            foreach (string dossier in seeds.Select(a => dossier(a[3])).Distinct())
            {
                Assert.Contains(dossier, charges);
                Assert.Contains(dossier, galerie);
            }
        }

        [Fact]
        public void Les_dialogues_d_enregistrement_offrent_les_dossiers_de_leur_galerie()
        {
            var rmn = categories(src("src/ChimPackPro/ViewModel/PageRMNViewModel.cs"), "UpdateBibliothequeExperimental", "src/ChimPackPro/Ribbon/RibbonMenuButtonChoixMoleculeRMN.xaml", "Header=\"Spectre expérimental\"");
            var ir = categories(src("src/ChimPackPro/ViewModel/PageIRViewModel.cs"), "UpdateBibliotheque", "src/ChimPackPro/Ribbon/RibbonTabSpectro.xaml", "x:Name=\"ChoixSpectreIR\"");
            // the UV page hands its folders to PageMolViewModel.UpdateBibliotheque
            Assert.Contains("base.UpdateBibliotheque(dossier, name);", corps(src("src/ChimPackPro/ViewModel/PageUVViewModel.cs"), "void UpdateBibliotheque"));
            var uv = categories(src("src/ChimPackPro/ViewModel/PageMolViewModel.cs"), "UpdateBibliotheque", "src/ChimPackPro/Ribbon/RibbonMenuButtonChoixSpectreUV.xaml", "<RibbonGallery ");
            // the spectroscopy exercises (always forExercice) and the ribbon's Exercices gallery
            var exos = categories(src("src/ChimPackPro/ViewModel/PageSpectreViewModel.cs"), "UpdateBibliothequeExercice", "src/ChimPackPro/Ribbon/RibbonTabSpectro.xaml", "x:Name=\"ChoixExerciceSpectro\"");
            // the Mécanisme page's ribbon lists ChimPackDB.ListeMecanismePersonnel and ListeMecanisme, its exercises' gallery the same folders
            string db = src("src/ChimPackPro/DataBase/ChimPackDB.BigThermoEpotCRListes.cs");
            var meca = new[] { "ListeMecanismePersonnel", "ListeMecanisme" }.Select(l => dossier(Regex.Match(db, l + @" \{ get \{ return Liste\(TableMecanisme, (\w+)\)").Groups[1].Value)).ToArray();
            Assert.Equal(meca, categories(src("src/ChimPackPro/ViewModel/PageMecanismeViewModel.cs"), "UpdateBibliothequeExercice", "src/ChimPackPro/Ribbon/RibbonMenuButtonChoixExerciceMecanisme.xaml", "<RibbonGallery "));
            // the molecule library button (RibbonSplitButtonChoixMolecule), refreshed by PageMolViewModel.UpdateBibliotheque after a save
            var mol = categories(src("src/ChimPackPro/ViewModel/PageMolViewModel.cs"), "UpdateBibliotheque", "src/ChimPackPro/Ribbon/RibbonSplitButtonChoixMolecule.xaml", "<RibbonGallery ");
            foreach (var d in new[] { Tuple.Create("DlogCreateBibliothequeRMNViewModel.cs", false, rmn), Tuple.Create("dlogCreateBibliothequeIRViewModel.cs", false, ir),
                Tuple.Create("DlogCreateBibliothequeUVViewModel.cs", false, uv), Tuple.Create("DlogCreateExerciceSpectroViewModel.cs", true, exos),
                Tuple.Create("DlogCreateExerciceMecanismeViewModel.cs", false, meca), Tuple.Create("DlogCreateExerciceMecanismeViewModel.cs", true, meca),
                Tuple.Create("dlogCreateBibliothequeMolViewModel.cs", false, mol) })
            {
                var offerts = offertsApresChargement(d.Item1, d.Item2);
                Assert.NotEmpty(offerts);
                Assert.Equal(offerts.Distinct(), offerts);
                Assert.All(offerts, f => Assert.Contains(f, d.Item3));
            }
            Assert.Equal(new[] { "Inorganique", "Organique", "Personnel" }, uv);
            // the "Personnel" case refreshes the UV list: the folders are the gallery's four
            Assert.Equal(new[] { "UV", "IR", "RMN", "Divers" }, offertsApresChargement("DlogCreateExerciceSpectroViewModel.cs", true));
        }

        [Fact]
        public void Le_menu_d_exercice_des_pages_de_spectres_ouvre_le_dialogue_d_exercice_spectro()
        {
            // MainWindow.xaml's menu items bind AjouterExerciceBibliotheque / AjouterExerciceFichier, whose
            // commands run the most derived ExecuteAjouterExercice*; parseDlog's handler of the message sent
            string main = src("src/ChimPackPro/MainWindow.xaml.cs");
            foreach (string page in new[] { "PageRMNViewModel", "PageIRViewModel", "PageUVViewModel" })
                foreach (string methode in new[] { "ExecuteAjouterExerciceBibliotheque", "ExecuteAjouterExerciceFichier" })
                {
                    string message = envoi(page, methode);
                    string gestionnaire = Regex.Match(main, @"case DlogMessage\." + message + @": (\w+)\(").Groups[1].Value;
                    Assert.Contains("new DlogCreateExerciceSpectro(", corps(main, "void " + gestionnaire));
                }
        }

        #region lecture des sources

        static readonly string racine = trouveRacine();

        static string trouveRacine()
        {
            var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (d != null && !File.Exists(Path.Combine(d.FullName, "ChimPackPro.csproj"))) d = d.Parent;
            return d.FullName;
        }

        static string src(string chemin)
        {
            return File.ReadAllText(Path.Combine(racine, chemin));
        }

        /// <summary>The arguments of each call starting with debut, split at the commas outside strings and parentheses.</summary>
        static List<string[]> appels(string texte, string debut)
        {
            var liste = new List<string[]>();
            for (int i = texte.IndexOf(debut); i >= 0; i = texte.IndexOf(debut, i + 1))
            {
                var args = new List<string>();
                var sb = new StringBuilder();
                bool chaine = false;
                int niveau = 0;
                for (int k = texte.IndexOf('(', i) + 1; ; k++)
                {
                    char c = texte[k];
                    if (c == '"') chaine = !chaine;
                    else if (!chaine && c == '(') niveau++;
                    else if (!chaine && c == ')' && niveau-- == 0) break;
                    else if (!chaine && c == ',' && niveau == 0) { args.Add(sb.ToString().Trim()); sb.Clear(); continue; }
                    sb.Append(c);
                }
                args.Add(sb.ToString().Trim());
                liste.Add(args.ToArray());
            }
            return liste;
        }

        static string litteral(string arg)
        {
            return arg.Trim('"');
        }

        /// <summary>A folder argument: a string or a ChimPackDB constant.</summary>
        static string dossier(string arg)
        {
            return arg.StartsWith("\"") ? litteral(arg) : (string)typeof(ChimPackDB).GetField(arg).GetValue(null);
        }

        static string[] dossiers(string propriete)
        {
            return ((StringCollection)typeof(ChimPackDB).GetProperty(propriete).GetValue(null)).Cast<string>().ToArray();
        }

        /// <summary>
        /// A seed's data as createAndAddSpectre reads it: a JCAMP-DX file (IMPORT_JDX) read as the
        /// seeder does, whose stored text decompiles (IR in %T, as the page divides it by 100),
        /// or a string built by the code.
        /// </summary>
        static bool seedLu(string[] seed, bool ir)
        {
            if (!seed[6].StartsWith("\""))
            {
                var m = Regex.Match(seed[6], @"^(\w+)\.(\w+)\(\)$");
                var type = typeof(ChimPackDB).Assembly.GetType("Spectrosopie." + m.Groups[1].Value);
                return !string.IsNullOrEmpty((string)type.GetMethod(m.Groups[2].Value).Invoke(null, null));
            }
            string fichier = Path.Combine(ir ? Global.CheminDataIR : Global.CheminDataRMN, litteral(seed[6]));
            if (!seed[2].EndsWith("IMPORT_JDX") || !File.Exists(fichier)) return false;
            var lecteur = new JDXParser();
            var textes = new StringCollection();
            if (lecteur.LitFichier(File.ReadAllText(fichier), ir ? new[] { "INFRARED", "IR" } : new[] { "NMR", "RMN" }, !ir, textes) != "") return false;
            var p = new JDXParser();
            return p.Lit(textes[0].Replace(".", ",")) == "" && (!ir || (p.Points.Max(q => q.Y) > 50 && p.Points.Max(q => q.Y) <= 100));
        }

        /// <summary>
        /// The folders a save dialog offers once loaded: the list its common() sets, then its
        /// OnLoaded: DlogBaseBibliothequeViewModel's (its Add before "return;" for an exercise,
        /// after it otherwise) unless overridden, an override calling it under "if (forExercice)"
        /// or not at all. The dialogs' view models hold PresentationFramework types.
        /// </summary>
        static string[] offertsApresChargement(string vm, bool exercice)
        {
            string texte = src("src/ChimPackPro/" + vm);
            var m = Regex.Match(texte, @"listeDossiers = (?:new StringCollection\(\) \{(.*?)\}|[\w\.]*ChimPackDB\.(\w+));");
            var liste = m.Groups[2].Success ? dossiers(m.Groups[2].Value) : m.Groups[1].Value.Split(',').Select(a => litteral(a.Trim())).ToArray();
            var charge = Regex.Match(texte, @"override void OnLoaded\(\) \{(.*)\}");
            if (charge.Success && (!charge.Groups[1].Value.Contains("base.OnLoaded()") || !exercice && charge.Groups[1].Value.Contains("if (forExercice)")))
                return liste;
            string b = corps(src("src/ChimPackPro/DlogBaseBibliothequeViewModel.cs"), "void OnLoaded");
            int r = b.IndexOf("return;");
            return liste.Concat(Regex.Matches(exercice ? b.Substring(0, r) : b.Substring(r), @"listeDossiers\.Add\(""([^""]+)""\)").Cast<Match>().Select(a => a.Groups[1].Value)).ToArray();
        }

        /// <summary>The body of a method, up to the next member.</summary>
        static string corps(string texte, string methode)
        {
            int i = Regex.Match(texte, @"\s" + methode + @"\(").Index;
            var fin = Regex.Match(texte.Substring(i + 1), @"\n\s*(public|protected|private) ");
            return texte.Substring(i, fin.Index + 1);
        }

        /// <summary>
        /// The folders a page's method fills a list for (case "dossier": … ListeHelper.Liste) whose
        /// list the gallery (from debutGalerie to its end) shows.
        /// </summary>
        static string[] categories(string page, string methode, string xaml, string debutGalerie)
        {
            string galerie = src(xaml);
            galerie = galerie.Substring(galerie.IndexOf(debutGalerie));
            galerie = galerie.Substring(0, galerie.IndexOf("RibbonGallery>"));
            return Regex.Matches(corps(page, "void " + methode), @"case ""([^""]+)"":.*?ListeHelper\.(\w+)", RegexOptions.Singleline).Cast<Match>()
                .Where(m => galerie.Contains("ListeHelper." + m.Groups[2].Value + "}")).Select(m => m.Groups[1].Value).ToArray();
        }

        /// <summary>The DlogMessage a page view model sends from a method, its own or inherited, following its calls to other methods.</summary>
        static string envoi(string classe, string methode)
        {
            string texte = src("src/ChimPackPro/ViewModel/" + classe + ".cs");
            if (!Regex.IsMatch(texte, @"void " + methode + @"\("))
                return envoi(Regex.Match(texte, @"class " + classe + @"\s*:\s*(\w+)").Groups[1].Value, methode);
            string c = corps(texte, "void " + methode);
            var message = Regex.Match(c, @"DlogMessage\.(\w+)\)");
            return message.Success ? message.Groups[1].Value : envoi(classe, Regex.Match(c, @"\{\s*(\w+)\(\);").Groups[1].Value);
        }

        #endregion
    }
}
