using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media;

namespace Thermo
{
    /// <summary>
    /// Diagramme binaire lu dans un fichier texte exporté de FactSage : titre "A - B", origine,
    /// titre de l'axe X, courbes, segments de construction (par paires de points) et étiquettes.
    /// Data garde le texte lu, pour être relu au chargement.
    /// </summary>
    public class FactSageRec
    {
        public String Titre { get; set; }
        public String Origine { get; set; }
        public String XAxe { get; set; }
        public String Data { get; set; }
        public List<PointCollection> CourbesListe { get; set; }
        public PointCollection Construction { get; set; }
        public List<Tuple<double, double, String>> Labels { get; set; }

        public FactSageRec()
        {
            Titre = ""; Origine = ""; XAxe = ""; Data = "";
            CourbesListe = new List<PointCollection>();
            Construction = new PointCollection();
            Labels = new List<Tuple<double, double, String>>();
        }
        public FactSageRec(FactSageRec other) : this()
        {
            if (other == null)
                return;
            Titre = other.Titre; Origine = other.Origine; XAxe = other.XAxe; Data = other.Data;
            foreach (PointCollection pc in other.CourbesListe)
                CourbesListe.Add(new PointCollection(pc));
            Construction = new PointCollection(other.Construction);
            Labels = new List<Tuple<double, double, String>>(other.Labels);
        }
    }

    /// <summary>
    /// Lecture du texte d'un diagramme FactSage, ligne à ligne :
    /// "TITRE: A - B", "ORIGINE: ...", "XAXE: ...", "COURBE" suivie de lignes "x y" (jusqu'à la
    /// prochaine ligne mot-clé), "SEGMENT x1 y1 x2 y2", "LABEL x y texte". Les lignes vides et
    /// celles commençant par '#' sont ignorées.
    /// </summary>
    public class FactSageParser
    {
        /// <summary>
        /// Item1 : lecture réussie ; Item2 : message d'erreur ; Item3 : le diagramme lu.
        /// </summary>
        public Tuple<bool, String, FactSageRec> Parse(String input)
        {
            FactSageRec rec = new FactSageRec() { Data = input ?? "" };
            PointCollection courbe = null;
            int numLigne = 0;
            using (StringReader sr = new StringReader(rec.Data))
            {
                String ligne;
                while ((ligne = sr.ReadLine()) != null)
                {
                    numLigne++;
                    ligne = ligne.Trim();
                    if (ligne.Length == 0 || ligne.StartsWith("#"))
                        continue;
                    String[] champs = ligne.Split(new char[] { ' ', '\t', ';' }, StringSplitOptions.RemoveEmptyEntries);
                    String cle = champs[0].TrimEnd(':').ToUpper();
                    try
                    {
                        switch (cle)
                        {
                            case "TITRE": rec.Titre = valeur(ligne); courbe = null; break;
                            case "ORIGINE": rec.Origine = valeur(ligne); courbe = null; break;
                            case "XAXE": rec.XAxe = valeur(ligne); courbe = null; break;
                            case "COURBE":
                                courbe = new PointCollection();
                                rec.CourbesListe.Add(courbe);
                                break;
                            case "SEGMENT":
                                rec.Construction.Add(new Point(nombre(champs[1]), nombre(champs[2])));
                                rec.Construction.Add(new Point(nombre(champs[3]), nombre(champs[4])));
                                courbe = null;
                                break;
                            case "LABEL":
                                rec.Labels.Add(new Tuple<double, double, String>(nombre(champs[1]), nombre(champs[2]),
                                    String.Join(" ", champs, 3, champs.Length - 3)));
                                courbe = null;
                                break;
                            default:
                                if (courbe == null)
                                    return new Tuple<bool, String, FactSageRec>(false, "Ligne " + numLigne + " inattendue : " + ligne, rec);
                                courbe.Add(new Point(nombre(champs[0]), nombre(champs[1])));
                                break;
                        }
                    }
                    catch (Exception e)
                    {
                        return new Tuple<bool, String, FactSageRec>(false, "Ligne " + numLigne + " : " + e.Message, rec);
                    }
                }
            }
            if (rec.CourbesListe.Count == 0)
                return new Tuple<bool, String, FactSageRec>(false, "Aucune courbe", rec);
            return new Tuple<bool, String, FactSageRec>(true, "", rec);
        }
        private static String valeur(String ligne)
        {
            int i = ligne.IndexOf(':');
            return (i < 0 ? ligne.Substring(ligne.IndexOf(' ') + 1) : ligne.Substring(i + 1)).Trim();
        }
        private static double nombre(String s)
        {
            return double.Parse(s.Replace(".", ","));
        }
    }
}
