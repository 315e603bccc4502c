using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Media;
using System.Xml.Serialization;
using Simulation;

namespace TelbeTra
{
    /// <summary>
    /// Barrière de rotation : la molécule, les quatre atomes du dièdre (Indice0 à Indice3) et la courbe
    /// énergie = f(angle) calculée.
    /// </summary>
    public class BarriereRotation
    {
        public Mol Mol { get; set; }
        public int Indice0 { get; set; }
        public int Indice1 { get; set; }
        public int Indice2 { get; set; }
        public int Indice3 { get; set; }
        public PointCollection Courbe { get; set; }

        public BarriereRotation()
        {
            Courbe = new PointCollection();
        }

        /// <summary>Texte XML de la barrière, null en cas d'échec.</summary>
        public string Serialise()
        {
            try
            {
                using (var sw = new StringWriter())
                {
                    new XmlSerializer(typeof(BarriereRotation)).Serialize(sw, this);
                    return sw.ToString();
                }
            }
            catch { return null; }
        }

        /// <summary>Barrière lue dans un texte XML ; null pour un texte vide ou illisible.</summary>
        public static BarriereRotation DeSerialise(string texte)
        {
            if (string.IsNullOrEmpty(texte)) return null;
            try
            {
                using (var sr = new StringReader(texte))
                    return new XmlSerializer(typeof(BarriereRotation)).Deserialize(sr) as BarriereRotation;
            }
            catch { return null; }
        }
    }

    /// <summary>
    /// Entrée de la table des barrières de rotation. La définition (texte de BarriereRotation.Serialise)
    /// s'écrit sous le nom Data comme sous le nom BarriereRotationDef : c'est la même valeur.
    /// </summary>
    public class BarriereRotationEntryDB : ExerciceSimulation
    {
        public string CAS { get; set; }
        public string BarriereRotationDef
        {
            get { return Data as string; }
            set { Data = value; }
        }

        public BarriereRotationEntryDB() : base()
        {
            CAS = "";
        }
    }

    /// <summary>
    /// Lecture des barrières de rotation dans la base.
    /// </summary>
    public static class BarriereRotationDB
    {
        public static BarriereRotationEntryDB RecupereBarriereRotation(DataRow row)
        {
            var entry = new BarriereRotationEntryDB();
            if (row != null && !row.HasErrors)
            {
                entry.Idx = int.Parse(row["Idx"].ToString());
                entry.Titre = row["Titre"].ToString();
                entry.Dossier = row["Dossier"].ToString();
                entry.Auteur = row["Auteur"].ToString();
                entry.Info = row["Info"].ToString();
                entry.CAS = row["CAS"].ToString();
                entry.BarriereRotationDef = row["BarriereRotationDef"].ToString();
            }
            return entry;
        }
    }
}
