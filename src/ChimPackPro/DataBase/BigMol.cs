/*
 * Builds a BigMol record from an HTML molecule sheet, read one line at a time. Each line is
 * checked against every label. Text values come from valeur and numbers from nombre, and both add
 * to a shared error counter; Parse returns null when that counter is above zero. Labels absent
 * from the sheet leave their fields at the defaults below and are not counted as errors.
 */
using JalteNex;

namespace ChimPackPro.DataBase
{
    /// <summary>
    /// Molécule de ChemStructPack rangée dans TableBigMol : la fiche "_fr" d'un dossier et la
    /// structure lue dans le fichier .mol du même nom (prepareDBBigMol).
    /// </summary>
    public class BigMol
    {
        public int Idx { get; set; }
        public int Version { get; set; } = 1;
        public string Auteur { get; set; } = ChimPackDB.AuteurOrigine;
        public string Dossier { get; set; } = "";
        public string Nom { get; set; } = "";
        public string IUPAC { get; set; } = "";
        public string Synonyme { get; set; } = "";
        public string CAS { get; set; } = "";
        public string Smiles { get; set; } = "";
        public string Inchy { get; set; } = "";
        public string Formule { get; set; } = "";
        public string Format { get; set; } = "";
        public string Geometrie { get; set; } = "";
        public string Info { get; set; } = "";
        public double Masse { get; set; }
        public double Fusion { get; set; }
        public double Ebullition { get; set; }

        /// <summary>
        /// Lit la fiche ligne à ligne, avec les mêmes libellés que les fiches de ChimPackDB.parse ;
        /// null si une valeur manque ou ne se lit pas.
        /// </summary>
        public static BigMol Parse(string dossier, string fiche, string geometrie, string format)
        {
            int error = 0;
            BigMol mol = new BigMol() { Dossier = dossier, Geometrie = geometrie, Format = format };
            // Normalising \r\n first keeps a stray \r off the end of each line split on \n.
            foreach (string item in fiche.Replace("\r\n", "\n").Split('\n'))
            {
                if (item.Contains("Nom :"))
                    mol.Nom = valeur(item, ref error);
                if (item.Contains("Nom IUPAC :"))
                    mol.IUPAC = valeur(item, ref error);
                if (item.Contains("Formule brute :"))
                    mol.Formule = valeur(item.Replace("<sub>", "").Replace("</sub>", ""), ref error);
                if (item.Contains("Masse moléculaire :"))
                    mol.Masse = nombre(item, "g/mol", ref error);
                if (item.Contains("Point de fusion :"))
                    mol.Fusion = nombre(item, "&deg", ref error) + 273;
                if (item.Contains("Point d'ébullition :"))
                    mol.Ebullition = nombre(item, "&deg", ref error) + 273;
                if (item.Contains("class=\"inchi\""))
                    mol.Inchy = StringUtil.GetDelimitedField(item, "InChI=", "</span>");
                if (item.Contains("class=\"smiles\""))
                    mol.Smiles = StringUtil.GetDelimitedField(item, "smiles\">", "</span>");
            }
            // One failed field is enough to reject the whole sheet.
            return error > 0 ? null : mol;
        }

        private static string valeur(string ligne, ref int error)
        {
            string[] champs = ligne.Replace("<li>", "").Replace("</li>", "").Split(':');
            // The line must split into exactly label and value, so a value that itself contains
            // ':' counts as an error.
            if (champs.Length != 2)
            {
                error++;
                return "";
            }
            return champs[1].TrimStart(' ');
        }

        private static double nombre(string ligne, string fin, ref int error)
        {
            double res = 0;
            // The dot becomes a comma because the number is parsed with the thread culture, which
            // App sets to fr-FR; a failed parse counts an error and leaves 0.
            if (!double.TryParse(StringUtil.GetDelimitedField(ligne, ":", fin).Replace(".", ","), out res))
                error++;
            return res;
        }
    }
}
