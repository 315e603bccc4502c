using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using JalteNex;
using Xunit;

namespace ChimPackPro.Tests
{
    /// <summary>
    /// Dialog requests travel as GenericMessage&lt;DlogMessage&gt; from the view models to
    /// MainWindow.parseDlog, whose handlers cast the sender to the view model they serve.
    /// MainWindow (a WPF window) does not load under Mono, so the routing is read from the sources
    /// as the compiler sees them: parseDlog's cases and handlers, the sending lines of ChimPackPro, and the
    /// DlogMessage enum of the build (numeric sends are resolved through it).
    /// </summary>
    public class ShellDlogRoutingTests
    {
        static readonly string racine = trouveRacine();
        static readonly string mainWindow = File.ReadAllText(Path.Combine(racine, "src", "ChimPackPro", "MainWindow.xaml.cs"));

        /// <summary>Messages taken by another receiver than parseDlog.</summary>
        static readonly string[] autresRecepteurs = { "ModeChange" };

        /// <summary>Messages sent that no receiver takes.</summary>
        static readonly string[] sansRecepteur =
        {
            "OpenExempleDataBase", "AjouterExercice", "ChargerFichier",
            "DLG_PARAMETRE_GRAPHE", "DLG_PARAMETRE_INTERVALLE", "DLG_PARAMETRE_ORIENTE_MOL", "DLG_PARAMETRE_MOL", "DLG_PARAMETRE_DRAWING",
            "DLG_PARAMETRE_MOL_MINIMAL", "DLG_SUPPRIME_MOL", "DLG_CREE_SEL_MOL_ACIDEBASE", "DLG_CREE_SEL_MOL_FROM_NIST",
        };

        /// <summary>Handlers of parseDlog that no view model sends to.</summary>
        static readonly string[] sansEmetteur =
        {
            "dlogSetMotPasse", "dlogSaveMol", "dlogSaveMolSDF",
        };

        [Fact]
        public void ChaqueMessageEnvoyeAtteintLeGestionnaireDeSonEmetteur()
        {
            var cases = casesParseDlog();
            var bases = classesDeBase();
            var envois = envoisDeMessages();
            Assert.True(envois.Count > 100);

            foreach (var envoi in envois)
            {
                if (autresRecepteurs.Contains(envoi.Message) || sansRecepteur.Contains(envoi.Message)) continue;
                Assert.True(cases.ContainsKey(envoi.Message), envoi + " : aucun cas de parseDlog");
                var types = typesEmetteur(cases[envoi.Message]);
                // The handler casts Sender to one of these types: the sender must be one of them,
                // derive from one, or be the base of one (PageSpectreViewModel sends for IR, UV, RMN).
                if (types.Count == 0) continue;
                var lignee = ascendants(envoi.Classe, bases);
                Assert.True(types.Any(t => lignee.Contains(t) || ascendants(t, bases).Contains(envoi.Classe)),
                    envoi + " : le gestionnaire attend " + string.Join(", ", types));
            }

            Assert.Equal(sansRecepteur.OrderBy(s => s), envois.Select(e => e.Message).Where(m => !cases.ContainsKey(m) && !autresRecepteurs.Contains(m)).Distinct().OrderBy(s => s));
            Assert.Equal(sansEmetteur.OrderBy(s => s), cases.Keys.Where(c => envois.All(e => e.Message != c)).OrderBy(s => s));
        }

        [Fact]
        public void LesCodesNumeriquesDeLaPageUVDesignentLesDialoguesUV()
        {
            // PageUVViewModel sends its editor, library, file and activity requests by position.
            Assert.Equal(DlogMessage.dlogEditeurUV, (DlogMessage)95);
            Assert.Equal(DlogMessage.dlogAjouterUVBibliotheque, (DlogMessage)96);
            Assert.Equal(DlogMessage.dlogAjouterUVFichier, (DlogMessage)97);
            Assert.Equal(DlogMessage.dlogAbsorptionEmission, (DlogMessage)130);
            // The cycle editor's own dispatcher takes the two last dialog members.
            Assert.Equal(DlogMessage.editeurMol2DCallback, (DlogMessage)133);
            Assert.Equal(DlogMessage.editeurComplexeCallback, (DlogMessage)134);
        }

        #region lecture des sources

        class Envoi
        {
            public string Message, Classe, Fichier;
            public override string ToString() { return Classe + " (" + Fichier + ") → " + Message; }
        }

        static string trouveRacine()
        {
            var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (d != null && !File.Exists(Path.Combine(d.FullName, "ChimPackPro.csproj"))) d = d.Parent;
            return d.FullName;
        }

        static Dictionary<string, string> casesParseDlog()
        {
            int debut = mainWindow.IndexOf("private void parseDlog(");
            int fin = mainWindow.IndexOf("private void dlogLoadFichier(");
            return Regex.Matches(mainWindow.Substring(debut, fin - debut), @"case DlogMessage\.(\w+):(.*?)break;", RegexOptions.Singleline)
                .Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
        }

        static string corps(string methode)
        {
            var m = Regex.Match(mainWindow, @"private (?:void|bool) " + methode + @"\(");
            if (!m.Success) return "";
            int fin = mainWindow.IndexOf("\n        private ", m.Index + 1);
            return mainWindow.Substring(m.Index, (fin < 0 ? mainWindow.Length : fin) - m.Index);
        }

        /// <summary>The types a case's handler casts Sender to, following its calls to other handlers.</summary>
        static HashSet<string> typesEmetteur(string cas)
        {
            var types = new HashSet<string>();
            var appel = Regex.Match(cas, @"(\w+)\((?:""[^""]*"",\s*)?parametre");
            if (appel.Success) ajouteTypes(appel.Groups[1].Value, types, new HashSet<string>());
            return types;
        }

        static void ajouteTypes(string methode, HashSet<string> types, HashSet<string> vus)
        {
            if (!vus.Add(methode)) return;
            string c = corps(methode);
            foreach (Match m in Regex.Matches(c, @"Sender (?:as|is) (\w+)|\((\w+)\)\s*parametre\.Sender"))
                types.Add(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
            int corpsDebut = c.IndexOf('{');
            if (corpsDebut < 0) return;
            foreach (Match m in Regex.Matches(c.Substring(corpsDebut), @"(dlog\w+)\((?:""[^""]*"",\s*)?parametre"))
                ajouteTypes(m.Groups[1].Value, types, vus);
        }

        static IEnumerable<string> sources(string motif)
        {
            return Directory.GetDirectories(Path.Combine(racine, "src"), motif).SelectMany(d => Directory.GetFiles(d, "*.cs", SearchOption.AllDirectories));
        }

        static Dictionary<string, string> classesDeBase()
        {
            var bases = new Dictionary<string, string>();
            foreach (var f in sources("*"))
                foreach (Match m in Regex.Matches(File.ReadAllText(f), @"^\s*(?:\w+\s+)*class\s+(\w+)\s*:\s*([\w.]+)", RegexOptions.Multiline))
                    if (!bases.ContainsKey(m.Groups[1].Value)) bases[m.Groups[1].Value] = m.Groups[2].Value.Split('.').Last();
            return bases;
        }

        static List<string> ascendants(string classe, Dictionary<string, string> bases)
        {
            var l = new List<string>();
            while (classe != null && !l.Contains(classe)) { l.Add(classe); bases.TryGetValue(classe, out classe); }
            return l;
        }

        /// <summary>Each line of src/ChimPackPro that builds a GenericMessage&lt;DlogMessage&gt;, with the class it stands in.</summary>
        static List<Envoi> envoisDeMessages()
        {
            var envois = new List<Envoi>();
            foreach (var f in sources("ChimPackPro"))
            {
                string s = File.ReadAllText(f);
                foreach (Match ligne in Regex.Matches(s, @"[^\n]*GenericMessage<(?:JalteNex\.)?DlogMessage>\([^\n]*"))
                {
                    if (ligne.Value.Contains("case ")) continue;
                    var m = Regex.Match(ligne.Value, @"DlogMessage\.(\w+)\)|\(DlogMessage\)(\d+)");
                    if (!m.Success) continue;
                    string message = m.Groups[1].Success ? m.Groups[1].Value : Enum.GetName(typeof(DlogMessage), int.Parse(m.Groups[2].Value));
                    var classes = Regex.Matches(s.Substring(0, ligne.Index), @"^\s*(?:\w+\s+)*class\s+(\w+)", RegexOptions.Multiline);
                    envois.Add(new Envoi { Message = message, Classe = classes[classes.Count - 1].Groups[1].Value, Fichier = Path.GetFileName(f) });
                }
            }
            return envois;
        }

        #endregion
    }
}
