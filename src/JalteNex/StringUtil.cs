using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Media;

namespace JalteNex
{
    /// <summary>
    /// Découpage et mise en forme des chaînes de caractères
    /// </summary>
    public static class StringUtil
    {
        /// <summary>
        /// Nombre de champs de str séparés par separateur (champs vides compris)
        /// </summary>
        public static int GetFieldCount(string str, string separateur)
        {
            if (str == null) return 0;
            return str.Split(new string[] { separateur }, StringSplitOptions.None).Length;
        }

        /// <summary>
        /// Champ d'indice indice (à partir de 0, champs vides compris), "" s'il n'existe pas
        /// </summary>
        public static string GetField(string str, string separateur, int indice)
        {
            if (str == null) return "";
            string[] champs = str.Split(new string[] { separateur }, StringSplitOptions.None);
            return (indice >= 0 && indice < champs.Length) ? champs[indice] : "";
        }

        /// <summary>
        /// Texte compris entre la première occurrence de debut et l'occurrence suivante de fin
        /// (jusqu'à la fin du texte si fin manque), "" si debut manque
        /// </summary>
        public static string GetDelimitedField(string str, string debut, string fin)
        {
            if (string.IsNullOrEmpty(str)) return "";
            int i = str.IndexOf(debut, StringComparison.Ordinal);
            if (i < 0) return "";
            i += debut.Length;
            int j = str.IndexOf(fin, i, StringComparison.Ordinal);
            return j < 0 ? str.Substring(i) : str.Substring(i, j - i);
        }

        /// <summary>
        /// Découpe str selon separateur en ignorant les champs vides ; avec trim, chaque champ est
        /// débarrassé de ses espaces
        /// </summary>
        public static string[] DecompileString(string str, string separateur, bool trim = false)
        {
            if (string.IsNullOrEmpty(str)) return new string[0];
            string[] champs = str.Split(new string[] { separateur }, StringSplitOptions.RemoveEmptyEntries);
            if (trim) champs = champs.Select(c => c.Trim()).Where(c => c.Length > 0).ToArray();
            return champs;
        }

        /// <summary>
        /// Ecrit valeur cadrée à droite sur largeur caractères
        /// </summary>
        public static string Write(object valeur, int largeur)
        {
            return valeur.ToString().PadLeft(largeur);
        }

        public static string StringCollectionToString(StringCollection sc, char separateur)
        {
            return string.Join(separateur.ToString(), sc.Cast<string>());
        }

        public static StringCollection StringToStringCollection(string str, char separateur)
        {
            StringCollection sc = new StringCollection();
            if (!string.IsNullOrEmpty(str)) sc.AddRange(str.Split(separateur));
            return sc;
        }

        /// <summary>
        /// Points écrits x sepXY y sepPoints x sepXY y...
        /// </summary>
        public static string PointCollectionToString(PointCollection pts, char sepXY, char sepPoints)
        {
            return string.Join(sepPoints.ToString(), pts.Select(p => p.X.ToString() + sepXY + p.Y.ToString()));
        }
    }
}
