using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace ChimPackPro.Tests
{
    /// <summary>
    /// The kinetics pages (Cinétique, Mécanisme, Réacteur) and their dialogs (kinetics editor,
    /// mechanism editor and save dialog, automaton) reach their view models only through XAML bindings: the tab's
    /// parameter and plot groups bind CurrentPage.DataContext, each dialog its DlogModelLocator
    /// view model. Those view models derive from Simulation-holding bases and do not load under
    /// Mono, so the joins
    /// are read from the sources: every binding path must name a public member of the view model
    /// (or of its bases) that the view is bound to.
    /// </summary>
    public class CinetiquePagesTests
    {
        static readonly string src = Path.Combine(trouveRacine(), "src", "ChimPackPro");

        static readonly string[] basesPage = { "ViewModel/PageBaseGrapheViewModel.cs", "ViewModel/PageBaseViewModel.cs", "ListeHelper.cs" };
        static readonly string[] basesDlog = { "DlogEditeurGrapheBaseViewModel.cs", "DlogBaseViewModel.cs" };

        [Fact]
        public void LesLiaisonsDesVuesCinetiquesNommentDesMembresDeLeurModele()
        {
            var vues = new Dictionary<string, string[]>
            {
                // only the groups bound to the current page: the module flags are MainViewModel's
                { "Ribbon/RibbonTabCinetique.xaml", new[] { "ViewModel/PageCinetiqueViewModel.cs", "ViewModel/PageMecanismeViewModel.cs", "ViewModel/PageReacteurViewModel.cs" }.Concat(basesPage).ToArray() },
                { "DlogEditeurCinetique.xaml", new[] { "DlogEditeurCinetiqueViewModel.cs" }.Concat(basesDlog).ToArray() },
                { "dlogediteurmecanisme.xaml", new[] { "DlogEditeurMecanismeViewModel.cs" }.Concat(basesDlog).ToArray() },
                { "dlogcreateexercicemecanisme.xaml", new[] { "DlogCreateExerciceMecanismeViewModel.cs", "DlogBaseBibliothequeViewModel.cs", "DlogBaseViewModel.cs" } },
                { "DlogAutomate.xaml", new[] { "DlogAutomateViewModel.cs" }.Concat(basesDlog).ToArray() },
            };
            foreach (var vue in vues)
            {
                var membres = new HashSet<string>(vue.Value.SelectMany(f => membresPublics(File.ReadAllText(Path.Combine(src, f)))));
                var chemins = liaisons(File.ReadAllText(Path.Combine(src, vue.Key))).ToList();
                if (vue.Key.StartsWith("Ribbon/"))
                    chemins = chemins.Where(c => c.StartsWith("CurrentPage.DataContext.")).Select(c => c.Substring("CurrentPage.DataContext.".Length)).ToList();
                Assert.True(chemins.Count > 5, vue.Key);
                foreach (var chemin in chemins)
                    foreach (var segment in chemin.Split('.'))
                        Assert.True(membres.Contains(segment), vue.Key + " : {Binding " + chemin + "} ne désigne aucun membre du modèle");
            }

            // the kinetics editor takes the view model that MainWindow reads back after ShowDialog
            string editeur = File.ReadAllText(Path.Combine(src, "DlogEditeurCinetique.xaml"));
            string locator = Regex.Match(editeur, @"DlogModelLocator\.(\w+)").Groups[1].Value;
            Assert.Contains("DlogEditeurCinetiqueViewModel " + locator, File.ReadAllText(Path.Combine(src, "DlogModelLocator.cs")));
        }

        static IEnumerable<string> liaisons(string xaml)
        {
            foreach (Match m in Regex.Matches(xaml, @"\{Binding\s+(?:Path=)?([\w.]+)"))
                yield return m.Groups[1].Value;
        }

        static IEnumerable<string> membresPublics(string cs)
        {
            foreach (Match m in Regex.Matches(cs, @"public\s+(?:override\s+|virtual\s+|static\s+)*[\w<>\[\],. ]+?\s+(\w+)\s*(?:\{|=>)"))
                yield return m.Groups[1].Value;
        }

        static string trouveRacine()
        {
            var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (d != null && !File.Exists(Path.Combine(d.FullName, "ChimPackPro.csproj"))) d = d.Parent;
            return d.FullName;
        }
    }
}
