using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;

namespace JalteNex
{
    /// <summary>
    /// Décomposition d'une équation de réaction, ex : "ZnS(s) + 3/2 O2(g) = ZnO(s) + SO2(g)"
    /// </summary>
    public static class EquationDeReaction
    {
        /// <summary>
        /// Liste les espèces de l'équation (formules sans leur état), leurs nombres
        /// stoechiométriques (négatifs pour les réactifs, positifs pour les produits) et leurs états
        /// ((s), (l), (g), (aq), inconnu sinon). Les flèches "->" et "<->" valent "=", les espèces
        /// sont séparées par " + " et leur nombre (entier, décimal ou fraction a/b) les précède
        /// d'un espace ; une espèce citée deux fois cumule ses nombres.
        /// </summary>
        public static ERREUR_EQUATION_REACTION CompileEquationReaction(string equation, out StringCollection especes,
            out List<double> coefficients, out List<ETAT> etats)
        {
            especes = new StringCollection();
            coefficients = new List<double>();
            etats = new List<ETAT>();
            if (string.IsNullOrWhiteSpace(equation)) return ERREUR_EQUATION_REACTION.vide;

            string eq = equation.Replace("<->", "=").Replace("->", "=").Replace("==", "=");
            string[] membres = eq.Split('=');
            if (membres.Length == 1) return ERREUR_EQUATION_REACTION.manqueEgal;
            if (membres.Length > 2) return ERREUR_EQUATION_REACTION.plusdunEgal;

            for (int m = 0; m < 2; m++)
            {
                foreach (string terme in membres[m].Replace(" + ", "$").Split('$'))
                {
                    string[] nuNom = terme.Trim().Split(new char[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (nuNom.Length == 0) return ERREUR_EQUATION_REACTION.syntaxe;
                    double nu = 1;
                    string nom = nuNom[nuNom.Length - 1].Replace(" ", "");
                    if (nuNom.Length == 2 && !evalue(nuNom[0], out nu)) return ERREUR_EQUATION_REACTION.syntaxe;

                    ETAT etat = ETAT.INCONNU;
                    foreach (var e in new[] { Tuple.Create("(s)", ETAT.SOLIDE), Tuple.Create("(l)", ETAT.LIQUIDE),
                                              Tuple.Create("(g)", ETAT.GAZ), Tuple.Create("(aq)", ETAT.SOLUTION) })
                    {
                        if (nom.EndsWith(e.Item1)) { nom = nom.Substring(0, nom.Length - e.Item1.Length); etat = e.Item2; }
                    }
                    if (nom.Length == 0) return ERREUR_EQUATION_REACTION.syntaxe;

                    if (m == 0) nu = -nu;
                    int i = especes.IndexOf(nom);
                    if (i >= 0)
                        coefficients[i] += nu;
                    else
                    {
                        especes.Add(nom);
                        coefficients.Add(nu);
                        etats.Add(etat);
                    }
                }
            }
            return ERREUR_EQUATION_REACTION.aucune;
        }

        /// <summary>
        /// Valeur d'un nombre stoechiométrique : "2", "0.5", "0,5" ou "3/2"
        /// </summary>
        static bool evalue(string nuStr, out double nu)
        {
            nu = 1;
            string[] frac = nuStr.Replace(',', '.').Split('/');
            double num, den = 1;
            if (frac.Length > 2 || !double.TryParse(frac[0], NumberStyles.Float, CultureInfo.InvariantCulture, out num)) return false;
            if (frac.Length == 2 && (!double.TryParse(frac[1], NumberStyles.Float, CultureInfo.InvariantCulture, out den) || den == 0)) return false;
            nu = num / den;
            return true;
        }
    }
}
