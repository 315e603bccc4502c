using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using JalteNex;
using Xunit;

namespace ChimPackPro.Tests
{
    /// <summary>
    /// A page's context menu is built by its view model (PageBaseViewModel, PageBaseGrapheViewModel and
    /// the page's Graphe2DVM) and a click goes down the page's chain: PageBaseGrapheMol, the page view
    /// model (PageMolViewModel, PageStereochimieViewModel, PageBaseGrapheViewModel), the graph model and
    /// view, then PageBase. Menus and pages are WPF types that don't load under Mono: the pairing is read
    /// from the sources, as the compiler sees them.
    /// </summary>
    public class ContextMenuRoutingTests
    {
        static readonly string racine = trouveRacine();

        static readonly string[] createurs =
        {
            "src/ChimPackPro/ViewModel/PageBaseViewModel.cs", "src/ChimPackPro/ViewModel/PageBaseGrapheViewModel.cs",
            "src/EvroZa/GrapheViewModel.cs",
        };

        static readonly string[] gestionnaires =
        {
            "src/ChimPackPro/View/PageBase.cs", "src/ChimPackPro/View/PageBaseGrapheMol.cs",
            "src/ChimPackPro/ViewModel/PageBaseGrapheViewModel.cs", "src/ChimPackPro/ViewModel/PageMolViewModel.cs",
            "src/ChimPackPro/ViewModel/PageStereochimieViewModel.cs", "src/EvroZa/GrapheViewModel.cs", "src/EvroZa/GrapheView.cs",
        };

        /// <summary>Items that no handler takes (no porte-documents, no classification copy).</summary>
        static readonly string[] sansGestionnaire =
        {
            "ajouterDoc_graphe", "ajouterDoc_molecule", "ajouterDoc_page",
            "copier_classification", "enregistrer_classification", "imprimer_classification",
        };

        [Fact]
        public void ChaqueItemDuMenuDesPagesAtteintUnGestionnaire()
        {
            var items = createurs.SelectMany(f => commandes(f, @"ContextMenuItem\([^;]*?CONTEXT_MENU_COMMAND\.(\w+)")).Distinct().ToList();
            var traites = gestionnaires.SelectMany(f => commandes(f, @"(?:case|==)\s*CONTEXT_MENU_COMMAND\.(\w+)")).Distinct().ToList();
            var noms = Enum.GetNames(typeof(CONTEXT_MENU_COMMAND));
            Assert.All(items.Concat(traites), c => Assert.Contains(c, noms));

            // The molecule items of the base: copy, geometry, optimisation, transfer, images and printing.
            foreach (var c in new[] { "copier_mol", "enregistrer_mol", "imprimer_mol", "centrer", "effacerSelections", "newman", "optimiser", "transferer",
                                      "copier_page", "enregistrer_page", "imprimer_page", "dlog_graphe", "graphe_NB", "copier_graphe", "enregistrer_graphe", "imprimer_graphe" })
                Assert.Contains(c, items);
            Assert.Equal(sansGestionnaire.OrderBy(s => s), items.Except(traites).OrderBy(s => s));
        }

        static string[] commandes(string fichier, string motif)
        {
            string texte = File.ReadAllText(Path.Combine(racine, fichier));
            return Regex.Matches(texte, motif, RegexOptions.Singleline).Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        static string trouveRacine()
        {
            var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (d != null && !File.Exists(Path.Combine(d.FullName, "ChimPackPro.csproj"))) d = d.Parent;
            return d.FullName;
        }
    }
}
